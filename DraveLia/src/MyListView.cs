/*
 * Wraps the list view's column, item, sub-item, colour, check and sizing operations so that any
 * thread can call them. Each public method follows one pattern: while the control is not disposed,
 * a call from a non-UI thread is re-sent through Invoke with a matching private delegate. The call
 * then runs again on the UI thread, where InvokeRequired is false, and does the work there. Invoke
 * blocks the caller until the UI thread finishes, so calls from one worker thread take effect in
 * order. The row-based writers pad the list with blank items, so an index past the end becomes
 * valid instead of throwing.
 */
namespace DraveLia {

    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MyListView {
        #region Custom Functions
        #region Add Column

        public void AddColumn(string text) {
            // Every branch ends in break or return, so the loop body runs at most once. The loop
            // only acts as a disposed check, making a call on a disposed control do nothing.
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    // Invoke runs this same method on the UI thread and waits for it. An exception
                    // thrown there comes back to the calling thread through Invoke.
                    this.Invoke(new DAddColumn(AddColumn), text);
                    break;
                } else {
                    this.Columns.Add(text);
                    break;
                }
            }
        }
        private delegate void DAddColumn(string text);


        #endregion


        #region Set Column

        public void SetColumn(int index, string text) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DSetColumn(SetColumn), index, text);
                    break;
                } else {
                    // The index is not checked, so an index outside Columns throws from the
                    // collection.
                    this.Columns[index].Text = text;
                    break;
                }
            }
        }
        private delegate void DSetColumn(int index, string text);


        #endregion


        #region Add Item
        public void AddItem(int row, string text) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DAddItem(AddItem), row, text);
                    break;
                } else {
                    // Pads the list with blank items until the row exists. For example, with 2
                    // items and row 4, three blanks are added (count 5) and item 4 then gets the
                    // text.
                    while (this.Items.Count <= row)
                        this.Items.Add("");
                    if (this.Items.Count == row)
                        this.Items.Add(text);
                    else
                        this.Items[row].Text = text;
                    break;
                }
            }
        }
        /// <summary>
        /// Each delegate matches its method's signature, so the method group binds to the right
        /// overload.
        /// </summary>
        private delegate void DAddItem(int row, string text);


        #endregion


        #region Add Item(s)

        public void AddItem(string item) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DAddItem2(AddItem), item);
                    break;
                } else {
                    this.Items.Add(item);
                    break;
                }
            }
        }
        /// <summary>
        /// A separate delegate is needed for each AddItem overload. This one binds the string form,
        /// DAddItem binds the row form and DAddItem3 binds the ListViewItem form.
        /// </summary>
        private delegate void DAddItem2(string item);


        public void AddItem(System.Windows.Forms.ListViewItem item) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DAddItem3(AddItem), item);
                    break;
                } else {
                    this.Items.Add(item);
                    break;
                }
            }
        }
        private delegate void DAddItem3(System.Windows.Forms.ListViewItem item);


        public void RemoveAt(int index) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DRemoveItem(RemoveAt), index);
                    break;
                } else {
                    // This method has the same name as the collection method it calls, but the
                    // call goes through Items, so it does not recurse.
                    this.Items.RemoveAt(index);
                    break;
                }
            }
        }
        private delegate void DRemoveItem(int index);


        public void AddItems(System.Array items) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DAddItems(AddItems), items);
                    break;
                } else {
                    // The wait cursor is shown only while the bulk add runs.
                    UseWaitCursor = true;
                    // The array must be a ListViewItem[]; an array of another element type makes
                    // this cast throw.
                    this.Items.AddRange((System.Windows.Forms.ListViewItem[])items);
                    UseWaitCursor = false;
                    break;
                }
            }
        }
        private delegate void DAddItems(System.Array items);

        #endregion


        #region Insert Item

        public void InsertItem(int index, string item) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DInsertItem(InsertItem), index, item);
                    break;
                } else {
                    // The index may range from 0 to Count, where Count appends to the end; any
                    // other value throws.
                    this.Items.Insert(index, item);
                    break;
                }
            }
        }
        private delegate void DInsertItem(int index, string item);


        public void SelectItem(int item) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DSelectItem(SelectItem), item);
                    break;
                } else {
                    // This adds to the selection; other selected items stay selected only when
                    // MultiSelect is on.
                    this.Items[item].Selected = true;
                    break;
                }
            }
        }
        private delegate void DSelectItem(int item);




        public void ClearItems() {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DClearItems(ClearItems));
                    break;
                } else {
                    // This removes items only; the columns and their headers stay.
                    this.Items.Clear();
                    break;
                }
            }
        }
        private delegate void DClearItems();

        #endregion


        #region Add Sub Item

        public void AddSubItem(int row, int column, string text) {
            // The overload below treats Black as "no colour", so this form sets the text and keeps
            // any colour the cell already has.
            this.AddSubItem(row, column, text, System.Drawing.Color.Black);
        }
        private delegate void DAddSubItem(int row, int column, string text, System.Drawing.Color foreColor);


        public void AddSubItem(int row, int column, string text, System.Drawing.Color foreColor) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DAddSubItem(AddSubItem), row, column, text, foreColor);
                    break;
                } else {
                    while (this.Items.Count <= row)
                        this.Items.Add("");
                    // SubItems counts the item's own text as sub-item 0. For example, a row with 1
                    // sub-item and column 3 gets two blanks (count 3), and the text is then added
                    // as sub-item 3.
                    while (this.Items[row].SubItems.Count < column)
                        this.Items[row].SubItems.Add("");
                    // After padding, Count equals column when the cell is new and is greater than
                    // column when the cell already exists.
                    if (this.Items[row].SubItems.Count == column)
                        this.Items[row].SubItems.Add(text);
                    else
                        this.Items[row].SubItems[column].Text = text;
                    // Because Black means "leave unchanged", this method cannot set a coloured
                    // cell back to black. UseItemStyleForSubItems is turned off first, otherwise
                    // the row's own style would paint over the sub-item colour.
                    if (foreColor != System.Drawing.Color.Black) {
                        this.Items[row].UseItemStyleForSubItems = false;
                        this.Items[row].SubItems[column].ForeColor = foreColor;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the same padding and text rules as the four-argument form, and also sets the
        /// background colour.
        /// </summary>
        public void AddSubItem(int row, int column, string text, System.Drawing.Color foreColor, System.Drawing.Color backColor) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DAddSubItem2(AddSubItem), row, column, text, foreColor, backColor);
                    break;
                } else {
                    while (this.Items.Count <= row)
                        this.Items.Add("");
                    while (this.Items[row].SubItems.Count < column)
                        this.Items[row].SubItems.Add("");
                    if (this.Items[row].SubItems.Count == column)
                        this.Items[row].SubItems.Add(text);
                    else
                        this.Items[row].SubItems[column].Text = text;
                    if (foreColor != System.Drawing.Color.Black) {
                        this.Items[row].UseItemStyleForSubItems = false;
                        this.Items[row].SubItems[column].ForeColor = foreColor;
                    }
                    // As Black does for the text, the list's own background keeps the sub-item's colour.
                    if (backColor != this.BackColor) {
                        this.Items[row].UseItemStyleForSubItems = false;
                        this.Items[row].SubItems[column].BackColor = backColor;
                    }
                    break;
                }
            }
        }
        private delegate void DAddSubItem2(int row, int column, string text, System.Drawing.Color foreColor, System.Drawing.Color backColor);

        #endregion


        #region Add Sub Item Color

        public void SetColor(int row, int column, System.Drawing.Color foreColor, System.Drawing.Color backColor) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DSetColor(SetColor), row, column, foreColor, backColor);
                    break;
                } else {
                    // Unlike AddSubItem, this does no padding, so the row and column must already
                    // exist or the indexer throws. Both colours are always applied, including
                    // Black.
                    this.Items[row].UseItemStyleForSubItems = false;
                    this.Items[row].SubItems[column].ForeColor = foreColor;
                    this.Items[row].SubItems[column].BackColor = backColor;
                    break;
                }
            }
        }
        private delegate void DSetColor(int row, int column, System.Drawing.Color foreColor, System.Drawing.Color backColor);


        #endregion


        #region Set Check
        public void SetCheck(int row, bool check) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    this.Invoke(new DSetCheck(SetCheck), row, check);
                    break;
                } else {
                    // The indexer is not checked, so a missing row throws.
                    this.Items[row].Checked = check;
                    break;
                }
            }
        }
        private delegate void DSetCheck(int row, bool check);

        #endregion


        #region Get Values

        public System.Windows.Forms.ListViewItem GetItem(int row) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    DGetItem i = new DGetItem(GetItem);
                    // Invoke returns object, so the item returned from the UI thread is cast back
                    // here.
                    return (System.Windows.Forms.ListViewItem)this.Invoke(i, row);
                } else {
                    if (this.Items.Count > row) {
                        // Returns the live item in the list, so changing it later from a worker
                        // thread skips this marshalling.
                        return this.Items[row];
                    } else {
                        return null;
                    }
                }
            }
            // Reached only when the control is already disposed.
            return null;
        }
        private delegate System.Windows.Forms.ListViewItem DGetItem(int row);


        public string GetSubItem(int row, int column) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    DGetSubItem i = new DGetSubItem(GetSubItem);
                    return (string)this.Invoke(i, row, column);
                } else {
                    if (this.Items.Count > row) {
                        if (this.Items[row].SubItems.Count > column) {
                            return this.Items[row].SubItems[column].Text;
                        }
                    }
                    // A missing row or cell returns the same empty string as an empty cell, so
                    // callers cannot tell them apart.
                    return "";
                }
            }
            return "";
        }

        private delegate string DGetSubItem(int row, int column);


        public void EnsureVisible(int index) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    DEnsureVisible e = new DEnsureVisible(EnsureVisible);
                    this.Invoke(e, index);
                    break;
                } else {
                    // Only the upper bound is checked, so an index at or past Count is ignored.
                    // The call goes through base to reach ListView's own method, which this one
                    // hides; without base it would call itself.
                    if (this.Items.Count > index) base.EnsureVisible(index);
                    break;
                }
            }
        }
        private delegate void DEnsureVisible(int index);





        /// <summary>
        /// Auto sizes a column.
        /// </summary>
        public void AutoResizeColumn(int column, System.Windows.Forms.ColumnHeaderAutoResizeStyle style) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    DAutoResizeColumn a = new DAutoResizeColumn(AutoResizeColumn);
                    this.Invoke(a, column, style);
                    break;
                } else {
                    // An index at or past the column count is ignored without an error.
                    if (this.Columns.Count > column) base.AutoResizeColumn(column, style);
                    break;
                }
            }
        }
        private delegate void DAutoResizeColumn(int column, System.Windows.Forms.ColumnHeaderAutoResizeStyle style);

        public void AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle style) {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    DAutoResizeColumns2 a = new DAutoResizeColumns2(AutoResizeColumns);
                    this.Invoke(a, style);
                    break;
                } else {
                    // There is no column check here; the base call applies the style to every
                    // column.
                    base.AutoResizeColumns(style);
                    break;
                }
            }
        }
        private delegate void DAutoResizeColumns2(System.Windows.Forms.ColumnHeaderAutoResizeStyle style);



        /// <summary>
        /// Auto sizes all columns (based on text in the column, as well as the column header);
        /// </summary>
        public void AutoResizeColumns() {
            while (!IsDisposed) {
                if (this.InvokeRequired) {
                    DAutoResizeColumns a = new DAutoResizeColumns(AutoResizeColumns);
                    this.Invoke(a);
                    break;
                } else {
                    // BeginUpdate holds redrawing, so the widths from the content pass are not
                    // painted. The header pass runs second and sets the final widths; EndUpdate
                    // then repaints.
                    BeginUpdate();
                    base.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
                    base.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
                    EndUpdate();
                    break;
                }
            }
        }
        private delegate void DAutoResizeColumns();


        #endregion Get Values

        #endregion Custom Functions
    }
}
