/*
 * Shows the laser's lookup table in a list view and writes edits back to the laser. ReadFromLaser
 * clears everything, reads lookupTableColumns and lookupTableRows, then reads each lookupTableRow
 * n, optionally lists burst rows first, and bolds the row that matches lookupTableActiveRow.
 * Edited cells turn red. Apply sends each row holding a red cell as one "lookupTableRowN=..."
 * command and reads the table again, and Set Active writes lookupTableActiveRow. Both buttons map
 * a list index straight to a laser row, so rowCacheByIndex must stay in the list's item order. Key
 * 1 cells are divided by key1scale for display and multiplied back before writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DraveLia;
using Excel = Microsoft.Office.Interop.Excel;

namespace BaseGui
{
    /// <summary>
    /// The laser's lookup table, for the GUIs that open it with (form, key1scale): each row's settings under
    /// the laser's column names (lookupTableColumns, lookupTableRows, lookupTableRow n as comma separated
    /// cells), the row in use (lookupTableActiveRow), cells edited in place and written back a row at a time.
    /// Key 1 is shown divided by key1scale. The (form) constructor opens the support polynomial table instead.
    /// </summary>
    public partial class LookupTableForm
    {
        public delegate void ReadKeysDelegate();
        /// <summary>Raised when the row in use or a row key changed on the laser, so the owner reads its keys again.</summary>
        public event ReadKeysDelegate readKeysEvent;

        /// <summary>
        /// index is the column's position in the list view, where 0 is the Row column, so a row's
        /// cell for this column is cells[index - 1].
        /// </summary>
        public class Column
        {
            public int index;
            public string name;
        }

        public class ColumnCollection
        {
            /// <summary>
            /// Keyed by trimmed column name. A repeated name keeps only the last column here,
            /// though every column is still added to the list.
            /// </summary>
            public Dictionary<string, Column> byName = new Dictionary<string, Column>();
        }

        /// <summary>One row of the table as the laser numbers it (from 1) and holds it.</summary>
        public class Row
        {
            public int number;
            public string[] cells;
        }

        /// <summary>List burst rows (Pulse Number above 1) before the others at the next read.</summary>
        public bool displayBurstRowsFirst = true;
        /// <summary>List index of the row in use, -1 when unknown.</summary>
        protected int activeRow = -1;
        /// <summary>
        /// Set when an edited cell sits under a header starting with "Key". Apply uses it to decide
        /// whether to raise readKeysEvent.
        /// </summary>
        protected bool changedRowKey;
        /// <summary>
        /// Counts the cells turned red since the last read. Each cell is counted once, however
        /// often it is edited.
        /// </summary>
        protected int redItems;
        protected ColumnCollection columns = new ColumnCollection();
        /// <summary>The rows in list order.</summary>
        protected Row[] rowCacheByIndex = new Row[0];
        protected ListView lookupTableListView;
        protected Button setButton;
        protected Button applyButton;
        protected Button refreshButton;
        protected Button closeButton;
        /// <summary>
        /// Stays 1 unless the constructor gets a positive value, so a zero or negative scale is
        /// never used to divide.
        /// </summary>
        private int key1scale = 1;
        private TextBox cellTextBox;

        public LookupTableForm(BaseGuiForm owner, int key1scale)
            : base(owner)
        {
            // Without an owner, dataLogger is not set here, yet every read and write below goes
            // through it.
            if (owner != null)
                dataLogger = owner.dataLogger;
            if (key1scale > 0)
                this.key1scale = key1scale;
            Text = "Lookup Table";
            ClientSize = new Size(670, 222);

            ListViewEx listView = new ListViewEx();
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.MultiSelect = false;
            listView.HideSelection = false;
            listView.GridLines = true;
            listView.Location = new Point(12, 12);
            listView.Size = new Size(643, 172);
            listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView.SubItemClicked += lookupTableListView_SubItemClicked;
            listView.SubItemEndEditing += lookupTableListView_SubItemEndEditing;
            lookupTableListView = listView;
            cellTextBox = new TextBox();
            cellTextBox.Visible = false;

            setButton = NewTableButton("Set Active", 338, setButton_Click);
            applyButton = NewTableButton("Apply", 419, applyButton_Click);
            applyButton.Enabled = false;
            refreshButton = NewTableButton("Refresh", 500, delegate { ReadFromLaser(); });
            closeButton = NewTableButton("Close", 581, delegate { Close(); });
            Controls.AddRange(new Control[] { lookupTableListView, setButton, applyButton, refreshButton, closeButton });
            // Read once shown, so that options the opener sets after Show apply.
            Shown += delegate { ReadFromLaser(); };
        }

        private static Button NewTableButton(string text, int x, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, 191);
            button.Size = new Size(75, 23);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Click += click;
            return button;
        }

        /// <summary>The name under which the laser keeps a row.</summary>
        protected string CommandPrefix(Row row)
        {
            // Row 3 gives "lookupTableRow3", which Apply sends as "lookupTableRow3=cell,cell,...".
            return "lookupTableRow" + row.number;
        }

        private bool IsBurstRow(Row row)
        {
            Column column;
            int pulses;
            // With columns "Key 1,Pulse Number", Pulse Number has index 2 and is read from
            // cells[1]. A missing column, a short row or a non-integer cell makes the row a
            // non-burst row.
            return columns.byName.TryGetValue("Pulse Number", out column) && column.index - 1 < row.cells.Length
                && int.TryParse(row.cells[column.index - 1], out pulses) && pulses > 1;
        }

        private string ScaleKey1(string text, bool toLaser)
        {
            double value;
            // A scale of 1, or a cell that is not a number, leaves the text as it is. With
            // key1scale 1000, "2500" from the laser shows as "2.5", and "2.5" is sent back as
            // "2500". Invariant culture keeps '.' as the decimal point on any locale.
            if (key1scale == 1 || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return text;
            return (toLaser ? value * key1scale : value / key1scale).ToString(CultureInfo.InvariantCulture);
        }

        private bool IsKey1(int index)
        {
            Column column;
            return columns.byName.TryGetValue("Key 1", out column) && column.index == index;
        }

        /// <summary>
        /// Reads the columns, every row and the row in use; pending edits are dropped.
        /// </summary>
        protected virtual void ReadFromLaser()
        {
            string names;
            int rowCount;
            // Every path out of this method calls EndUpdate, the failure path included.
            lookupTableListView.BeginUpdate();
            lookupTableListView.Items.Clear();
            lookupTableListView.Columns.Clear();
            // The state is reset before any query, so a failed read leaves no stale rows, columns,
            // red-cell count or active row behind.
            columns = new ColumnCollection();
            rowCacheByIndex = new Row[0];
            redItems = 0;
            changedRowKey = false;
            applyButton.Enabled = false;
            activeRow = -1;
            // Both values must be read. If either read fails, the list stays empty, without even
            // columns.
            if (!dataLogger.iSerial.GetParam("lookupTableColumns", out names) || !dataLogger.iSerial.GetParam("lookupTableRows", out rowCount))
            {
                lookupTableListView.EndUpdate();
                MessageBox.Show(this, "Unable to read the lookup table.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Column 0 holds the laser's row number, so each named column's list index is one
            // above its cell index.
            lookupTableListView.Columns.Add("Row", 40);
            foreach (string name in names.Split(','))
            {
                Column column = new Column();
                column.name = name.Trim();
                column.index = lookupTableListView.Columns.Count;
                columns.byName[column.name] = column;
                lookupTableListView.Columns.Add(column.name, 90);
            }
            List<Row> rows = new List<Row>();
            for (int i = 1; i <= rowCount; i++)
            {
                string cells;
                // Reading stops at the first row that cannot be read, so later rows are not listed
                // even if rowCount counts them.
                if (!dataLogger.iSerial.GetParam("lookupTableRow" + i, out cells))
                    break;
                Row row = new Row();
                row.number = i;
                row.cells = cells.Split(',');
                rows.Add(row);
            }
            if (displayBurstRowsFirst)
            {
                // FindAll keeps laser order within each group, so burst rows come first in
                // ascending row number, then the rest.
                List<Row> ordered = rows.FindAll(IsBurstRow);
                ordered.AddRange(rows.FindAll(r => !IsBurstRow(r)));
                rows = ordered;
            }
            // From here on, list index i is rowCacheByIndex[i], because the items below are added
            // in this same order.
            rowCacheByIndex = rows.ToArray();
            int active;
            if (!dataLogger.iSerial.GetParam("lookupTableActiveRow", out active))
                active = 0;
            foreach (Row row in rowCacheByIndex)
            {
                ListViewItem item = new ListViewItem(row.number.ToString());
                for (int c = 1; c < lookupTableListView.Columns.Count; c++)
                {
                    // A row with fewer cells than columns gets empty cells. Cells beyond the last
                    // column are not shown.
                    string text = c - 1 < row.cells.Length ? row.cells[c - 1].Trim() : "";
                    item.SubItems.Add(IsKey1(c) ? ScaleKey1(text, false) : text);
                }
                if (row.number == active)
                {
                    // The item count before Add is the index this item is about to get.
                    activeRow = lookupTableListView.Items.Count;
                    item.Font = new Font(lookupTableListView.Font, FontStyle.Bold);
                }
                lookupTableListView.Items.Add(item);
            }
            lookupTableListView.EndUpdate();
        }

        private void lookupTableListView_SubItemClicked(object sender, SubItemEventArgs e)
        {
            // Column 0, the row number, is never opened for editing.
            if (e.SubItem > 0)
                ((ListViewEx)lookupTableListView).StartEditing(cellTextBox, e.Item, e.SubItem);
        }

        /// <summary>A changed cell turns red until it is written; a changed key marks the row key as changed.</summary>
        private void lookupTableListView_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            // A cancelled edit, or one that leaves the text unchanged, marks nothing.
            if (e.Cancel || e.DisplayText == e.Item.SubItems[e.SubItem].Text)
                return;
            // Without this, the item's own style would hide the per-cell colours set below.
            e.Item.UseItemStyleForSubItems = false;
            e.Item.SubItems[e.SubItem].ForeColor = Color.White;
            // The red back colour is the only changed flag Apply reads. A cell that is already red
            // is not counted again.
            if (e.Item.SubItems[e.SubItem].BackColor != Color.Red)
            {
                e.Item.SubItems[e.SubItem].BackColor = Color.Red;
                redItems++;
            }
            if (lookupTableListView.Columns[e.SubItem].Text.StartsWith("Key"))
                changedRowKey = true;
            applyButton.Enabled = true;
        }

        /// <summary>
        /// Writes each row holding a red cell back to the laser, then reads the table again.
        /// </summary>
        protected virtual void applyButton_Click(object sender, EventArgs e)
        {
            for (int r = 0; r < lookupTableListView.Items.Count; r++)
            {
                ListViewItem item = lookupTableListView.Items[r];
                bool changed = false;
                // One cell per column after the row number. Key 1 is multiplied back into the
                // laser's units.
                string[] cells = new string[item.SubItems.Count - 1];
                for (int c = 1; c < item.SubItems.Count; c++)
                {
                    changed |= item.SubItems[c].BackColor == Color.Red;
                    cells[c - 1] = IsKey1(c) ? ScaleKey1(item.SubItems[c].Text, true) : item.SubItems[c].Text;
                }
                if (!changed)
                    continue;
                string reply;
                // A failed transaction or any reply text stops the loop. Rows already written stay
                // written, later rows are not sent and the list is not read again, so their cells
                // stay red.
                if (!dataLogger.iSerial.Transaction(CommandPrefix(rowCacheByIndex[r]) + "=" + string.Join(",", cells), out reply) || reply != "")
                {
                    MessageBox.Show(this, "Writing row " + rowCacheByIndex[r].number + " failed. " + reply, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Captured before ReadFromLaser, which clears changedRowKey.
            bool keysChanged = changedRowKey;
            ReadFromLaser();
            if (keysChanged && readKeysEvent != null)
                readKeysEvent();
        }

        /// <summary>Makes the selected row the one the laser uses.</summary>
        private void setButton_Click(object sender, EventArgs e)
        {
            if (lookupTableListView.SelectedIndices.Count == 0)
                return;
            // The selected list index maps to the laser row through rowCacheByIndex. When burst
            // rows are listed first, that index can differ from row.number - 1.
            Row row = rowCacheByIndex[lookupTableListView.SelectedIndices[0]];
            if (!dataLogger.SetParam("lookupTableActiveRow", row.number))
            {
                MessageBox.Show(this, "The laser did not take row " + row.number + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reading the table again moves the bold mark to the new row before the owner reads
            // its keys.
            ReadFromLaser();
            if (readKeysEvent != null)
                readKeysEvent();
        }

        /// <summary>
        /// Writes the support polynomials shown (the filtered list) to a new Excel sheet, a header row and
        /// then a row an entry, and shows it.
        /// </summary>
        private void ExportToExcel()
        {
            Excel.Application excel;
            try
            {
                // If Excel cannot be started, a message is shown and no sheet is made.
                excel = new Excel.Application();
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Microsoft Excel is not available.", "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // Excel cells are numbered from 1: the headers go in row 1, list item r in row r +
                // 2, and column c in column c + 1.
                Excel.Worksheet sheet = (Excel.Worksheet)excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet).Worksheets[1];
                sheet.Name = "Lookup Table";
                for (int c = 0; c < listView.Columns.Count; c++)
                    ((Excel.Range)sheet.Cells[1, c + 1]).Value2 = listView.Columns[c].Text;
                for (int r = 0; r < listView.Items.Count; r++)
                    for (int c = 0; c < listView.Items[r].SubItems.Count; c++)
                        ((Excel.Range)sheet.Cells[r + 2, c + 1]).Value2 = listView.Items[r].SubItems[c].Text;
                sheet.Columns.AutoFit();
                // The workbook is left open in the visible Excel application and is not saved
                // here.
                excel.Visible = true;
            }
            catch (COMException ex)
            {
                // A COM error partway through leaves the cells written so far in a sheet that is
                // never made visible.
                MessageBox.Show(this, "Excel error: " + ex.Message, "iNX Data Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
