/*
 * Shows the unit's frequency lookup table and two calibration settings for viewing and editing,
 * and talks to the unit through the data logger's serial interface. RefreshFromUnit reads the
 * calibration values, the option flags and the table entries into the table dictionary, and
 * PopulateListView turns that dictionary into list rows. Imports from CSV, Excel or binary files
 * merge into the same dictionary and mark changed values, while in-place edits and offsets mark
 * cells red in the list and count them in dirtyCount. Save Changes writes the calibration values
 * first, then starts a worker thread that sends one transaction per red cell. The writing and
 * keepWriting flags coordinate that thread with the Exit button, and refreshing stops the option
 * checkbox handlers from writing back values that the form itself is setting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseGui;
using CommsLibrary;
using DraveLia;

namespace RenriRel
{
    public partial class ZenredorLxLookupTableForm : GuiChildForm
    {
        /// <summary>
        /// Data logger of the parent form; table reads and writes go through its iSerial member,
        /// while the option checkboxes call SetParam on the logger directly.
        /// </summary>
        private DataLogger dLog;
        /// <summary>
        /// Entries keyed by frequency as the unit reports it; PopulateListView divides the key by
        /// 1000 for display, and ParseLine multiplies imported text by 1000 so both sources land on
        /// the same key.
        /// </summary>
        private Dictionary<int, LookupEntry> table = new Dictionary<int, LookupEntry> ();
        /// <summary>
        /// Cleared by Exit during a write run; the worker checks it in both of its loops and stops
        /// before the next cell. ApplyButtonClicked sets it back to true before each run.
        /// </summary>
        private bool keepWriting = true;
        /// <summary>
        /// True from the start of a write run until the worker finishes; it makes Save a no-op,
        /// makes Exit stop the run instead of closing, and makes Form1_Closing refuse to close.
        /// </summary>
        private bool writing = false;
        /// <summary>
        /// Set while RefreshFromUnit loads values, so the CheckedChanged handlers fired by
        /// RefreshOptions return early instead of sending the same values back to the unit.
        /// </summary>
        private bool refreshing;
        /// <summary>
        /// Number of red cells. It goes up only when a cell turns red from another colour, so
        /// editing an already red cell does not count twice; the worker lowers it per written cell,
        /// and Save stays enabled while it is above zero.
        /// </summary>
        private int dirtyCount;
        /// <summary>
        /// Index of the optional fourth value column, or -1 while that column is removed. The start
        /// value 3 matches the designer's fourth column, so the first RefreshOptions either keeps
        /// it or removes it.
        /// </summary>
        private int origSize = 3;

        /// <summary>
        /// One table row: a frequency and up to three values, where -1 marks an empty value. The
        /// Highlight flags mark values changed by an import so PopulateListView paints those cells
        /// red.
        /// </summary>
        private class LookupEntry
        {
            public int Frequency;
            public float Value1;
            public float Value2;
            /// <summary>
            /// Defaults to empty so that unit records with four fields and binary files older than
            /// version 2 leave the third value blank.
            /// </summary>
            public float Value3 = -1f;
            public bool Highlight1, Highlight2, Highlight3;

            /// <summary>
            /// Parses one tab-separated row of frequency and three values, the form used by CSV
            /// lines and by the rows ImportXls builds. Fewer than four columns returns false;
            /// otherwise each column is still tried and any failure makes the result false.
            /// Example: "433\t1.5\t\t2" gives Frequency 433000, Value1 1.5, Value2 -1 and Value3 2.
            /// </summary>
            public bool ParseLine (string s)
            {
                bool valid = true;
                string[] cols = s.Split ('\t');
                int n = cols.GetLength (0);
                int limit = 4;
                if (n < limit)
                    return false;
                // The multiplication runs even when parsing fails, so a bad frequency leaves 0;
                // the result is false in that case and callers discard the entry.
                valid &= int.TryParse (cols[0], out this.Frequency); Frequency *= 1000;
                // An empty cell maps to -1, which PopulateListView shows as a blank cell and the
                // worker later sends as a clear.
                if (cols[1] == "")
                    this.Value1 = -1f;
                else
                    valid &= MyFloat.TryParse (cols[1], out this.Value1);
                if (cols[2] == "")
                    this.Value2 = -1f;
                else
                    valid &= float.TryParse (cols[2], out this.Value2);
                if (cols.Length >= 4)
                {
                    if (cols[3] == "")
                        this.Value3 = -1f;
                    else
                        valid &= float.TryParse (cols[3], out this.Value3);
                }
                return valid;
            }
        }

        /// <summary>
        /// Parameterless delegate that lets OperationEnded queue itself onto the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void UiCallback ();

        /// <summary>
        /// The table is read from the unit during construction, so dLog has to be assigned before
        /// RefreshFromUnit and the serial link must answer at that point.
        /// </summary>
        public ZenredorLxLookupTableForm (BaseGuiForm baseGuiForm) : base (baseGuiForm)
        {
            InitializeComponent ();
            this.dLog = baseGuiForm.dataLogger;
            this.RefreshFromUnit ();
        }

        /// <summary>
        /// Reloading replaces the whole table, so unsaved edits and import highlights are dropped.
        /// </summary>
        private void RefreshButtonClicked (object sender, EventArgs e)
        {
            this.RefreshFromUnit ();
        }

        /// <summary>
        /// During a write run Exit only asks the worker to stop; the transaction in progress still
        /// completes and the form stays open until the user presses the button again.
        /// </summary>
        private void CancelButtonClicked (object sender, EventArgs e)
        {
            if (this.writing)
            {
                this.keepWriting = false;
                this.applyButton.Enabled = false;
            }
            else
                this.Close ();
        }

        /// <summary>
        /// Rebuilds all state from the unit: option flags, both calibration boxes and the table.
        /// The dictionary is cleared first, so every pending edit and highlight is lost.
        /// </summary>
        private void RefreshFromUnit ()
        {
            // Must be set before RefreshOptions, whose Checked changes would otherwise send
            // SetParam calls.
            this.refreshing = true;
            this.RefreshOptions ();
            this.table.Clear ();
            int rfCal;
            // The unit reports calibration in thousandths of the displayed number; for example
            // 50000 shows as 50. If the value cannot be read, the box shows a default and becomes
            // read-only with a zero increment, and ApplyButtonClicked then skips that value.
            if (this.dLog.iSerial.GetParam (EncodedStringTable.LookupString (34907), out rfCal))
            {
                rfCal = rfCal / 1000;
                this.RFcalBits.ReadOnly = false;
                this.RFcalBits.Increment = 10;
            }
            else
            {
                rfCal = 50;
                this.RFcalBits.ReadOnly = true;
                this.RFcalBits.Increment = 0;
            }
            int toCal;
            if (this.dLog.iSerial.GetParam (EncodedStringTable.LookupString (34917), out toCal))
            {
                toCal = toCal / 1000;
                this.TOcalBits.ReadOnly = false;
                this.TOcalBits.Increment = 10;
            }
            else
            {
                toCal = 300;
                this.TOcalBits.ReadOnly = true;
                this.TOcalBits.Increment = 0;
            }
            // The range is widened before Value is set, because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside Minimum..Maximum. Example: a unit
            // value of 600000 gives 600, so Maximum becomes 600; the widened range stays for later
            // refreshes.
            if (rfCal < this.RFcalBits.Minimum)
                this.RFcalBits.Minimum = rfCal;
            if (rfCal > this.RFcalBits.Maximum)
                this.RFcalBits.Maximum = rfCal;
            if (toCal < this.TOcalBits.Minimum)
                this.TOcalBits.Minimum = toCal;
            if (toCal > this.TOcalBits.Maximum)
                this.TOcalBits.Maximum = toCal;
            // These assignments raise ValueChanged and enable Save; the last line of this method
            // disables it again.
            this.RFcalBits.Value = rfCal;
            this.TOcalBits.Value = toCal;
            int entryCount;
            // Without a readable entry count an error is shown and the list ends up empty.
            if (this.dLog.iSerial.GetParam (EncodedStringTable.LookupString (34927), out entryCount))
            {
                // Entries are requested in blocks from i to i + 10 inclusive, so up to 11 per
                // request. With 25 entries the requests cover 1–11, 12–22 and 23–25. i moves on
                // before the request, so a failed block is skipped by continue instead of being
                // retried forever.
                for (int i = 1; i <= entryCount; )
                {
                    int blockEnd = i + 10;
                    if (blockEnd > entryCount)
                        blockEnd = entryCount;
                    string command = EncodedStringTable.LookupString (34938) + i.ToString () + EncodedStringTable.LookupString (35723) + blockEnd.ToString () + EncodedStringTable.LookupString (35729);
                    i = blockEnd + 1;
                    string s;
                    if (!this.dLog.iSerial.GetParam (command, out s))
                        continue;
                    string[] separator = new string[] { EncodedStringTable.LookupString (35734) };
                    // The response holds several records; empty pieces between separators are
                    // dropped, and each record is comma separated.
                    string[] records = s.Split (separator, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string text in records)
                    {
                        string[] fields = text.Split (new char[] { ',' });
                        // Exactly five fields means the record carries the third value. Four
                        // fields leave Value3 at -1, fewer fields are ignored, and more than five
                        // are read like a four-field record.
                        int recordFormat = 1;
                        if (fields.GetLength (0) == 5)
                            recordFormat = 2;
                        if (fields.GetLength (0) >= 4)
                        {
                            LookupEntry entry = new LookupEntry ();
                            long leadingHex;
                            // The first field must parse as hexadecimal but is then discarded; the
                            // frequency is decimal and the values are read by MyFloat.FromHex. If
                            // any step fails the record is dropped, and a frequency that is
                            // already in the table makes Dictionary.Add throw ArgumentException.
                            if (long.TryParse (fields[0], System.Globalization.NumberStyles.HexNumber, null, out leadingHex) && int.TryParse (fields[1], out entry.Frequency) && MyFloat.FromHex (fields[2], out entry.Value1) && MyFloat.FromHex (fields[3], out entry.Value2) && ((recordFormat < 2) || MyFloat.FromHex (fields[4], out entry.Value3)))
                                this.table.Add (entry.Frequency, entry);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (35739), EncodedStringTable.LookupString (35776), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Save is disabled after the list is rebuilt to undo the ValueChanged handlers fired
            // when the calibration boxes were set above.
            this.PopulateListView ();
            this.refreshing = false;
            this.applyButton.Enabled = false;
        }

        /// <summary>
        /// Reads the three option flags. Only a value of exactly 1 checks a box, and the results of
        /// the first two reads are ignored.
        /// </summary>
        private void RefreshOptions ()
        {
            int wineLevelValue = 0;
            int gpsLevelValue = 0;
            this.dLog.iSerial.GetParam (EncodedStringTable.LookupString (35791), out wineLevelValue);
            this.dLog.iSerial.GetParam (EncodedStringTable.LookupString (35800), out gpsLevelValue);
            this.wineLevel.Checked = (wineLevelValue == 1);
            this.gpsLevel.Checked = (gpsLevelValue == 1);
            int doubleSpeedValue;
            // Whether the double-speed parameter can be read decides whether the fourth value
            // column exists. If it was removed, it is appended again and origSize becomes its
            // index: with RF, CAL and TO left, the new column is the fourth, so origSize is 3. If
            // the read fails, the column at origSize is removed and origSize becomes -1.
            if (this.dLog.iSerial.GetParam (EncodedStringTable.LookupString (35813), out doubleSpeedValue))
            {
                this.doubleSpeedOutput.Checked = (doubleSpeedValue == 1);
                this.doubleSpeedOutput.Visible = true;
                if (this.origSize == -1)
                {
                    this.myListView.Columns.Add ("TCXO Comp (deg C)");
                    this.origSize = this.myListView.Columns.Count - 1;
                }
                return;
            }
            this.doubleSpeedOutput.Visible = false;
            if (this.origSize != -1)
            {
                this.myListView.Columns.RemoveAt (this.origSize);
                this.origSize = -1;
            }
        }

        /// <summary>
        /// Rebuilds every row from the dictionary in its enumeration order, so list cells edited
        /// but not saved are replaced by table values. dirtyCount is reset first and then counts
        /// only the highlighted values, so after a rebuild it matches the red cells.
        /// </summary>
        private void PopulateListView ()
        {
            ListView.ListViewItemCollection items = this.myListView.Items;
            items.Clear ();
            this.dirtyCount = 0;
            using (Dictionary<int, LookupEntry>.ValueCollection.Enumerator enumerator = this.table.Values.GetEnumerator ())
            {
                while (enumerator.MoveNext ())
                {
                    var lookupTableEntry = enumerator.Current;
                    // The key is shown in thousands with integer division; for example 433920
                    // shows as "433".
                    var item = new ListViewItem ((lookupTableEntry.Frequency / 1000).ToString ());
                    // Values use six decimals in the current culture, which ExportToExcel relies
                    // on when it switches culture and repopulates.
                    if (lookupTableEntry.Value1 != -1f)
                        item.SubItems.Add (lookupTableEntry.Value1.ToString ("0.000000"));
                    else
                        item.SubItems.Add ("");
                    if (lookupTableEntry.Value2 != -1f)
                        item.SubItems.Add (lookupTableEntry.Value2.ToString ("0.000000"));
                    else
                        item.SubItems.Add ("");
                    // The third value gets a cell only while the optional column exists, so rows
                    // always have as many cells as there are columns.
                    if (this.origSize != -1)
                    {
                        if (lookupTableEntry.Value3 != -1f)
                            item.SubItems.Add (lookupTableEntry.Value3.ToString ("0.000000"));
                        else
                            item.SubItems.Add ("");
                    }
                    if (lookupTableEntry.Highlight1)
                    {
                        // Per-cell colours only show once the row stops using the item's style for
                        // its sub-items.
                        item.UseItemStyleForSubItems = false;
                        item.SubItems[1].ForeColor = System.Drawing.Color.White;
                        // Same guard as the edit handlers, so each red cell adds one to dirtyCount
                        // no matter how many paths mark it.
                        if (item.SubItems[1].BackColor != System.Drawing.Color.Red)
                        {
                            item.SubItems[1].BackColor = System.Drawing.Color.Red;
                            dirtyCount++;
                        }
                    }
                    if (lookupTableEntry.Highlight2)
                    {
                        item.UseItemStyleForSubItems = false;
                        item.SubItems[2].ForeColor = System.Drawing.Color.White;
                        if (item.SubItems[2].BackColor != System.Drawing.Color.Red)
                        {
                            item.SubItems[2].BackColor = System.Drawing.Color.Red;
                            dirtyCount++;
                        }
                    }
                    // The extra origSize check avoids indexing a third value cell that does not
                    // exist while the column is removed.
                    if (lookupTableEntry.Highlight3 && (this.origSize != -1))
                    {
                        item.UseItemStyleForSubItems = false;
                        item.SubItems[3].ForeColor = System.Drawing.Color.White;
                        if (item.SubItems[3].BackColor != System.Drawing.Color.Red)
                        {
                            item.SubItems[3].BackColor = System.Drawing.Color.Red;
                            dirtyCount++;
                        }
                    }
                    this.myListView.Items.Add (item);
                }
            }
            this.myListView.AutoResizeColumn (4, ColumnHeaderAutoResizeStyle.ColumnContent);
            // After a refresh this stays disabled; after an import it is enabled when at least one
            // value was highlighted.
            this.applyButton.Enabled = this.dirtyCount > 0;
        }

        /// <summary>
        /// Chooses the importer by extension, ignoring case: "Table.CSV" goes to ImportCsv, ".xls"
        /// to Excel, and any other name is read as the binary layout written by SaveBinary.
        /// </summary>
        private void HandleFile (string fName)
        {
            if (fName.ToLower ().EndsWith (".csv"))
            {
                this.ImportCsv (fName);
                return;
            }
            if (fName.ToLower ().EndsWith (".xls"))
            {
                this.ImportXls (fName);
                return;
            }
            this.ImportAiml (fName);
        }

        /// <summary>
        /// Reads a text file of two fixed header lines, one skipped line, then tab-separated rows
        /// in ParseLine format until a blank line or the end of the file. Rows merge into the table
        /// by frequency. At the first row ParseLine rejects, an error is shown and reading stops,
        /// but rows merged before it stay. Exceptions from opening the file go to the caller.
        /// </summary>
        private void ImportCsv (string fName)
        {
            using (var fileStream = new System.IO.FileStream (fName, System.IO.FileMode.Open))
            using (var streamReader = new System.IO.StreamReader (fileStream))
            {
                try
                {
                    bool valid = true;
                    var mifCoreString = streamReader.ReadLine ();
                    var searchString = streamReader.ReadLine ();
                    streamReader.ReadLine ();
                    // A null line means the file has fewer than two lines; either header failing
                    // its prefix check shows an error and skips the row loop.
                    if ((mifCoreString == null) || (searchString == null)
                        || !mifCoreString.StartsWith (EncodedStringTable.LookupString (35584))
                        || !searchString.StartsWith (EncodedStringTable.LookupString (35595)))
                    {
                        MessageBox.Show (this, EncodedStringTable.LookupString (35603), EncodedStringTable.LookupString (35638), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        valid = false;
                    }

                    while (valid)
                    {
                        // ReadLine returns null at the end of the file, so the loop ends there or
                        // at the first empty line.
                        string csv = streamReader.ReadLine ();
                        if ((csv == null) || (csv == ""))
                        {
                            valid = false;
                            continue;
                        }
                        var entry = new LookupEntry ();
                        if (entry.ParseLine (csv))
                        {
                            // An existing row is compared value by value, and each difference is
                            // copied and highlighted. An empty imported cell (-1) also overwrites
                            // a stored value, and that cell is later sent as a clear.
                            if (this.table.ContainsKey (entry.Frequency))
                            {
                                var lookupTableEntry = this.table[entry.Frequency];
                                if (lookupTableEntry.Value2 != entry.Value2)
                                {
                                    lookupTableEntry.Value2 = entry.Value2;
                                    lookupTableEntry.Highlight2 = true;
                                }
                                if (lookupTableEntry.Value1 != entry.Value1)
                                {
                                    lookupTableEntry.Value1 = entry.Value1;
                                    lookupTableEntry.Highlight1 = true;
                                }
                                if (lookupTableEntry.Value3 != entry.Value3)
                                {
                                    lookupTableEntry.Value3 = entry.Value3;
                                    lookupTableEntry.Highlight3 = true;
                                }
                            }
                            else
                            {
                                // For a new frequency only the non-empty values are highlighted,
                                // so blank cells of a new row are never sent to the unit.
                                if (entry.Value2 != -1f)
                                    entry.Highlight2 = true;
                                if (entry.Value1 != -1f)
                                    entry.Highlight1 = true;
                                if (entry.Value3 != -1f)
                                    entry.Highlight3 = true;
                                this.table.Add (entry.Frequency, entry);
                            }
                        }
                        else
                        {
                            MessageBox.Show (this, EncodedStringTable.LookupString (35650), EncodedStringTable.LookupString (35638), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            valid = false;
                        }
                    }
                }
                catch (System.IO.EndOfStreamException)
                {
                }
            }
            // Runs even after an error, so values merged before the bad row show up red.
            this.PopulateListView ();
        }

        /// <summary>
        /// Opens the workbook in a hidden Excel instance through COM interop; if Excel cannot be
        /// created, a message is shown and only the list is rebuilt. The sheet must hold fixed
        /// texts in A1, A2 and A3:D3, and data rows start at row 4, using the same merge rules as
        /// ImportCsv.
        /// </summary>
        private void ImportXls (string fName)
        {
            Microsoft.Office.Interop.Excel.Application application = null;
            try
            {
                application = new Microsoft.Office.Interop.Excel.Application ();
            }
            catch (Exception)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (35687), EncodedStringTable.LookupString (35496), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (application != null)
            {
                application.Visible = false;
                try
                {
                    var sheet = (Microsoft.Office.Interop.Excel.Worksheet) application.Workbooks.Open (fName).ActiveSheet;
                    if (((string) ((Microsoft.Office.Interop.Excel.Range) sheet.Cells[1, 1]).Text == EncodedStringTable.LookupString (35519)) && ((string) ((Microsoft.Office.Interop.Excel.Range) sheet.Cells[2, 1]).Text == EncodedStringTable.LookupString (35527))
                        && ((string) ((Microsoft.Office.Interop.Excel.Range) sheet.Cells[3, 1]).Text == EncodedStringTable.LookupString (35532)) && ((string) ((Microsoft.Office.Interop.Excel.Range) sheet.Cells[3, 2]).Text == EncodedStringTable.LookupString (35537))
                        && ((string) ((Microsoft.Office.Interop.Excel.Range) sheet.Cells[3, 3]).Text == EncodedStringTable.LookupString (35543)) && ((string) ((Microsoft.Office.Interop.Excel.Range) sheet.Cells[3, 4]).Text == EncodedStringTable.LookupString (35549)))
                    {
                        int n = 4;
                        bool valid = true;
                        string s;
                        do
                        {
                            s = "";
                            // Joins the four cells with tabs into ParseLine format; "433", "1.5",
                            // "" and "2" become "433\t1.5\t\t2". A tab is added only after s is
                            // non-empty, so a row whose frequency cell is empty yields fewer
                            // columns and is rejected.
                            for (int j = 1 ; j <= 4 ; j++)
                            {
                                if (s != "")
                                    s += '\t';
                                s += (string) ((Microsoft.Office.Interop.Excel.Range) sheet.Cells[n, j]).Text;
                            }
                            // A row whose four cells are all empty leaves s empty, which ends the
                            // loop after n moves on.
                            if (s != "")
                            {
                                var lookupTableEntry = new LookupEntry ();
                                if (lookupTableEntry.ParseLine (s))
                                {
                                    if (this.table.ContainsKey (lookupTableEntry.Frequency))
                                    {
                                        var lookupTableEntry2 = this.table[lookupTableEntry.Frequency];
                                        if (lookupTableEntry2.Value2 != lookupTableEntry.Value2)
                                        {
                                            lookupTableEntry2.Value2 = lookupTableEntry.Value2;
                                            lookupTableEntry2.Highlight2 = true;
                                        }
                                        if (lookupTableEntry2.Value1 != lookupTableEntry.Value1)
                                        {
                                            lookupTableEntry2.Value1 = lookupTableEntry.Value1;
                                            lookupTableEntry2.Highlight1 = true;
                                        }
                                        if (lookupTableEntry2.Value3 != lookupTableEntry.Value3)
                                        {
                                            lookupTableEntry2.Value3 = lookupTableEntry.Value3;
                                            lookupTableEntry2.Highlight3 = true;
                                        }
                                    }
                                    else
                                    {
                                        if (lookupTableEntry.Value2 != -1f)
                                            lookupTableEntry.Highlight2 = true;
                                        if (lookupTableEntry.Value1 != -1f)
                                            lookupTableEntry.Highlight1 = true;
                                        if (lookupTableEntry.Value3 != -1f)
                                            lookupTableEntry.Highlight3 = true;
                                        this.table.Add (lookupTableEntry.Frequency, lookupTableEntry);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show (this, EncodedStringTable.LookupString (35554), EncodedStringTable.LookupString (35335), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    valid = false;
                                }
                            }
                            n++;
                        }
                        while (valid && (s != ""));
                    }
                    else
                        MessageBox.Show (this, EncodedStringTable.LookupString (35347), EncodedStringTable.LookupString (35367), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // One message text found in the COM error gets its own dialog; any other COM
                    // error shows the exception message.
                    if (ex.Message.Contains (EncodedStringTable.LookupString (35387)))
                        MessageBox.Show (this, EncodedStringTable.LookupString (35396), EncodedStringTable.LookupString (38376), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else
                        MessageBox.Show (this, EncodedStringTable.LookupString (38392) + ex.Message, EncodedStringTable.LookupString (38376), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Quit runs after both a normal read and a COM error, so the hidden Excel instance
                // does not stay open in those cases.
                application.Quit ();
            }
            this.PopulateListView ();
        }

        /// <summary>
        /// Reads the binary layout: Int16 version, UInt32 stamp and Int16 row count, then per row a
        /// UInt32 that is ignored, an Int32 frequency and two Single values, plus a third Single
        /// when the version is 2 or higher. The frequency is stored raw, as SaveBinary writes it. A
        /// version 1 file with two rows is 8 + 2 × 16 = 40 bytes. A short file ends with
        /// EndOfStreamException, which is caught, so rows read before it stay merged.
        /// </summary>
        private void ImportAiml (string fName)
        {
            using (var fileStream = new System.IO.FileStream (fName, System.IO.FileMode.Open))
            using (var binaryReader = new System.IO.BinaryReader (fileStream))
            {
                try
                {
                    var mifSave = binaryReader.ReadInt16 ();
                    var stamp = binaryReader.ReadUInt32 ();
                    var rowCount = binaryReader.ReadInt16 ();
                    // A zero or negative row count reads no rows.
                    for (int i = 0 ; i < rowCount ; ++i)
                    {
                        var entry = new LookupEntry ();
                        stamp = binaryReader.ReadUInt32 ();
                        entry.Frequency = binaryReader.ReadInt32 ();
                        entry.Value1 = binaryReader.ReadSingle ();
                        entry.Value2 = binaryReader.ReadSingle ();
                        if (mifSave >= 2)
                            entry.Value3 = binaryReader.ReadSingle ();
                        // Same merge rules as the text importers: differing values are copied and
                        // highlighted, and a new row highlights only its non-empty values.
                        if (this.table.ContainsKey (entry.Frequency))
                        {
                            var lookupTableEntry = this.table[entry.Frequency];
                            if (lookupTableEntry.Value2 != entry.Value2)
                            {
                                lookupTableEntry.Value2 = entry.Value2;
                                lookupTableEntry.Highlight2 = true;
                            }
                            if (lookupTableEntry.Value1 != entry.Value1)
                            {
                                lookupTableEntry.Value1 = entry.Value1;
                                lookupTableEntry.Highlight1 = true;
                            }
                            if (lookupTableEntry.Value3 != entry.Value3)
                            {
                                lookupTableEntry.Value3 = entry.Value3;
                                lookupTableEntry.Highlight3 = true;
                            }
                        }
                        else
                        {
                            if (entry.Value2 != -1f)
                                entry.Highlight2 = true;
                            if (entry.Value1 != -1f)
                                entry.Highlight1 = true;
                            if (entry.Value3 != -1f)
                                entry.Highlight3 = true;
                            this.table.Add (entry.Frequency, entry);
                        }
                    }
                }
                catch (System.IO.EndOfStreamException)
                {
                }
                binaryReader?.Close ();
                fileStream?.Close ();
            }
            this.PopulateListView ();
        }

        /// <summary>
        /// Sends 1 or 0 for the checkbox state. Any non-empty response counts as a failure: the box
        /// is flipped back with the handler detached, so the revert does not send a second write,
        /// and the response is shown.
        /// </summary>
        private void WineLevelAlwaysOnChanged (object sender, EventArgs e)
        {
            if (this.refreshing)
                return;
            string response;
            if (this.wineLevel.Checked)
                this.dLog.SetParam (EncodedStringTable.LookupString (38194), 1, out response);
            else
                this.dLog.SetParam (EncodedStringTable.LookupString (38194), 0, out response);
            if (!string.IsNullOrEmpty (response))
            {
                this.wineLevel.CheckedChanged -= new EventHandler (this.WineLevelAlwaysOnChanged);
                this.wineLevel.Checked = !this.wineLevel.Checked;
                this.wineLevel.CheckedChanged += new EventHandler (this.WineLevelAlwaysOnChanged);
                MessageBox.Show (response, EncodedStringTable.LookupString (38204));
            }
        }

        /// <summary>
        /// Same write-and-revert pattern as WineLevelAlwaysOnChanged, for the GPS leveling flag.
        /// </summary>
        private void GrafLevelAlwaysOnChanged (object sender, EventArgs e)
        {
            if (this.refreshing)
                return;
            string response;
            if (this.gpsLevel.Checked)
                this.dLog.SetParam (EncodedStringTable.LookupString (38223), 1, out response);
            else
                this.dLog.SetParam (EncodedStringTable.LookupString (38223), 0, out response);
            if (!string.IsNullOrEmpty (response))
            {
                this.gpsLevel.CheckedChanged -= new EventHandler (this.GrafLevelAlwaysOnChanged);
                this.gpsLevel.Checked = !this.gpsLevel.Checked;
                this.gpsLevel.CheckedChanged += new EventHandler (this.GrafLevelAlwaysOnChanged);
                MessageBox.Show (response, EncodedStringTable.LookupString (38233));
            }
        }

        /// <summary>
        /// Same write-and-revert pattern, for the double-speed flag; the fourth column only changes
        /// on a later RefreshOptions.
        /// </summary>
        private void DoubleSpeedOutputChanged (object sender, EventArgs e)
        {
            if (this.refreshing)
                return;
            string response;
            if (this.doubleSpeedOutput.Checked)
                this.dLog.SetParam (EncodedStringTable.LookupString (38248), 1, out response);
            else
                this.dLog.SetParam (EncodedStringTable.LookupString (38248), 0, out response);
            if (!string.IsNullOrEmpty (response))
            {
                this.doubleSpeedOutput.CheckedChanged -= new EventHandler (this.DoubleSpeedOutputChanged);
                this.doubleSpeedOutput.Checked = !this.doubleSpeedOutput.Checked;
                this.doubleSpeedOutput.CheckedChanged += new EventHandler (this.DoubleSpeedOutputChanged);
                MessageBox.Show (response, EncodedStringTable.LookupString (38259));
            }
        }

        /// <summary>
        /// The export dialog's graphs option is hidden because the table has none; cancelling it
        /// does nothing, and exactly one of the three export paths runs otherwise.
        /// </summary>
        private void ExportButtonClicked (object sender, EventArgs e)
        {
            var exportForm = new DataTableExportForm (this.Font);
            exportForm.Text = EncodedStringTable.LookupString (38018);
            exportForm.graphsCheckBox.Visible = false;
            if (exportForm.ShowDialog (this) != DialogResult.OK)
                return;
            if (exportForm.excelRadioButton.Checked)
                this.ExportToExcel ();
            else if (exportForm.copyDataRadioButton.Checked)
                this.CopyData ();
            else if (exportForm.saveDataRadioButton.Checked)
                this.SaveData ();
        }

        /// <summary>
        /// Switches the thread culture when the table names a culture the system knows that differs
        /// from the current one, and repopulates so the six-decimal values are formatted in it;
        /// afterwards the culture is restored and the list rebuilt again. Both rebuilds come from
        /// the dictionary, so cell edits made in the list but not saved are replaced. The data
        /// reaches the sheet through the clipboard, and the workbook is left visible for the user.
        /// </summary>
        private void ExportToExcel ()
        {
            System.Globalization.CultureInfo savedCulture = null;
            // A culture this system does not know (such as a placeholder name) leaves the current one.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name != EncodedStringTable.LookupString (38038) && Array.Exists (System.Globalization.CultureInfo.GetCultures (System.Globalization.CultureTypes.AllCultures), c => c.Name == EncodedStringTable.LookupString (38038)))
            {
                savedCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo (EncodedStringTable.LookupString (38038));
                this.PopulateListView ();
            }
            Microsoft.Office.Interop.Excel.Application application = null;
            try
            {
                application = new Microsoft.Office.Interop.Excel.Application ();
            }
            catch (Exception)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (38044), EncodedStringTable.LookupString (38113), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (application != null)
            {
                application.Visible = false;
                try
                {
                    var sheet = (Microsoft.Office.Interop.Excel.Worksheet) application.Workbooks.Add (Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet).Worksheets[1];
                    sheet.Name = EncodedStringTable.LookupString (38132);
                    // CopyData puts the ToString text on the clipboard, and Paste at A1 lets Excel
                    // split the tab-separated text into cells; the clipboard is cleared after the
                    // paste.
                    this.CopyData ();
                    sheet.Paste (sheet.Cells[1, 1], false);
                    Clipboard.Clear ();
                    sheet.Columns.AutoFit ();
                    application.Visible = true;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // One message text found in the COM error gets its own dialog; other COM
                    // errors show the exception message.
                    if (ex.Message.Contains (EncodedStringTable.LookupString (38141)))
                        MessageBox.Show (this, EncodedStringTable.LookupString (37894), EncodedStringTable.LookupString (38824), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else
                        MessageBox.Show (this, EncodedStringTable.LookupString (38840) + ex.Message, EncodedStringTable.LookupString (38824), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            if (savedCulture != null)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = savedCulture;
                this.PopulateListView ();
            }
        }

        /// <summary>
        /// Copies the same text that SaveText writes, through the base form's CopyToClipboard.
        /// </summary>
        private void CopyData ()
        {
            this.CopyToClipboard (this.ToString ());
        }

        /// <summary>
        /// The chosen file name is matched against an extension from the table, ignoring case, to
        /// pick the binary or the text writer.
        /// </summary>
        private void SaveData ()
        {
            var saveFileDialog = new SaveFileDialog
            {
                // A filter without its "|" pattern (such as a placeholder) would throw; the dialog then lists all files.
                Filter = EncodedStringTable.LookupString (38898).Contains ("|") ? EncodedStringTable.LookupString (38898) : ""
            };
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog () != DialogResult.OK)
                return;
            if (saveFileDialog.FileName.ToLower ().EndsWith (EncodedStringTable.LookupString (38692)))
                this.SaveBinary (saveFileDialog.FileName);
            else
                this.SaveText (saveFileDialog.FileName);
        }

        /// <summary>
        /// Writes the layout ImportAiml reads, always as version 2, so every row carries the third
        /// value. Each row takes 20 bytes after an 8-byte header, so three entries give 68 bytes.
        /// Data comes from the dictionary, so imported changes are included but list edits are not.
        /// Only IOException is reported here.
        /// </summary>
        private void SaveBinary (string fName)
        {
            try
            {
                var fileStream = new System.IO.FileStream (fName, System.IO.FileMode.Create);
                var binaryWriter = new System.IO.BinaryWriter (fileStream);
                short mifSave = 2;
                binaryWriter.Write (mifSave);
                var unixEpoch = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                TimeSpan sinceEpoch = DateTime.UtcNow - unixEpoch;
                // Seconds since the Unix epoch, truncated to a whole number.
                uint stamp = (uint) sinceEpoch.TotalSeconds;
                binaryWriter.Write (stamp);
                // Cast to short, so a table with more than 32767 entries writes a count that
                // ImportAiml reads as negative, and it then reads no rows.
                short rowCount = (short) this.table.Count;
                binaryWriter.Write (rowCount);
                foreach (LookupEntry entry in this.table.Values)
                {
                    // Writing int 0 emits four zero bytes, filling the UInt32 slot that ImportAiml
                    // reads and ignores.
                    binaryWriter.Write (0);
                    binaryWriter.Write (entry.Frequency);
                    binaryWriter.Write (entry.Value1);
                    binaryWriter.Write (entry.Value2);
                    binaryWriter.Write (entry.Value3);
                }
                binaryWriter.Close ();
                fileStream.Close ();
                fileStream.Dispose ();
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (38699) + ex.Message, EncodedStringTable.LookupString (38762), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the ToString text of the list. The three try blocks give opening, writing and
        /// closing failures their own messages; a failed open returns before anything else runs.
        /// </summary>
        private void SaveText (string fName)
        {
            System.IO.StreamWriter streamWriter = null;
            try
            {
                streamWriter = new System.IO.StreamWriter (fName);
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (38780) + ex.Message, EncodedStringTable.LookupString (38591), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            try
            {
                streamWriter.Write (this.ToString ());
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (38780) + ex.Message, EncodedStringTable.LookupString (38591), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            try
            {
                streamWriter.Close ();
                streamWriter.Dispose ();
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (38609) + ex.Message, EncodedStringTable.LookupString (38591), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds the text used by copy, save and Excel export: product and serial lines, a header
        /// row of column titles, then one line per list row with each cell followed by a tab. It
        /// reads the list rather than the dictionary, so unsaved edits and the current number
        /// format are included.
        /// </summary>
        public override string ToString ()
        {
            var builder = new System.Text.StringBuilder ();
            string description = this.dLog.productDescription;
            string serialNumber = this.dLog.serialNumber;
            builder.Append (EncodedStringTable.LookupString (38415) + description + EncodedStringTable.LookupString (38422));
            builder.Append (EncodedStringTable.LookupString (38427) + serialNumber + EncodedStringTable.LookupString (38422));
            // Each title, including the last, is followed by a tab, so the header has the same
            // layout as the data rows.
            foreach (ColumnHeader column in this.myListView.Columns)
            {
                builder.Append (column.Text);
                builder.Append ('\t');
            }
            builder.Append (EncodedStringTable.LookupString (38422));
            int rowCount = this.myListView.Items.Count;
            for (int i = 0 ; i < rowCount ; i++)
            {
                builder.Append (this.myListView.Items[i].Text);
                builder.Append ('\t');
                for (int j = 1, n = this.myListView.Items[i].SubItems.Count ; j < n ; j++)
                {
                    builder.Append (this.myListView.Items[i].SubItems[j].Text);
                    builder.Append ('\t');
                }
                builder.Append (EncodedStringTable.LookupString (38422));
            }
            return builder.ToString ();
        }

        private void ImportButtonClicked (object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                // A filter without its "|" pattern (such as a placeholder) would throw; the dialog then lists all files.
                Filter = EncodedStringTable.LookupString (38435).Contains ("|") ? EncodedStringTable.LookupString (38435) : ""
            };
            // Sets the filter index before the dialog opens; the selected file then goes to
            // HandleFile, which picks the importer by extension.
            openFileDialog.FilterIndex = 0;
            if (openFileDialog.ShowDialog (this) == DialogResult.OK)
                this.HandleFile (openFileDialog.FileName);
        }

        /// <summary>
        /// Rebuilds the list from the dictionary, which drops list edits that were not saved.
        /// </summary>
        private void AppleButtonClicked (object sender, EventArgs e)
        {
            this.PopulateListView ();
        }

        /// <summary>
        /// Deletes each selected entry on the unit, one transaction per row, using the displayed
        /// frequency text that is already divided by 1000. The first failure or non-empty response
        /// stops the loop, and rows already deleted stay deleted. The table is always reloaded
        /// afterwards, which also drops pending edits.
        /// </summary>
        private void SubtractButtonClicked (object sender, EventArgs e)
        {
            int selectedItems = this.myListView.SelectedItems.Count;
            if (selectedItems <= 0)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (37143), EncodedStringTable.LookupString (37282), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (MessageBox.Show (this, EncodedStringTable.LookupString (38513), EncodedStringTable.LookupString (37282), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            foreach (ListViewItem item in this.myListView.SelectedItems)
            {
                var s = EncodedStringTable.LookupString (37294) + item.SubItems [0].Text + EncodedStringTable.LookupString (37302);
                s += EncodedStringTable.LookupString (37309);
                string response;
                if (this.dLog.iSerial.Transaction (s, out response))
                {
                    if (response != "")
                    {
                        MessageBox.Show (this, EncodedStringTable.LookupString (37317) + response, EncodedStringTable.LookupString (37282), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                }
                else
                {
                    MessageBox.Show (this, EncodedStringTable.LookupString (37373), EncodedStringTable.LookupString (37282), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
                }
            }
            this.RefreshFromUnit ();
        }

        /// <summary>
        /// Adds the dialog's delta to one value column of each selected row, with radio choices 0,
        /// 1 and 2 mapping to sub-items 1, 2 and 3. Example: "1.500000" with delta 0.25 becomes
        /// 1.75 in the table's format. A cell that does not parse, including an empty one, is set
        /// to the delta itself. Only the list changes; the unit is updated when the red cells are
        /// saved.
        /// </summary>
        private void SetButtonClicked (object sender, EventArgs e)
        {
            int selectedItems = this.myListView.SelectedItems.Count;
            if (selectedItems <= 0)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (37204), EncodedStringTable.LookupString (37006), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            var lookupTableEditForm = new LookupTableEditForm (this.Font)
            {
                StartPosition = FormStartPosition.Manual,
                Location = new System.Drawing.Point (this.Left + 20, this.Top + 20)
            };
            if (lookupTableEditForm.ShowDialog () != DialogResult.OK)
                return;
            // A zero delta would change nothing, so no cell is marked.
            if (lookupTableEditForm.delta == 0d)
                return;
            foreach (ListViewItem item in this.myListView.SelectedItems)
            {
                int index = 0;
                string format = "";
                double delta = lookupTableEditForm.delta;
                switch (lookupTableEditForm.radio)
                {
                    case 0:
                        index = 1;
                        format = EncodedStringTable.LookupString (37203);
                        break;
                    case 1:
                        index = 2;
                        format = EncodedStringTable.LookupString (37203);
                        break;
                    case 2:
                        index = 3;
                        format = EncodedStringTable.LookupString (37203);
                        break;
                }
                double cellValue;
                if (double.TryParse (item.SubItems [index].Text, out cellValue))
                {
                    cellValue += delta;
                    item.SubItems[index].Text = cellValue.ToString (format);
                }
                else
                {
                    item.SubItems[index].Text = delta.ToString (format);
                }
                item.UseItemStyleForSubItems = false;
                item.SubItems[index].ForeColor = System.Drawing.Color.White;
                if (item.SubItems[index].BackColor != System.Drawing.Color.Red)
                {
                    item.SubItems[index].BackColor = System.Drawing.Color.Red;
                    dirtyCount++;
                }
            }
            this.applyButton.Enabled = this.dirtyCount > 0;
        }

        /// <summary>
        /// Refuses to close during a write run. With red cells or an enabled Save button, which
        /// also covers changed calibration boxes, it asks for confirmation and cancels the close on
        /// Cancel.
        /// </summary>
        private void Form1_Closing (object sender, FormClosingEventArgs e)
        {
            if (this.writing)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (37016), EncodedStringTable.LookupString (37068), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
            else if ((this.dirtyCount > 0) || this.applyButton.Enabled)
            {
                if (MessageBox.Show (this, EncodedStringTable.LookupString (37083), EncodedStringTable.LookupString (37068), MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the calibration values, then starts the worker for red cells. The RF value may
        /// not exceed the TO value. Each box is written only when it is editable, the unit value
        /// can be read and the value differs after scaling by 1000; a box showing 60 sends 60000
        /// unless the unit already reports it. An empty response means success, and any error
        /// returns before the table writes start.
        /// </summary>
        private void ApplyButtonClicked (object sender, System.EventArgs e)
        {
            if (this.writing)
                return;
            if (this.RFcalBits.Value > this.TOcalBits.Value)
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (36895), EncodedStringTable.LookupString (36926), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            bool flag = false;
            int rfValue;
            if (!this.RFcalBits.ReadOnly && this.dLog.iSerial.GetParam (EncodedStringTable.LookupString (36947), out rfValue))
            {
                int newRfValue = (int) (this.RFcalBits.Value * 1000);
                if (newRfValue != rfValue)
                {
                    string response;
                    if (this.dLog.iSerial.Transaction (EncodedStringTable.LookupString (36957) + newRfValue.ToString (), out response))
                    {
                        if (response == "")
                            flag = true;
                        else
                        {
                            MessageBox.Show (this, EncodedStringTable.LookupString (36967) + response, EncodedStringTable.LookupString (37783), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show (this, EncodedStringTable.LookupString (37792), EncodedStringTable.LookupString (37783), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
            int toValue;
            if (!this.TOcalBits.ReadOnly && this.dLog.iSerial.GetParam (EncodedStringTable.LookupString (37817), out toValue))
            {
                int newToValue = (int) (this.TOcalBits.Value * 1000);
                if (newToValue != toValue)
                {
                    string response2;
                    if (this.dLog.iSerial.Transaction (EncodedStringTable.LookupString (37827) + newToValue.ToString (), out response2))
                    {
                        if (response2 == "")
                            flag = true;
                        else
                        {
                            MessageBox.Show (this, EncodedStringTable.LookupString (37837) + response2, EncodedStringTable.LookupString (37885), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show (this, EncodedStringTable.LookupString (37638), EncodedStringTable.LookupString (37885), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
            // The notice appears only when at least one calibration value was written.
            if (flag)
                MessageBox.Show (this, EncodedStringTable.LookupString (37663), EncodedStringTable.LookupString (37739), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            var thread = new System.Threading.Thread (new System.Threading.ThreadStart (this.EditLookupTableEntry));
            // The flags and buttons are set before Start, so Exit and Save already see a running
            // write when the worker begins.
            this.keepWriting = true;
            this.writing = true;
            this.exportButton.Enabled = false;
            this.applyButton.Enabled = false;
            this.refreshButton.Enabled = false;
            this.cancelButton.Text = EncodedStringTable.LookupString (37748);
            thread.Start ();
        }

        /// <summary>
        /// Runs on a worker thread and sends one transaction per red cell, using the column header
        /// text as the field name. An empty cell is sent as a clear, and decimal separators are
        /// replaced in the value text. A failed transaction, or a response containing the marker
        /// text, leaves the cell red; otherwise the cell is restored and dirtyCount goes down. Any
        /// non-empty response is shown, and Cancel stops the remaining writes.
        /// </summary>
        private void EditLookupTableEntry ()
        {
            string response;
            // Both loop bounds are read again on every pass, and keepWriting is checked in both,
            // so Exit stops the run before the next cell.
            for (int i = 0 ; i < this.myListView.Items.Count && this.keepWriting ; i++)
            {
                var item = this.myListView.GetItem (i);
                for (int j = 1 ; j < this.myListView.Columns.Count && this.keepWriting ; ++j)
                {
                    if (item.SubItems[j].BackColor != System.Drawing.Color.Red)
                        continue;
                    response = "";
                    var command = EncodedStringTable.LookupString (37757) + item.SubItems [0].Text + EncodedStringTable.LookupString (37509);
                    command += this.myListView.Columns [j].Text;
                    if (item.SubItems[j].Text == "")
                        command += EncodedStringTable.LookupString (37512);
                    else
                        command = command + EncodedStringTable.LookupString (37516) + item.SubItems[j].Text.Replace (EncodedStringTable.LookupString (37518), EncodedStringTable.LookupString (37520));
                    if (!this.dLog.iSerial.Transaction (command, out response))
                        continue;
                    // Exit pressed while the transaction was running leaves the cell red and shows
                    // no response, since keepWriting is already false.
                    if (this.keepWriting)
                    {
                        if (!response.ToLower ().Contains (EncodedStringTable.LookupString (37522)))
                        {
                            // Copying colours from the first cell gives the written cell the row's
                            // normal look again.
                            item.SubItems[j].ForeColor = item.SubItems[0].ForeColor;
                            item.SubItems[j].BackColor = item.SubItems[0].BackColor;
                            this.dirtyCount--;
                        }
                        if ("" != response && DialogResult.Cancel == MessageBox.Show (EncodedStringTable.LookupString (37528) + this.myListView.Columns [j].Text + EncodedStringTable.LookupString (37542) + item.SubItems [j].Text + EncodedStringTable.LookupString (37549) + response + EncodedStringTable.LookupString (37579), EncodedStringTable.LookupString (37581), MessageBoxButtons.OKCancel, MessageBoxIcon.Hand))
                            keepWriting = false;
                    }
                }
            }
            // writing is cleared before OperationEnded, so a close attempt made after that point
            // is no longer refused.
            this.writing = false;
            this.OperationEnded ();
        }

        /// <summary>
        /// The IsDisposed check stops Invoke on a form that is already gone. From the worker thread
        /// it calls itself on the UI thread and waits; on the UI thread it re-enables the buttons,
        /// restores the Exit text and re-reads the option flags, but not the table.
        /// </summary>
        private void OperationEnded ()
        {
            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
            {
                var operationEnded = new UiCallback (this.OperationEnded);
                this.Invoke (operationEnded);
                return;
            }
            this.applyButton.Enabled = this.dirtyCount > 0;
            this.exportButton.Enabled = true;
            this.refreshButton.Enabled = true;
            this.cancelButton.Text = EncodedStringTable.LookupString (37592);
            this.RefreshOptions ();
        }

        /// <summary>
        /// Value cells open the hidden text box as an in-place editor; the frequency column cannot
        /// be edited this way.
        /// </summary>
        private void MyListView_SubItemClicked (object sender, SubItemEventArgs e)
        {
            if (e.SubItem > 0)
                this.myListView.StartEditing (this.altitudeEditBox, e.Item, e.SubItem);
        }

        /// <summary>
        /// Values in columns 1 to 3 must parse as float in the current culture, while an empty
        /// value is accepted and later sent as a clear. An accepted edit turns the cell red, counts
        /// it once and enables Save; only the list changes, not the dictionary.
        /// </summary>
        private void MyListView_SubItemEndEditing (object sender, SubItemEndEditingEventArgs e)
        {
            if (e.Cancel)
                return;
            var column = e.SubItem;
            if ((column >= 1) && (column <= 3))        // validate numerics
            {
                float input;
                if (e.DisplayText != "")
                    e.Cancel = !float.TryParse (e.DisplayText, out input);
            }
            if (e.Cancel)
                return;
            e.Item.UseItemStyleForSubItems = false;
            e.Item.SubItems[e.SubItem].ForeColor = System.Drawing.Color.White;
            if (e.Item.SubItems[e.SubItem].BackColor != System.Drawing.Color.Red)
            {
                e.Item.SubItems[e.SubItem].BackColor = System.Drawing.Color.Red;
                ++dirtyCount;
            }
            applyButton.Enabled = true;
        }

        private void AddButtonClicked (object sender, EventArgs e)
        {
            // Group 2 is the first number's fraction including its dot, and group 4 is the integer
            // part of the second number; groups are numbered by their opening brackets. Text
            // "433.920 to 434.790 (default offset=+-1.5:" gives calCenter 0.92 and toCenter 434.
            var lookupRegEx = new System.Text.RegularExpressions.Regex (@"(33[0-9]{0,3}|9[0-9]{0,3}|4[0-4][0-9]{0,2})(\.0*|\.([0-9]{3})) to (33[0-9]{0,3}|9[0-9]{0,3}|4[0-4][0-9]{0,2})(\.0*|\.([0-9]{3})) \(default offset=\+-([0-9]+.[0-9]{0,2}):");
            string s;
            // If the query fails, the method returns without any message or changes.
            if (!this.dLog.iSerial.Transaction (EncodedStringTable.LookupString (37412), out s))
                return;
            var lookupMatch = lookupRegEx.Match (s);

            // These start values are passed to the dialog only when the unit's response does not
            // match the pattern.
            double calCenter = 0.02;
            double toCenter = 1310.7;

            if (lookupMatch.Success)
            {
                calCenter = double.Parse
                (
                    lookupMatch.Groups [2].Value,
                    System.Globalization.CultureInfo.InvariantCulture
                );
                toCenter = double.Parse
                (
                    lookupMatch.Groups [4].Value,
                    System.Globalization.CultureInfo.InvariantCulture
                );
            }
            var addTableEntryForm = new LookUpTableAddForm (this.Font, calCenter, toCenter, (int) this.RFcalBits.Value, (int) this.TOcalBits.Value)
            {
                StartPosition = FormStartPosition.Manual,
                Location = new System.Drawing.Point (this.Left + 20, this.Top + 20)
            };
            if (addTableEntryForm.ShowDialog () != DialogResult.OK)
                return;
            // A dialog value of -1 for an existing entry skips that write and keeps the unit's
            // value; for a new entry -1 is still sent.
            double calValue = addTableEntryForm.RfMin;
            double toValue = addTableEntryForm.ToMin;
            double offset = addTableEntryForm.Percent;
            double rfValue = addTableEntryForm.ReferenceRate;
            var calCommand = EncodedStringTable.LookupString (37425) + calValue.ToString (System.Globalization.CultureInfo.InvariantCulture);
            var toCommand = EncodedStringTable.LookupString (37430) + toValue.ToString (System.Globalization.CultureInfo.InvariantCulture);
            var timingOffsetCommand = EncodedStringTable.LookupString (37439) + offset.ToString (System.Globalization.CultureInfo.InvariantCulture);
            var setRfCommand = EncodedStringTable.LookupString (37445);
            var response = "";
            var existingEntry = false;
            // Compares the displayed frequency text with rfValue in invariant form, so 433 matches
            // a row showing "433". Each match asks for confirmation, and No leaves without any
            // write.
            for (int i = 0 ; i < this.myListView.Items.Count ; i++)
            {
                if (this.myListView.Items[i].SubItems[0].Text != rfValue.ToString (System.Globalization.CultureInfo.InvariantCulture))
                    continue;
                var result = MessageBox.Show (EncodedStringTable.LookupString (37463), EncodedStringTable.LookupString (40334), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                existingEntry = true;
                if (result == DialogResult.No)
                    return;
            }
            // setRfCommand is used as a composite format string, with rfValue and one sub-command
            // as its arguments.
            var command = string.Format (setRfCommand, rfValue, calCommand);
            response = "";
            // The three writes are chained, and each runs only after the previous one succeeded
            // with an empty response. A skipped write keeps response at "", so the chain goes on
            // to the next write.
            if (!((calValue == -1) && existingEntry) && !this.dLog.iSerial.Transaction (command, out response))
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (40287), EncodedStringTable.LookupString (40404), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (response != "")
            {
                MessageBox.Show (this, EncodedStringTable.LookupString (40246) + command + EncodedStringTable.LookupString (40385) + response, EncodedStringTable.LookupString (40404), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                command = string.Format (setRfCommand, rfValue, toCommand);
                if (!((toValue == -1) && existingEntry) && !this.dLog.iSerial.Transaction (command, out response))
                {
                    MessageBox.Show (this, EncodedStringTable.LookupString (40226), EncodedStringTable.LookupString (40404), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (response != "")
                {
                    MessageBox.Show (this, EncodedStringTable.LookupString (40445) + command + EncodedStringTable.LookupString (40385) + response, EncodedStringTable.LookupString (40404), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    command = string.Format (setRfCommand, rfValue, timingOffsetCommand);
                    if (!((offset == -1) && existingEntry) && !this.dLog.iSerial.Transaction (command, out response))
                    {
                        MessageBox.Show (this, EncodedStringTable.LookupString (40424), EncodedStringTable.LookupString (40404), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (response != "")
                    {
                        MessageBox.Show (this, EncodedStringTable.LookupString (40347) + command + EncodedStringTable.LookupString (40385) + response, EncodedStringTable.LookupString (40404), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            // Always reloads afterwards so the list shows what the unit actually stored.
            this.RefreshFromUnit ();
        }

        /// <summary>
        /// Any change enables Save, including the changes RefreshFromUnit makes; that method
        /// disables Save again at its end.
        /// </summary>
        private void RFcalBitsChanged (object sender, EventArgs e)
        {
            this.applyButton.Enabled = true;
        }

        /// <summary>
        /// Same rule as RFcalBitsChanged, for the TO calibration box.
        /// </summary>
        private void TOcalBitsChanged (object sender, EventArgs e)
        {
            this.applyButton.Enabled = true;
        }
    }
}
