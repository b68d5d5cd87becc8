/*
 * Reads a device lookup table over the data logger's serial link, shows it in an editable list
 * view and writes changes back. FillMeterTable builds two column maps: colNums holds positions in
 * device rows, and refCols holds positions in the pruned list view. It then parses the queried
 * rows into lookUpTable. UpdateFormWithPulses turns the entries into list rows and records each
 * row's position in writeUpTable. Edits, imports and the burst-shape editor paint changed cells
 * red and count them, and Save runs doSave on a worker thread to send ADD_METER and UPDATE_METER
 * commands. The row matching the device's current id, type and rev code is painted blue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using BaseGui;
using CommsLibrary;
using MonacoGui;
using Excel = Microsoft.Office.Interop.Excel;

namespace MonacoGui
{
    /// <summary>
    /// A child window of the owner form. It takes its dataLogger, its head version numbers and its
    /// form registration from that form. The list view columns built in InitializeComponent drive
    /// the row layout, the name-based column maps and the parameter names sent in write commands.
    /// </summary>
    public class MonacoLookupTableFormOld : BaseGui.GuiChildForm
    {
        /// <summary>
        /// Raised when a refresh finds a row count different from the previous non-empty load.
        /// doSave also raises it at its end when a key-affecting column was sent, and in that case
        /// it runs on the worker thread, not the UI thread.
        /// </summary>
        public event ReadKeysDelegate readKeysEvent;

        /// <summary>
        /// Owner form; it supplies dataLogger, the headMajor and headMinor values that choose
        /// command formats, and AddForm for registering a replacement form.
        /// </summary>
        private MonacoBaseGuiForm monacoBaseGuiForm = null;
        private BaseGui.DataLogger dataLogger;
        /// <summary>
        /// Set once HighlightCurrentRow has copied the first row's colors into backGroundColor and
        /// foreGroundColor. Those colors then restore rows that lose the blue highlight and cells
        /// cleared after a successful ADD_METER.
        /// </summary>
        bool colorsSet;
        Color backGroundColor;
        Color foreGroundColor;
        /// <summary>
        /// True from the moment Save starts the worker thread until doSave finishes. While it is
        /// set, closing is refused, Cancel pauses the write instead of closing, and a further Save
        /// click is ignored.
        /// </summary>
        bool writing;
        /// <summary>
        /// Running count of red cells: it rises when a cell first turns red and falls after each
        /// successful write of one. Because it is kept by hand, FormClosing recounts with
        /// getHighlightedItems, and doSave sets it to zero when its pass found no red cell.
        /// </summary>
        int nHighlightedItems;
        /// <summary>
        /// The exact delegate added to dataLogger.newDataEvent, kept so the same instance can be
        /// removed on close; setting it to null also makes any later OnNewData call return at once.
        /// </summary>
        BaseGui.DataLogger.NewDataDelegate newDataCallback;

        /// <summary>
        /// Column positions in rows as the device returns them; Parse reads device rows through it,
        /// and doSave checks it to see whether meter type shares the lock column.
        /// </summary>
        ColumnNumbers colNums;
        /// <summary>
        /// Column positions among the list view's columns after getRefCol removed the unused ones;
        /// every SubItems index used by name in this form goes through it.
        /// </summary>
        private ColumnNumbers refCols;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button exportDataToFileButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button cancelButton;
        private DraveLia.MyListView meterListView;
        private System.Windows.Forms.ColumnHeader meterIdColumnHeader;
        private System.Windows.Forms.ColumnHeader dacSpotSizeColumnHeader;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.ColumnHeader manufactureDateColumnHeader;
        private System.Windows.Forms.ColumnHeader dacSpeedColumnHeader;
        private System.Windows.Forms.ColumnHeader dacWaveFormColumnHeader;
        private System.Windows.Forms.ColumnHeader dacLensLColumnHeader;
        private System.Windows.Forms.ColumnHeader dacFocusLColumnHeader;
        private System.Windows.Forms.ColumnHeader dacFocusRColumnHeader;
        private System.Windows.Forms.ColumnHeader lock7ColumnHeader;
        private System.Windows.Forms.Button setCurrentButton;
        private System.Windows.Forms.ColumnHeader dacDp1ColumnHeader;
        private System.Windows.Forms.ColumnHeader attachmentTypeColumnHeader;
        private System.Windows.Forms.ColumnHeader meterTypeColumnHeader;
        private System.Windows.Forms.ColumnHeader lock2ColumnHeader;
        private System.Windows.Forms.ColumnHeader lock3ColumnHeader;
        private System.Windows.Forms.ColumnHeader lock4ColumnHeader;
        private System.Windows.Forms.ColumnHeader lock5ColumnHeader;
        private System.Windows.Forms.ColumnHeader lock6ColumnHeader;
        private System.Windows.Forms.ColumnHeader meterUsageTypeColumnHeader;
        private System.Windows.Forms.Button saveChangesButton;
        private System.Windows.Forms.TextBox editBox;
        private System.Windows.Forms.ColumnHeader lock8ColumnHeader;
        private System.Windows.Forms.ColumnHeader dacFluenceLColumnHeader;
        private System.Windows.Forms.ColumnHeader opticsSetColumnHeader;
        private System.Windows.Forms.ColumnHeader dacLensRColumnHeader;
        private System.Windows.Forms.ColumnHeader dacSpotSizeLColumnHeader;
        private System.Windows.Forms.ColumnHeader dacSpotSizeRColumnHeader;
        private System.Windows.Forms.ColumnHeader dacDp0ColumnHeader;
        private System.Windows.Forms.ColumnHeader lock1ColumnHeader;
        private System.Windows.Forms.ColumnHeader revCodeColumnHeader;
        private System.Windows.Forms.ColumnHeader burstShapeColumnHeader;
        private System.Windows.Forms.Button burstShapeButton;
        private System.Windows.Forms.ColumnHeader fluenceMinColumnHeader;
        private System.Windows.Forms.ColumnHeader fluenceMaxColumnHeader;
        private System.Windows.Forms.ColumnHeader maxPowerColumnHeader;
        private System.Windows.Forms.ColumnHeader aperatureAngleColumnHeader;
        private System.Windows.Forms.ColumnHeader tipFluenceColumnHeader;

        /// <summary>
        /// Entries read from the device, keyed by LookupEntry.Key such as "12, 3, A". Rows are
        /// inserted with Add, so each key the device returns must be unique within one load.
        /// </summary>
        Dictionary<string, LookupEntry> lookUpTable = new Dictionary<string, LookupEntry>();
        /// <summary>
        /// Maps a list row's position to the entry shown there. UpdateFormWithPulses rebuilds it
        /// together with the list and addItemToList extends it, so doSave finds the entry for row N
        /// as writeUpTable[N]. Removing or reordering list rows would break that link.
        /// </summary>
        Dictionary<int, LookupEntry> writeUpTable = new Dictionary<int, LookupEntry>();
        /// <summary>
        /// The device's active entry as last read or chosen. -1 and an empty rev code mean none is
        /// known, so no row is highlighted.
        /// </summary>
        int currentSerial = -1;
        int currentType = -1;
        int currentIndex = -1;
        string currentRevCode = "";
        /// <summary>
        /// Cleared by Cancel during a write or by Cancel in a doSave error dialog; doSave's loops
        /// test it to stop early, and Save sets it back to true before each run.
        /// </summary>
        bool saving = true;
        /// <summary>
        /// Table layout revision found by getColNumsStruct and passed to Parse for device rows; -1
        /// means no revision could be worked out.
        /// </summary>
        int tableRev = -1;

        /// <summary>
        /// Loads the table once during construction and only then subscribes to new data, so
        /// OnNewData cannot run before the column maps exist.
        /// </summary>
        public MonacoLookupTableFormOld(MonacoBaseGuiForm monacoBaseGuiForm)
            : base(monacoBaseGuiForm)
        {
            // The designer columns must exist before FillMeterTable, because getRefCol prunes them
            // and maps refCols from what remains.
            InitializeComponent();
            this.monacoBaseGuiForm = monacoBaseGuiForm;

            dataLogger = monacoBaseGuiForm.dataLogger;

            // Placeholder colors until HighlightCurrentRow copies the real ones from the first
            // row.
            foreGroundColor = Control.DefaultForeColor;
            backGroundColor = Control.DefaultBackColor;

            FillMeterTable();
            newDataCallback = new BaseGui.DataLogger.NewDataDelegate(OnNewData);
            // Removed again in lookupTableForm_FormClosing once the close goes ahead.
            dataLogger.newDataEvent += newDataCallback;
        }

        /// <summary>
        /// Re-reads the whole table from the device; every row is rebuilt, so unsaved red cells
        /// disappear.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            FillMeterTable();
        }

        /// <summary>
        /// During a write this does not close the form. It clears saving so doSave stops at its
        /// next check, and disables Save until doSave restores the controls. The button shows
        /// "Pause Write..." in that state.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (writing)
            {
                saving = false;
                saveChangesButton.Enabled = false;
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Refuses to close while doSave is running. With unsaved red cells it asks before
        /// discarding them, and only a close that goes ahead removes the new-data subscription.
        /// </summary>
        private void lookupTableForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (writing)
            {
                MessageBox.Show(this, "Safety checking, carefully!", "Laser LUT Tool", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
            else if (nHighlightedItems > 0)
            {
                // The counter can differ from the real number of red cells, so the question is
                // asked only if a fresh count still finds some.
                nHighlightedItems = getHighlightedItems();
                if (nHighlightedItems > 0)
                {
                    if (MessageBox.Show(this, "Rows with unsaved changes will be lost. Continue?", "Laser LUT Tool", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
            // Unsubscribing only here keeps a cancelled close receiving updates; nulling the field
            // makes any call already queued return early in OnNewData.
            if (e.Cancel == false)
            {
                dataLogger.newDataEvent -= newDataCallback;
                newDataCallback = null;
            }
        }

        /// <summary>
        /// Reloads lookUpTable from the device and rebuilds the list. INDICES gives the row count,
        /// then the column maps are worked out and rows are fetched in batches and parsed with
        /// colNums. Finally the list is refilled and the current row highlighted again.
        /// </summary>
        private void FillMeterTable()
        {
            // Kept to compare with the new count at the end; a first load starts from zero and so
            // never raises readKeysEvent.
            int previousCount = lookUpTable.Count;
            lookUpTable.Clear();

            int entryCount;

            if (dataLogger.iSerial.GetParam("INDICES", out entryCount))
            {
                // colNums describes the device's rows. refCols is built after getRefCol removes
                // the list columns for fields the device lacks, so the two maps differ whenever a
                // column was removed.
                colNums = getColNumsStruct();
                refCols = getRefCol(colNums);

                // getRefCol only ever removes columns, so a layout from an earlier refresh may
                // have dropped a column the device now needs. A new form starts with the full
                // designer column set; it is placed over this one, which then closes.
                if (!CheckColNumsStruct(colNums, refCols))
                {
                    MonacoLookupTableFormOld newForm = new MonacoLookupTableFormOld(monacoBaseGuiForm);
                    newForm.MdiParent = this.MdiParent;
                    newForm.Icon = this.Icon;
                    newForm.Show();
                    monacoBaseGuiForm.AddForm(newForm, BaseGui.BaseGuiForm.FormLocation.Custom);
                    newForm.Left = this.Left;
                    newForm.Top = this.Top;
                    newForm.Width = this.Width;
                    newForm.Top = this.Top;
                    this.Close();
                }
                else
                {
                    // The Burst Shape button shows only when the burst column survived pruning and
                    // the user's access level is ProdTest or higher.
                    burstShapeButton.Visible = (refCols.colBurstShape != -1 && dataLogger.accessLevel >= UserAccessLevel.ProdTest);

                    // Rows are requested 31 at a time: high = x + 30, capped at entryCount. With
                    // 70 entries the queries are "QUERY_INDICES: 1, 31;", then 32 to 62, then 63
                    // to 70; with zero entries no query is sent.
                    int x = 1;
                    while (x <= entryCount)
                    {
                        int high = x + 30;
                        if (high > entryCount)
                        {
                            high = entryCount;
                        }
                        string qPrompt = "QUERY_INDICES: " + x.ToString() + ", " + high.ToString() + ";";
                        x = high + 1;
                        string rawMeterEntries;
                        if (dataLogger.iSerial.GetParam(qPrompt, out rawMeterEntries))
                        {
                            string[] delimiter1 = { "\r\n" };
                            string[] meterEntries;
                            // A reply holds one row per CRLF line. Empty lines are dropped, and
                            // rows that fail Parse are skipped without a message.
                            meterEntries = rawMeterEntries.Split(delimiter1, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string entry in meterEntries)
                            {
                                LookupEntry newEntry = new LookupEntry();
                                // A tableRev below 2 makes Parse return false, so such rows are
                                // never added.
                                if (newEntry.Parse(entry, tableRev, colNums))
                                {
                                    lookUpTable.Add(newEntry.Key, newEntry);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Error reading from the Laser.", "Operation Failure", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Skipped once the form is disposed, which the mismatch branch above can cause by
            // closing it.
            if (!IsDisposed)
                UpdateFormWithPulses();

            // Only a change from a previous non-empty load is reported, telling listeners that the
            // device gained or lost entries.
            if (previousCount > 0 && entryCount != previousCount)
            {
                if (readKeysEvent != null)
                {
                    readKeysEvent();
                }
            }
        }

        /// <summary>
        /// Works out which device column holds each field. If INDICES returns a text reply with a
        /// comma, that text is taken as the header list. Otherwise the layout comes from TABLE_REV,
        /// or from the number of tab-separated headers when TABLE_REV is missing.
        /// </summary>
        ColumnNumbers getColNumsStruct()
        {
            ColumnNumbers tableNums = new ColumnNumbers();
            tableRev = -1;
            // A tableRev of -1 after this call is treated below as unknown and guessed from the
            // header count.
            dataLogger.iSerial.GetParam("TABLE_REV", out tableRev);

            string revResults;
            // A comma-separated INDICES reply is a header list; each header's index becomes that
            // field's column, and tableRev plays no part.
            if (dataLogger.iSerial.GetParam("INDICES", out revResults) && revResults.Contains(","))
            {
                string[] headers = revResults.Split(',');
                tableNums = CreateColNumsStruct(headers);
            }
            else
            {
                int nHeaders = -1;
                string headerLine;
                // Row 0 is queried as a header line, and only its count of tab-separated fields is
                // used.
                dataLogger.iSerial.GetParam("QUERY_INDICES: 0, 0;", out headerLine);
                nHeaders = headerLine.Split('\t').GetLength(0);

                // The revision is guessed from the header count: 21 or more gives 7, 20 gives 5,
                // 19 gives 4, 13 to 18 give 3 and 12 gives 2. Fewer than 12 leaves -1, so no
                // column is set below.
                if (tableRev == -1)
                {
                    if (nHeaders >= 21)
                    {
                        tableRev = 7;
                    }
                    else if (nHeaders >= 20)
                    {
                        tableRev = 5;
                    }
                    else if (nHeaders >= 19)
                    {
                        tableRev = 4;
                    }
                    else if (nHeaders >= 13)
                    {
                        tableRev = 3;
                    }
                    else if (nHeaders >= 12)
                    {
                        tableRev = 2;
                    }
                }

                // The blocks below are cumulative: each later revision overwrites positions set by
                // an earlier one. Revision 2 has no lock column, so the meter-type fallback at the
                // end leaves colMeterType at -1.
                if (tableRev >= 2)
                {
                    tableNums.colMeterId = 1;
                    tableNums.colManufactureDate = 2;
                    tableNums.colDacSpotsize = 3;
                    tableNums.colDacSpotsizeSpeed = 4;
                    tableNums.colDacWaveform = 5;
                    tableNums.colDacFocusL = 7;
                    tableNums.colDacFocusR = 8;
                    tableNums.colLock7 = 9;
                    tableNums.colDp0 = 10;
                    tableNums.colAttachmentType = 11;
                }

                if (tableRev >= 3)
                {
                    tableNums.colDacLensL = 6;
                }

                // From revision 4 a lock column sits at 2, and every later field moves one place
                // right compared with revisions 2 and 3.
                if (tableRev >= 4)
                {
                    tableNums.colLock = 2;
                    tableNums.colManufactureDate = 3;
                    tableNums.colDacSpotsize = 4;
                    tableNums.colDacSpotsizeSpeed = 5;
                    tableNums.colDacWaveform = 6;
                    tableNums.colDacLensL = 7;
                    tableNums.colDacFocusL = 8;
                    tableNums.colDacFocusR = 9;
                    tableNums.colLock2 = 10;
                    tableNums.colLock3 = 11;
                    tableNums.colLock4 = 12;
                    tableNums.colLock5 = 13;
                    tableNums.colLock6 = 14;
                    tableNums.colLock7 = 15;
                    tableNums.colDp0 = 16;
                    tableNums.colAttachmentType = 17;
                    tableNums.colMeterUsageType = 18;
                }

                // This runs before the revision 5 block. For revisions 6 to 8, colDp1 briefly
                // takes colDp0's 16 and is then set to 17 below, while colDp0 stays -1. Tracing
                // revision 7 gives lock8 16, dp1 17, attachment 18, fluenceL 19 and usage type 20.
                if (tableRev >= 6)
                {
                    tableNums.colDp1 = tableNums.colDp0;
                    tableNums.colDp0 = -1;
                }

                // Revision 5 and later add a lock8 column at 16 and move dp1, attachment and usage
                // type to 17, 18 and 19.
                if (tableRev >= 5)
                {
                    tableNums.colLock8 = 16;
                    tableNums.colDp1 = 17;
                    tableNums.colAttachmentType = 18;
                    tableNums.colMeterUsageType = 19;
                }

                if (tableRev == 7)
                {
                    tableNums.colAttachmentType = 18;
                    tableNums.colDacFluenceL = 19;
                    tableNums.colMeterUsageType = 20;
                }

                // Revision 8 has no fluenceL column; optics set takes 20 and usage type 21, while
                // attachment stays at 18.
                if (tableRev == 8)
                {
                    tableNums.colDacOpticsSet = 20;
                    tableNums.colMeterUsageType = 21;
                }
            }

            // When no column is named for meter type, the lock column's position is used for it,
            // so both fields read the same device value. doSave detects this case by comparing the
            // two positions.
            if (tableNums.colMeterType == -1)
            {
                tableNums.colMeterType = tableNums.colLock;
            }
            return tableNums;
        }

        /// <summary>
        /// Maps each header to its zero-based position by exact, case-sensitive text. Unknown or
        /// empty headers are ignored, a header seen twice keeps its last position, and several
        /// fields accept either of two spellings. The names match the texts the designer gives the
        /// list columns, so this serves device headers, imported file headers and the list's own
        /// headers alike.
        /// </summary>
        ColumnNumbers CreateColNumsStruct(string[] headers)
        {
            ColumnNumbers hNums = new ColumnNumbers();

            for (int i = 0; i < headers.GetLength(0); i++)
            {
                string header = headers[i];
                switch (header)
                {
                    case "LOCK":
                    case "INDICES":
                        hNums.colMeterId = i;
                        break;
                    case "Locks":
                    case "WV_DAC1":
                        hNums.colMeterType = i;
                        break;
                    case "ETR_DELAY":
                    case "PULSES":
                        hNums.colRevCode = i;
                        break;
                    case "Etr_Delay":
                    case "WV_DAC2":
                        hNums.colTipFluence = i;
                        break;
                    case "DAC10":
                        hNums.colMaxPower = i;
                        break;
                    case "DAC13":
                        hNums.colLock = i;
                        break;
                    case "INDEX":
                        hNums.colManufactureDate = i;
                        break;
                    case "Lock":
                        hNums.colDacSpotsize = i;
                        break;
                    case "METER_ID":
                        hNums.colDacSpotsizeSpeed = i;
                        break;
                    case "Delay":
                        hNums.colDacWaveform = i;
                        break;
                    case "Index2":
                        hNums.colDacLensL = i;
                        break;
                    case "Indices":
                        hNums.colDacLensR = i;
                        break;
                    case "Max2":
                        hNums.colDacSpotSizeL = i;
                        break;
                    case "MAX":
                        hNums.colDacSpotSizeR = i;
                        break;
                    case "ANGLE":
                        hNums.colDacFocusL = i;
                        break;
                    case "SIZE_DAC0":
                        hNums.colDacFocusR = i;
                        break;
                    case "R_DAC6":
                        hNums.colLock2 = i;
                        break;
                    case "Angle":
                        hNums.colLock3 = i;
                        break;
                    case "FLUENCE":
                        hNums.colLock4 = i;
                        break;
                    case "DAC12":
                        hNums.colLock5 = i;
                        break;
                    case "DAC11":
                        hNums.colLock6 = i;
                        break;
                    case "Max":
                        hNums.colLock7 = i;
                        break;
                    case "SPEED_DAC2":
                        hNums.colLock8 = i;
                        break;
                    case "SIZE_DAC2":
                        hNums.colDp0 = i;
                        break;
                    case "Meter_Id":
                        hNums.colDp1 = i;
                        break;
                    case "Pulses":
                        hNums.colAttachmentType = i;
                        break;
                    case "L_DAC5":
                        hNums.colDacFluenceL = i;
                        break;
                    case "Index":
                        hNums.colDacOpticsSet = i;
                        break;
                    case "WV_DAC3":
                        hNums.colMeterUsageType = i;
                        break;
                    case "Speed_Dac2":
                    case "Fluence":
                        hNums.colAperatureAngle = i;
                        break;
                    case "R_DAC3":
                    case "R_DAC5":
                        hNums.colBurstShape = i;
                        break;
                    case "L_DAC3":
                    case "R_DAC4":
                        hNums.colFluenceMinFlu = i;
                        break;
                    case "L_DAC4":
                    case "L_DAC6":
                        hNums.colFluenceMaxFlu = i;
                        break;
                    default:
                        break;
                }
            }

            return hNums;
        }

        /// <summary>
        /// Walks the list columns from the last one down to index 1 and removes each column whose
        /// field is -1 in nums. Going backwards keeps RemoveAt from shifting columns not yet
        /// visited, and column 0 is never removed. For example, if nums has no rev code, "PULSES"
        /// at index 2 goes and every later column's position drops by one. Removed columns stay
        /// gone for the life of the form.
        /// </summary>
        ColumnNumbers getRefCol(ColumnNumbers nums)
        {
            int i = meterListView.Columns.Count - 1;
            while (i > 0)
            {
                string key = meterListView.Columns[i].Text;
                bool remove = false;
                switch (key)
                {
                    case "LOCK":
                    case "INDICES":
                        remove = nums.colMeterId < 0;
                        break;
                    case "WV_DAC1":
                    case "Locks":
                        remove = nums.colMeterType < 0;
                        break;
                    case "ETR_DELAY":
                    case "PULSES":
                        remove = nums.colRevCode < 0;
                        break;
                    case "Etr_Delay":
                    case "WV_DAC2":
                        remove = nums.colTipFluence < 0;
                        break;
                    case "DAC10":
                        remove = nums.colMaxPower < 0;
                        break;
                    case "DAC13":
                        remove = nums.colLock < 0;
                        break;
                    case "INDEX":
                        remove = nums.colManufactureDate < 0;
                        break;
                    case "Lock":
                        remove = nums.colDacSpotsize < 0;
                        break;
                    case "METER_ID":
                        remove = nums.colDacSpotsizeSpeed < 0;
                        break;
                    case "Delay":
                        remove = nums.colDacWaveform < 0;
                        break;
                    case "Index2":
                        remove = nums.colDacLensL < 0;
                        break;
                    case "Indices":
                        remove = nums.colDacLensR < 0;
                        break;
                    case "Max2":
                        remove = nums.colDacSpotSizeL < 0;
                        break;
                    case "MAX":
                        remove = nums.colDacSpotSizeR < 0;
                        break;
                    case "ANGLE":
                        remove = nums.colDacFocusL < 0;
                        break;
                    case "SIZE_DAC0":
                        remove = nums.colDacFocusR < 0;
                        break;
                    case "R_DAC6":
                        remove = nums.colLock2 < 0;
                        break;
                    case "Angle":
                        remove = nums.colLock3 < 0;
                        break;
                    case "FLUENCE":
                        remove = nums.colLock4 < 0;
                        break;
                    case "DAC12":
                        remove = nums.colLock5 < 0;
                        break;
                    case "DAC11":
                        remove = nums.colLock6 < 0;
                        break;
                    case "Max":
                        remove = nums.colLock7 < 0;
                        break;
                    case "SPEED_DAC2":
                        remove = nums.colLock8 < 0;
                        break;
                    case "SIZE_DAC2":
                        remove = nums.colDp0 < 0;
                        break;
                    case "Meter_Id":
                        remove = nums.colDp1 < 0;
                        break;
                    case "Pulses":
                        remove = nums.colAttachmentType < 0;
                        break;
                    case "L_DAC5":
                        remove = nums.colDacFluenceL < 0;
                        break;
                    case "Index":
                        remove = nums.colDacOpticsSet < 0;
                        break;
                    case "WV_DAC3":
                        remove = nums.colMeterUsageType < 0;
                        break;
                    case "Fluence":
                    case "Speed_Dac2":
                        remove = nums.colAperatureAngle < 0;
                        break;
                    case "R_DAC5":
                    case "R_DAC3":
                        remove = nums.colBurstShape < 0;
                        break;
                    case "R_DAC4":
                    case "L_DAC3":
                        remove = nums.colFluenceMinFlu < 0;
                        break;
                    case "L_DAC6":
                    case "L_DAC4":
                        remove = nums.colFluenceMaxFlu < 0;
                        break;
                    default:
                        break;
                }
                if (remove)
                {
                    meterListView.Columns.RemoveAt(i);
                }
                i--;
            }

            // Positions in the returned map are positions in the pruned list, which are also the
            // SubItems indices that addItemToList produces.
            string[] terms = new string[meterListView.Columns.Count];
            for (int j = 0; j < meterListView.Columns.Count; j++)
            {
                terms[j] = meterListView.Columns[j].Text;
            }

            return CreateColNumsStruct(terms);
        }

        /// <summary>
        /// Returns true when every field present in fromFields also has a column in toFields.
        /// Fields absent from fromFields are not checked, and extra columns in toFields do no harm.
        /// </summary>
        private bool CheckColNumsStruct(ColumnNumbers fromFields, ColumnNumbers toFields)
        {
            bool match = true;

            if (fromFields.colMeterId >= 0) match &= toFields.colMeterId >= 0;
            if (fromFields.colMeterType >= 0) match &= toFields.colMeterType >= 0;
            if (fromFields.colRevCode >= 0) match &= toFields.colRevCode >= 0;
            if (fromFields.colTipFluence >= 0) match &= toFields.colTipFluence >= 0;
            if (fromFields.colMaxPower >= 0) match &= toFields.colMaxPower >= 0;
            if (fromFields.colLock >= 0) match &= toFields.colLock >= 0;
            if (fromFields.colManufactureDate >= 0) match &= toFields.colManufactureDate >= 0;
            if (fromFields.colDacSpotsize >= 0) match &= toFields.colDacSpotsize >= 0;
            if (fromFields.colDacSpotsizeSpeed >= 0) match &= toFields.colDacSpotsizeSpeed >= 0;
            if (fromFields.colDacWaveform >= 0) match &= toFields.colDacWaveform >= 0;
            if (fromFields.colDacLensL >= 0) match &= toFields.colDacLensL >= 0;
            if (fromFields.colDacLensR >= 0) match &= toFields.colDacLensR >= 0;
            if (fromFields.colDacSpotSizeL >= 0) match &= toFields.colDacSpotSizeL >= 0;
            if (fromFields.colDacSpotSizeR >= 0) match &= toFields.colDacSpotSizeR >= 0;
            if (fromFields.colDacFocusL >= 0) match &= toFields.colDacFocusL >= 0;
            if (fromFields.colDacFocusR >= 0) match &= toFields.colDacFocusR >= 0;
            if (fromFields.colLock2 >= 0) match &= toFields.colLock2 >= 0;
            if (fromFields.colLock3 >= 0) match &= toFields.colLock3 >= 0;
            if (fromFields.colLock4 >= 0) match &= toFields.colLock4 >= 0;
            if (fromFields.colLock6 >= 0) match &= toFields.colLock6 >= 0;
            if (fromFields.colLock5 >= 0) match &= toFields.colLock5 >= 0;
            if (fromFields.colLock7 >= 0) match &= toFields.colLock7 >= 0;
            if (fromFields.colLock8 >= 0) match &= toFields.colLock8 >= 0;
            if (fromFields.colDp0 >= 0) match &= toFields.colDp0 >= 0;
            if (fromFields.colDp1 >= 0) match &= toFields.colDp1 >= 0;
            if (fromFields.colDacFluenceL >= 0) match &= toFields.colDacFluenceL >= 0;
            if (fromFields.colDacOpticsSet >= 0) match &= toFields.colDacOpticsSet >= 0;
            if (fromFields.colAttachmentType >= 0) match &= toFields.colAttachmentType >= 0;
            if (fromFields.colMeterUsageType >= 0) match &= toFields.colMeterUsageType >= 0;
            if (fromFields.colAperatureAngle >= 0) match &= toFields.colAperatureAngle >= 0;
            if (fromFields.colBurstShape >= 0) match &= toFields.colBurstShape >= 0;
            if (fromFields.colFluenceMinFlu >= 0) match &= toFields.colFluenceMinFlu >= 0;
            if (fromFields.colFluenceMaxFlu >= 0) match &= toFields.colFluenceMaxFlu >= 0;

            return match;
        }

        /// <summary>
        /// Rebuilds the list from lookUpTable. Items and writeUpTable are cleared together so row
        /// positions and map keys both start at 0. Entries whose meterType is not 1 are listed
        /// first and those with meterType 1 after them, each group in the dictionary's enumeration
        /// order.
        /// </summary>
        private void UpdateFormWithPulses()
        {
            ListView.ListViewItemCollection items = meterListView.Items;

            items.Clear();
            writeUpTable.Clear();
            // The selection is gone after Clear, so Set Current stays disabled until a row is
            // selected again.
            setCurrentButton.Enabled = false;

            foreach (KeyValuePair<string, LookupEntry> kvp in lookUpTable)
            {
                if (kvp.Value.meterType != 1)
                {
                    addItemToList(kvp.Value);
                }
            }

            foreach (KeyValuePair<string, LookupEntry> kvp in lookUpTable)
            {
                if (kvp.Value.meterType == 1)
                {
                    addItemToList(kvp.Value);
                }
            }
            // Queries the device's current entry and paints its row blue.
            updateHighLight();
        }

        /// <summary>
        /// Builds one list row, appending subitems in designer column order. A column is skipped
        /// when its refCols position is not above 0, so subitem indices match the pruned column
        /// indices. Any change to the designer's column order must be made here too.
        /// </summary>
        private void addItemToList(LookupEntry newUp)
        {
            ListViewItem lvi = new ListViewItem(newUp.meterId.ToString());
            // Int fields default to -2 when their column was absent from the parsed row. Values
            // below -1 show blank and values from -1 up show as numbers, so a lock of -1 reads
            // "-1" but the default -2 reads empty.
            if (refCols.colMeterType > 0)
            {
                if (newUp.meterType >= 0)
                {
                    lvi.SubItems.Add(newUp.meterType.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colRevCode > 0)
            {
                lvi.SubItems.Add(newUp.revCode);
            }
            // Tip fluence and max power show blank at zero or below, which covers the -1 that
            // Parse stores for an empty cell.
            if (refCols.colTipFluence > 0)
            {
                if (newUp.tipFluence > 0f)
                {
                    lvi.SubItems.Add(newUp.tipFluence.ToString("N2"));
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colMaxPower > 0)
            {
                if (newUp.maxPower > 0f)
                {
                    lvi.SubItems.Add(newUp.maxPower.ToString("N2"));
                }
                else
                    lvi.SubItems.Add("");
            }
            // Floats are shown with two decimals, so 1.5 appears as "1.50". SetItemInList formats
            // the same way, so a re-imported equal value does not turn red.
            lvi.SubItems.Add(newUp.manufactureDate.ToString());
            lvi.SubItems.Add(newUp.dacSpotSize.ToString("N2"));
            lvi.SubItems.Add(newUp.dacSpeed.ToString("N2"));
            lvi.SubItems.Add(newUp.dacWaveForm.ToString("N2"));
            lvi.SubItems.Add(newUp.dacLensL.ToString("N2"));
            if (refCols.colDacLensR > 0)
            {
                lvi.SubItems.Add(newUp.dacLensR.ToString("N2"));
            }
            if (refCols.colDacSpotSizeL > 0)
            {
                lvi.SubItems.Add(newUp.dacSpotSizeL.ToString("N2"));
            }
            if (refCols.colDacSpotSizeR > 0)
            {
                lvi.SubItems.Add(newUp.dacSpotSizeR.ToString("N2"));
            }
            lvi.SubItems.Add(newUp.dacFocusL.ToString("N2"));
            lvi.SubItems.Add(newUp.dacFocusR.ToString("N2"));

            if (refCols.colLock > 0)
            {
                if (newUp.lock1 >= -1)
                {
                    lvi.SubItems.Add(newUp.lock1.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colLock2 > 0)
            {
                if (newUp.lock2 >= -1)
                {
                    lvi.SubItems.Add(newUp.lock2.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colLock3 > 0)
            {
                if (newUp.lock3 >= -1)
                {
                    lvi.SubItems.Add(newUp.lock3.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colLock4 > 0)
            {
                if (newUp.lock4 >= -1)
                {
                    lvi.SubItems.Add(newUp.lock4.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colLock5 > 0)
            {
                if (newUp.lock5 >= -1)
                {
                    lvi.SubItems.Add(newUp.lock5.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colLock6 > 0)
            {
                if (newUp.lock6 >= -1)
                {
                    lvi.SubItems.Add(newUp.lock6.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colLock7 > 0)
            {
                if (newUp.lock7 >= -1)
                {
                    lvi.SubItems.Add(newUp.lock7.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colLock8 > 0)
            {
                if (newUp.lock8 >= -1)
                {
                    lvi.SubItems.Add(newUp.lock8.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }

            if (refCols.colDp0 > 0)
            {
                lvi.SubItems.Add(newUp.dacDp0.ToString("N2"));
            }
            if (refCols.colDp1 > 0)
            {
                lvi.SubItems.Add(newUp.dacDp1.ToString("N2"));
            }
            // A fluenceL of exactly -1, the default and the value stored for an empty cell, shows
            // blank.
            if (refCols.colDacFluenceL > 0)
            {
                if (newUp.dacFluenceL != -1f)
                {
                    lvi.SubItems.Add(newUp.dacFluenceL.ToString("N2"));
                }
                else
                    lvi.SubItems.Add("");
            }

            // DacOpticsSet defaults to -1, so a missing value shows as "-1" here, while
            // SetItemInList skips writing -1.
            if (refCols.colDacOpticsSet > 0)
            {
                if (newUp.DacOpticsSet >= -1)
                {
                    lvi.SubItems.Add(newUp.DacOpticsSet.ToString());
                }
                else
                    lvi.SubItems.Add("");
            }
            if (refCols.colAttachmentType > 0)
            {
                lvi.SubItems.Add(newUp.attachmentType.ToString());
            }
            if (newUp.meterUsageType >= -1)
            {
                lvi.SubItems.Add(newUp.meterUsageType.ToString());
            }
            else
                lvi.SubItems.Add("");
            if (refCols.colAperatureAngle > 0)
            {
                lvi.SubItems.Add(newUp.aperatureAngle.ToString());
            }
            if (refCols.colBurstShape > 0)
            {
                lvi.SubItems.Add(newUp.burstShape);
            }
            if (refCols.colFluenceMinFlu > 0)
            {
                lvi.SubItems.Add(newUp.fluenceMin);
            }
            if (refCols.colFluenceMaxFlu > 0)
            {
                lvi.SubItems.Add(newUp.fluenceMax);
            }

            // The key is the row count before adding, which is the index the new row will take.
            writeUpTable.Add(meterListView.Items.Count, newUp);
            meterListView.Items.Add(lvi);
        }

        /// <summary>
        /// Sets the text only when it differs and reports whether it did, so callers highlight only
        /// real changes.
        /// </summary>
        private static bool UpdateSubItemText(ListViewItem.ListViewSubItem subItem, string text)
        {
            if (subItem.Text != text)
            {
                subItem.Text = text;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies an imported entry to the first row whose id and type texts match; the rev code
        /// is not compared. Cells from column 2 on are rewritten by header name, and each changed
        /// cell turns white on red. The counter rises only for cells not already red. Unlisted
        /// headers and guarded values, such as a negative lock or an empty fluenceL, leave the cell
        /// unchanged. If no row matches, nothing changes.
        /// </summary>
        private void SetItemInList(LookupEntry newUp)
        {
            foreach (ListViewItem row in meterListView.Items)
            {
                if (row.Text != newUp.meterId.ToString()) continue;
                // Compared as text, so the type must format the same way it was listed, for
                // example "3".
                if (row.SubItems[1].Text != newUp.meterType.ToString()) continue;

                for (int col = 2; col < meterListView.Columns.Count; col++)
                {
                    bool changed = false;
                    ListViewItem.ListViewSubItem subItem = row.SubItems[col];
                    switch (meterListView.Columns[col].Text)
                    {
                        case "DAC10":
                            if (newUp.maxPower > 0)
                                changed = UpdateSubItemText(subItem, newUp.maxPower.ToString("N2"));
                            break;
                        case "INDEX":
                            changed = UpdateSubItemText(subItem, newUp.manufactureDate.ToString());
                            break;
                        case "Lock":
                            changed = UpdateSubItemText(subItem, newUp.dacSpotSize.ToString("N2"));
                            break;
                        case "METER_ID":
                            changed = UpdateSubItemText(subItem, newUp.dacSpeed.ToString("N2"));
                            break;
                        case "Delay":
                            changed = UpdateSubItemText(subItem, newUp.dacWaveForm.ToString("N2"));
                            break;
                        case "Index2":
                            changed = UpdateSubItemText(subItem, newUp.dacLensL.ToString("N2"));
                            break;
                        case "ANGLE":
                            changed = UpdateSubItemText(subItem, newUp.dacFocusL.ToString("N2"));
                            break;
                        case "SIZE_DAC0":
                            changed = UpdateSubItemText(subItem, newUp.dacFocusR.ToString("N2"));
                            break;
                        case "DAC13":
                            if (newUp.lock1 >= 0)
                                changed = UpdateSubItemText(subItem, newUp.lock1.ToString());
                            break;
                        case "R_DAC6":
                            if (newUp.lock2 >= 0)
                                changed = UpdateSubItemText(subItem, newUp.lock2.ToString());
                            break;
                        case "Angle":
                            if (newUp.lock3 >= 0)
                                changed = UpdateSubItemText(subItem, newUp.lock3.ToString());
                            break;
                        case "FLUENCE":
                            if (newUp.lock4 >= 0)
                                changed = UpdateSubItemText(subItem, newUp.lock4.ToString());
                            break;
                        case "DAC12":
                            if (newUp.lock5 >= 0)
                                changed = UpdateSubItemText(subItem, newUp.lock5.ToString());
                            break;
                        case "DAC11":
                            if (newUp.lock6 >= 0)
                                changed = UpdateSubItemText(subItem, newUp.lock6.ToString());
                            break;
                        case "Max":
                            if (newUp.lock7 >= 0)
                                changed = UpdateSubItemText(subItem, newUp.lock7.ToString());
                            break;
                        case "SPEED_DAC2":
                            if (newUp.lock8 >= 0)
                                changed = UpdateSubItemText(subItem, newUp.lock8.ToString());
                            break;
                        case "Meter_Id":
                            changed = UpdateSubItemText(subItem, newUp.dacDp1.ToString("N2"));
                            break;
                        case "L_DAC5":
                            if (newUp.dacFluenceL != -1f)
                                changed = UpdateSubItemText(subItem, newUp.dacFluenceL.ToString("N2"));
                            break;
                        case "Index":
                            if (newUp.DacOpticsSet != -1)
                                changed = UpdateSubItemText(subItem, newUp.DacOpticsSet.ToString());
                            break;
                        case "Pulses":
                            changed = UpdateSubItemText(subItem, newUp.attachmentType.ToString());
                            break;
                        case "WV_DAC3":
                            if (newUp.meterUsageType >= 0)
                                changed = UpdateSubItemText(subItem, newUp.meterUsageType.ToString());
                            break;
                        case "Fluence":
                        case "Speed_Dac2":
                            if (newUp.aperatureAngle >= 0)
                                changed = UpdateSubItemText(subItem, newUp.aperatureAngle.ToString());
                            break;
                        case "R_DAC3":
                            changed = UpdateSubItemText(subItem, newUp.burstShape);
                            break;
                        case "L_DAC3":
                            changed = UpdateSubItemText(subItem, newUp.fluenceMin);
                            break;
                        case "L_DAC4":
                            changed = UpdateSubItemText(subItem, newUp.fluenceMax);
                            break;
                        default:
                            break;
                    }

                    if (changed)
                    {
                        // Per-subitem colors only take effect once the item stops applying its own
                        // style to all subitems.
                        row.UseItemStyleForSubItems = false;
                        subItem.ForeColor = Color.White;
                        if (subItem.BackColor != Color.Red)
                        {
                            subItem.BackColor = Color.Red;
                            nHighlightedItems++;
                        }
                    }
                }
                // Only the first matching row is updated.
                break;
            }
            // Save is enabled whenever any red cell is counted, including cells left red before
            // this import.
            saveChangesButton.Enabled = nHighlightedItems > 0;
        }

        /// <summary>
        /// Reads the device's current type, rev code and id, then highlights the matching row.
        /// METER_TYPE is tried first, with TYPE as the fallback. A failed REV_CODE read, or a reply
        /// starting with "ERROR", counts as no rev code.
        /// </summary>
        private void updateHighLight()
        {
            currentType = 1;
            if (!dataLogger.iSerial.GetParam("METER_TYPE", out currentType))
            {
                dataLogger.iSerial.GetParam("TYPE", out currentType);
            }

            if (!dataLogger.iSerial.GetParam("REV_CODE", out currentRevCode) || currentRevCode.StartsWith("ERROR"))
            {
                currentRevCode = "";
            }

            string serialParam = "METER_ID";
            // The id parameter depends on the head version. With headMajor 0 and headMinor 273 it
            // is METER_ID; with headMinor 274 or more, or any headMajor above 0, it is
            // ACTIVE_METER_ID. OnNewData applies the same split.
            if (monacoBaseGuiForm.headMajor > 0 || monacoBaseGuiForm.headMinor >= 274)
            {
                serialParam = "ACTIVE_METER_ID";
            }

            if (dataLogger.iSerial.GetParam(serialParam, out currentSerial))
            {
                HighlightCurrentRow(currentSerial, currentType, currentRevCode);
            }
            else
            {
                // Passing -1, -1 and an empty rev code normally matches no row, so any blue row
                // returns to the normal colors.
                HighlightCurrentRow(-1, -1, "");
            }
        }

        /// <summary>
        /// Paints white on blue the row matching id and type, plus rev code when the list has a rev
        /// column. Rows painted blue earlier return to the saved colors. Red cells are never
        /// repainted, so pending edits stay visible on the current row. currentIndex ends as the
        /// last matching row or -1, and burstShapeButton_Click relies on it.
        /// </summary>
        private void HighlightCurrentRow(int serial, int type, string revCode)
        {
            if (meterListView.Items.Count <= 0)
            {
                return;
            }

            // The first row's colors are taken as the normal ones, once; before that, the
            // constructor's defaults from Control apply.
            if (!colorsSet)
            {
                backGroundColor = meterListView.Items[0].BackColor;
                foreGroundColor = meterListView.Items[0].ForeColor;
                colorsSet = true;
            }

            currentIndex = -1;
            for (int i = 0; i < meterListView.Items.Count; i++)
            {
                ListViewItem item = meterListView.Items[i];
                if (item.Text == serial.ToString() &&
                    item.SubItems[1].Text == type.ToString() &&
                    (refCols.colRevCode == -1 || item.SubItems[refCols.colRevCode].Text == revCode))
                {
                    currentIndex = i;
                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                    {
                        if (subItem.BackColor != Color.Red)
                        {
                            subItem.BackColor = Color.Blue;
                            subItem.ForeColor = Color.White;
                        }
                    }
                }
                else if (item.BackColor == Color.Blue)
                {
                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                    {
                        if (subItem.BackColor != Color.Red)
                        {
                            subItem.BackColor = backGroundColor;
                            subItem.ForeColor = foreGroundColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the reader by extension, ignoring case: a name ending in .xls goes to Excel, and
        /// anything else, .xlsx included, is read as tab-separated text.
        /// </summary>
        private void ImportFile(string fileName)
        {
            if (fileName.ToLower().EndsWith(".xls"))
            {
                ImportExcelFile(fileName);
                return;
            }
            ImportTextFile(fileName);
        }

        /// <summary>
        /// A row already read from the device, found by Key, is updated in place. A new key gets a
        /// new row marked isValid false, so doSave first sends ADD_METER for it. Every subitem is
        /// painted red, so a row of 20 subitems adds 20 to the counter. lookUpTable itself is not
        /// changed, so the key check only sees rows loaded from the device.
        /// </summary>
        private void AddImportedEntry(LookupEntry entry)
        {
            if (lookUpTable.ContainsKey(entry.Key))
            {
                SetItemInList(entry);
            }
            else
            {
                entry.isValid = false;
                addItemToList(entry);
                ListViewItem added = meterListView.Items[meterListView.Items.Count - 1];
                added.UseItemStyleForSubItems = false;
                for (int i = 0; i < added.SubItems.Count; i++)
                {
                    added.SubItems[i].ForeColor = Color.White;
                    added.SubItems[i].BackColor = Color.Red;
                    nHighlightedItems++;
                }
            }
        }

        /// <summary>
        /// Reads the layout ToString writes: a "Product:" line, a "Serial Number:" line, an
        /// optional blank line and a header line starting with INDICES. One tab-separated row per
        /// line follows. Columns are mapped from the file's own headers, so the file's column order
        /// need not match the device's.
        /// </summary>
        private void ImportTextFile(string fileName)
        {
            FileStream fileStream = null;
            StreamReader reader = null;
            bool ok = true;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open);
                reader = new StreamReader(fileStream);
                string productLine = reader.ReadLine();
                string serialLine = reader.ReadLine();
                string headerLine = reader.ReadLine();
                // ToString writes a blank line before the headers; skipping one empty line reads
                // files with or without it.
                if (headerLine == "")
                {
                    headerLine = reader.ReadLine();
                }

                if (productLine == null || serialLine == null || headerLine == null ||
                    !productLine.StartsWith("Product:") || !serialLine.StartsWith("Serial Number:") || !headerLine.StartsWith("INDICES"))
                {
                    MessageBox.Show(this, "The file is not a look up table export.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ok = false;
                }

                ColumnNumbers fields = null;
                if (ok)
                {
                    // ToString ends each header with a tab, so the split leaves a trailing empty
                    // header that CreateColNumsStruct ignores.
                    fields = CreateColNumsStruct(headerLine.Split('\t'));
                }

                // Reading stops at end of file or at the first empty line. A row that fails Parse
                // stops the import with a message, but rows before it are already applied to the
                // list.
                while (ok)
                {
                    string line = reader.ReadLine();
                    if (line != null && line != "")
                    {
                        LookupEntry entry = new LookupEntry();
                        // This Parse overload passes revision 2, so the revision check never
                        // rejects imported rows. A line containing a comma is still split on
                        // commas and read as hex.
                        if (entry.Parse(line, fields))
                        {
                            AddImportedEntry(entry);
                        }
                        else
                        {
                            MessageBox.Show(this, "Unable to read a row of the file.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ok = false;
                        }
                    }
                    else
                    {
                        ok = false;
                    }
                }
            }
            catch (EndOfStreamException)
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Unable to read the file: " + ex.Message, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Reached after both normal and failed reads, since the catch blocks do not return.
            if (reader != null)
            {
                reader.Close();
            }
            if (fileStream != null)
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// Imports a worksheet laid out like ToString's text pasted into Excel: labels in A1 and
        /// A2, headers in row 4 and data from row 5. Each data row is joined with tabs into the
        /// same line shape the text import reads, then passed to the same Parse and
        /// AddImportedEntry.
        /// </summary>
        private void ImportExcelFile(string fileName)
        {
            Excel.Application excel = null;
            try
            {
                // Creating the Excel COM application throws when Excel is not available, leaving
                // excel null so the check below returns.
                excel = new Excel.ApplicationClass();
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Microsoft Excel is not available.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (excel == null)
            {
                return;
            }

            excel.Visible = false;
            try
            {
                Excel.Worksheet sheet = (Excel.Worksheet)excel.Workbooks.Open(fileName).ActiveSheet;

                // Cell Text is the displayed text, so the cell's number format in Excel decides
                // the string that Parse receives.
                if ((string)((Excel.Range)sheet.Cells[1, 1]).Text == "Product:" &&
                    (string)((Excel.Range)sheet.Cells[2, 1]).Text == "Serial Number:")
                {
                    List<string> headers = new List<string>();
                    // Headers are read left to right from column 1 until the first empty cell, so
                    // a gap in row 4 cuts off the columns after it.
                    while ((string)((Excel.Range)sheet.Cells[4, headers.Count + 1]).Text != "")
                    {
                        headers.Add((string)((Excel.Range)sheet.Cells[4, headers.Count + 1]).Text);
                    }

                    ColumnNumbers fields = CreateColNumsStruct(headers.ToArray());
                    int rowNum = 5;
                    bool ok = true;
                    string line;
                    do
                    {
                        line = "";
                        // Tabs are added only after the first non-empty value, so only a row whose
                        // cells are all empty yields "", and that ends the loop.
                        for (int col = 1; col <= headers.Count; col++)
                        {
                            if (line != "")
                            {
                                line += "\t";
                            }
                            line += (string)((Excel.Range)sheet.Cells[rowNum, col]).Text;
                        }

                        if (line != "")
                        {
                            LookupEntry entry = new LookupEntry();
                            if (entry.Parse(line, fields))
                            {
                                AddImportedEntry(entry);
                            }
                            else
                            {
                                MessageBox.Show(this, "Unable to read a row of the spreadsheet.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                ok = false;
                            }
                        }
                        rowNum++;
                    }
                    while (ok && line != "");
                }
                else
                {
                    MessageBox.Show(this, "The spreadsheet is not a look up table export.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                if (ex.Message.Contains("busy"))
                {
                    MessageBox.Show(this, "Excel is busy. Close any open dialogs in Excel and try again.", "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(this, "Excel error: " + ex.Message, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // Excel is quit after both successful imports and the COM failures caught above.
            excel.Quit();
        }

        /// <summary>
        /// Makes the selected row the device's current entry. A row whose colMeterUsageType cell
        /// reads "N/A" is refused. The row is highlighted before the command goes out, so the blue
        /// row moves even if the device then rejects it.
        /// </summary>
        private void setCurrentButton_Click(object sender, EventArgs e)
        {
            if (meterListView.SelectedIndices.Count <= 0)
            {
                return;
            }

            ListViewItem item = meterListView.Items[meterListView.SelectedIndices[0]];
            if (refCols.colMeterUsageType >= 0 && item.SubItems[refCols.colMeterUsageType].Text == "N/A")
            {
                MessageBox.Show(this, "This entry cannot be made the current one.", "Set Current", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            currentSerial = int.Parse(item.Text);
            currentType = int.Parse(item.SubItems[1].Text);
            if (refCols.colRevCode != -1)
            {
                currentRevCode = item.SubItems[refCols.colRevCode].Text;
            }
            HighlightCurrentRow(currentSerial, currentType, currentRevCode);

            string cmd;
            // With headMinor 396 or more, or any headMajor above 0, the rev code is added as a
            // third argument, as in "SELECT_METER: 12 3 A". Otherwise the command is
            // "SELECT_METER: 12 3". Without a rev column both forms are the same.
            if (monacoBaseGuiForm.headMajor > 0 || monacoBaseGuiForm.headMinor >= 396)
            {
                cmd = "SELECT_METER: " + currentSerial.ToString() + " " + currentType.ToString();
                if (refCols.colRevCode != -1)
                {
                    cmd = cmd + " " + currentRevCode;
                }
            }
            else
            {
                cmd = "SELECT_METER: " + currentSerial.ToString() + " " + currentType.ToString();
            }

            string results;
            if (!dataLogger.iSerial.Transaction(cmd, out results))
            {
                MessageBox.Show(this, "Failed to send the command to the Laser.", "Set Current", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // An empty reply means success; any other text is shown as the device's error.
            if (results != "")
            {
                MessageBox.Show(this, "The Laser reported an error: " + results, "Set Current", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The dialog's radio buttons pick one of three outputs, all built from ToString.
        /// </summary>
        private void exportDataToFileButton_Click(object sender, EventArgs e)
        {
            BaseGui.DataTableExportForm exportForm = new BaseGui.DataTableExportForm(this.Font);
            exportForm.Text = "Export Look Up Table";
            exportForm.graphsCheckBox.Visible = false;

            if (exportForm.ShowDialog(this) == DialogResult.OK)
            {
                if (exportForm.excelRadioButton.Checked)
                {
                    ExportToExcel();
                }
                else if (exportForm.copyDataRadioButton.Checked)
                {
                    CopyDataToClipboard();
                }
                else if (exportForm.saveDataRadioButton.Checked)
                {
                    SaveDataToFile();
                }
            }
        }

        /// <summary>
        /// Opens a new workbook and pastes ToString's text at A1, so tabs split cells and line
        /// breaks split rows. It fits the columns and leaves Excel open and visible. The clipboard
        /// is overwritten by the copy and then cleared.
        /// </summary>
        private void ExportToExcel()
        {
            Excel.Application excel = null;
            try
            {
                excel = new Excel.ApplicationClass();
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Microsoft Excel is not available.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (excel == null)
            {
                return;
            }

            excel.Visible = false;
            try
            {
                Excel.Worksheet sheet = (Excel.Worksheet)excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet).Worksheets[1];
                sheet.Name = "Look Up Table";
                CopyDataToClipboard();
                // This paste produces the layout ImportExcelFile expects: labels in A1 and A2, an
                // empty row 3 and headers in row 4.
                sheet.Paste(sheet.Cells[1, 1], false);
                Clipboard.Clear();
                sheet.Columns.AutoFit();
                excel.Visible = true;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                if (ex.Message.Contains("busy"))
                {
                    MessageBox.Show(this, "Excel is busy. Close any open dialogs in Excel and try again.", "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(this, "Excel error: " + ex.Message, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Hands the same text the file and Excel exports use to the base form's clipboard helper.
        /// </summary>
        private void CopyDataToClipboard()
        {
            base.CopyToClipboard(ToString());
        }

        /// <summary>
        /// Writes ToString's text to the chosen file. Opening, writing and closing sit in separate
        /// try blocks so each IOException gets its own message, and the writer is still closed if
        /// writing fails.
        /// </summary>
        private void SaveDataToFile()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                StreamWriter writer = null;
                try
                {
                    writer = new StreamWriter(saveFileDialog.FileName);
                }
                catch (IOException ex)
                {
                    MessageBox.Show(this, "Unable to write the file: " + ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                try
                {
                    writer.Write(ToString());
                }
                catch (IOException ex)
                {
                    MessageBox.Show(this, "Unable to write the file: " + ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                try
                {
                    writer.Close();
                    writer.Dispose();
                }
                catch (IOException ex)
                {
                    MessageBox.Show(this, "Unable to close the file: " + ex.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Produces the export layout that ImportTextFile and ImportExcelFile read back: product
        /// and serial lines, a blank line, the header row, then one line per list row. Every value
        /// is followed by a tab. Values come from the list cells, so unsaved red edits are
        /// included; a row with id 12, type 3 and rev A starts "12", tab, "3", tab, "A", tab.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Product:\t" + dataLogger.productDescription + "\r\n");
            sb.Append("Serial Number:\t" + dataLogger.serialNumber + "\r\n\r\n");

            foreach (ColumnHeader column in meterListView.Columns)
            {
                sb.Append(column.Text);
                sb.Append('\t');
            }
            sb.Append("\r\n");

            for (int row = 0; row < meterListView.Items.Count; row++)
            {
                sb.Append(meterListView.Items[row].Text);
                sb.Append('\t');
                int subCount = meterListView.Items[row].SubItems.Count;
                for (int sub = 1; sub < subCount; sub++)
                {
                    sb.Append(meterListView.Items[row].SubItems[sub].Text);
                    sb.Append('\t');
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Hands the chosen file to ImportFile, which picks the reader by extension.
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Text files (*.txt)|*.txt|Excel files (*.xls)|*.xls|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 0;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                ImportFile(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Rebuilds the rows from the cached lookUpTable without querying the device; since every
        /// row is recreated, red cells and imported rows disappear.
        /// </summary>
        private void redisplayButton_Click(object sender, EventArgs e)
        {
            UpdateFormWithPulses();
        }

        /// <summary>
        /// Handles data logger updates, which may arrive on another thread; such a call is re-sent
        /// to the UI thread with Invoke and waits there. Each id, type or rev-code parameter that
        /// differs from the stored value replaces it, and the highlight is redrawn once if any did.
        /// </summary>
        public void OnNewData(BaseGui.LogDataList paramsList)
        {
            // Calls queued after disposal or after unsubscribing are ignored.
            if (IsDisposed || newDataCallback == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                BaseGui.DataLogger.NewDataDelegate worker = new BaseGui.DataLogger.NewDataDelegate(OnNewData);
                Invoke(worker, new object[] { paramsList });
                return;
            }

            if (paramsList == null)
            {
                return;
            }

            bool changed = false;
            foreach (BaseGui.LogData data in paramsList)
            {
                if (data.text == null || data.param == null)
                {
                    continue;
                }

                if (data.param == "METER_ID")
                {
                    // METER_ID counts only while headMajor is 0 and headMinor is below 274,
                    // matching updateHighLight; other heads report through ACTIVE_METER_ID.
                    if (monacoBaseGuiForm.headMajor == 0 && monacoBaseGuiForm.headMinor < 274 && data.dataValid && currentSerial != data.data)
                    {
                        changed = true;
                        currentSerial = (int)data.data;
                    }
                }
                else if (data.param == "ACTIVE_METER_ID")
                {
                    if (data.dataValid && currentSerial != data.data)
                    {
                        changed = true;
                        currentSerial = (int)data.data;
                    }
                }
                else if (data.param == "METER_TYPE" || data.param == "TYPE")
                {
                    if (data.dataValid && currentType != data.data)
                    {
                        changed = true;
                        currentType = (int)data.data;
                    }
                }
                else if (data.param == "REV_CODE")
                {
                    // The rev code comes from the text rather than the numeric value, and is taken
                    // even when dataValid is false.
                    if (currentRevCode != data.text)
                    {
                        changed = true;
                        currentRevCode = data.text;
                    }
                }
            }

            if (changed)
            {
                HighlightCurrentRow(currentSerial, currentType, currentRevCode);
            }
        }

        /// <summary>
        /// Set Current is enabled only for a row that differs from the current entry in id, in type
        /// or, with a rev column, in rev code. It is disabled when nothing is selected.
        /// </summary>
        private void meterListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (meterListView.SelectedIndices.Count > 0)
            {
                setCurrentButton.Enabled = (meterListView.Items[meterListView.SelectedIndices[0]].Text != currentSerial.ToString() ||
                    meterListView.Items[meterListView.SelectedIndices[0]].SubItems[1].Text != currentType.ToString() ||
                    (refCols.colRevCode != -1 &&
                    meterListView.Items[meterListView.SelectedIndices[0]].SubItems[refCols.colRevCode].Text != currentRevCode));
            }
            else
                setCurrentButton.Enabled = false;
        }

        /// <summary>
        /// Opens the burst-shape editor for the selected row, or for the current row when nothing
        /// is selected. The burst, min and max cells each hold 12 four-digit hex words joined by
        /// '-'. Each word is divided by 655.35 to give a percentage: "FFFF" is 65535 / 655.35 =
        /// 100.0, and "8000" is 32768 / 655.35, about 50.0. Changed strings are written back to
        /// their cells and marked red.
        /// </summary>
        private void burstShapeButton_Click(object sender, EventArgs e)
        {
            // Arrays have 13 slots so words 1 to 12 keep their own numbers, leaving slot 0 unused.
            // Defaults are 100 for burst and max and 0 for min.
            float[] burstShape = new float[13];
            float[] tipMinFlu = new float[13];
            float[] tipMaxFlu = new float[13];
            for (int x = 1; x <= 12; x++)
            {
                burstShape[x] = 100;
                tipMaxFlu[x] = 100;
                tipMinFlu[x] = 0;
            }

            int currentItem = -1;

            if (meterListView.SelectedIndices.Count > 0)
                currentItem = meterListView.SelectedIndices[0];
            else
                currentItem = currentIndex;

            if (currentItem >= 0)
            {
                ListViewItem item = meterListView.Items[currentItem];

                string[] vals;
                string tvs = item.SubItems[refCols.colBurstShape].Text;
                vals = tvs.Split('-');
                // A cell that does not split into exactly 12 parts leaves all its defaults in
                // place; a word that is not hex keeps its own default.
                if (vals.Length == 12)
                {
                    for (int x = 1; x <= 12; x++)
                    {
                        int t;
                        bool qSuccess = Int32.TryParse(vals[x - 1], System.Globalization.NumberStyles.HexNumber, null, out t);
                        if (qSuccess == true)
                            burstShape[x] = t / 655.35f;
                    }
                }

                string tvsm = "";
                // The min and max columns are optional; without them their defaults go to the
                // editor and nothing is written back.
                if (refCols.colFluenceMinFlu != -1)
                {
                    tvsm = item.SubItems[refCols.colFluenceMinFlu].Text;
                    vals = tvsm.Split('-');
                    if (vals.Length == 12)
                    {
                        for (int x = 1; x <= 12; x++)
                        {
                            int t;
                            bool qSuccess = Int32.TryParse(vals[x - 1], System.Globalization.NumberStyles.HexNumber, null, out t);
                            if (qSuccess == true)
                                tipMinFlu[x] = t / 655.35f;
                        }
                    }
                }

                string tvsx = "";
                if (refCols.colFluenceMaxFlu != -1)
                {
                    tvsx = item.SubItems[refCols.colFluenceMaxFlu].Text;

                    vals = tvsx.Split('-');
                    if (vals.Length == 12)
                    {
                        for (int x = 1; x <= 12; x++)
                        {
                            int t;
                            bool qSuccess = Int32.TryParse(vals[x - 1], System.Globalization.NumberStyles.HexNumber, null, out t);
                            if (qSuccess == true)
                                tipMaxFlu[x] = t / 655.35f;
                        }
                    }
                }

                BurstShapeForm bsf = new BurstShapeForm(monacoBaseGuiForm);
                bsf.Icon = this.Icon;
                // readFromLaser is set only for the current row whose burst cell holds no unsaved
                // red edit; writeToLaser is set for the current row whatever its color.
                bsf.readFromLaser = (currentItem == currentIndex) && (item.SubItems[refCols.colBurstShape].BackColor != Color.Red);
                bsf.writeToLaser = (currentItem == currentIndex);
                int pulses;
                // pulses must come from a whole number in the meter-type column; otherwise the
                // editor is disposed without being shown and nothing changes.
                if (refCols.colMeterType < 0 || !Int32.TryParse(item.SubItems[refCols.colMeterType].Text, out pulses))
                {
                    bsf.Dispose();
                    MessageBox.Show(this, "The selected row has no valid pulse number.", "Burst Shape Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                bsf.pulses = pulses;

                // Only words 1 to 11 go to the editor; word 12 is carried through unchanged.
                for (int x = 1; x <= 11; x++)
                {
                    bsf.targetDacSettings[x] = burstShape[x];
                    bsf.minDacSettings[x] = tipMinFlu[x];
                    bsf.maxDacSettings[x] = tipMaxFlu[x];
                }
                bsf.textBox.Text = item.Text + " , " + item.SubItems[refCols.colMeterType].Text + ", " + item.SubItems[refCols.colRevCode].Text;

                if (bsf.ShowDialog(this) == DialogResult.OK)
                {
                    StringBuilder burstString = new StringBuilder();
                    StringBuilder minString = new StringBuilder();
                    StringBuilder maxString = new StringBuilder();

                    // Each percentage is converted back to a 4-digit hex word, for example 50.0 *
                    // 655.35 = 32767.5, which rounds to 32768 = "8000". Words are joined with '-'
                    // and the twelfth word, which the editor does not change, is appended as read.
                    for (int x = 1; x <= 11; x++)
                    {
                        int targetWord;
                        int minWord;
                        int maxWord;
                        targetWord = (int)Math.Round((double)(bsf.targetDacSettings[x] * 655.35f), 0);
                        minWord = (int)Math.Round((double)(bsf.minDacSettings[x] * 655.35f), 0);
                        maxWord = (int)Math.Round((double)(bsf.maxDacSettings[x] * 655.35f), 0);
                        burstString.Append(targetWord.ToString("X4"));
                        minString.Append(minWord.ToString("X4"));
                        maxString.Append(maxWord.ToString("X4"));

                        // x only reaches 11 here, so every edited word is followed by '-', and the
                        // twelfth word ends the string without one.
                        if (x != 12)
                        {
                            burstString.Append('-');
                            minString.Append('-');
                            maxString.Append('-');
                        }
                    }
                    burstString.Append(((int)Math.Round((double)(burstShape[12] * 655.35f), 0)).ToString("X4"));
                    minString.Append(((int)Math.Round((double)(tipMinFlu[12] * 655.35f), 0)).ToString("X4"));
                    maxString.Append(((int)Math.Round((double)(tipMaxFlu[12] * 655.35f), 0)).ToString("X4"));

                    string burstStringR = burstString.ToString();
                    string minStringR = minString.ToString();
                    string maxStringR = maxString.ToString();

                    // Each string is compared with the cell text it was read from, so an unchanged
                    // result leaves the cell and counter alone. A changed cell turns red and is
                    // counted once, even if it is edited again.
                    if (tvs != burstStringR)
                    {
                        item.SubItems[refCols.colBurstShape].Text = burstStringR;
                        item.UseItemStyleForSubItems = false;
                        item.SubItems[refCols.colBurstShape].ForeColor = Color.White;
                        if (item.SubItems[refCols.colBurstShape].BackColor != Color.Red)
                        {
                            item.SubItems[refCols.colBurstShape].BackColor = Color.Red;
                            nHighlightedItems++;
                        }
                        saveChangesButton.Enabled = true;
                    }

                    if (refCols.colFluenceMinFlu != -1 && tvsm != minStringR)
                    {
                        item.SubItems[refCols.colFluenceMinFlu].Text = minStringR;
                        item.UseItemStyleForSubItems = false;
                        item.SubItems[refCols.colFluenceMinFlu].ForeColor = Color.White;
                        if (item.SubItems[refCols.colFluenceMinFlu].BackColor != Color.Red)
                        {
                            item.SubItems[refCols.colFluenceMinFlu].BackColor = Color.Red;
                            nHighlightedItems++;
                        }
                        saveChangesButton.Enabled = true;
                    }

                    if (refCols.colFluenceMaxFlu != -1 && tvsx != maxStringR)
                    {
                        item.SubItems[refCols.colFluenceMaxFlu].Text = maxStringR;
                        item.UseItemStyleForSubItems = false;
                        item.SubItems[refCols.colFluenceMaxFlu].ForeColor = Color.White;
                        if (item.SubItems[refCols.colFluenceMaxFlu].BackColor != Color.Red)
                        {
                            item.SubItems[refCols.colFluenceMaxFlu].BackColor = Color.Red;
                            nHighlightedItems++;
                        }
                        saveChangesButton.Enabled = true;
                    }
                }
            }
            else
            {
                // Reached when nothing is selected and no row matches the device's current entry.
                MessageBox.Show(this, "Unable to process the burst shape data.", "Error getting BURST SHAPE.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Starts writing red cells to the device on a worker thread, after two checks. When both
        /// rev and colAperatureAngle columns exist, a row whose angle cell reads "changed" with an
        /// empty rev cell blocks the save. If any listed entry has isValid false, the user must
        /// confirm once before continuing.
        /// </summary>
        private void saveChangesButton_Click(object sender, EventArgs e)
        {
            if (writing)
            {
                return;
            }

            bool _continue = true;

            if (refCols.colRevCode != -1 && refCols.colAperatureAngle != -1)
            {
                foreach (ListViewItem row in meterListView.Items)
                {
                    if (row.SubItems[refCols.colAperatureAngle].Text == "changed" && row.SubItems[refCols.colRevCode].Text == "")
                    {
                        MessageBox.Show(this, "Some empty METER_ID values will fail to save.", "Error continuing from save.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        _continue = false;
                        break;
                    }
                }
            }

            if (_continue)
            {
                foreach (LookupEntry entry in writeUpTable.Values)
                {
                    if (!entry.isValid)
                    {
                        DialogResult m = MessageBox.Show(this, "Some of the table headers don't match the expected " + "type. Continuing may cause a functional error with the Laser.", "Table headers question!", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (m == DialogResult.Cancel)
                        {
                            _continue = false;
                        }
                        break;
                    }
                }
            }

            if (_continue)
            {
                // Flags and buttons are set before Start, so the UI is locked and Close refused
                // from the moment the thread can run; DisableControlsThreadSafe undoes this at the
                // end of doSave.
                System.Threading.Thread saveThread = new System.Threading.Thread(new System.Threading.ThreadStart(doSave));

                saving = true;
                writing = true;
                exportDataToFileButton.Enabled = false;
                saveChangesButton.Enabled = false;
                refreshButton.Enabled = false;
                cancelButton.Text = "Pause Write...";
                saveThread.Start();
            }
        }

        /// <summary>
        /// Counts red cells across all rows and columns.
        /// </summary>
        private int getHighlightedItems()
        {
            int count = 0;
            for (int row = 0; row < meterListView.Items.Count; row++)
            {
                ListViewItem item = meterListView.GetItem(row);
                for (int col = 0; col < meterListView.Columns.Count; col++)
                {
                    if (item.SubItems[col].BackColor == Color.Red)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Builds the key part of ADD_METER and UPDATE_METER from the entry's stored values, the
        /// key the device currently holds, not from edited cell text. The rev code is quoted when
        /// the list has a rev column: id 12, type 3 and rev A give ' 12 3 "A"'.
        /// </summary>
        private string ConvertRowDataIntoCommand(LookupEntry row)
        {
            string cmd = " " + row.meterId.ToString() + " " + row.meterType.ToString();
            if (refCols.colRevCode != -1)
            {
                cmd = cmd + " \"" + row.revCode + "\"";
            }
            return cmd;
        }

        /// <summary>
        /// Runs on the worker thread in two passes. The first sends ADD_METER for each entry with
        /// isValid false. The second sends one UPDATE_METER per red cell and clears the red on an
        /// empty reply. Cancel in an error dialog, or the Cancel button, clears saving and stops
        /// both passes. At the end it resets writing, raises readKeysEvent if a key-affecting
        /// column was sent, and restores the buttons on the UI thread.
        /// </summary>
        private void doSave()
        {
            bool changed = false;
            string results;

            foreach (KeyValuePair<int, LookupEntry> rows in writeUpTable)
            {
                if (rows.Value.isValid)
                {
                    continue;
                }

                string cmd = "ADD_METER: " + this.ConvertRowDataIntoCommand(rows.Value);
                // Success needs both a completed transaction and an empty reply. Only the id, type
                // and rev cells lose their red here, giving three decrements when all three
                // columns exist; the row's other red cells are sent in the second pass.
                if (dataLogger.iSerial.Transaction(cmd, out results) == true && results == "")
                {
                    rows.Value.isValid = true;
                    changed = true;
                    ListViewItem row = meterListView.GetItem(rows.Key);
                    if (refCols.colMeterId != -1)
                    {
                        row.SubItems[refCols.colMeterId].ForeColor = foreGroundColor;
                        row.SubItems[refCols.colMeterId].BackColor = backGroundColor;
                        nHighlightedItems--;
                    }
                    if (refCols.colMeterType != -1)
                    {
                        row.SubItems[refCols.colMeterType].ForeColor = foreGroundColor;
                        row.SubItems[refCols.colMeterType].BackColor = backGroundColor;
                        nHighlightedItems--;
                    }
                    if (refCols.colRevCode != -1)
                    {
                        row.SubItems[refCols.colRevCode].ForeColor = foreGroundColor;
                        row.SubItems[refCols.colRevCode].BackColor = backGroundColor;
                        nHighlightedItems--;
                    }
                }
                else
                {
                    string errorMsg = "\r\nFailure (ADD_METER): " + cmd + "\r\nResults: " + results + " Press Cancel to stop.";
                    // OK goes on to the next entry; Cancel stops the save, including the second
                    // pass.
                    if (DialogThreadSafe(errorMsg) == DialogResult.Cancel)
                    {
                        saving = false;
                        break;
                    }
                }
            }

            int x = 0;
            // Both loops test saving, so a Cancel takes effect before the next cell.
            for (int rowIndex = 0; rowIndex < meterListView.Items.Count && saving == true; rowIndex++)
            {
                ListViewItem item = meterListView.GetItem(rowIndex);
                for (int col = 0; col < meterListView.Columns.Count && saving == true; col++)
                {
                    if (item.SubItems[col].BackColor == Color.Red)
                    {
                        x++;
                        results = "";
                        // writeUpTable must still match list positions here; the entry supplies
                        // the key the device knows for this row.
                        LookupEntry rowData = writeUpTable[rowIndex];
                        string columnText = meterListView.Columns[col].Text;
                        string cellText = item.SubItems[col].Text;

                        // The prefix ends with a space and the key part starts with one. So a
                        // "Delay" cell holding 1.50 on row 12 3 A gives 'UPDATE_METER:  12 3 "A"
                        // Delay 1.50'.
                        string cmd = "UPDATE_METER: " + this.ConvertRowDataIntoCommand(rowData) + " ";

                        if (columnText == "METER_ID")
                        {
                            // Key-affecting columns set changed so readKeysEvent fires at the end,
                            // even when the write then fails.
                            cmd += "METER_ID";
                            changed = true;
                            cmd = cmd + " " + cellText;
                        }
                        else if (columnText == "TYPE")
                        {
                            cmd += "TYPE";
                            changed = true;
                            cmd = cmd + " " + cellText;
                        }
                        else if (columnText == "REV")
                        {
                            // An empty rev, with an angle cell that is red and reads "changed",
                            // first sends the prefix followed by " 7;" through SendCommand; no
                            // reply is checked for it here.
                            if (cellText == "" && refCols.colAperatureAngle != -1 && item.SubItems[refCols.colAperatureAngle].BackColor == Color.Red && item.SubItems[refCols.colAperatureAngle].Text == "changed")
                            {
                                string clearCmd = cmd + " 7;";
                                dataLogger.iSerial.SendCommand(clearCmd);
                            }
                            cmd += "REV_CODE";
                            changed = true;
                            cmd = cmd + " \"" + cellText + "\"";
                        }
                        else if (columnText == "FLUENCE" && colNums.colLock == colNums.colMeterType)
                        {
                            // When the device's meter type shares the lock column, a "FLUENCE"
                            // edit is sent as TYPE and copied into the meter-type cell.
                            cmd += "TYPE";
                            changed = true;
                            cmd = cmd + " " + cellText;
                            item.SubItems[refCols.colMeterType].Text = cellText;
                        }
                        else if (columnText == "PULSES")
                        {
                            cmd += "PULSES";
                            changed = true;
                            if (cellText != "")
                            {
                                cmd = cmd + " " + cellText;
                            }
                            else
                            {
                                // An empty value is appended as two quote characters with no
                                // space, giving '... PULSES""'.
                                cmd += "\"\"";
                            }
                        }
                        else if (columnText == "DATE")
                        {
                            cmd += "DATE";
                            if (cellText != "")
                            {
                                cmd = cmd + " " + cellText;
                            }
                            else
                            {
                                cmd += "\"\"";
                            }
                        }
                        else
                        {
                            cmd += columnText;
                            cmd = cmd + " " + cellText;
                        }

                        // A transaction that fails outright leaves the cell red and the counter
                        // unchanged, with no message.
                        if (!dataLogger.iSerial.Transaction(cmd, out results))
                            continue;
                        if (saving)
                        {
                            if (results == "")
                            {
                                if (columnText.ToUpper() == "REV")
                                {
                                    changed = true;
                                }
                                // The cell takes the colors of subitem 0, so on the current row it
                                // becomes blue again.
                                item.SubItems[col].ForeColor = item.SubItems[0].ForeColor;
                                item.SubItems[col].BackColor = item.SubItems[0].BackColor;
                                nHighlightedItems--;

                                int newId;
                                // After a successful id, type or rev write the entry's key fields
                                // are updated, so later cells in the same row address the entry
                                // under its new key.
                                if (columnText.ToUpper() == "METER_ID" && int.TryParse(cellText, out newId))
                                {
                                    writeUpTable[rowIndex].meterId = newId;
                                }
                                else if (columnText.ToUpper() == "TYPE")
                                {
                                    writeUpTable[rowIndex].meterType = int.Parse(cellText);
                                }
                                else if (columnText.ToUpper() == "REV")
                                {
                                    writeUpTable[rowIndex].revCode = cellText;
                                }
                            }
                            else
                            {
                                string errorMsg = "\r\nFailure (UPDATE_METER): " + columnText + " " + cellText + "\r\nResults: " + results + " Press Cancel to stop.";
                                if (DialogThreadSafe(errorMsg) == DialogResult.Cancel)
                                {
                                    saving = false;
                                }
                            }
                        }
                    }
                }
            }

            // If the pass saw no red cell at all, the counter is set to 0 so Save stays disabled
            // when the form is unlocked.
            if (saving == true && nHighlightedItems > 0 && x == 0)
            {
                nHighlightedItems = 0;
            }

            DisableControlsDelegate delegateEvent = new DisableControlsDelegate(DisableControlsThreadSafe);
            // writing is cleared before readKeysEvent runs, so a handler that refreshes sees the
            // form as idle; the event runs on this worker thread.
            writing = false;

            if (changed == true)
            {
                if (readKeysEvent != null)
                {
                    readKeysEvent();
                }
            }

            delegateEvent();
        }

        /// <summary>
        /// Shows an OK/Cancel error box on the UI thread, re-invoking itself when called from
        /// doSave's thread. A disposed form returns Abort, which callers treat like OK, so the save
        /// continues without asking.
        /// </summary>
        private DialogResult DialogThreadSafe(string messageText)
        {
            DialogResult res = DialogResult.Abort;
            if (!IsDisposed)
            {
                if (InvokeRequired)
                {
                    MessageBoxDelegate worker = new MessageBoxDelegate(DialogThreadSafe);
                    res = (DialogResult)Invoke(worker, new object[] { messageText });
                }
                else
                {
                    res = MessageBox.Show(this, messageText, "Error saving data.", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
                }
            }
            return res;
        }

        /// <summary>
        /// Restores the buttons after doSave on the UI thread. Save follows the remaining count,
        /// Export and Refresh come back, and the cancel button's text becomes "Run Write". Once the
        /// form is disposed it does nothing.
        /// </summary>
        private void DisableControlsThreadSafe()
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                DisableControlsDelegate worker = new DisableControlsDelegate(DisableControlsThreadSafe);
                Invoke(worker);
                return;
            }

            saveChangesButton.Enabled = (nHighlightedItems > 0);
            exportDataToFileButton.Enabled = true;
            refreshButton.Enabled = true;
            cancelButton.Text = "Run Write";
        }

        /// <summary>
        /// Any cell, column 0 included, opens the shared edit box over it.
        /// </summary>
        private void meterListView_SubItemClicked(object sender, DraveLia.SubItemEventArgs e)
        {
            if (e.SubItem >= 0)
            {
                meterListView.StartEditing(editBox, e.Item, e.SubItem);
            }
        }

        /// <summary>
        /// Decides whether an edited value is kept and marks it red. Rev, burst and fluence min/max
        /// cells accept any text, and tip fluence and max power also accept empty text. Every other
        /// cell must parse as a float, so "1.5" is kept and "abc" cancels the edit. A kept cell
        /// turns white on red and is counted once.
        /// </summary>
        private void meterListView_SubItemEndEditing(object sender, DraveLia.SubItemEndEditingEventArgs e)
        {
            bool flag = false;

            if (!e.Cancel)
            {
                if (e.SubItem == refCols.colRevCode || e.SubItem == refCols.colBurstShape || e.SubItem == refCols.colFluenceMinFlu || e.SubItem == refCols.colFluenceMaxFlu)
                {
                    flag = true;
                }
                else if (e.DisplayText == "" && (e.SubItem == refCols.colTipFluence || e.SubItem == refCols.colMaxPower))
                {
                    flag = true;
                }
                else if (e.SubItem >= 0)
                {
                    float val;
                    if (float.TryParse(e.DisplayText, out val))
                    {
                        flag = true;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }

            if (flag)
            {
                e.Item.UseItemStyleForSubItems = false;
                e.Item.SubItems[e.SubItem].ForeColor = Color.White;

                if (e.Item.SubItems[e.SubItem].BackColor != Color.Red)
                {
                    e.Item.SubItems[e.SubItem].BackColor = Color.Red;
                    nHighlightedItems++;
                }
                saveChangesButton.Enabled = true;
            }
        }

        /// <summary>
        /// Standard designer disposal of the component container; the new-data subscription is
        /// removed in FormClosing, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. addItemToList appends to the column order set here, and
        /// CreateColNumsStruct maps these header texts by name. doSave sends them as parameter
        /// names, so any change here must be matched in those places.
        /// </summary>
        private void InitializeComponent()
        {
            this.exportDataToFileButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.setCurrentButton = new System.Windows.Forms.Button();
            this.saveChangesButton = new System.Windows.Forms.Button();
            this.editBox = new System.Windows.Forms.TextBox();
            this.meterListView = new DraveLia.MyListView();
            this.meterIdColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.meterTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.revCodeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tipFluenceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.maxPowerColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.manufactureDateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacSpotSizeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacSpeedColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacWaveFormColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacLensLColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacLensRColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacSpotSizeLColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacSpotSizeRColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacFocusLColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacFocusRColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lock1ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lock2ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lock3ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lock4ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lock5ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lock6ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lock7ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lock8ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacDp0ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacDp1ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dacFluenceLColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.opticsSetColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.attachmentTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.meterUsageTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.aperatureAngleColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.burstShapeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.fluenceMinColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.fluenceMaxColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.burstShapeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // exportDataToFileButton
            // 
            this.exportDataToFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exportDataToFileButton.Location = new System.Drawing.Point(13, 191);
            this.exportDataToFileButton.Name = "exportDataToFileButton";
            this.exportDataToFileButton.Size = new System.Drawing.Size(75, 23);
            this.exportDataToFileButton.TabIndex = 11;
            this.exportDataToFileButton.Text = "Export...";
            this.exportDataToFileButton.UseVisualStyleBackColor = true;
            this.exportDataToFileButton.Click += new System.EventHandler(this.exportDataToFileButton_Click);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshButton.Location = new System.Drawing.Point(419, 191);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 12;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(500, 191);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "Close";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.importButton.Location = new System.Drawing.Point(94, 191);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(75, 23);
            this.importButton.TabIndex = 11;
            this.importButton.Text = "Import...";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // setCurrentButton
            // 
            this.setCurrentButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setCurrentButton.Location = new System.Drawing.Point(257, 191);
            this.setCurrentButton.Name = "setCurrentButton";
            this.setCurrentButton.Size = new System.Drawing.Size(75, 23);
            this.setCurrentButton.TabIndex = 11;
            this.setCurrentButton.Text = "Set Current";
            this.setCurrentButton.UseVisualStyleBackColor = true;
            this.setCurrentButton.Click += new System.EventHandler(this.setCurrentButton_Click);
            // 
            // saveChangesButton
            // 
            this.saveChangesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveChangesButton.Enabled = false;
            this.saveChangesButton.Location = new System.Drawing.Point(338, 191);
            this.saveChangesButton.Name = "saveChangesButton";
            this.saveChangesButton.Size = new System.Drawing.Size(75, 23);
            this.saveChangesButton.TabIndex = 17;
            this.saveChangesButton.Text = "Save";
            this.saveChangesButton.UseVisualStyleBackColor = true;
            this.saveChangesButton.Click += new System.EventHandler(this.saveChangesButton_Click);
            // 
            // editBox
            // 
            this.editBox.Location = new System.Drawing.Point(220, 139);
            this.editBox.Name = "editBox";
            this.editBox.Size = new System.Drawing.Size(100, 20);
            this.editBox.TabIndex = 18;
            this.editBox.Visible = false;
            // 
            // meterListView
            // 
            this.meterListView.AllowColumnReorder = true;
            this.meterListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.meterListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.meterIdColumnHeader,
            this.meterTypeColumnHeader,
            this.revCodeColumnHeader,
            this.tipFluenceColumnHeader,
            this.maxPowerColumnHeader,
            this.manufactureDateColumnHeader,
            this.dacSpotSizeColumnHeader,
            this.dacSpeedColumnHeader,
            this.dacWaveFormColumnHeader,
            this.dacLensLColumnHeader,
            this.dacLensRColumnHeader,
            this.dacSpotSizeLColumnHeader,
            this.dacSpotSizeRColumnHeader,
            this.dacFocusLColumnHeader,
            this.dacFocusRColumnHeader,
            this.lock1ColumnHeader,
            this.lock2ColumnHeader,
            this.lock3ColumnHeader,
            this.lock4ColumnHeader,
            this.lock5ColumnHeader,
            this.lock6ColumnHeader,
            this.lock7ColumnHeader,
            this.lock8ColumnHeader,
            this.dacDp0ColumnHeader,
            this.dacDp1ColumnHeader,
            this.dacFluenceLColumnHeader,
            this.opticsSetColumnHeader,
            this.attachmentTypeColumnHeader,
            this.meterUsageTypeColumnHeader,
            this.aperatureAngleColumnHeader,
            this.burstShapeColumnHeader,
            this.fluenceMinColumnHeader,
            this.fluenceMaxColumnHeader});
            this.meterListView.DoubleClickActivation = false;
            this.meterListView.FullRowSelect = true;
            this.meterListView.GridLines = true;
            this.meterListView.HideSelection = false;
            this.meterListView.Location = new System.Drawing.Point(13, 12);
            this.meterListView.MultiSelect = false;
            this.meterListView.Name = "meterListView";
            this.meterListView.Size = new System.Drawing.Size(562, 173);
            this.meterListView.TabIndex = 10;
            this.meterListView.UseCompatibleStateImageBehavior = false;
            this.meterListView.View = System.Windows.Forms.View.Details;
            this.meterListView.SubItemClicked += new DraveLia.SubItemEventHandler(this.meterListView_SubItemClicked);
            this.meterListView.SubItemEndEditing += new DraveLia.SubItemEndEditingEventHandler(this.meterListView_SubItemEndEditing);
            this.meterListView.SelectedIndexChanged += new System.EventHandler(this.meterListView_SelectedIndexChanged);
            // 
            // column headers
            // 
            this.meterIdColumnHeader.Text = "INDICES";
            this.meterTypeColumnHeader.Text = "Locks";
            this.revCodeColumnHeader.Text = "PULSES";
            this.tipFluenceColumnHeader.Text = "Etr_Delay";
            this.maxPowerColumnHeader.Text = "DAC10";
            this.manufactureDateColumnHeader.Text = "INDEX";
            this.dacSpotSizeColumnHeader.Text = "Lock";
            this.dacSpeedColumnHeader.Text = "METER_ID";
            this.dacWaveFormColumnHeader.Text = "Delay";
            this.dacLensLColumnHeader.Text = "Index2";
            this.dacLensRColumnHeader.Text = "Indices";
            this.dacSpotSizeLColumnHeader.Text = "Max2";
            this.dacSpotSizeRColumnHeader.Text = "MAX";
            this.dacFocusLColumnHeader.Text = "ANGLE";
            this.dacFocusRColumnHeader.Text = "SIZE_DAC0";
            this.lock1ColumnHeader.Text = "DAC13";
            this.lock2ColumnHeader.Text = "R_DAC6";
            this.lock3ColumnHeader.Text = "Angle";
            this.lock4ColumnHeader.Text = "FLUENCE";
            this.lock5ColumnHeader.Text = "DAC12";
            this.lock6ColumnHeader.Text = "DAC11";
            this.lock7ColumnHeader.Text = "Max";
            this.lock8ColumnHeader.Text = "SPEED_DAC2";
            this.dacDp0ColumnHeader.Text = "SIZE_DAC2";
            this.dacDp1ColumnHeader.Text = "Meter_Id";
            this.dacFluenceLColumnHeader.Text = "L_DAC5";
            this.opticsSetColumnHeader.Text = "Index";
            this.attachmentTypeColumnHeader.Text = "Pulses";
            this.meterUsageTypeColumnHeader.Text = "WV_DAC3";
            this.aperatureAngleColumnHeader.Text = "Fluence";
            this.burstShapeColumnHeader.Text = "R_DAC3";
            this.fluenceMinColumnHeader.Text = "L_DAC3";
            this.fluenceMaxColumnHeader.Text = "L_DAC4";
            // 
            // burstShapeButton
            // 
            this.burstShapeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.burstShapeButton.Location = new System.Drawing.Point(175, 191);
            this.burstShapeButton.Name = "burstShapeButton";
            this.burstShapeButton.Size = new System.Drawing.Size(75, 23);
            this.burstShapeButton.TabIndex = 11;
            this.burstShapeButton.Text = "Burst Shape...";
            this.burstShapeButton.UseVisualStyleBackColor = true;
            this.burstShapeButton.Click += new System.EventHandler(this.burstShapeButton_Click);
            // 
            // MonacoLookupTableFormOld
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 222);
            this.Controls.Add(this.editBox);
            this.Controls.Add(this.saveChangesButton);
            this.Controls.Add(this.setCurrentButton);
            this.Controls.Add(this.burstShapeButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.exportDataToFileButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.meterListView);
            this.MinimumSize = new System.Drawing.Size(557, 260);
            this.Name = "MonacoLookupTableFormOld";
            this.Text = "Laser Look Up Table";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.lookupTableForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Zero-based column positions for each field, with -1 when absent. The same type describes
        /// device rows (colNums), imported file headers and the pruned list view (refCols).
        /// </summary>
        private class ColumnNumbers
        {
            /// <summary>
            /// Parse, getRefCol and CheckColNumsStruct test these against -1, while addItemToList
            /// only shows a column whose position is above 0.
            /// </summary>
            public int colMeterId = -1;
            public int colMeterType = -1;
            public int colRevCode = -1;
            public int colTipFluence = -1;
            public int colMaxPower = -1;
            public int colManufactureDate = -1;
            public int colDacSpotsize = -1;
            public int colDacSpotsizeSpeed = -1;
            public int colDacWaveform = -1;
            public int colDacLensL = -1;
            public int colDacLensR = -1;
            public int colDacSpotSizeL = -1;
            public int colDacSpotSizeR = -1;
            public int colDacFocusL = -1;
            public int colDacFocusR = -1;
            public int colLock2 = -1;
            public int colLock = -1;
            public int colLock3 = -1;
            public int colLock4 = -1;
            public int colLock6 = -1;
            public int colLock5 = -1;
            public int colLock7 = -1;
            public int colLock8 = -1;
            public int colDp0 = -1;
            public int colDp1 = -1;
            public int colDacFluenceL = -1;
            public int colDacOpticsSet = -1;
            public int colBurstShape = -1;
            public int colFluenceMinFlu = -1;
            public int colFluenceMaxFlu = -1;
            public int colAttachmentType = -1;
            public int colMeterUsageType = -1;
            public int colAperatureAngle = -1;
        }

        /// <summary>
        /// One table row as parsed from a device reply or an imported line; a field whose column is
        /// absent keeps its default.
        /// </summary>
        private class LookupEntry
        {
            public int meterId;
            public string revCode;
            public float dacSpotSize;
            public float dacSpeed;
            public float dacWaveForm;
            public float dacLensL;
            public float dacLensR;
            public float dacSpotSizeL;
            public float dacSpotSizeR;
            public float dacFocusL;
            public float dacFocusR;
            public float dacDp1;

            /// <summary>
            /// False for an imported row whose key the device did not list; doSave sends ADD_METER
            /// for it and sets this true on success.
            /// </summary>
            public bool isValid = true;
            /// <summary>
            /// Int defaults of -2 fall below addItemToList's display test and show blank, while
            /// lock8 and DacOpticsSet default to -1 and show as numbers. Float defaults of -1 show
            /// blank for tip fluence, max power and fluenceL.
            /// </summary>
            public int meterType = -2;
            public float tipFluence = -1f;
            public float maxPower = -1f;
            public int manufactureDate = -2;
            public int lock1 = -2;
            public int lock2 = -2;
            public int lock3 = -2;
            public int lock4 = -2;
            public int lock5 = -2;
            public int lock6 = -2;
            public int lock7 = -2;
            public int lock8 = -1;
            public float dacDp0 = -1f;
            public float dacFluenceL = -1f;
            public int DacOpticsSet = -1;
            public int attachmentType = -2;
            public int meterUsageType = -2;
            public int aperatureAngle = -2;
            public string burstShape = "";
            public string fluenceMin = "";
            public string fluenceMax = "";

            /// <summary>
            /// Identity used in lookUpTable: id 12, type 3 and rev A give "12, 3, A". Without a rev
            /// column revCode stays null, which concatenates as empty and gives "12, 3, ".
            /// </summary>
            public string Key
            {
                get
                {
                    return meterId.ToString() + ", " + meterType.ToString() + ", " + revCode;
                }
            }

            /// <summary>
            /// Used for imported rows; revision 2 is passed so the revision check never rejects
            /// them.
            /// </summary>
            public bool Parse(string rawData, ColumnNumbers fields)
            {
                return Parse(rawData, 2, fields);
            }

            /// <summary>
            /// Parses one row by field positions. A comma anywhere in the line, even inside a
            /// value, means comma-separated fields with floats in hex through MyFloat.FromHex;
            /// otherwise fields are tab-separated decimal text. Every position used must be less
            /// than the number of parts. Returns false if any numeric field fails or tableRev is
            /// below 2, though all fields are still assigned.
            /// </summary>
            public bool Parse(string rawData, int tableRev, ColumnNumbers fields)
            {
                bool flag = true;
                bool isHexString = rawData.Contains(",");
                string[] strValue;

                if (isHexString)
                {
                    strValue = rawData.Split(',');
                }
                else
                {
                    strValue = rawData.Split('\t');
                }

                // A revision below 2 marks the row as failed, but parsing goes on.
                if (tableRev < 2)
                {
                    flag = false;
                }

                if (fields.colMeterId != -1)
                {
                    // A failed TryParse stores 0 and clears flag; later fields are still read.
                    flag &= Int32.TryParse(strValue[fields.colMeterId], out meterId);
                }
                if (fields.colMeterType != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colMeterType], out meterType);
                }
                if (fields.colRevCode != -1)
                {
                    revCode = strValue[fields.colRevCode];
                }
                if (fields.colManufactureDate != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colManufactureDate], out manufactureDate);
                }
                if (fields.colLock != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colLock], out lock1);
                }
                if (fields.colLock2 != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colLock2], out lock2);
                }
                if (fields.colLock3 != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colLock3], out lock3);
                }
                if (fields.colLock4 != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colLock4], out lock4);
                }
                if (fields.colLock5 != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colLock5], out lock5);
                }
                if (fields.colLock6 != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colLock6], out lock6);
                }
                if (fields.colLock7 != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colLock7], out lock7);
                }
                if (fields.colLock8 != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colLock8], out lock8);
                }
                if (fields.colDacOpticsSet != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colDacOpticsSet], out DacOpticsSet);
                }
                if (fields.colAttachmentType != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colAttachmentType], out attachmentType);
                }
                if (fields.colMeterUsageType != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colMeterUsageType], out meterUsageType);
                }
                if (fields.colAperatureAngle != -1)
                {
                    flag &= Int32.TryParse(strValue[fields.colAperatureAngle], out aperatureAngle);
                }
                // String columns are copied as they are, with no check.
                if (fields.colBurstShape != -1)
                {
                    burstShape = strValue[fields.colBurstShape];
                }
                if (fields.colFluenceMinFlu != -1)
                {
                    fluenceMin = strValue[fields.colFluenceMinFlu];
                }
                if (fields.colFluenceMaxFlu != -1)
                {
                    fluenceMax = strValue[fields.colFluenceMaxFlu];
                }

                // Hex rows return here; the empty-cell handling below applies only to
                // tab-separated rows.
                if (isHexString)
                {
                    if (fields.colTipFluence != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colTipFluence], out tipFluence);
                    }
                    if (fields.colMaxPower != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colMaxPower], out maxPower);
                    }
                    if (fields.colDacSpotsize != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacSpotsize], out dacSpotSize);
                    }
                    if (fields.colDacSpotsizeSpeed != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacSpotsizeSpeed], out dacSpeed);
                    }
                    if (fields.colDacWaveform != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacWaveform], out dacWaveForm);
                    }
                    if (fields.colDacLensL != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacLensL], out dacLensL);
                    }
                    if (fields.colDacLensR != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacLensR], out dacLensR);
                    }
                    if (fields.colDacSpotSizeL != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacSpotSizeL], out dacSpotSizeL);
                    }
                    if (fields.colDacSpotSizeR != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacSpotSizeR], out dacSpotSizeR);
                    }
                    if (fields.colDacFocusL != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacFocusL], out dacFocusL);
                    }
                    if (fields.colDacFocusR != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacFocusR], out dacFocusR);
                    }
                    if (fields.colDp0 != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDp0], out dacDp0);
                    }
                    if (fields.colDp1 != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDp1], out dacDp1);
                    }
                    if (fields.colDacFluenceL != -1)
                    {
                        flag &= MyFloat.FromHex(strValue[fields.colDacFluenceL], out dacFluenceL);
                    }
                    return flag;
                }

                // An empty tip fluence or max power cell becomes -1, which shows blank, instead of
                // failing the row.
                if (fields.colTipFluence != -1)
                {
                    if (strValue[fields.colTipFluence] == "")
                    {
                        tipFluence = -1;
                    }
                    else
                    {
                        flag &= float.TryParse(strValue[fields.colTipFluence], out tipFluence);
                    }
                }
                if (fields.colMaxPower != -1)
                {
                    if (strValue[fields.colMaxPower] == "")
                    {
                        maxPower = -1;
                    }
                    else
                    {
                        flag &= float.TryParse(strValue[fields.colMaxPower], out maxPower);
                    }
                }
                if (fields.colDacSpotsize != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacSpotsize], out dacSpotSize);
                }
                if (fields.colDacSpotsizeSpeed != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacSpotsizeSpeed], out dacSpeed);
                }
                if (fields.colDacWaveform != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacWaveform], out dacWaveForm);
                }
                if (fields.colDacLensL != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacLensL], out dacLensL);
                }
                if (fields.colDacLensR != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacLensR], out dacLensR);
                }
                if (fields.colDacSpotSizeL != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacSpotSizeL], out dacSpotSizeL);
                }
                if (fields.colDacSpotSizeR != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacSpotSizeR], out dacSpotSizeR);
                }
                if (fields.colDacFocusL != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacFocusL], out dacFocusL);
                }
                if (fields.colDacFocusR != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDacFocusR], out dacFocusR);
                }
                if (fields.colDp0 != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDp0], out dacDp0);
                }
                if (fields.colDp1 != -1)
                {
                    flag &= float.TryParse(strValue[fields.colDp1], out dacDp1);
                }
                // An empty fluenceL cell keeps the default -1 and does not fail the row.
                if (fields.colDacFluenceL != -1 && strValue[fields.colDacFluenceL] != "")
                {
                    flag &= float.TryParse(strValue[fields.colDacFluenceL], out dacFluenceL);
                }
                return flag;
            }
        }

        /// <summary>
        /// Signature of readKeysEvent; no arguments are passed, so handlers re-read whatever they
        /// need.
        /// </summary>
        public delegate void ReadKeysDelegate();
        /// <summary>
        /// Lets DialogThreadSafe re-invoke itself on the UI thread and return the button pressed.
        /// </summary>
        private delegate DialogResult MessageBoxDelegate(string messageText);
        /// <summary>
        /// Used both by DisableControlsThreadSafe to re-invoke itself and by doSave to call it at
        /// the end.
        /// </summary>
        private delegate void DisableControlsDelegate();
    }
}
