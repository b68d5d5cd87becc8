/*
 * Adds in-place cell editing to a list view through event argument types, their handler delegates
 * and the control itself. A point is turned into a cell by walking column widths from the item's
 * left edge, and a caller-supplied editor is laid over that cell with its Leave and KeyPress
 * events hooked. Only one edit runs at a time: the fields editor, editItem and editSubItem hold
 * it, starting a new edit first ends the old one as accepted, and EndEditing clears editor and
 * unhooks the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraveLia
{
    public class SubItemEventArgs : EventArgs
    {
        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            Item = item;
            SubItem = subItem;
        }

        public ListViewItem Item { get; private set; }
        public int SubItem { get; private set; }
    }

    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string displayText, bool cancel)
            : base(item, subItem)
        {
            DisplayText = displayText;
            Cancel = cancel;
        }

        /// <summary>
        /// DisplayText and Cancel are settable so a SubItemEndEditing handler can change the text
        /// that is written or stop the write.
        /// </summary>
        public string DisplayText { get; set; }
        public bool Cancel { get; set; }
    }

    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);
    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

    /// <summary>
    /// A list view whose cells can be edited in place: a click on a cell reports it (SubItemClicked), StartEditing lays an
    /// editor over the cell; Enter or leaving the editor accepts, Escape cancels, and SubItemEndEditing reports the end.
    /// An accepted edit that no handler cancels is written into the cell.
    /// </summary>
    public class ListViewEx : ListView
    {
        private Control editor;
        private ListViewItem editItem;
        private int editSubItem;

        public ListViewEx()
        {
            FullRowSelect = true;
        }

        /// <summary>
        /// When set, a cell is reported on a double click instead of a single one.
        /// </summary>
        public bool DoubleClickActivation { get; set; }

        public event SubItemEventHandler SubItemClicked;
        public event SubItemEndEditingEventHandler SubItemEndEditing;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!DoubleClickActivation)
                ReportClick(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DoubleClickActivation)
                ReportClick(e.Location);
        }

        private void ReportClick(Point location)
        {
            ListViewItem item = GetItemAt(location.X, location.Y);
            // Nothing is computed when the point misses every item or no handler is attached.
            if (item == null || SubItemClicked == null)
                return;
            int subItem = SubItemAt(item, location.X);
            // A point to the right of the last column gives -1, so no event is raised.
            if (subItem >= 0)
                SubItemClicked(this, new SubItemEventArgs(item, subItem));
        }

        /// <summary>
        /// Adds column widths in collection order to the item's left edge. With widths 100 and 80
        /// and the item at 0, x = 150 gives 1 and x = 200 gives -1.
        /// </summary>
        private int SubItemAt(ListViewItem item, int x)
        {
            int left = item.Bounds.Left;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (x < left + Columns[i].Width)
                    return i;
                left += Columns[i].Width;
            }
            return -1;
        }

        private Rectangle CellBounds(ListViewItem item, int subItem)
        {
            int left = item.Bounds.Left;
            for (int i = 0; i < subItem && i < Columns.Count; i++)
                left += Columns[i].Width;
            // A sub-item index past the last column gets a 60-pixel cell starting at the right end
            // of all the columns.
            int width = subItem < Columns.Count ? Columns[subItem].Width : 60;
            return new Rectangle(left, item.Bounds.Top, width, item.Bounds.Height);
        }

        public void StartEditing(Control editor, ListViewItem item, int subItem)
        {
            // Any edit still open is accepted first, before its fields are overwritten.
            EndEditing(true);
            this.editor = editor;
            editItem = item;
            editSubItem = subItem;
            editor.Parent = this;
            editor.Bounds = CellBounds(item, subItem);
            // The editor starts with the cell's text, or empty when the item has fewer sub-items
            // than the index.
            editor.Text = subItem < item.SubItems.Count ? item.SubItems[subItem].Text : "";
            // These handlers are removed again in EndEditing, so passing the same editor to
            // StartEditing later does not stack them.
            editor.Leave += Editor_Leave;
            editor.KeyPress += Editor_KeyPress;
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();
        }

        private void Editor_Leave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
            {
                // Handled keeps the editor from processing the Enter or Escape character itself.
                e.Handled = true;
                EndEditing(e.KeyChar == (char)Keys.Enter);
            }
        }

        /// <summary>
        /// Ends the edit under way: accepted, or cancelled.
        /// </summary>
        private void EndEditing(bool accept)
        {
            if (editor == null)
                return;
            Control ended = editor;
            // editor is cleared first, so any Leave raised while the edit ends, or a second call,
            // returns at once instead of ending twice.
            editor = null;
            ended.Leave -= Editor_Leave;
            ended.KeyPress -= Editor_KeyPress;
            // Pads the item with empty sub-items so editSubItem can be indexed; editing index 3 of
            // an item with 2 sub-items adds two.
            while (editItem.SubItems.Count <= editSubItem)
                editItem.SubItems.Add("");
            SubItemEndEditingEventArgs e = new SubItemEndEditingEventArgs(editItem, editSubItem,
                accept ? ended.Text : editItem.SubItems[editSubItem].Text, !accept);
            if (SubItemEndEditing != null)
                SubItemEndEditing(this, e);
            if (!e.Cancel)
                editItem.SubItems[editSubItem].Text = e.DisplayText;
            // The editor is hidden but stays a child of the list view, so it can be handed to
            // StartEditing again.
            ended.Visible = false;
        }
    }
}
