/*
 * Shows a device's support polynomial table in an editable list, loads it from the device or from
 * files, and writes edits or deletions back. RefreshForm fills polyList through
 * dataLogger.iSerial, then UpdateFilterOptions rebuilds the filter combo boxes and
 * FilterListDisplay rebuilds the list rows from polyList. Edits and offsets change only the list
 * cells: each changed cell is painted red and counted in changeCount. ThreadTimerCB later sends
 * every red cell to the device on a worker thread, clearing the colour and the count on success.
 * Text export and the write-back read the visible list rows, while binary export writes all of
 * polyList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using BaseGui;
using System.Threading;
using DraveLia;
using CommsLibrary;
using StringTable = BravoVel.StringTable;

namespace BaseGui
{
    public partial class LookupTableForm : GuiChildForm
    {
        #region Class members
        //delegates, events and other declarations

        /// <summary>Contains the details of one line of stored coefficients or observations</summary>
        private class LookupEntry
        {
            /// <summary>Date/time of last NXi update</summary>
            public DateTime Timestamp;
            /// <summary>Polynomial number</summary>
            public int Key;
            /// <summary>Temperature in C * 1000.  -1 = unknown</summary>
            public int Frequency;
            /// <summary>Zone or engine entry.  -1 = unknown</summary>
            public int Slot;
            /// <summary>Count.  -1 = none</summary>
            public int Rank;
            /// <summary>First coefficient, -1 = none</summary>
            public float ValueA;
            /// <summary>Second coefficient, -1 = none</summary>
            public float ValueB;
            /// <summary>Third coefficient, -1 = none</summary>
            public float ValueC;

            /// <summary>
            /// Using the input tab deliminated string, populate the class members
            /// </summary>
            /// <param name="line"></param>
            /// <returns>true if line OK</returns>
            public bool ParseTextRow(string line)
            {
                // Trailing tabs are trimmed first, so a row written by ToString, which ends every
                // row with a tab, splits into exactly 7 fields (no engine column) or 8 fields.
                string[] words = line.TrimEnd('\t').Split('\t');

                // Each TryParse is ANDed into ok, so every field is still attempted and any single
                // failure makes the whole row invalid.
                bool ok = true;
                if (words.GetLength(0) == 7) // no zone or engine entries
                {
                    ok &= Int32.TryParse(words[0], out Key);   // Poly Number
                    ok &= Int32.TryParse(words[1], out Frequency);   // Temperature
                    // The file holds whole degrees and the entry holds thousandths, so "25"
                    // becomes 25000, matching the scale the device reports.
                    Frequency *= 1000;
                    Slot = -1;
                    ok &= Int32.TryParse(words[2], out Rank);
                    // An empty cell becomes the -1 sentinel, which FilterListDisplay shows as a
                    // blank cell again; any non-empty text must parse as a float.
                    if (words[3] == "") ValueA = -1; else ok &= float.TryParse(words[3], out ValueA);
                    if (words[4] == "") ValueB = -1; else ok &= float.TryParse(words[4], out ValueB);
                    if (words[5] == "") ValueC = -1; else ok &= float.TryParse(words[5], out ValueC);
                    // A timestamp read this way has no UTC kind, so FilterListDisplay shows it
                    // unchanged rather than converting it to local time.
                    ok &= DateTime.TryParse(words[6], out Timestamp);
                }
                else if (words.GetLength(0) == 8) // zone and engine entries
                {
                    ok &= Int32.TryParse(words[0], out Key);   // Poly Number
                    ok &= Int32.TryParse(words[1], out Frequency);   // Temperature
                    Frequency *= 1000;
                    // A non-numeric engine cell, such as "<unknown>", fails here and makes the row
                    // invalid.
                    ok &= Int32.TryParse(words[2], out Slot);
                    ok &= Int32.TryParse(words[3], out Rank);
                    if (words[4] == "") ValueA = -1; else ok &= float.TryParse(words[4], out ValueA);
                    if (words[5] == "") ValueB = -1; else ok &= float.TryParse(words[5], out ValueB);
                    if (words[6] == "") ValueC = -1; else ok &= float.TryParse(words[6], out ValueC);
                    ok &= DateTime.TryParse(words[7], out Timestamp);
                }
                else
                    ok = false;
                // Any other field count, including a blank or single-field line, returns false.
                return ok;
            }
        }

        /// <summary>
        /// Taken from the owner form in the constructor; every device read and write goes through
        /// it.
        /// </summary>
        DataLogger dataLogger;
        /// <summary>
        /// Entries as last loaded from the device or a file; FilterListDisplay rebuilds the visible
        /// rows from this list.
        /// </summary>
        List<LookupEntry> polyList = new List<LookupEntry>();
        /// <summary>
        /// Number of cells currently painted red, i.e. edited but not yet written; raised once per
        /// cell by edits and offsets and lowered by each successful write.
        /// </summary>
        int changeCount;
        /// <summary>
        /// True while the write-back thread runs; it blocks a second write, and it turns Cancel
        /// into a stop request and blocks closing.
        /// </summary>
        bool busy = false;
        /// <summary>
        /// Cleared by Cancel to ask the worker to stop; the worker checks it between cells and
        /// before handling each reply.
        /// </summary>
        bool changing = true;
        /// <summary>
        /// True during RefreshForm so that setting the ambient check boxes from device values does
        /// not fire their handlers and write the same values back.
        /// </summary>
        bool loading;
        #endregion //Class members

        public LookupTableForm(BaseGuiForm owner): base(owner)
        {
            // dataLogger must be set before RefreshForm, which reads from the device through it.
            InitializeComponent();

            this.dataLogger = owner.dataLogger;

            RefreshForm();
        }

        // GUI Event handlers
        #region Event handlers

        private void RefreshBtn_Click(object sender, EventArgs e)
        {
            // The "Write && Close" button only re-reads the table from the device; it neither
            // writes nor closes.
            RefreshForm();
        }

        private void FilterChanged(object sender, EventArgs e)
        {
            // Shared by the filter check boxes and combo boxes, so any change to them rebuilds the
            // visible rows from polyList.
            FilterListDisplay();
        }

        /// <summary>
        /// Stop a running write, otherwise close the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // While a write runs, Cancel only clears changing and returns; the worker stops at its
            // next check, and the form stays open until busy is cleared.
            if (busy)
            {
                changing = false;
                ApplyBu.Enabled = false;
                return;  // wait for stop to close
            }
            Close();
        }

        /// <summary>
        /// Read the polys from the NXi.  Called when the form is first created, and each time the refresh button is pressed.
        /// </summary>
        private void RefreshForm()
        {
            int i, j, amb1, amb3, amb4;
            string line;

            // Set before the check boxes are assigned, because each assignment can raise
            // CheckedChanged.
            loading = true;
            dataLogger.iSerial.GetParam(StringTable.GetString(16394), out amb1);
            dataLogger.iSerial.GetParam(StringTable.GetString(16402), out amb3);
            dataLogger.iSerial.GetParam(StringTable.GetString(16411), out amb4);
            // A device value of exactly 1 ticks the box; any other value, including a failed read,
            // leaves it unticked.
            amb1CheckBox.Checked = amb1 == 1;
            amb3CheckBox.Checked = amb3 == 1;
            amb4CheckBox.Checked = amb4 == 1;

            // Cleared even if the count request below fails, so a failed read leaves the list
            // empty.
            polyList.Clear();

            int count;
            if (dataLogger.iSerial.GetParam("SupportPolynomialCount", out count))
            {
                // Rows are requested in ranges of up to 11 polynomials (i to i+10, capped at
                // count); with count 25 the requests are 1-11, 12-22 and 23-25, and i then moves
                // past the end of each range.
                for (i = 1; i <= count; )
                {
                    j = i + 10;
                    if (j > count) j = count;
                    // The port ends the line itself; a CR of the command's own would not be in the echo.
                    line = "GetSupportPolynomial " + i.ToString() + "-" + j.ToString();
                    i = j + 1;
                    string result;
                    // A range whose request fails is skipped and the loop moves on to the next
                    // range.
                    if (dataLogger.iSerial.GetParam(line, out result))
                    {
                        string[] eol = { "\r\n" };
                        // Each reply line is one comma-separated entry; empty lines from
                        // consecutive line breaks are dropped.
                        string[] lines = result.Split(eol, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in lines)
                        {
                            string[] entries = s.Split(',');
                            // Lines with 7 fields have no engine field; lines with any other count
                            // besides 7 or 8 are ignored.
                            if (entries.GetLength(0) == 7) // no engine or zone entries
                            {
                                LookupEntry p = new LookupEntry();
                                long dateTicks;
                                // The conditions short-circuit, so a line with any unparsable
                                // field is skipped silently and nothing is added for it.
                                if (long.TryParse(entries[0], System.Globalization.NumberStyles.HexNumber, null, out dateTicks)
                                    && Int32.TryParse(entries[1], out p.Key)
                                    && Int32.TryParse(entries[2], out p.Frequency)
                                    && Int32.TryParse(entries[3], out p.Rank)
                                    && MyFloat.FromHex(entries[4], out p.ValueA)
                                    && MyFloat.FromHex(entries[5], out p.ValueB)
                                    && MyFloat.FromHex(entries[6], out p.ValueC))
                                {
                                    // The first field is a hex count of milliseconds; multiplying
                                    // by 10000 turns it into DateTime ticks of 100 ns, marked UTC
                                    // so the display converts it to local time.
                                    p.Timestamp = new DateTime(dateTicks * 10000, DateTimeKind.Utc);
                                    // A 7-field line carries no engine value, so Slot is set to
                                    // the -1 "unknown" sentinel.
                                    p.Slot = -1;
                                    polyList.Add(p);
                                }
                            }
                            else if (entries.GetLength(0) == 8) // zone and engine entries
                            {
                                LookupEntry p = new LookupEntry();
                                long dateTicks;
                                if (long.TryParse(entries[0], System.Globalization.NumberStyles.HexNumber, null, out dateTicks)
                                    && Int32.TryParse(entries[1], out p.Key)
                                    && Int32.TryParse(entries[2], out p.Frequency)
                                    && Int32.TryParse(entries[3], out p.Slot)
                                    && Int32.TryParse(entries[4], out p.Rank)
                                    && MyFloat.FromHex(entries[5], out p.ValueA)
                                    && MyFloat.FromHex(entries[6], out p.ValueB)
                                    && MyFloat.FromHex(entries[7], out p.ValueC))
                                {
                                    p.Timestamp = new DateTime(dateTicks * 10000, DateTimeKind.Utc);
                                    // In this branch Slot comes from the line itself.
                                    polyList.Add(p);
                                }
                            }
                        }

                    }
                }
            }
            else
                MessageBox.Show(this, "NXi.GetParam not supported.", "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // The filters are rebuilt before the display, so FilterListDisplay reads combo boxes
            // that match the new list.
            UpdateFilterOptions();
            FilterListDisplay();
            // Cleared only after the check boxes and the list are set up, so later user clicks on
            // the ambient boxes reach the device.
            loading = false;
        }

        /// <summary>
        /// Make the comboBox shortcuts match the actual polys
        /// </summary>
        private void UpdateFilterOptions()
        {
            // These dictionaries are used only as sets of distinct values; the stored value 1 is
            // never read.
            Dictionary<int, int> poly = new Dictionary<int, int>();
            Dictionary<int, int> obs = new Dictionary<int, int>();
            Dictionary<int, int> eng = new Dictionary<int, int>();
            string polySave, obsSave, engSave;


            // The typed or selected texts are saved because clearing Items would otherwise lose
            // them.
            polySave = coefComboBox.Text; // save values that may have been selected
            obsSave = obsComboBox.Text;
            engSave = engComboBox.Text;

            foreach (LookupEntry p in polyList)
            {
                if (!poly.ContainsKey(p.Key))
                    poly.Add(p.Key, 1);

                int temp;
                // Temperatures are grouped by whole degrees using integer division, so 25000 and
                // 25500 both give the option 25; -1 stays -1.
                if (p.Frequency != -1)
                    temp = p.Frequency / 1000;
                else
                    temp = -1;
                // Entries with unknown temperature collect under -1, which is listed as
                // "<unknown>".
                if (!obs.ContainsKey(temp))
                    obs.Add(temp, 1);

                if (!eng.ContainsKey(p.Slot))
                    eng.Add(p.Slot, 1);
            }
            // clear filters
            coefComboBox.Items.Clear();
            // Items are replaced completely so that values no longer in polyList disappear from
            // the options.
            obsComboBox.Items.Clear();
            engComboBox.Items.Clear();

            //fill filters
            foreach (KeyValuePair<int, int> item in poly)
                coefComboBox.Items.Add(item.Key);
            // The -1 key is shown as "<unknown>", the same text FilterListDisplay checks for when
            // filtering.
            foreach (KeyValuePair<int, int> item in obs)
                if (item.Key == -1)
                    obsComboBox.Items.Add("<unknown>");
                else
                    obsComboBox.Items.Add(item.Key);
            
            // Engine options are built the same way, with -1 listed as "<unknown>".
            foreach (KeyValuePair<int, int> item in eng)
                if (item.Key == -1)
                    engComboBox.Items.Add("<unknown>");
                else
                    engComboBox.Items.Add(item.Key);

            // A restored text that is no longer among the options still stays in the box and takes
            // effect in the next filter pass.
            coefComboBox.Text = polySave; // restore selections
            obsComboBox.Text = obsSave;
            // Only the poly and temperature selections are used by FilterListDisplay.
            engComboBox.Text = engSave;
        }

        /// <summary>
        /// filter the list display according to the user filter options
        /// </summary>
        private void FilterListDisplay()
        {
            // -1 means no filter; with the box ticked, text that is not an integer sets -2, a
            // value no key is expected to have.
            int polyTest = -1;
            int obsTest = -1;

            bool polyFlag = coefCheckBox.Checked;

            if (polyFlag)
            {
                // For example, ticking the box with the combo text "12" shows only entries whose
                // Key is 12.
                if (!Int32.TryParse(coefComboBox.Text, out polyTest))
                    polyTest = -2; // don't match
            }

            bool obsFlag = obsCheckBox.Checked;

            if (obsFlag)
            {
                // "<unknown>" selects entries whose Frequency is the -1 sentinel.
                if (obsComboBox.Text == "<unknown>")
                    obsTest = -1;
                else if (Int32.TryParse(obsComboBox.Text, out obsTest))
                    obsTest *= 1000;
                else
                    obsTest = -2; // don't match
            }

            // The list is rebuilt from polyList each time, so any red edited cells not yet written
            // are discarded by a refilter or a refresh.
            listView.Items.Clear();

            // Both tests must pass; an unticked filter lets every entry through that test.
            foreach (LookupEntry p in polyList)
            {
                if (!polyFlag || p.Key == polyTest)
                {
                    if (!obsFlag || p.Frequency == obsTest)
                    {
                        // SubItem indexes follow the column order: 0 Poly, 1 temperature, 2
                        // engine, 3 count, 4-6 the three values, 7 date. The edit, offset, delete
                        // and write code depends on these indexes.
                        ListViewItem lvItem = new ListViewItem(p.Key.ToString());

                        // The temperature is shown in whole degrees, truncated by integer
                        // division.
                        if (p.Frequency != -1)
                            lvItem.SubItems.Add((p.Frequency / 1000).ToString());
                        else
                            lvItem.SubItems.Add("<unknown>");

                        if (p.Slot != -1)
                            lvItem.SubItems.Add(p.Slot.ToString());
                        else
                            lvItem.SubItems.Add("<unknown>");

                        // A -1 count or value is shown as a blank cell; ListView_SubItemEndEditing
                        // accepts a blank cell back as -1.
                        if (p.Rank != -1)
                            lvItem.SubItems.Add(p.Rank.ToString());
                        else
                            lvItem.SubItems.Add("");
                        if (p.ValueA != -1)
                            lvItem.SubItems.Add(p.ValueA.ToString("G"));
                        else
                            lvItem.SubItems.Add("");
                        if (p.ValueB != -1)
                            lvItem.SubItems.Add(p.ValueB.ToString("G"));
                        else
                            lvItem.SubItems.Add("");
                        if (p.ValueC != -1)
                            lvItem.SubItems.Add(p.ValueC.ToString("G"));
                        else
                            lvItem.SubItems.Add("");
                        // Device and binary-file timestamps are UTC and are shown in local time;
                        // text-file timestamps have no UTC kind and are shown as read.
                        if (p.Timestamp.Kind == DateTimeKind.Utc)
                        {
                            lvItem.SubItems.Add(p.Timestamp.ToLocalTime().ToString());
                        }
                        else
                        {
                            lvItem.SubItems.Add(p.Timestamp.ToString());
                        }

                        listView.Items.Add(lvItem);
                    }
                }
            }
            // Index 7 is the date column, sized to fit its contents.
            listView.AutoResizeColumn(7, ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Load a text or binary file depending on its extension
        /// </summary>
        /// <param name="fileName"></param>
        private void LoadCoefFile(string fileName)
        {
            // The check ignores case; every name not ending in ".txt", including ".xml", goes to
            // the binary reader.
            if (fileName.ToLower().EndsWith(".txt"))
            {
                LoadCoefTxtFile(fileName);
                return;
            }
            LoadCoefBinFile(fileName);
        }

        /// <summary>
        /// User wants to read in a text file of lines (or import) to populate the listview
        /// </summary>
        /// <param name="fileName"></param>
        private void LoadCoefTxtFile(string fileName)
        {
            FileStream stream = null;
            StreamReader reader = null;

            // Cleared before the file is opened, so a rejected file leaves an empty table rather
            // than the previous one.
            polyList.Clear();
            try
            {
                stream = new FileStream(fileName, FileMode.Open);
                reader = new StreamReader(stream);

                // The three header lines are checked with StartsWith, so text that ToString
                // appends after the heading and the note, such as the product description or
                // serial number, is still accepted.
                string heading = reader.ReadLine();
                string noteLine = reader.ReadLine();
                string headerLine = reader.ReadLine();
                if (heading != null && noteLine != null && headerLine != null
                    && heading.StartsWith("iNX Engine Coefficient or Observed Temperature File")
                    && noteLine.StartsWith("NOTE: Order independent and identifiers are unique, allowing edits for format compatibility")
                    && headerLine.StartsWith("Polynumber\tTemperature\tCount\tCoefficient One\tCoefficient Two\tCoefficient Three\tLast Update/GMT"))
                {
                    while(true)
                    {
                        string readLine = reader.ReadLine();
                        // Reading stops at end of file or at the first blank line; later lines are
                        // ignored.
                        if (readLine == null || readLine == "")
                            break;
                        LookupEntry p = new LookupEntry();
                        if (p.ParseTextRow(readLine))
                            polyList.Add(p);
                        else
                        {
                            // The first invalid row stops the load, keeping only the rows parsed
                            // before it.
                            MessageBox.Show(this, "File contains invalid data", "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }
                }
                else
                    MessageBox.Show(this, "File is not valid", "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (EndOfStreamException)
            {
            }
            // Only EndOfStreamException is caught, so other exceptions, such as a missing file,
            // leave this method before the reader and stream are closed.
            if (reader != null)
                reader.Close();
            if (stream != null)
                stream.Close();
            // refresh screen
            UpdateFilterOptions();
            FilterListDisplay();
        }

        /// <summary>
        /// Load and process lines from a binary file
        /// </summary>
        /// <param name="fileName"></param>
        private void LoadCoefBinFile(string fileName)
        {
            FileStream stream = null;
            BinaryReader reader = null;

            // As in the text loader, the old table is dropped before reading.
            polyList.Clear();
            try
            {
                stream = new FileStream(fileName, FileMode.Open);
                reader = new BinaryReader(stream);
                // The header is a 16-bit version, a 32-bit creation time and a 16-bit entry count.
                short ver = reader.ReadInt16();  // get version code
                uint fileSecTicks = reader.ReadUInt32();  // file creation time

                // Each entry holds Key and Frequency as 32-bit values, a 16-bit Slot from version
                // 2 onward, a 32-bit Rank, then floats and a 32-bit time.
                int polyCount = reader.ReadInt16(); // poly count
                for (int i = 0; i < polyCount; i++)
                {
                    LookupEntry p = new LookupEntry();
                    p.Key = reader.ReadInt32();
                    p.Frequency = reader.ReadInt32();
                    // Version 1 files hold no Slot, so it is unknown (-1), as for text rows without one.
                    if (ver >= 2) // old style poly files don't have a zone number
                        p.Slot = reader.ReadInt16();
                    else
                        p.Slot = -1;
                    p.Rank = reader.ReadInt32();
                    // Version 1 holds ValueA and ValueB. Later versions hold only one of them,
                    // chosen by Slot, and the other keeps its default of 0, so it displays as 0
                    // rather than blank.
                    if(ver == 1)
                    {
                        p.ValueA = reader.ReadSingle();
                        p.ValueB = reader.ReadSingle();
                    }
                    else if (p.Slot == -1) // engine level poly
                    {
                        p.ValueA = reader.ReadSingle();
                    }
                    else // Zone level poly
                    {
                        p.ValueB = reader.ReadSingle();
                    }
                    p.ValueC = reader.ReadSingle();
                    fileSecTicks = reader.ReadUInt32();
                    // The stored time counts seconds since 1970-01-01 UTC; the UTC kind makes the
                    // display convert it to local time.
                    p.Timestamp = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(fileSecTicks);
                    // An entry is added only after all of its fields are read, so a truncated file
                    // keeps the complete entries before the cut and discards the partial one.
                    polyList.Add(p);
                }
            }
            catch (EndOfStreamException)
            {
            }
            if (reader != null)
                reader.Close();
            if (stream != null)
                stream.Close();
            // refresh screen
            UpdateFilterOptions();
            FilterListDisplay();
        }

        /// <summary>
        /// Processing routine to save polys in text format
        /// </summary>
        /// <param name="fileName"></param>
        private void SaveCoefTxtFile(string fileName)
        {
            // Opening, writing and closing are each guarded separately, so an open failure returns
            // early and a write failure still attempts the close.
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(fileName);
            }
             catch (IOException e)
            {
                MessageBox.Show(this, "File export error: " + e.Message, "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // stream now open, let's write out
            try
            {
                // The text comes from ToString, so only the rows visible under the current filters
                // are exported, and they are written as displayed.
                writer.Write(ToString());
            }
             catch (IOException e)
            {
                MessageBox.Show(this, "File export error: " + e.Message, "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                writer.Close();
                writer.Dispose();
            }
            catch (IOException e)
            {
                MessageBox.Show(this, "Text release error: "+e.Message, "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Output the coeff table as a text tab formatted table
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Rows are separated by CR LF and cells by tabs, with a trailing tab on every line,
            // which ParseTextRow trims when importing.
            StringBuilder sb = new StringBuilder();
            sb.Append("iNX Engine Coefficient or Observed Temperature File" + dataLogger.productDescription + "\r\n");
            sb.Append("NOTE: Order independent and identifiers are unique, allowing edits for format compatibility" + dataLogger.serialNumber + "\r\n");
            // Columns are written in collection order, which stays the same when the user drags
            // columns, and row cells are written by the same indexes.
            foreach (ColumnHeader c in listView.Columns)
            {
                sb.Append(c.Text);
                sb.Append('\t');
            }
            sb.Append("\r\n");
            // Rows are taken from the list view, not polyList, so filtered-out entries and
            // unwritten edits are exported as they appear on screen.
            int rows = listView.Items.Count;
            for (int r = 0; r < rows; r++)
            {
                sb.Append(listView.Items[r].Text);
                sb.Append('\t');
                int cols = listView.Items[r].SubItems.Count;
                for (int c = 1; c < cols; c++)
                {
                    sb.Append(listView.Items[r].SubItems[c].Text);
                    sb.Append('\t');
                }
                sb.Append("\r\n");
            }

            return sb.ToString();
        }

        private void ImportDataBtn_Click(object sender, EventArgs e)
        {
            // The dialog result goes to LoadCoefFile, which picks the text or the binary reader by
            // the extension alone.
            OpenFileDialog fbd = new OpenFileDialog();
            fbd.Filter = "Text files (*.txt)|*.txt|Bin files (*.bin)|*.bin|Xml files (*.xml)|*.xml";
            fbd.FilterIndex = 0; // start with txt

            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                LoadCoefFile(fbd.FileName);
            }

        }

        private void ExportDataBtn_Click(object sender, EventArgs e)
        {
            // One dialog offers three export choices; the graphs option is hidden.
            DataTableExportForm exportForm = new DataTableExportForm(this.Font);
            exportForm.Text = StringTable.GetString(18195);
            exportForm.graphsCheckBox.Visible = false;

            if (exportForm.ShowDialog(this) == DialogResult.OK)
            {
                if (exportForm.excelRadioButton.Checked)
                    ExportToExcel();
                else if (exportForm.copyDataRadioButton.Checked)
                    CopyData();
                else if (exportForm.saveDataRadioButton.Checked)
                    SaveDataFile();
            }
        }

        private void CopyData()
        {
            // The clipboard receives the same tab-separated text as a text export.
            base.CopyToClipboard(ToString());
        }

        private void SaveDataFile()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Text files (*.txt)|*.txt|Bin files (*.bin)|*.bin|Xml files (*.xml)|*.xml";
            // FilterIndex counts from 1, so the save dialog starts on the text filter.
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Only ".bin" names, compared without case, get the binary format; all other
                // names, including ".xml", are saved as text.
                if (sfd.FileName.ToLower().EndsWith(".bin"))
                    SaveBinFile(sfd.FileName);
                else
                    SaveCoefTxtFile(sfd.FileName);
            }
        }

        private void SaveBinFile(string fileName)
        {
            
            try
            {
                // Writes the version 1 layout read back by LoadCoefBinFile: no Slot field, so
                // entries from this file load with Slot -1.
                FileStream stream = new FileStream(fileName, FileMode.Create);
                BinaryWriter writer = new BinaryWriter(stream);
                short ver = 1;
                writer.Write(ver);

                DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                TimeSpan fileSecTicks = DateTime.UtcNow - epoch;
                // Times are whole seconds since 1970-01-01 UTC; the fraction is dropped by the
                // cast.
                uint fileSec = (uint)fileSecTicks.TotalSeconds;
                writer.Write(fileSec);
                // The count is stored in 16 bits, so above 32767 entries the cast wraps.
                short count = (short)polyList.Count;
                writer.Write(count);
                // Every entry in polyList is saved, regardless of the current filters, and list
                // edits not yet read back from the device are not included.
                foreach (LookupEntry p in polyList)
                {
                    writer.Write(p.Key); writer.Write(p.Frequency);
                    writer.Write(p.Rank);
                    writer.Write(p.ValueA);
                    writer.Write(p.ValueB);
                    writer.Write(p.ValueC);
                    fileSecTicks = p.Timestamp - epoch;
                    fileSec = (uint)fileSecTicks.TotalSeconds;
                    writer.Write(fileSec);
                }
                writer.Close();
                stream.Close();
                stream.Dispose();
            }
            catch (IOException e)
            {
                MessageBox.Show(this, "File export error: " + e.Message, "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void amb1CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the write while RefreshForm is setting the box from the device value.
            if (loading)
                return;
            // Ticked writes 1 and unticked writes 0, matching the "== 1" test in RefreshForm.
            if (amb1CheckBox.Checked)
                dataLogger.SetParam(StringTable.GetString(18232), 1);
            else
                dataLogger.SetParam(StringTable.GetString(18232), 0);
        }

        private void amb2CheckBox_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Same pattern as amb1CheckBox, with a different parameter name from the string table.
        /// </summary>
        private void amb3CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            if (amb3CheckBox.Checked)
                dataLogger.SetParam(StringTable.GetString(18179), 1);
            else
                dataLogger.SetParam(StringTable.GetString(18179), 0);
        }

        /// <summary>
        /// Same pattern again for the fourth check box.
        /// </summary>
        private void amb4CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            if (amb4CheckBox.Checked)
                dataLogger.SetParam(StringTable.GetString(18187), 1);
            else
                dataLogger.SetParam(StringTable.GetString(18187), 0);
        }

        /// <summary>
        /// Start writing the changed values to the NXi on a worker thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WriteCloseBtn_Click(object sender, EventArgs e)
        {
            // The busy flag keeps a second click from starting another worker while one is
            // running.
            if (busy == false) // if we are not already writing to the NXi
            {
                Thread thread = new Thread(new ThreadStart(ThreadTimerCB));
                // changing must be true before the thread starts, because the worker loops stop as
                // soon as it is false.
                changing = true;
                busy = true;
                exportButton.Enabled = false;
                ApplyBu.Enabled = false;
                okButton.Enabled = false;
                // Cancel now reads STOP; CancelBtn_Click uses busy to treat a click as a stop
                // request instead of closing.
                cancelButton.Text = "STOP";
                thread.Start();
            }
        }

        /// <summary>
        /// We don't want windows Windows closed until we have saved changes or got cancel. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LookupTableForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused outright while the worker runs, since it still uses the list and
            // the device.
            if (busy) // if we are already writing
            {
                DialogResult dr = MessageBox.Show(this, "Stop current write operation first.", "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else if (changeCount > 0) // if we have made a change to anything, else just close
            {
                // Any red cells left unwritten make closing ask for confirmation; Cancel keeps the
                // form open.
                DialogResult dr = MessageBox.Show(this, "There are unsaved changes, continue closing without saving?", "iNX Data Viewer", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                if (dr == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }

        private void DestroyBtn_Click(object sender, EventArgs e)
        {
            // Deletion needs at least one selected row; otherwise only an error box is shown.
            int selected = listView.SelectedItems.Count;
            if (selected > 0)
            {
                if (MessageBox.Show(this, "Poly, Temp and Engine values will be used to locate each item in the NXi and delete it\r\nOK to proceed?", "iNX Data Viewer", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    foreach (ListViewItem item in listView.SelectedItems)
                    {
                        // The device entry is located by the displayed poly, temperature and
                        // engine texts, followed by seven zeros. For example, poly 3, temperature
                        // 25 and unknown engine give "ScSupportPolyn 3 25 -1 0 0 0 0 0 0 0".
                        string commandLine = "ScSupportPolyn" + ' ' + item.SubItems[0].Text + ' ' + item.SubItems[1].Text + ' ';
                        if (item.SubItems[2].Text == "<unknown>")
                            commandLine += "-1";
                        else
                            commandLine += item.SubItems[2].Text;
                        commandLine += " 0 0 0 0 0 0 0";
                        string result;
                        if (dataLogger.iSerial.Transaction(commandLine, out result))
                        {
                            // Any non-empty reply is treated as an error and stops the loop,
                            // leaving the remaining selected rows untouched.
                            if (result != "")
                            {
                                MessageBox.Show(this, "ScSupportPolyn Error: " + result, "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            }
                        }
                        else
                        {
                            // A failed transaction also stops the loop.
                            MessageBox.Show(this, "Could not write to iNX", "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }
                    // refresh screen
                    RefreshForm();
                }
            }
            else
                MessageBox.Show(this, "No items are selected in the current display\r\n", "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Add an offset entered by the user to one column of the selected items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OffsetButton_Click(object sender, EventArgs e)
        {
            int selected = listView.SelectedItems.Count;
            if (selected > 0)
            {
                LookupTableEditForm editForm = new LookupTableEditForm(this.Font);
                editForm.StartPosition = FormStartPosition.Manual;
                editForm.Location = new Point(Left + 20, Top + 20);
                // A cancelled dialog or a zero delta leaves the rows unchanged.
                if (editForm.ShowDialog() == DialogResult.OK && editForm.delta != 0d)
                {
                    foreach (ListViewItem item in listView.SelectedItems)
                    {
                        int column = 0;
                        string format = "";
                        double delta = editForm.delta;
                        // Radio 0 targets the count column (3), radio 1 the first value column
                        // (4), and radio 2 the second value column (5), each with its own number
                        // format from the string table.
                        switch (editForm.radio)
                        {
                            case 0:
                                column = 3;
                                format = StringTable.GetString(19415);
                                break;
                            case 1:
                                column = 4;
                                format = StringTable.GetString(19410);
                                break;
                            case 2:
                                column = 5;
                                format = StringTable.GetString(19410);
                                break;
                        }
                        double value;
                        // A numeric cell is shifted by delta, e.g. 1.5 with delta 0.25 becomes
                        // 1.75; a blank or non-numeric cell is replaced by delta itself.
                        if (double.TryParse(item.SubItems[column].Text, out value))
                        {
                            value += delta;
                            item.SubItems[column].Text = value.ToString(format);
                        }
                        else
                            item.SubItems[column].Text = delta.ToString(format);

                        // Per-subitem colours apply only once UseItemStyleForSubItems is false.
                        item.UseItemStyleForSubItems = false;
                        item.SubItems[column].ForeColor = Color.White;
                        // A cell that is already red was counted earlier, so changeCount rises
                        // only once per cell.
                        if (item.SubItems[column].BackColor != Color.Red)
                        {
                            item.SubItems[column].BackColor = Color.Red;
                            changeCount++;
                        }
                    }
                    ApplyBu.Enabled = changeCount > 0;
                }
            }
            else
                MessageBox.Show(this, StringTable.GetString(19409), StringTable.GetString(19223), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Write each changed value back to the NXi, then restore the buttons
        /// </summary>
        private void ThreadTimerCB()
        {
            // Walks every row and every column except Poly, sending only cells painted red;
            // clearing changing ends both loops at the next check.
            for (int r = 0; r < listView.Items.Count && changing; r++)
            {
                ListViewItem item = listView.GetItem(r);
                for (int c = 1; c < listView.Columns.Count && changing; c++)
                {
                    bool changed = item.SubItems[c].BackColor == Color.Red;
                    if (!changed)
                        continue;

                    string result = "";
                    // The command is built from string table pieces around the row's poly and
                    // temperature texts and its engine text, with a fixed table string used when
                    // the engine cell matches another table entry.
                    string commandLine = StringTable.GetString(19169) + item.SubItems[0].Text + StringTable.GetString(19177) + item.SubItems[1].Text + StringTable.GetString(19191);
                    if (item.SubItems[2].Text == StringTable.GetString(19184))
                        commandLine += StringTable.GetString(19196);
                    else
                        commandLine += item.SubItems[2].Text;
                    // The column header text names the field being written, so renaming a header
                    // changes the command sent.
                    commandLine = commandLine + StringTable.GetString(19177) + listView.Columns[c].Text;
                    // A blank cell sends a fixed table string instead of a value; otherwise "%" in
                    // the value is replaced by "pc" before sending.
                    if (item.SubItems[c].Text == "")
                        commandLine += StringTable.GetString(19195);
                    else
                        commandLine = commandLine + StringTable.GetString(19143) + item.SubItems[c].Text.Replace("%", "pc");
                    // When the transaction fails the cell stays red and counted, so a later write
                    // retries it.
                    if (!dataLogger.iSerial.Transaction(commandLine, out result))
                        continue;
                    // Once a stop has been requested, replies that come back are ignored and their
                    // cells stay red.
                    if (changing)
                    {
                        if (result == "")
                        {
                            // An empty reply means success: the cell takes the Poly cell's colours
                            // again and leaves changeCount.
                            item.SubItems[c].ForeColor = item.SubItems[0].ForeColor;
                            item.SubItems[c].BackColor = item.SubItems[0].BackColor;
                            changeCount--;
                        }
                        else if (MessageBox.Show(StringTable.GetString(19137) + listView.Columns[c].Text + StringTable.GetString(19155) + item.SubItems[c].Text + StringTable.GetString(19164) + result + StringTable.GetString(19006), StringTable.GetString(19004), MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                            changing = false;
                    }
                }
            }

            // completed
            // busy is cleared before the UI is restored, so FormClosing no longer blocks once the
            // buttons are enabled again.
            busy = false;
            // Restores the buttons through the UI thread once the loops end, either when finished
            // or when stopped.
            ThreadFinishedCB();
        }

        /// <summary>
        /// End write to unit and restore the buttons
        /// </summary>
        private void ThreadFinishedCB()
        {
            // Skipped if the form has already been disposed, so no control is touched after
            // disposal.
            if (!IsDisposed)
            {
                if (InvokeRequired)
                {
                    // Called from the worker, the method sends itself to the UI thread with Invoke
                    // and runs the else branch there.
                    UiCallback d = new UiCallback(ThreadFinishedCB);
                    Invoke(d);
                }
                else
                {
                    // Write stays enabled only while unwritten red cells remain, for example after
                    // failed transactions or a stop.
                    ApplyBu.Enabled = changeCount > 0;
                    exportButton.Enabled = true;
                    okButton.Enabled = true;
                    cancelButton.Text = "Export Data";
                }
            }
        }

        /// <summary>
        /// Parameterless delegate used to re-invoke ThreadFinishedCB on the UI thread.
        /// </summary>
        private delegate void UiCallback();


        private void EditButton_Click(object sender, SubItemEventArgs e)
        {
            int index = e.SubItem;
            // Subitems 3 to 6 (count and the three values) give 0 to 3 here and open the hidden
            // textBox1 as an in-place editor; clicks on any other column are ignored.
            int testIndex = index - 3;
            switch (testIndex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    listView.StartEditing(textBox1, e.Item, e.SubItem);
                    break;
            }
        }

        /// <summary>
        /// Check the value is valid and add maintain changed count 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListView_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            // A cancelled edit leaves the cell, its colour and changeCount as they were.
            if (e.Cancel)
                return;

            int index = e.SubItem;
            switch (index)
            {
                case 3:
                case 4:
                case 5:
                case 6: // count and coefficients
                    {
                        float newVal;
                        // A blank entry is allowed and means -1, "none"; other text must parse as
                        // a float or the edit is cancelled.
                        if (e.DisplayText == "")
                            newVal = -1;
                        else
                            e.Cancel = !Single.TryParse(e.DisplayText, out newVal);
                    }
                    break;
                default:
                    break;
            }

            // Accepted edits are marked red like offsets, and each cell is counted only once,
            // however often it is edited.
            if (!e.Cancel)
            {
                e.Item.UseItemStyleForSubItems = false;
                e.Item.SubItems[e.SubItem].ForeColor = Color.White;
                if (e.Item.SubItems[e.SubItem].BackColor != Color.Red)
                {
                    e.Item.SubItems[e.SubItem].BackColor = Color.Red;
                    changeCount++;
                }
                // Any accepted edit enables writing to the device.
                this.ApplyBu.Enabled = true;
            }
        }

        #endregion //Event handlers
    }
}
