using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseGui;
using System.Xml;
using System.IO;
using DraveLia;
using MinimalisticTelnet;

namespace HyperNxGui
{
	public class SequenceForm : GuiChildForm {
		#region Data types and constants

		BaseGui.DataLogger m_Dl;
		private string m_FileName   = "";                       // When loaded from a file, this is the filename.
		private string m_Comments   = "";                       // This holds comments found while loading,
																// so they can be saved next time the file is saved.
		private class CSequenceItem  {
			// Each instance gets its own number, so that entries in the
			// sequence can be bound to each other.  For example, a Call
			// command must specify the exact destination entry, and that
			// link has to survive re-ordering operations.
			public int m_HashNumber = 0;                    // This is the instance number.
			/// <summary>
			/// This counter is shared by all instances of every form and only ever increases, so
			/// two entries never share a number.
			/// </summary>
			static int m_hash_gen = 0;                      // This is used to generate new instance numbers.

			// Main properties
			public string cmd   = "";                           // Type of sequence item
			public string param0= "";                           // Parameters
			public string fieldA= "";
			public string fieldB= "";
			public string fieldC= "";

			// Internal properties (not saved)
			public int dest     = -1;                           // Instance number of the destination entry (determined by param0).
															// The user specifies a destination as the Nth command in
															// the sequence, which is stored in "param0".  So that referencing
															// survives re-ordering operations, the instance number of that
															// entry is kept here, and param0 is renumbered from it when
															// the list is redrawn.

			/// <summary>
			/// New reference
			/// </summary>
			public CSequenceItem() {
				// Instance numbers are unique only within one run of the program. They are never
				// saved, and a loaded entry gets a fresh number, so links are rebuilt from param0
				// on every load.
				m_HashNumber = m_hash_gen++;
			}

			/// <summary>
			/// Static constructor.
			/// </summary>
			static CSequenceItem() {
				m_hash_gen = 0;
			}
        };


		private List<SequenceForm.CSequenceItem> SequenceList   // List of sequence items
			= new List<SequenceForm.CSequenceItem>();			// Each sequence item has up to 5 values to be stored.
																// The sequence item is recognized by the
																// command name (cmd field).

		public SequenceForm(BaseGui.BaseGuiForm baseGuiForm) 	: base(baseGuiForm)
		{
			InitializeComponent();
			// The access level is checked once, here. The edit buttons do not follow later changes
			// to the level.
			m_Dl = baseGuiForm.dataLogger;
			listView1.AutoResizeColumns();

			// Permissions
			bool perm = (m_Dl.accessLevel >= PrgCommon.User.SecurityLevels.Level4);
			btnSaveFile.Enabled     = perm;
			btnDownloadDevice.Enabled=false;
			btnMoveUp.Enabled       = perm;
			btnMoveDown.Enabled     = perm;
			btnInsert.Enabled       = perm;
			btnAppend.Enabled       = perm;
			btnCopy.Enabled         = perm;
			btnDelete.Enabled       = perm;
		}

		#endregion

		/// <summary>
		/// Load sequence from Device
		/// </summary>
		private void btnOpenDevice_Click(object sender, EventArgs e)
		{
			SequenceOpenForm dlg=new SequenceOpenForm(m_Dl.iSerial.IPAddress);
			dlg.Icon=this.Icon;
			dlg.StartPosition=FormStartPosition.Manual;
			dlg.Location=new Point(this.Left+20,this.Top+20);
			if(dlg.ShowDialog(this)==DialogResult.OK) {
				LoadXml(dlg.xml);
				m_FileName=dlg.fileName;
				// Sending to the device follows the save permission, and only after a sequence has
				// been loaded, since the send needs a file name.
				btnDownloadDevice.Enabled=btnSaveFile.Enabled;
			}
		}

		/// <summary>
		/// Load sequence from file
		/// </summary>
		private void btnOpenFile_Click(object sender, EventArgs e) {
			OpenFileDialog of=new OpenFileDialog();
			of.Filter="XML Files (*.xml)|*.xml|All files (*.*)|*.*";
			of.FilterIndex=1;
			of.RestoreDirectory=true;
			if(of.ShowDialog()==DialogResult.OK) {
				try {
					string s;
					using(StreamReader reader=new StreamReader(of.FileName)) s=reader.ReadToEnd();
					LoadXml(s);
					m_FileName=Path.GetFileName(of.FileName);
					btnDownloadDevice.Enabled=btnSaveFile.Enabled;
				}
				catch(XmlException) {
					MessageBox.Show(this,KkStr.Str(2161),KkStr.Str(11811),MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				catch(IOException) {
					MessageBox.Show(this,KkStr.Str(2161),KkStr.Str(11811),MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Save sequence to Xml file
		/// </summary>
		private void btnSaveFile_Click(object sender, EventArgs e) {
			if(Verify()) {
				SaveFileDialog sf=new SaveFileDialog();
				sf.Filter=KkStr.Str(2176);
				sf.FilterIndex=1;
				sf.FileName=m_FileName;
				sf.RestoreDirectory=true;
				if(sf.ShowDialog()==DialogResult.OK) {
					try {
						SaveXml(sf.FileName);
					}
					catch(Exception) {
						MessageBox.Show(this,KkStr.Str(2068),KkStr.Str(2095),MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
		}

		/// Only allow outgoing xml that passes essential syntax checks.
		private bool Verify() {
			bool result=true;
			int index=0;
			foreach(CSequenceItem item in SequenceList) {
				// An entry with an empty command blocks saving. Rows created by Insert or Append
				// start with an empty cmd, so the user must set one first.
				if(item.cmd=="") {
					string s="";
					MessageBox.Show(this,s+KkStr.Str(2084)+index.ToString(),KkStr.Str(2040),MessageBoxButtons.OK,MessageBoxIcon.Error);
					result=false;
					break;
				}
				if(item.cmd==KkStr.Str(2099)) {
					// An entry of one command type must directly follow a specific other type, and
					// a third type must follow the first. Index 0 always fails these checks. Only
					// the first problem found is reported.
					if (index == 0 || (SequenceList[index-1].cmd != KkStr.Str(2115))) {
						MessageBox.Show(this, KkStr.Str(2127)+index.ToString()+KkStr.Str(2535), KkStr.Str(2040), MessageBoxButtons.OK, MessageBoxIcon.Error);
						result=false;
						break;
					}
				}
				if(item.cmd==KkStr.Str(2558)) {
					if (index == 0 || (SequenceList[index-1].cmd != KkStr.Str(2099))) {
						MessageBox.Show(this, KkStr.Str(2553)+index.ToString()+KkStr.Str(2571), KkStr.Str(2040), MessageBoxButtons.OK, MessageBoxIcon.Error);
						result=false;
						break;
					}
				}
				index++;
			}
			return result;
		}

		/// <summary>
		/// Quit
		/// </summary>
		private void btnQuit_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Up Arrow: Move high-lighted item up one position.
		/// </summary>
		private void btnUp_Click(object sender, EventArgs e)
		{
			int n = listView1.SelectedIndices.Count;
			if (n == 1)
			{
				int i = listView1.SelectedIndices[0];

				// If at top of list, don't do anything.
				if (i > 0)
				{
					// Get selected entry information
					CSequenceItem cmd = SequenceList[i];        // This points to the entry we are to move up.
																// Delete it then Insert it.
					SequenceList.RemoveAt(i);
					SequenceList.Insert(i-1, cmd);              // Put it back
					UpdateListView();                           // Redraw
					listView1.SelectedItems.Clear();
					listView1.SelectItem(i-1);
					if (i > 2)                 listView1.EnsureVisible(i - 2);      // Scroll to include previous
					else                       listView1.EnsureVisible(i - 1);      // Makes top row visible.
				}
			}
			else if (n > 1)
			{
				// Multiple selection Up-Arrow

				// Test for contiguous selection
				bool Contiguous = true;
				// Only a contiguous block can be moved as a unit. For a gapped selection the user
				// gets an error message and nothing moves.
				for (int i = 1; i < listView1.SelectedIndices.Count; i++)
					if (listView1.SelectedIndices[i] - listView1.SelectedIndices[i - 1] != 1)
					{
						Contiguous = false;
						break;
					}

				if (Contiguous)
				{
					// Each index item can't move any further than any prior item can.
					int TopItemIndex = listView1.SelectedIndices[0];
					int BottomItemIndex = listView1.SelectedIndices[listView1.SelectedIndices.Count - 1];		// Get last index

					// If at top of list, don't do anything.
					if (TopItemIndex > 0)
					{
						// Get the entry above the selection
						CSequenceItem cmd = SequenceList[TopItemIndex - 1];        // This points to the entry we are to move below the selection.
																				   // Delete it then Insert it.
						SequenceList.RemoveAt(TopItemIndex - 1);
						SequenceList.Insert(BottomItemIndex, cmd);              // Put it back
						UpdateListView();                           // Redraw
						listView1.SelectedItems.Clear();
						for (int i = TopItemIndex - 1; i <= BottomItemIndex - 1; i++)
							listView1.SelectItem(i);
						if (TopItemIndex > 2) listView1.EnsureVisible(TopItemIndex - 2);      // Scroll to include previous
						else listView1.EnsureVisible(TopItemIndex - 1);      // Makes top row visible.
					}
				}
				else
					MessageBox.Show(this, KkStr.Str(12702), KkStr.Str(12670), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Down Arrow: Move high-lighted item down one position.
		/// </summary>
		private void btnDown_Click(object sender, EventArgs e)
		{
			int n = listView1.SelectedIndices.Count;
			if (n == 1)
			{
				int i = listView1.SelectedIndices[0];

				// If at bottom of list, don't do anything.
				if (i < listView1.Items.Count - 1)
				{
					// Get selected entry information
					CSequenceItem cmd = SequenceList[i];        // This points to the entry we are to move down.
																// Delete it then Insert it.
					SequenceList.RemoveAt(i);
					SequenceList.Insert(i+1, cmd);              // Put it back
					UpdateListView();                           // Redraw
					listView1.SelectedItems.Clear();
					listView1.SelectItem(i+1);
					if (i < listView1.Items.Count - 2) listView1.EnsureVisible(i + 2);      // Scroll to include next
					else listView1.EnsureVisible(i + 1);      // Makes bottom row visible.
				}
			}
			else if (n > 1)
			{
				// Multiple selection Down-Arrow

				// Test for contiguous selection
				bool Contiguous = true;
				for (int i = 1; i < listView1.SelectedIndices.Count; i++)
					if (listView1.SelectedIndices[i] - listView1.SelectedIndices[i - 1] != 1)
					{
						Contiguous = false;
						break;
					}

				if (Contiguous)
				{
					// Each index item can't move any further than any prior item can.
					int TopItemIndex = listView1.SelectedIndices[0];
					int BottomItemIndex = listView1.SelectedIndices[listView1.SelectedIndices.Count - 1];		// Get last index

					// If at bottom of list, don't do anything.
					if (BottomItemIndex < SequenceList.Count - 1)
					{
						// Get the entry below the selection
						CSequenceItem cmd = SequenceList[BottomItemIndex + 1];        // This points to the entry we are to move above the selection.
																					  // Delete it then Insert it.
						SequenceList.RemoveAt(BottomItemIndex + 1);
						SequenceList.Insert(TopItemIndex, cmd);              // Put it back
						UpdateListView();                           // Redraw
						listView1.SelectedItems.Clear();
						for (int i = TopItemIndex + 1; i <= BottomItemIndex + 1; i++)
							listView1.SelectItem(i);
						if (BottomItemIndex < listView1.Items.Count - 2) listView1.EnsureVisible(BottomItemIndex + 2);      // Scroll to include next
						else listView1.EnsureVisible(BottomItemIndex + 1);      // Makes bottom row visible.
					}
				}
				else
					MessageBox.Show(this, KkStr.Str(2179), KkStr.Str(11809), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Insert new empty line
		/// </summary>
		private void btnInsert_Click(object sender, EventArgs e)
		{
			// Insert in place of the first selected entry, or at the top if there's no selection.
			int n=listView1.SelectedIndices.Count;
			// With no selection, the new row goes to the top. Otherwise it takes the place of the
			// first selected row and pushes that row down.
			int i=0;
			if(n!=0) i=listView1.SelectedIndices[0];
			SequenceList.Insert(i,new CSequenceItem());			// Insert here.
			UpdateListView();
			listView1.SelectedIndices.Clear();
			listView1.SelectItem(i);
			listView1.EnsureVisible(i);
		}

		/// <summary>
		/// Insert new empty line AFTER last selected line
		/// </summary>
		private void btnAppend_Click(object sender, EventArgs e) {
			int n=listView1.SelectedIndices.Count;
			int i;
			if(n==0) {
				// Add to end of list if there's no selection.
				i=SequenceList.Count-1;
			}
			else if(n==1) {
				i=listView1.SelectedIndices[0];
			}
			else {
				// Just insert after the last selected one.
				i=listView1.SelectedIndices[listView1.SelectedIndices.Count-1];
			}
			SequenceList.Insert(i+1,new CSequenceItem());			// Insert here.
			UpdateListView();
			listView1.SelectedIndices.Clear();
			listView1.SelectItem(i+1);
			listView1.EnsureVisible(i+1);
		}

		/// <summary>
		/// Copy selected items and insert AFTER last selected item
		/// </summary>
		private void btnCopy_Click(object sender, EventArgs e) {
			int n=listView1.SelectedIndices.Count;
			if(n>0) {
				int index = listView1.SelectedIndices[listView1.SelectedIndices.Count -1];
				List<int> newSelection = new List<int>();
				foreach(int i in listView1.SelectedIndices) {
					CSequenceItem cmd=SequenceList[i];				// This points to the entry we are to copy.
					CSequenceItem newItem = new CSequenceItem {
						cmd = cmd.cmd,
						param0 = cmd.param0,
						fieldA = cmd.fieldA,
						fieldB = cmd.fieldB,
						fieldC = cmd.fieldC,
					};
					// index is pre-incremented, so each copy lands after the previous copy. The
					// selected rows keep their relative order after the last selected row.
					// Example: with rows 1 and 3 selected, the copies go to 4 and 5. Selected rows
					// are always above this point, so their indices stay valid while inserting.
					SequenceList.Insert(++index, newItem);          // Insert the copy
					newSelection.Add(index);
				}
				listView1.SelectedIndices.Clear();
				UpdateListView();                                   // Redraw
				foreach (int i in newSelection) {
					listView1.SelectItem(i);
				}
			} else {
				MessageBox.Show(this,KkStr.Str(2199),KkStr.Str(2202),MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Delete selected lines
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			int n=listView1.SelectedIndices.Count;
			if(n>0) {
				int i;
				// Rows are removed from the highest index down. Removing from the top first would
				// shift the indices of the remaining selected rows. This relies on SelectedIndices
				// being in ascending order.
				for(i=listView1.SelectedIndices.Count-1;i>=0;i--) {
					SequenceList.RemoveAt(listView1.SelectedIndices[i]);				// Delete it.
				}
				listView1.SelectedIndices.Clear();
				UpdateListView();									// Redraw
			} else {
				MessageBox.Show(this,KkStr.Str(2257),KkStr.Str(2201),MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Load sequence from XML format text
		/// </summary>
		/// <param name="xml">The XML contents</param>
		private void LoadXml(string xml) {
			string name="";
			SequenceList.Clear();
			try {
				m_Comments="";				// Clear any comments found.
				// One text fragment is replaced in the raw text before parsing, so the XmlDocument
				// sees the replaced form.
				xml=xml.Replace(KkStr.Str(2322),KkStr.Str(2298));
				XmlDocument doc=new XmlDocument();
				doc.LoadXml(xml);
				foreach(XmlNode snode in doc.ChildNodes) {
					// Only top-level comments are kept. SaveXml writes them back as one comment
					// ahead of the root element.
					if(snode.NodeType==XmlNodeType.Comment) {
						m_Comments+=snode.InnerText;
					}
					foreach(XmlNode node in snode.ChildNodes) {
						// Inside each top-level node, a child with one name supplies the sequence
						// name. The items inside every other child are read as sequence entries.
						// Unknown field names inside an entry are ignored.
						if(node.Name==KkStr.Str(2253))
							name=node.InnerText;
						else {
							foreach(XmlNode snd in node.ChildNodes) {
								if(snd.Name==KkStr.Str(2285)) {
									CSequenceItem si=new CSequenceItem();
									foreach(XmlNode node3 in snd.ChildNodes) {
										string field=node3.Name;
										if(field==KkStr.Str(10907))			si.cmd=node3.InnerText;
										else if(field==KkStr.Str(10902))	si.param0=node3.InnerText;
										else if(field==KkStr.Str(2431))		si.fieldA=node3.InnerText;
										else if(field==KkStr.Str(10912))	si.fieldB=node3.InnerText;
										else if(field==KkStr.Str(2455))		si.fieldC=node3.InnerText;
									}
									SequenceList.Add(si);
								}
							}
						}
					}
				}
			} catch(XmlException) {
				MessageBox.Show(this,KkStr.Str(2254),KkStr.Str(2271),MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			textBox2.Text=name;
			// Once all loaded, map each seqence item to its destinations, in cases where a destination is specified.
			for(int index=0;index<SequenceList.Count;index++) {
				CSequenceItem cmd=SequenceList[index];
				// Check for destination-related commands
				if(cmd.cmd==KkStr.Str(2234)) {
																// If this item has a destination to find, let's find it.
					cmd.dest=-1;								// Default is that there is no destination to jump to.
					int n;
					// A param0 that is not a number, or is outside 0..Count-1, leaves dest at -1.
					// The user is told the row index of each such entry.
					if(int.TryParse(cmd.param0,out n)) {          // Is there an INDEX number I can use?
						if(n>=0 && n<SequenceList.Count) {		// And is it a good index?
							// The link stores the target's instance number rather than its index.
							// Later moves, inserts and deletes then leave the link pointing at the
							// same entry.
							cmd.dest=SequenceList[n].m_HashNumber;	// Use this to link SEQUENCE STRUCTURE to LIST INDEX at runtime.
						}
					}
					if(cmd.dest==-1) {							// if 'dest' is still -1, then there's no destination.
						MessageBox.Show(this,KkStr.Str(2385)+index.ToString(),KkStr.Str(2271),MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
			UpdateListView();
			listView1.AutoResizeColumns();
		}

		/// <summary>
		/// Update list view with current sequence
		/// </summary>
		private void UpdateListView() {
			// Renumber the parameter of each destination-related command from the current position of its destination.
			foreach(CSequenceItem cmd in SequenceList) {
				// Only items that carry a resolved destination are renumbered. Example: param0 "3"
				// points at the item with instance number 17. If that item moves to row 5, param0
				// becomes "5". An item whose dest is -1 keeps its param0 text unchanged.
				if(cmd.cmd==KkStr.Str(2235) && cmd.dest!=-1) {
					for(int j=0; j<SequenceList.Count; j++) {
						if(SequenceList[j].m_HashNumber==cmd.dest) {
							cmd.param0=j.ToString();
							break;
						}
					}
				}
			}

			listView1.BeginUpdate();
			// Rows are added or removed so the view has exactly as many rows as the list. Existing
			// rows are reused, and their first column keeps the number it was created with, which
			// matches its position.
			while(listView1.Items.Count<SequenceList.Count) {			// More items than lines in list?
				ListViewItem newItem=new ListViewItem((listView1.Items.Count).ToString());
				newItem.SubItems.Add("");						// Add columns that we will fill in.
				newItem.SubItems.Add("");
				newItem.SubItems.Add("");
				newItem.SubItems.Add("");
				newItem.SubItems.Add("");
				listView1.Items.Add(newItem);
			}
			while(listView1.Items.Count>SequenceList.Count) {			// Less items than lines in list?
				listView1.Items.RemoveAt(listView1.Items.Count-1);
			}

			// Now update them all.
			int ind=0;									// Start at the top.
			foreach(CSequenceItem cmd in SequenceList) {
				ListViewItem lvi=listView1.Items[ind++];
				lvi.SubItems[1].Text=cmd.cmd;					// Command
				lvi.SubItems[2].Text=cmd.param0;				// Parameter
				// Only for these two commands, a known stored data type is shown with its display
				// text instead. Any other value is shown as stored.
				if(cmd.cmd==KkStr.Str(13078) || cmd.cmd==KkStr.Str(13086)) {
					string type=cmd.fieldA;
					if(type==KkStr.Str(13103))			lvi.SubItems[3].Text=KkStr.Str(13096);
					else if(type==KkStr.Str(13101))		lvi.SubItems[3].Text=KkStr.Str(13094);
					else if(type==KkStr.Str(13099))		lvi.SubItems[3].Text=KkStr.Str(13092);
					else if(type==KkStr.Str(13098))		lvi.SubItems[3].Text=KkStr.Str(13089);
					else if(type==KkStr.Str(13097))		lvi.SubItems[3].Text=KkStr.Str(13104);
					else if(type==KkStr.Str(13095))		lvi.SubItems[3].Text=KkStr.Str(13100);
					else								lvi.SubItems[3].Text=cmd.fieldA;				// Data type
				} else {
					lvi.SubItems[3].Text=cmd.fieldA;				// Data type
				}
				lvi.SubItems[4].Text=cmd.fieldB;
				lvi.SubItems[5].Text=cmd.fieldC;
			}
			listView1.EndUpdate();
		}

		/// <summary>
		/// Start editing subitem
		/// </summary>
		private void OnSubItemClicked(object sender, SubItemEventArgs ea) {
			// Editing is allowed only when saving is allowed, which the constructor ties to access
			// level 4 or above.
			if(btnSaveFile.Enabled) {
				string column=listView1.Columns[ea.SubItem].Text;
				if(column==KkStr.Str(2313)) {
					listView1.StartEditing(cboCommand,ea.Item,ea.SubItem);
				} else if(column==KkStr.Str(2324) || column==KkStr.Str(2370)) {
					listView1.StartEditing(txtParameter ,ea.Item,ea.SubItem);
				} else if(column==KkStr.Str(2335)) {
					// The same numeric editor serves two columns, so its range is set again before
					// each edit.
					nudTime.Minimum=1;
					nudTime.Maximum=5;
					listView1.StartEditing(nudTime  ,ea.Item,ea.SubItem);
				} else if(column==KkStr.Str(2360)) {
					nudTime.Minimum=1;
					nudTime.Maximum=10000000;
					listView1.StartEditing(nudTime  ,ea.Item,ea.SubItem);
				}
			}
		}

		/// <summary>
		/// End editing subitem
		/// </summary>
		private void OnSubItemEndEditing(object sender, SubItemEndEditingEventArgs ea) {
			int n=listView1.Items.IndexOf(ea.Item);								// We need this to do the right thing when updating the Channels.
			CSequenceItem cmd=SequenceList[n];
			// The view cell is updated here directly. The list is not redrawn, so the row numbers
			// shown in other destination-carrying entries are not refreshed by this edit.
			listView1.Items[n].SubItems[ea.SubItem].Text=ea.DisplayText;

			string column=listView1.Columns[ea.SubItem].Text;
			if(column==KkStr.Str(2280))			cmd.cmd=ea.DisplayText;
			else if(column==KkStr.Str(2270))	cmd.param0=ea.DisplayText;
			else if(column==KkStr.Str(2151))	cmd.fieldA=ea.DisplayText;
			else if(column==KkStr.Str(2193))	cmd.fieldB=ea.DisplayText;
			else if(column==KkStr.Str(2227))	cmd.fieldC=ea.DisplayText;

			// If the command has a destination, look up the
			// instance number of the destination entry by index.
			if(cmd.cmd==KkStr.Str(2165)) {
				// The link is recalculated on every edit of the row, not only edits of param0. An
				// out-of-range or non-numeric param0 sets dest to -1, which stops UpdateListView
				// from renumbering this entry.
				int hash=-1;
				int index;
				if(int.TryParse(cmd.param0,out index)) {
					if(index>=0 && index<SequenceList.Count) {
						hash=SequenceList[index].m_HashNumber;
					}
				}
				cmd.dest=hash;
			}
			// Normalize the data type of commands that have one.
			if(cmd.cmd==KkStr.Str(13145) || cmd.cmd==KkStr.Str(13153)) {
				string type=cmd.fieldA;
				// Each pair of accepted spellings is reduced to one stored form. Any unrecognized
				// type is replaced by a fixed default, so fieldA always holds one of the known
				// values for these commands.
				if(type==KkStr.Str(13171) || type==KkStr.Str(13169)) {
					cmd.fieldA=KkStr.Str(13171);
				} else if(type==KkStr.Str(13183) || type==KkStr.Str(13181)) {
					cmd.fieldA=KkStr.Str(13183);
				} else if(type==KkStr.Str(13179) || type==KkStr.Str(13177)) {
					cmd.fieldA=KkStr.Str(13179);
				} else if(type==KkStr.Str(13062) || type==KkStr.Str(13060)) {
					cmd.fieldA=KkStr.Str(13062);
				} else if(type==KkStr.Str(13058) || type==KkStr.Str(13056)) {
					cmd.fieldA=KkStr.Str(13058);
				} else if(type==KkStr.Str(13069)) {
					cmd.fieldA=KkStr.Str(13066);
				} else {
					cmd.fieldA=KkStr.Str(13064);
				}
			}
		}

		private void btnDevice_Click(object sender, EventArgs e) {
			DialogResult dr=MessageBox.Show(KkStr.Str(13112),KkStr.Str(15550),MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
			if(dr==DialogResult.OK && Verify()) {
				string strTmp=Path.GetTempPath()+KkStr.Str(15568);
				// This assumes m_FileName ends in a four-character extension such as ".xml". If it
				// is shorter than 4 characters, Substring throws before the try block is reached.
				string strXmlName=m_FileName.Substring(0,m_FileName.Length-4)+KkStr.Str(15466);
				try {
					Directory.CreateDirectory(strTmp);
					// The file is written under its plain name into the temporary folder. The FTP
					// upload takes it from there, and the finally block deletes it.
					SaveXml(Path.Combine(strTmp,m_FileName));
					MinimalisticTelnet.TelnetConnection digiGate=new MinimalisticTelnet.TelnetConnection(m_Dl.ipPort.IPAddress, 24);
					string s=digiGate.Login(KkStr.Str(15461),KkStr.Str(15471),1000);
					digiGate.WriteLine(KkStr.Str(15479));
					s=digiGate.Read();
					FtpForm frm=new FtpForm(this.Font);
					frm.mode=FtpForm.Mode.Passive;
					frm.direction=FtpForm.Direction.Upload;
					frm.retries=5;
					frm.userName=KkStr.Str(15461);
					frm.password=KkStr.Str(15471);
					frm.server=m_Dl.ipPort.IPAddress;
					frm.localFilename=m_FileName;
					frm.localFolder=strTmp;
					frm.serverFilename=m_FileName;
					frm.serverFolder=KkStr.Str(15505);
					frm.StartPosition=FormStartPosition.Manual;
					frm.Location=new Point(this.Left+20,this.Top+20);
					dr=frm.ShowDialog(this);
					if(dr==DialogResult.OK) {
						string cmd=KkStr.Str(15386)+strXmlName;
						digiGate.WriteLine(cmd);
						s="";
						int tries=5;
						// Up to five reads are collected until the reply ends with the expected
						// marker, or, for this first command only, contains a second marker. After
						// five reads without a match, the step fails with the collected text.
						while(!(s.ToLower().EndsWith(KkStr.Str(15381)) || s.ToLower().Contains(KkStr.Str(15408))) && tries-->0) {
							s+=digiGate.Read();
						}
						if(tries<=0) {
							throw new Exception(KkStr.Str(15425)+s);
						}

						cmd=KkStr.Str(15319)+m_FileName+KkStr.Str(15329)+strXmlName;
						digiGate.WriteLine(cmd);
						s="";
						tries=5;
						while(!(s.ToLower().EndsWith(KkStr.Str(15381))) && tries-->0) {
							s+=digiGate.Read();
						}
						if(tries<=0) {
							throw new Exception(KkStr.Str(15327)+s);
						}

						cmd=KkStr.Str(15351)+m_FileName+KkStr.Str(15375);
						digiGate.WriteLine(cmd);
						s="";
						tries=5;
						while(!(s.ToLower().EndsWith(KkStr.Str(15381))) && tries-->0) {
							s+=digiGate.Read();
						}
						if(tries<=0) {
							throw new Exception(KkStr.Str(15372)+s);
						}
						MessageBox.Show(KkStr.Str(15794),KkStr.Str(15550),MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				} catch(Exception ex) {
					MessageBox.Show(KkStr.Str(15818)+ex.ToString(),KkStr.Str(15550),MessageBoxButtons.OK,MessageBoxIcon.Error);
				} finally {
					// This runs whether or not the upload succeeded or was cancelled, so the
					// temporary copy never remains. The created folder is left in place.
					File.Delete(Path.Combine(strTmp,m_FileName));
				}
			}
		}

		private void SaveXml(string name) {
			XmlWriterSettings settings=new XmlWriterSettings();
			settings.Indent=true;
			using(XmlWriter write=XmlWriter.Create(name, settings)) {
				// Comments collected when loading are written back before the root element, so
				// they survive a load and save round trip.
				if(m_Comments!="") write.WriteComment(m_Comments);
				write.WriteStartElement(KkStr.Str(2296));
				write.WriteElementString(KkStr.Str(2470),KkStr.Str(2291));
				write.WriteElementString(KkStr.Str(2250),textBox2.Text);
				write.WriteStartElement(KkStr.Str(2444));
				int n=0;
				foreach(CSequenceItem si in SequenceList) {
					write.WriteStartElement(KkStr.Str(2419));
					// Each item is written with its current position. On load this position is not
					// read back, since LoadXml only takes the five fields.
					write.WriteElementString(KkStr.Str(2470),n.ToString());
					n++;
					write.WriteElementString(KkStr.Str(10915),si.cmd);
					write.WriteElementString(KkStr.Str(10910),si.param0);
					write.WriteElementString(KkStr.Str(2404),si.fieldA);
					write.WriteElementString(KkStr.Str(10892),si.fieldB);
					write.WriteElementString(KkStr.Str(2459),si.fieldC);
					write.WriteEndElement();
				}
				write.WriteEndElement();
				write.WriteEndElement();
				write.Flush();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components!=null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOpenDevice;
		private System.Windows.Forms.Button btnOpenFile;
		private System.Windows.Forms.Button btnSaveFile;
		private System.Windows.Forms.Button btnQuit;
		private DraveLia.MyListView listView1;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboCommand;
		private System.Windows.Forms.TextBox txtParameter;
		private DraveLia.MyNumericUpDown nudTime;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnAppend;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnDownloadDevice;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.btnOpenDevice = new System.Windows.Forms.Button();
			this.btnOpenFile = new System.Windows.Forms.Button();
			this.btnSaveFile = new System.Windows.Forms.Button();
			this.btnQuit = new System.Windows.Forms.Button();
			this.listView1 = new DraveLia.MyListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboCommand = new System.Windows.Forms.ComboBox();
			this.txtParameter = new System.Windows.Forms.TextBox();
			this.nudTime = new DraveLia.MyNumericUpDown();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnAppend = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnDownloadDevice = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudTime)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOpenDevice
			// 
			this.btnOpenDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOpenDevice.Location = new System.Drawing.Point(12, 198);
			this.btnOpenDevice.Name = "btnOpenDevice";
			this.btnOpenDevice.Size = new System.Drawing.Size(95, 23);
			this.btnOpenDevice.TabIndex = 2;
			this.btnOpenDevice.Text = KkStr.Str(15788);
			this.toolTip1.SetToolTip(this.btnOpenDevice, KkStr.Str(15804));
			this.btnOpenDevice.UseVisualStyleBackColor = true;
			this.btnOpenDevice.Click += new System.EventHandler(this.btnOpenDevice_Click);
			// 
			// btnOpenFile
			// 
			this.btnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOpenFile.Location = new System.Drawing.Point(12, 227);
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.Size = new System.Drawing.Size(95, 23);
			this.btnOpenFile.TabIndex = 2;
			this.btnOpenFile.Text = KkStr.Str(15723);
			this.toolTip1.SetToolTip(this.btnOpenFile, KkStr.Str(15740));
			this.btnOpenFile.UseVisualStyleBackColor = true;
			this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
			// 
			// btnSaveFile
			// 
			this.btnSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSaveFile.Location = new System.Drawing.Point(113, 227);
			this.btnSaveFile.Name = "btnSaveFile";
			this.btnSaveFile.Size = new System.Drawing.Size(95, 23);
			this.btnSaveFile.TabIndex = 2;
			this.btnSaveFile.Text = KkStr.Str(15657);
			this.toolTip1.SetToolTip(this.btnSaveFile, KkStr.Str(15676));
			this.btnSaveFile.UseVisualStyleBackColor = true;
			this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
			// 
			// btnQuit
			// 
			this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnQuit.Location = new System.Drawing.Point(311, 227);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(95, 23);
			this.btnQuit.TabIndex = 2;
			this.btnQuit.Text = KkStr.Str(16115);
			this.btnQuit.UseVisualStyleBackColor = true;
			this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
			// 
			// listView1
			// 
			this.listView1.AllowColumnReorder = true;
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5,
			this.columnHeader6});
			this.listView1.DoubleClickActivation = false;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(12, 41);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(293, 151);
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SubItemClicked += new DraveLia.SubItemEventHandler(this.OnSubItemClicked);
			this.listView1.SubItemEndEditing += new DraveLia.SubItemEndEditingEventHandler(this.OnSubItemEndEditing);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = KkStr.Str(16004);
			this.columnHeader1.Width = 26;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = KkStr.Str(16001);
			this.columnHeader2.Width = 44;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = KkStr.Str(16012);
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = KkStr.Str(16020);
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = KkStr.Str(16030);
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = KkStr.Str(16036);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMoveUp.Location = new System.Drawing.Point(311, 12);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(95, 23);
			this.btnMoveUp.TabIndex = 2;
			this.btnMoveUp.Text = KkStr.Str(16063);
			this.toolTip1.SetToolTip(this.btnMoveUp, KkStr.Str(15943));
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMoveDown.Location = new System.Drawing.Point(311, 41);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(95, 23);
			this.btnMoveDown.TabIndex = 2;
			this.btnMoveDown.Text = KkStr.Str(15979);
			this.toolTip1.SetToolTip(this.btnMoveDown, KkStr.Str(15985));
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// textBox2
			// 
			this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox2.Location = new System.Drawing.Point(103, 12);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(202, 20);
			this.textBox2.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = KkStr.Str(15927);
			// 
			// cboCommand
			// 
			this.cboCommand.FormattingEnabled = true;
			this.cboCommand.Items.AddRange(new object[] {
			KkStr.Str(15929),
			KkStr.Str(16325),
			KkStr.Str(16321),
			KkStr.Str(16329),
			KkStr.Str(16339),
			KkStr.Str(16357)});
			this.cboCommand.Location = new System.Drawing.Point(37, 97);
			this.cboCommand.Name = "cboCommand";
			this.cboCommand.Size = new System.Drawing.Size(60, 21);
			this.cboCommand.TabIndex = 6;
			this.cboCommand.Visible = false;
			// 
			// txtParameter
			// 
			this.txtParameter.Location = new System.Drawing.Point(80, 133);
			this.txtParameter.Name = "txtParameter";
			this.txtParameter.Size = new System.Drawing.Size(66, 20);
			this.txtParameter.TabIndex = 19;
			this.txtParameter.Visible = false;
			// 
			// nudTime
			// 
			this.nudTime.Location = new System.Drawing.Point(204, 133);
			this.nudTime.Maximum = new decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.nudTime.Name = "nudTime";
			this.nudTime.Size = new System.Drawing.Size(62, 20);
			this.nudTime.TabIndex = 20;
			this.nudTime.Visible = false;
			// 
			// btnInsert
			// 
			this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInsert.Location = new System.Drawing.Point(311, 70);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(95, 23);
			this.btnInsert.TabIndex = 2;
			this.btnInsert.Text = KkStr.Str(16300);
			this.toolTip1.SetToolTip(this.btnInsert, KkStr.Str(16319));
			this.btnInsert.UseVisualStyleBackColor = true;
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(311, 157);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(95, 23);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = KkStr.Str(16234);
			this.toolTip1.SetToolTip(this.btnDelete, KkStr.Str(16243));
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCopy.Location = new System.Drawing.Point(311, 128);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(95, 23);
			this.btnCopy.TabIndex = 2;
			this.btnCopy.Text = KkStr.Str(16156);
			this.toolTip1.SetToolTip(this.btnCopy, KkStr.Str(16167));
			this.btnCopy.UseVisualStyleBackColor = true;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnAppend
			// 
			this.btnAppend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAppend.Location = new System.Drawing.Point(311, 99);
			this.btnAppend.Name = "btnAppend";
			this.btnAppend.Size = new System.Drawing.Size(95, 23);
			this.btnAppend.TabIndex = 2;
			this.btnAppend.Text = KkStr.Str(14554);
			this.toolTip1.SetToolTip(this.btnAppend, KkStr.Str(14573));
			this.btnAppend.UseVisualStyleBackColor = true;
			this.btnAppend.Click += new System.EventHandler(this.btnAppend_Click);
			// 
			// btnDownloadDevice
			// 
			this.btnDownloadDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDownloadDevice.Location = new System.Drawing.Point(113, 198);
			this.btnDownloadDevice.Name = "btnDownloadDevice";
			this.btnDownloadDevice.Size = new System.Drawing.Size(95, 23);
			this.btnDownloadDevice.TabIndex = 2;
			this.btnDownloadDevice.Text = KkStr.Str(14502);
			this.btnDownloadDevice.UseVisualStyleBackColor = true;
			this.btnDownloadDevice.Click += new System.EventHandler(this.btnDevice_Click);
			// 
			// SequenceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(418, 262);
			this.Controls.Add(this.nudTime);
			this.Controls.Add(this.txtParameter);
			this.Controls.Add(this.cboCommand);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.btnAppend);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.btnQuit);
			this.Controls.Add(this.btnDownloadDevice);
			this.Controls.Add(this.btnSaveFile);
			this.Controls.Add(this.btnOpenFile);
			this.Controls.Add(this.btnOpenDevice);
			this.MinimumSize = new System.Drawing.Size(434, 300);
			this.Name = "SequenceForm";
			this.Text = KkStr.Str(14523);
			((System.ComponentModel.ISupportInitialize)(this.nudTime)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
