/*
 * Lists controller parameters in four columns (name, expected value, value read back, status) and,
 * on request, writes the expected values to the controller from a worker thread. CheckSettings
 * rebuilds the list by querying each parameter over the data logger's serial link. The run button
 * starts RunConfiguration, which holds the serial mutex, sends each differing value, rechecks, and
 * finally saves. The flags running and keepRunning and the string result are shared between the UI
 * thread and the worker: closing the form clears keepRunning, and any non-empty result stops the
 * run. The worker reports back through UpdateProgress and ConfigurationFinished, which marshal
 * onto the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using DraveLia;
using CommsLibrary;

namespace BravoVel
{
	/// <summary>
	/// Checks controller settings against their required values and applies those that differ.
	/// </summary>
	public class ConfigurationToolForm : BaseGui.GuiChildForm
	{
		private delegate void FinishedCallback(bool success);
		private delegate void ProgressCallback(int value);

		private DataLogger dataLogger;
		/// <summary>
		/// True from just before the worker starts until it has left its loop. FormClosing and
		/// runButton_Click read it to hold the form open and to refuse a second run.
		/// </summary>
		private bool running = false;
		private bool keepRunning = true;
		/// <summary>
		/// Empty means no error so far. The worker stores the first error text here, which ends its
		/// loop, and ConfigurationFinished shows it.
		/// </summary>
		private string result = "";
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DraveLia.MyListView configToolListView;
		private System.Windows.Forms.Button updateButton;
		private System.Windows.Forms.Button runButton;
		private System.Windows.Forms.Button cancelButton;
		protected System.Windows.Forms.ProgressBar progressBar;
		protected System.Windows.Forms.Label label4;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;

		public ConfigurationToolForm(BaseGuiForm baseGuiForm) : base(baseGuiForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			dataLogger = baseGuiForm.dataLogger;
			// The list is filled once during construction, so the user sees the current state
			// before running anything.
			CheckSettings();
			configToolListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
		}

		/// <summary>
		/// Rebuilds the list of settings and returns true if all of them have their required values.
		/// </summary>
		private bool CheckSettings()
		{
			// The checks are combined with &= rather than &&, so every row is queried and listed
			// even after one fails. The first row must differ from its value, while all the others
			// must match.
			bool allCorrect = true;
			configToolListView.ClearItems();
			allCorrect &= CheckSetting(StringTable.GetString(24039), StringTable.GetString(24035), false);
			allCorrect &= CheckRequiredSetting(StringTable.GetString(24043), StringTable.GetString(24050));
			allCorrect &= CheckRequiredSetting(StringTable.GetString(24048), StringTable.GetString(24050));
			allCorrect &= CheckRequiredSetting(StringTable.GetString(24061), StringTable.GetString(24004));
			allCorrect &= CheckRequiredSetting(StringTable.GetString(24022), StringTable.GetString(24016));
			allCorrect &= CheckRequiredSetting(StringTable.GetString(23844), StringTable.GetString(23854));
			allCorrect &= CheckRequiredSetting(StringTable.GetString(23856), StringTable.GetString(23868));
			return allCorrect;
		}

		private bool CheckRequiredSetting(string parameter, string value)
		{
			return CheckSetting(parameter, value, true);
		}

		/// <summary>
		/// Queries a parameter from the controller and adds a row comparing it with the expected value.
		/// </summary>
		/// <param name="parameter">The parameter to query.</param>
		/// <param name="value">The expected value.</param>
		/// <param name="mustMatch">true if the parameter must equal the value, false if it must differ from it.</param>
		private bool CheckSetting(string parameter, string value, bool mustMatch)
		{
			// Column order is relied on elsewhere: 0 is the parameter, 1 the expected value, 2 the
			// reply and 3 the status, and runButton_Click and RunConfiguration index these columns
			// directly. A must-differ row gets an extra prefix in column 1.
			ListViewItem item = new ListViewItem(parameter);
			if(mustMatch)
				item.SubItems.Add(value);
			else
				item.SubItems.Add(StringTable.GetString(23814) + value);

			string reply;
			string status;
			// The query is a string-table prefix followed by the parameter name. A failed
			// transaction puts the same failure text in both the reply and the status column, so
			// the row does not pass.
			if(dataLogger.iSerial.Transaction(StringTable.GetString(23808) + parameter, out reply))
			{
				item.SubItems.Add(reply);
				if((mustMatch && reply == value) || (!mustMatch && reply != value))
					status = StringTable.GetString(23822);
				else
					status = StringTable.GetString(23821);
			}
			else
			{
				item.SubItems.Add(StringTable.GetString(23833));
				status = StringTable.GetString(23833);
			}
			item.SubItems.Add(status);
			configToolListView.AddItem(item);

			// Only the pass status returns true, so both a mismatch and a failed query return
			// false.
			return status == StringTable.GetString(23822);
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void updateButton_Click(object sender, EventArgs e)
		{
			CheckSettings();
		}

		private void ConfigurationToolForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// While the worker runs, the close is cancelled and only a stop is requested. The
			// worker sees keepRunning at its next loop check or reconnect poll, and
			// ConfigurationFinished then re-enables the cancel button so the user can close again.
			if(running)
			{
				// Ask the worker thread to stop and keep the form open until it has
				keepRunning = false;
				e.Cancel = true;
				cancelButton.Enabled = false;
			}
		}

		private void runButton_Click(object sender, EventArgs e)
		{
			DialogResult answer = MessageBox.Show(this, StringTable.GetString(23912), StringTable.GetString(23714), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if(answer != DialogResult.OK)
				return;
			if(running)
				return;

			// A row for one particular parameter whose status column does not hold the expected
			// text first opens a modal dialog, and the list is checked again after the dialog
			// closes.
			foreach(ListViewItem item in configToolListView.Items)
			{
				if(item.SubItems[0].Text == StringTable.GetString(23729) && item.SubItems[3].Text != StringTable.GetString(23741))
				{
					SerialNumberChangeForm serialNumberForm = new SerialNumberChangeForm(baseGuiForm);
					serialNumberForm.Icon = this.Icon;
					serialNumberForm.StartPosition = FormStartPosition.Manual;
					serialNumberForm.Location = new Point(this.Left + 20, this.Top + 20);
					serialNumberForm.ShowDialog();
					CheckSettings();
				}
			}

			progressBar.Value = 0;
			// The maximum equals the row count because the worker reports its index after each row
			// it handles.
			progressBar.Maximum = configToolListView.Items.Count;
			updateButton.Enabled = false;
			runButton.Enabled = false;
			cancelButton.Text = StringTable.GetString(23736);

			result = "";
			keepRunning = true;
			Thread workerThread = new Thread(new ThreadStart(RunConfiguration));
			// Set before Start, so a close or a second click that arrives while the thread starts
			// up is already treated as a run in progress.
			running = true;
			workerThread.Start();
		}

		/// <summary>
		/// Worker thread: applies every setting that differs from its required value, then saves.
		/// </summary>
		private void RunConfiguration()
		{
			// Without the serial mutex nothing runs; the run is reported as failed and the buttons
			// are enabled again.
			if(!dataLogger.iSerial.GetMutex())
			{
				running = false;
				ConfigurationFinished(false);
				return;
			}

			string reply;
			int index = 0;
			// The loop ends on a stop request, on the first error, or after the last row. A row is
			// applied only when its parameter is not the excluded one and its expected and
			// read-back columns differ.
			while(keepRunning && result == "" && index < configToolListView.Items.Count)
			{
				ListViewItem item = configToolListView.GetItem(index);
				if(item.SubItems[0].Text != StringTable.GetString(23683) && item.SubItems[1].Text != item.SubItems[2].Text)
				{
					if(item.SubItems[0].Text == StringTable.GetString(23695))
					{
						// Changing this setting restarts the controller, so wait until it answers again
						configToolListView.AddSubItem(index, 3, StringTable.GetString(23691));
						int savedTimeout1, savedTimeout2;
						// The mutex timeout is extended to 240000 and the checksum mode is saved.
						// The value is then sent and the port is closed with checksums switched
						// off. After a 20-second wait, the port is reopened once a second and
						// checksums are restored, until a parameter read succeeds or 180 seconds
						// have passed, counted from the end of that wait.
						dataLogger.ExtendMutexTimout(240000, out savedTimeout1, out savedTimeout2);
						CheckSum checksums = dataLogger.ipPort.UseChecksums;
						dataLogger.iSerial.Transaction(item.SubItems[0].Text + StringTable.GetString(23708) + item.SubItems[1].Text, out reply);
						dataLogger.iSerial.Close();
						dataLogger.ipPort.UseChecksums = default(CheckSum);
						Thread.Sleep(20000);

						DateTime startTime = DateTime.Now;
						bool reconnected = false;
						TimeSpan elapsed;
						do
						{
							Thread.Sleep(1000);
							dataLogger.iSerial.Open();
							if(dataLogger.iSerial.connected)
							{
								dataLogger.ipPort.UseChecksums = checksums;
								reconnected = dataLogger.iSerial.GetParam(StringTable.GetString(23706), out reply);
							}
							elapsed = DateTime.Now - startTime;
						} while(keepRunning && !reconnected && elapsed.TotalSeconds < 180);
						// The saved mutex timeouts are put back whether or not the controller
						// answered.
						dataLogger.RestoreMutexTimeout(savedTimeout1, savedTimeout2);

						if(!keepRunning)
							result = StringTable.GetString(23782);
						else if(!reconnected)
							result = StringTable.GetString(23761);
					}
					else
					{
						configToolListView.AddSubItem(index, 3, StringTable.GetString(23572));
						// Any non-empty reply to a set command counts as an error, and so does a
						// failed transaction. Either one sets result, which stops the loop after
						// this row.
						if(dataLogger.iSerial.Transaction(item.SubItems[0].Text + StringTable.GetString(23708) + item.SubItems[1].Text, out reply))
						{
							if(reply != "")
								result = StringTable.GetString(23579) + item.SubItems[0].Text + StringTable.GetString(23658) + item.SubItems[1].Text + StringTable.GetString(23671) + reply;
						}
						else
						{
							result = StringTable.GetString(23579) + item.SubItems[0].Text + StringTable.GetString(23658) + item.SubItems[1].Text;
						}
						// The list is rebuilt in the same fixed order, so index still points at
						// the next row. The restart branch above does not do this refresh.
						CheckSettings();
					}
				}
				index++;
				UpdateProgress(index);
			}

			FinishedCallback finished = new FinishedCallback(ConfigurationFinished);
			// Cleared before the final check and save, so a close from here on is not held back.
			// If the form has been disposed by then, ConfigurationFinished returns at once.
			running = false;
			// Saving happens only if nothing stopped the run and a fresh check shows every row
			// passing.
			if(keepRunning && result == "" && CheckSettings())
			{
				if(SaveConfiguration())
					finished(true);
				else
					finished(false);
			}
			else
			{
				finished(false);
			}
			// Released only after finished returns. Because ConfigurationFinished uses Invoke, the
			// worker keeps the mutex until its message boxes are dismissed.
			dataLogger.iSerial.ReleaseMutex();
		}

		private void ConfigurationFinished(bool success)
		{
			if(this.IsDisposed)
				return;

			if(this.InvokeRequired)
			{
				FinishedCallback invoke = new FinishedCallback(ConfigurationFinished);
				// Invoke blocks the worker until this method has run on the UI thread.
				this.Invoke(invoke, new object[] {success});
				return;
			}

			// Any error text is shown first, then the overall outcome. When the mutex could not be
			// taken, result is still empty, so only the failure box appears.
			if(result != "")
				MessageBox.Show(this, result, StringTable.GetString(23639), MessageBoxButtons.OK, MessageBoxIcon.Hand);

			if(success)
				MessageBox.Show(this, StringTable.GetString(17314), StringTable.GetString(23639), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			else
				MessageBox.Show(this, StringTable.GetString(17280), StringTable.GetString(23639), MessageBoxButtons.OK, MessageBoxIcon.Hand);

			updateButton.Enabled = true;
			runButton.Enabled = true;
			cancelButton.Enabled = true;
			cancelButton.Text = StringTable.GetString(17386);
		}

		/// <summary>
		/// Stores the applied settings in the controller.
		/// </summary>
		private bool SaveConfiguration()
		{
			bool saved = false;
			string reply;
			// The reply to the first command is not checked. Only the second command decides
			// success, and it must return an empty reply.
			dataLogger.iSerial.Transaction(StringTable.GetString(17396), out reply);
			if(dataLogger.iSerial.Transaction(StringTable.GetString(17364), out reply))
			{
				if(reply == "")
					saved = true;
				else
					result = StringTable.GetString(17197) + reply;
			}
			else
			{
				result = StringTable.GetString(17197) + reply;
			}
			return saved;
		}

		private void UpdateProgress(int value)
		{
			if(this.IsDisposed)
				return;

			if(this.InvokeRequired)
			{
				ProgressCallback invoke = new ProgressCallback(UpdateProgress);
				// BeginInvoke queues the update without making the worker wait.
				this.BeginInvoke(invoke, new object[] {value});
				return;
			}

			// Raising the maximum first keeps Value in range, since ProgressBar throws when Value
			// exceeds Maximum. For example, with seven rows the maximum is already 7, and the last
			// call sets Value to 7 without changing it.
			if(progressBar.Maximum < value)
				progressBar.Maximum = value;
			progressBar.Value = value;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.configToolListView = new DraveLia.MyListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.updateButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.runButton = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// configToolListView
			// 
			this.configToolListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.configToolListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4});
			this.configToolListView.FullRowSelect = true;
			this.configToolListView.GridLines = true;
			this.configToolListView.Location = new System.Drawing.Point(12, 12);
			this.configToolListView.Name = StringTable.GetString(17266);
			this.configToolListView.Size = new System.Drawing.Size(362, 180);
			this.configToolListView.TabIndex = 0;
			this.configToolListView.UseCompatibleStateImageBehavior = false;
			this.configToolListView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = StringTable.GetString(17275);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = StringTable.GetString(17220);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = StringTable.GetString(17229);
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = StringTable.GetString(17236);
			// 
			// updateButton
			// 
			this.updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.updateButton.Location = new System.Drawing.Point(137, 227);
			this.updateButton.Name = StringTable.GetString(17247);
			this.updateButton.Size = new System.Drawing.Size(75, 23);
			this.updateButton.TabIndex = 1;
			this.updateButton.Text = StringTable.GetString(17057);
			this.updateButton.UseVisualStyleBackColor = true;
			this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(299, 227);
			this.cancelButton.Name = StringTable.GetString(17065);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = StringTable.GetString(17085);
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// runButton
			// 
			this.runButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.runButton.Location = new System.Drawing.Point(218, 227);
			this.runButton.Name = StringTable.GetString(17031);
			this.runButton.Size = new System.Drawing.Size(75, 23);
			this.runButton.TabIndex = 1;
			this.runButton.Text = StringTable.GetString(17047);
			this.runButton.UseVisualStyleBackColor = true;
			this.runButton.Click += new System.EventHandler(this.runButton_Click);
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(67, 198);
			this.progressBar.Name = StringTable.GetString(17053);
			this.progressBar.Size = new System.Drawing.Size(307, 23);
			this.progressBar.TabIndex = 12;
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 203);
			this.label4.Name = StringTable.GetString(17121);
			this.label4.Size = new System.Drawing.Size(48, 13);
			this.label4.TabIndex = 11;
			this.label4.Text = StringTable.GetString(17128);
			// 
			// ConfigurationToolForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(386, 262);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.runButton);
			this.Controls.Add(this.updateButton);
			this.Controls.Add(this.configToolListView);
			this.MinimizeBox = false;
			this.Name = StringTable.GetString(17137);
			this.Text = StringTable.GetString(17099);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigurationToolForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
