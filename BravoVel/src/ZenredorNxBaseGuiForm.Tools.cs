/*
 * Handles the menu and button actions of the laser control form: opening child tool windows,
 * access-checked and modal dialogs, direct laser commands, and four optimizations that run on the
 * laser one at a time. Each optimization object moves through Idle, Pending, Starting, Running and
 * Cancelling. A button click marks one as Pending, StartNextOptimization starts the first Pending
 * one only while none is Starting or Running, and each call to a Check method reads a laser
 * parameter over the serial link to advance the state and set the button text. CancelOptimizations
 * sends cancel parameters and resets the states. The onNewDataRunning counter marks control
 * changes made by code, so that the change handlers send no command for them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using BaseGui;
using DraveLia;
using VelmeRix;
using DraviFen.Optics;
using CommsLibrary;

namespace BravoVel
{
	public partial class ZenredorNxBaseGuiForm : BaseGuiForm
	{
		#region Menu Handlers
		/// <summary>
		/// Opens the event viewer as a non-modal window under this form's own MDI parent, so it
		/// sits beside this form rather than inside it, and registers it with AddForm at the left
		/// position.
		/// </summary>
		private void OpenEventViewerForm(object sender, EventArgs e)
		{
			EventViewerForm form = new EventViewerForm(this);

			form.MdiParent = MdiParent;
			form.Icon = Icon;
			form.Show();
			AddForm(form, FormLocation.Left);
		}
		/// <summary>
		/// Virtual so that a subclass can pass its own SerialNumberChangeForm into the same
		/// connection and access checks.
		/// </summary>
		protected virtual void changeSerialNumberButton_Click(object sender, System.EventArgs e)
		{
			ShowChangeSerialNumberForm(new SerialNumberChangeForm(this));
		}
		/// <summary>
		/// The serial number can be changed only over a direct, connected serial link, and only
		/// when the access level read back from the laser is at least DraviFen. Any other case
		/// shows a message and leaves the form unopened.
		/// </summary>
		protected void ShowChangeSerialNumberForm(SerialNumberChangeForm form)
		{
			if (dataLogger.connectionMode == DataLogger.ConnectionModes.Direct && dataLogger.iSerial.connected)
			{
				AccessLevel accessLevel;

				// A failed access read takes the same path as a level that is too low and shows
				// the insufficient access message.
				if (dataLogger.ReadLaserAccess(out accessLevel) && accessLevel >= AccessLevel.DraviFen)
				{
					form.Icon = Icon;
					form.StartPosition = FormStartPosition.Manual;
					// The dialog opens 20 pixels right of and below this form's top-left corner; a
					// form at (100, 50) places it at (120, 70).
					form.Location = new Point(Left + 20, Top + 20);
					form.ShowDialog();
					return;
				}
				MessageBox.Show(this, DraviFen.Optics.Properties.Strings.InsufficientAccessLevelMessage, DraviFen.Optics.Properties.Strings.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			MessageBox.Show(this, DraviFen.Optics.Properties.Strings.NoDevicePoweredMessage, DraviFen.Optics.Properties.Strings.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		private void OpenSnapshotForm(object sender, EventArgs e)
		{
			SnapshotForm form = new SnapshotForm(this, false);

			form.MdiParent = MdiParent;
			form.Icon = Icon;
			form.Show();
			AddForm(form, FormLocation.Left);
		}
		/// <summary>
		/// In Idle, a confirmed click chooses a level and marks ThermaTrack Pending. In any other
		/// state, a click cancels every optimization. Either way StartNextOptimization runs
		/// afterwards, so a newly Pending optimization starts at once if nothing else is active.
		/// </summary>
		private void OnThermaTrackOptimizeClick(object sender, EventArgs e)
		{
			switch (thermaTrackOptimization.status)
			{
				case Optimization.Status.Idle:
					if (DialogResult.OK == new MessageBoxCheck(this.Font).Show(DraviFen.Optics.Properties.Strings.ConfirmThermTrackOptimizationMessage.Substring(18), DraviFen.Optics.Properties.Strings.ConfirmThermTrackOptimizationTitle, "Yes", "No", this))
					{
						float temperature, current;
						bool answer;
						DateTime time;
						String user;
						DialogResult result = DialogResult.OK;

						// The level dialog appears only when all of these hold: access is at least
						// DraviFen, the TEC temperature and LD current both read back above zero,
						// and the help entry reads with answer true. Otherwise level 1 is used
						// without asking. Because result keeps its OK default in that branch, the
						// optimization still becomes Pending.
						if (dataLogger.accessLevel >= AccessLevel.DraviFen && dataLogger.iSerial.GetParam(DataLogger.cTecTemperature, out temperature) && dataLogger.iSerial.GetParam(DataLogger.cLdCurrent, out current) && dataLogger.GetHelp(DataLogger.CTecTempTrackOptHelp, out time, out answer, out user) && temperature > 0.0F && current > 0.0F && answer == true)
						{
							StartOptimizationForm form = new StartOptimizationForm(this.Font);

							form.label1.Text = DraviFen.Optics.Properties.Strings.ConfirmThermTrackOptimizationMessage;
							form.thermaTrackCheckBox.Text = DraviFen.Optics.Properties.Strings.EnableContinousThermTrackMessage;
							form.thermaTrackCheckBox.Checked = false;
							form.StartPosition = FormStartPosition.Manual;
							form.Location = new Point(Left + 20, Top + 20);
							result = form.ShowDialog(this);
							if (result == DialogResult.OK)
							{
								// A checked box gives level 2 and an unchecked box gives level 1.
								// CheckThermaTrackOptimization appends this level to the start
								// command.
								if (form.thermaTrackCheckBox.Checked == true)
									thermaTrackOptimization.level = 2;
								else
									thermaTrackOptimization.level = 1;
							}
						}
						else
						{
							thermaTrackOptimization.level = 1;
						}


						// Closing the level dialog without OK leaves the state Idle, so
						// StartNextOptimization has nothing new to start.
						if (result == DialogResult.OK)
						{
							thermaTrackOptimizeButton.Text = DraviFen.Optics.Properties.Strings.CancelThermTrackOptButtonText;
							thermaTrackOptimization.status = Optimization.Status.Pending;
						}
					}
					break;
				default:
					CancelOptimizations();
					break;
			}
			StartNextOptimization();
		}
		/// <summary>
		/// Advances the ThermaTrack state from the laser's cTtKitOptReq value, where a value above
		/// zero means an optimization is active. If the read fails, neither the state nor the
		/// button changes. In Idle, a positive value adopts an optimization that the laser already
		/// reports as active.
		/// </summary>
		protected virtual void CheckThermaTrackOptimization()
		{
			int result;

			if (dataLogger.iSerial.GetParam(DataLogger.cTtKitOptReq, out result))
			{
				thermaTrackOptimizeButton.Visible = true;
				switch (thermaTrackOptimization.status)
				{
					case Optimization.Status.Idle:
						if (result > 0)
						{
							thermaTrackOptimizeButton.Text = DraviFen.Optics.Properties.Strings.TerminateThermTrackOptButtonText;
							thermaTrackOptimization.status = Optimization.Status.Running;
						}
						break;
					case Optimization.Status.Pending:
						thermaTrackOptimizeButton.Text = DraviFen.Optics.Properties.Strings.TerminateThermTrackOptButtonText;
						// Pending resets the attempt counter, moves to Starting and recurses once,
						// so the first start command goes out in this same call instead of the
						// next one.
						thermaTrackOptimization.startAttempts = 0;
						thermaTrackOptimization.status = Optimization.Status.Starting;
						CheckThermaTrackOptimization();
						break;
					case Optimization.Status.Starting:
						if (result > 0)
							thermaTrackOptimization.status = Optimization.Status.Running;
						else
						{
							String response;

							// While the laser still reads 0, the start command is resent on each
							// call. A successful transaction with an empty response counts as no
							// error and keeps waiting. An error response or a failed transaction
							// aborts only once the count exceeds 5, so attempt 6 is the first that
							// cancels and warns.
							thermaTrackOptimization.startAttempts++;
							if (dataLogger.iSerial.Transaction(DataLogger.cDoTtKitOpt + thermaTrackOptimization.level.ToString(), out response))
							{
								if (response != "" && thermaTrackOptimization.startAttempts > 5)
								{
									CancelOptimizations();
									MessageBox.Show(this, DraviFen.Optics.Properties.Strings.ThermTrackOptStartMessage3 + response, DraviFen.Optics.Properties.Strings.ThermTrackOptStartTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
							else
							{
								if (thermaTrackOptimization.startAttempts > 5)
								{
									CancelOptimizations();
									MessageBox.Show(this, DraviFen.Optics.Properties.Strings.ThermTrackOptStartMessage1, DraviFen.Optics.Properties.Strings.ThermTrackOptStartTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
						}
						break;
					// Running ends when the laser reports 0. The state returns to Idle, and
					// StartNextOptimization then starts any optimization still queued as Pending.
					case Optimization.Status.Running:
						if (result == 0)
						{
							thermaTrackOptimizeButton.Text = DraviFen.Optics.Properties.Strings.ThermTrackOptButtonText;
							thermaTrackOptimization.status = Optimization.Status.Idle;
							/* to be sure the button state is corrrect after the optimization */
							StartNextOptimization();
						}
						break;
					// A cancelled optimization returns to Idle once the laser reports 0. Unlike
					// the Running case, this does not start the next queued optimization.
					case Optimization.Status.Cancelling:
						if (result == 0)
						{
							thermaTrackOptimizeButton.Text = DraviFen.Optics.Properties.Strings.ThermTrackOptButtonText;
							thermaTrackOptimization.status = Optimization.Status.Idle;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Runs the same state machine for the SHG optimization, driven by cShgOptimization and
		/// started with "dtK" plus the level. Button visibility goes through the virtual
		/// ShowShgOptimizeButton instead of being set directly.
		/// </summary>
		private void CheckShgOptimization()
		{
			int result;

			if (dataLogger.iSerial.GetParam(DataLogger.cShgOptimization, out result))
			{
				ShowShgOptimizeButton();
				switch (shgOptimization.status)
				{
					case Optimization.Status.Idle:
						if (result > 0)
						{
							shgOptimizeButton.Text = DraviFen.Optics.Properties.Strings.TerminateSHGOptButtonText;
							shgOptimization.status = Optimization.Status.Running;
						}
						break;
					case Optimization.Status.Pending:
						shgOptimizeButton.Text = DraviFen.Optics.Properties.Strings.TerminateSHGOptButtonText;
						shgOptimization.startAttempts = 0;
						shgOptimization.status = Optimization.Status.Starting;
						CheckShgOptimization();
						break;
					case Optimization.Status.Starting:
						if (result > 0)
							shgOptimization.status = Optimization.Status.Running;
						else
						{
							String response;

							shgOptimization.startAttempts++;
							if (dataLogger.iSerial.Transaction("dtK " + shgOptimization.level.ToString(), out response))
							{
								if (response != "" && shgOptimization.startAttempts > 5)
								{
									CancelOptimizations();
									MessageBox.Show(this, DraviFen.Optics.Properties.Strings.SHGOptStartMessage3 + response, DraviFen.Optics.Properties.Strings.SHGOptStartTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
							else
							{
								if (shgOptimization.startAttempts > 5)
								{
									CancelOptimizations();
									MessageBox.Show(this, DraviFen.Optics.Properties.Strings.SHGOptStartMessage1, DraviFen.Optics.Properties.Strings.SHGOptStartTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}

							}
						}
						break;
					case Optimization.Status.Running:
						if (result == 0)
						{
							shgOptimizeButton.Text = DraviFen.Optics.Properties.Strings.SHGOptButtonText;
							shgOptimization.status = Optimization.Status.Idle;
							/* to be sure the button state is corrrect after the optimization */
							StartNextOptimization();
						}
						break;
					case Optimization.Status.Cancelling:
						if (result == 0)
						{
							shgOptimizeButton.Text = DraviFen.Optics.Properties.Strings.SHGOptButtonText;
							shgOptimization.status = Optimization.Status.Idle;
						}
						break;
				}
			}
		}
		protected virtual void ShowShgOptimizeButton()
		{
			shgOptimizeButton.Visible = true;
		}
		/// <summary>
		/// Runs the same state machine for thgOptimization, reading cThgFhgOpt and starting with
		/// "dfK" plus the level. Its button texts and messages are literal English strings.
		/// </summary>
		private void CheckThgOptimization()
		{
			int result;

			if (dataLogger.iSerial.GetParam(DataLogger.cThgFhgOpt, out result))
			{
				thgFhgOptimizeButton.Visible = true;
				switch (thgOptimization.status)
				{
					case Optimization.Status.Idle:
						if (result > 0)
						{
							thgFhgOptimizeButton.Text = "Cancel THG FHG Optimization";
							thgOptimization.status = Optimization.Status.Running;
						}
						break;
					case Optimization.Status.Pending:
						thgFhgOptimizeButton.Text = "Cancel THG FHG Optimization";
						thgOptimization.startAttempts = 0;
						thgOptimization.status = Optimization.Status.Starting;
						CheckThgOptimization();
						break;
					case Optimization.Status.Starting:
						if (result > 0)
							thgOptimization.status = Optimization.Status.Running;
						else
						{
							String response;

							thgOptimization.startAttempts++;
							if (dataLogger.iSerial.Transaction("dfK " + thgOptimization.level.ToString(), out response))
							{
								if (response != "" && thgOptimization.startAttempts > 5)
								{
									CancelOptimizations();
									MessageBox.Show(this, "One or more errors occurred while starting the THG FHG optimization\r\n" + response, "THG FHG Optimization", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
							else
							{
								if (thgOptimization.startAttempts > 5)
								{
									CancelOptimizations();
									MessageBox.Show(this, "One or more errors occurred while communicating with the ZenredorNx laser while starting the THG FHG optimization.", "THG FHG Optimization", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
						}
						break;
					case Optimization.Status.Running:
						if (result == 0)
						{
							thgFhgOptimizeButton.Text = "THG FHG Optimization";
							thgOptimization.status = Optimization.Status.Idle;
							/* to be sure the button state is corrrect after the optimization */
							StartNextOptimization();
						}
						break;
					case Optimization.Status.Cancelling:
						if (result == 0)
						{
							thgFhgOptimizeButton.Text = "THG FHG Optimization";
							thgOptimization.status = Optimization.Status.Idle;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Runs the same state machine for crystalOptimization, read from cTnResOpt. It shares
		/// thgFhgOptimizeButton with the THG check, so whichever check changes the text last
		/// decides what the button shows.
		/// </summary>
		private void CheckFhgOptimization()
		{
			int result;

			if (dataLogger.iSerial.GetParam(DataLogger.cTnResOpt, out result))
			{
				thgFhgOptimizeButton.Visible = true;
				switch (crystalOptimization.status)
				{
					case Optimization.Status.Idle:
						if (result > 0)
						{
							thgFhgOptimizeButton.Text = "Cancel TN Resonator Optimization";
							crystalOptimization.status = Optimization.Status.Running;
						}
						break;
					case Optimization.Status.Pending:
						thgFhgOptimizeButton.Text = "Cancel TN Resonator Optimization";
						crystalOptimization.startAttempts = 0;
						crystalOptimization.status = Optimization.Status.Starting;
						CheckFhgOptimization();
						break;
					case Optimization.Status.Starting:
						if (result > 0)
							crystalOptimization.status = Optimization.Status.Running;
						else
						{
							String response;

							crystalOptimization.startAttempts++;
							if (dataLogger.iSerial.Transaction("dtK " + crystalOptimization.level.ToString(), out response))
							{
								if (response != "" && crystalOptimization.startAttempts > 5)
								{
									CancelOptimizations();
									MessageBox.Show(this, "One or more errors occurred while starting the TN Resonator optimization\r\n" + response, "TN Resonator Optimization", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
							else
							{
								if (crystalOptimization.startAttempts > 5)
								{
									CancelOptimizations();
									MessageBox.Show(this, "One or more errors occurred while communicating with the ZenredorNx laser while starting the TN Resonator optimization.", "TN Resonator Optimization", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}
						}
						break;
					case Optimization.Status.Running:
						if (result == 0)
						{
							thgFhgOptimizeButton.Text = "TN Resonator Optimization";
							crystalOptimization.status = Optimization.Status.Idle;
							/* to be sure the button state is corrrect after the optimization */
							StartNextOptimization();
						}
						break;
					case Optimization.Status.Cancelling:
						if (result == 0)
						{
							thgFhgOptimizeButton.Text = "TN Resonator Optimization";
							crystalOptimization.status = Optimization.Status.Idle;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Queue rule: nothing starts while any optimization is Starting or Running. Otherwise the
		/// first Pending one, in the order ThermaTrack, SHG, THG, crystal, goes to its Check
		/// method, which moves it to Starting. Example: with SHG and THG both Pending and none
		/// active, SHG starts. THG waits until SHG's Running case sees 0 and calls back here.
		/// </summary>
		protected void StartNextOptimization()
		{
			if (thermaTrackOptimization.status == Optimization.Status.Starting || thermaTrackOptimization.status == Optimization.Status.Running || shgOptimization.status == Optimization.Status.Starting || shgOptimization.status == Optimization.Status.Running || thgOptimization.status == Optimization.Status.Starting || thgOptimization.status == Optimization.Status.Running || crystalOptimization.status == Optimization.Status.Starting || crystalOptimization.status == Optimization.Status.Running)
				return;

			if (thermaTrackOptimization.status == Optimization.Status.Pending || shgOptimization.status == Optimization.Status.Pending || thgOptimization.status == Optimization.Status.Pending || crystalOptimization.status == Optimization.Status.Pending)
			{
				/* turn-off the therma track stuff */
				dataLogger.iSerial.SendCommand(DataLogger.cSetTtKitCtl + " 0");
				dataLogger.iSerial.SendCommand(DataLogger.cSetTtKitEna + " 0");
				Thread.Sleep(1000); /* wait a second because it can take the firmware that long to determine that all is off */
			}

			if (thermaTrackOptimization.status == Optimization.Status.Pending)
				CheckThermaTrackOptimization();
			else if (shgOptimization.status == Optimization.Status.Pending)
				CheckShgOptimization();
			else if (thgOptimization.status == Optimization.Status.Pending)
				CheckThgOptimization();
			else if (crystalOptimization.status == Optimization.Status.Pending)
				CheckFhgOptimization();
		}
		/// <summary>
		/// Handles each optimization that is not Idle, or that the laser reports as active, or
		/// whose status cannot be read. For each one it writes the cancel parameter, shows
		/// "Cancelling..." and resets the attempt count. It then rereads the status and moves
		/// straight to Idle if the laser already reports 0; otherwise the Cancelling case of the
		/// matching Check method finishes the move later.
		/// </summary>
		protected void CancelOptimizations()
		{
			int result, status;

			if (thermaTrackOptimization.status != Optimization.Status.Idle || !dataLogger.iSerial.GetParam(DataLogger.cTtKitOptReq, out result) || result > 0)
			{
				dataLogger.SetParam(DataLogger.cCanTtKitOpt, 0);
				thermaTrackOptimizeButton.Text = "Cancelling...";
				thermaTrackOptimization.status = Optimization.Status.Cancelling;
				thermaTrackOptimization.startAttempts = 0;
				// The level goes back to 1, so the next start uses level 1 unless the dialog
				// selects 2 again.
				thermaTrackOptimization.level = 1;
				if (dataLogger.iSerial.GetParam(DataLogger.cTtKitOptReq, out status) && status == 0)
				{
					thermaTrackOptimization.status = Optimization.Status.Idle;
				}
			}
			if (shgOptimization.status != Optimization.Status.Idle || (!dataLogger.iSerial.GetParam(DataLogger.cShgOptimization, out result) || result > 0))
			{
				dataLogger.SetParam(DataLogger.cCanShgOptimization, 0);
				shgOptimizeButton.Text = "Cancelling...";
				// When shgInstalled is false, the status is not set to Cancelling. It changes here
				// only if the reread reports 0.
				if (shgInstalled)
					shgOptimization.status = Optimization.Status.Cancelling;
				shgOptimization.startAttempts = 0;
				if (dataLogger.iSerial.GetParam(DataLogger.cShgOptimization, out status) && status == 0)
				{
					shgOptimization.status = Optimization.Status.Idle;
				}
			}
			// THG is cancelled only when thgInstalled is set, and the crystal optimization only
			// when axInstalled is set. An optimization that is not installed gets no cancel
			// command.
			if (thgInstalled)
			{
				if (thgOptimization.status != Optimization.Status.Idle || (!dataLogger.iSerial.GetParam(DataLogger.cThgFhgOpt, out result) || result > 0))
				{
					dataLogger.SetParam(DataLogger.cCanThgFhgOpt, 0);
					thgFhgOptimizeButton.Text = "Cancelling...";
					thgOptimization.status = Optimization.Status.Cancelling;
					thgOptimization.startAttempts = 0;
					thgOptimization.level = 1;
					if (dataLogger.iSerial.GetParam(DataLogger.cThgFhgOpt, out status) && status == 0)
					{
						thgOptimization.status = Optimization.Status.Idle;
					}
				}
			}
			if (axInstalled && (crystalOptimization.status != Optimization.Status.Idle || !dataLogger.iSerial.GetParam(DataLogger.cTnResOpt, out result) || result > 0))
			{
				dataLogger.SetParam(DataLogger.cCanTnResOpt, 0);
				thgFhgOptimizeButton.Text = "Cancelling...";
				crystalOptimization.status = Optimization.Status.Cancelling;
				crystalOptimization.startAttempts = 0;
				if (dataLogger.iSerial.GetParam(DataLogger.cTnResOpt, out status) && status == 0)
				{
					crystalOptimization.status = Optimization.Status.Idle;
				}
			}
		}
		private void OpenThermaTrackOrGraph(object sender, EventArgs e)
		{
			BaseGuiForm parent = null;

			// One level below DraviFen is enough for the full therma track form. Lower levels get
			// a time graph of the temperature tracking error instead.
			if (dataLogger.accessLevel >= AccessLevel.DraviFen - 1)
			{
				// The therma track form takes parentGuiForm as its parent when one is set, and
				// this form otherwise.
				if (parentGuiForm != null)
					parent = parentGuiForm;
				else
					parent = this;
				ThermaTrackForm form = new ThermaTrackForm(parent);

				form.MdiParent = MdiParent;
				form.Icon = Icon;
				form.Show();
				AddForm(form, FormLocation.Left);
			}
			else
				CreateTimeGraphForm().SelectParam(DataLogger.cTempTrackErr, Color.Red);
		}
		/// <summary>
		/// Unlike OpenThermaTrackOrGraph, this always opens the full therma track form, with this
		/// form as its parent and no access check.
		/// </summary>
		private void OpenThermaTrackForm(object sender, EventArgs e)
		{
			ThermaTrackForm form = new ThermaTrackForm(this);

			form.MdiParent = MdiParent;
			form.Icon = Icon;
			form.Show();
			AddForm(form, FormLocation.Left);
		}
		private void OpenLookupTableForm(object sender, System.EventArgs e)
		{
			GuiChildForm form = CreateLookupTableForm();

			form.MdiParent = MdiParent;
			form.Icon = Icon;
			form.Show();
			AddForm(form, FormLocation.Left);
		}
		/// <summary>
		/// Virtual factory, so a subclass can supply a different lookup table form while
		/// OpenLookupTableForm still does the MDI setup and registration.
		/// </summary>
		protected virtual GuiChildForm CreateLookupTableForm()
		{
			return new LookupTableForm(this);
		}
		private void OpenConfigurationToolForm(object sender, System.EventArgs e)
		{
			ConfigurationToolForm form = new ConfigurationToolForm(this);

			form.MdiParent = MdiParent;
			form.Icon = Icon;
			form.Show();
			AddForm(form, FormLocation.Left);
		}
		/// <summary>
		/// Opens the time zone dialog modally, owned by this form and offset 20 pixels like the
		/// other dialogs.
		/// </summary>
		private void ShowTimeZoneDialog(object sender, System.EventArgs e)
		{
			Form form = new TimeZoneForm(this);

			form.Icon = Icon;
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(Left + 20, Top + 20);
			form.ShowDialog(this);
		}
		private void ShowPowerCalibrationDialog(object sender, System.EventArgs e)
		{
			PowerCalibrationForm form = new PowerCalibrationForm(this);

			form.Icon = Icon;
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(Left + 20, Top + 20);
			form.ShowDialog(this);
		}
		/// <summary>
		/// Writes the cLdPowerEmmissionON parameter from peonCheckBox through the shared SetParam
		/// helper.
		/// </summary>
		private void SetPeonParameter(object sender, System.EventArgs e)
		{
			SetParam(DataLogger.cLdPowerEmmissionON, DataLogger.cLdPowerEmmissionON, DataLogger.cLdPowerEmmissionON, peonCheckBox);
		}
		/// <summary>
		/// Writes the cTecPowerEmmissionON parameter from tepenCheckBox through the same helper.
		/// </summary>
		private void SetTepenParameter(object sender, System.EventArgs e)
		{
			SetParam(DataLogger.cTecPowerEmmissionON, DataLogger.cTecPowerEmmissionON, DataLogger.cTecPowerEmmissionON, tepenCheckBox);
		}
		/// <summary>
		/// Sends the RF on or off command only when the change came from the user, that is when
		/// onNewDataRunning is 0. A command counts as successful only if the transaction works and
		/// the response is empty.
		/// </summary>
		private void ToggleRfMode(object sender, System.EventArgs e)
		{
			if (onNewDataRunning == 0)
			{
				String response;
				String command;
				bool success = false;

				if (rfCheckBox.Checked)
					command = DataLogger.cTurnOnRF;
				else
					command = DataLogger.cTurnOffRF;

				if (dataLogger.iSerial.Transaction(command, out response))
				{
					if (response == "")
						success = true;
					else
					{
						MessageBox.Show(this, DraviFen.Optics.Properties.Strings.FailedSetRFMessage1 + response, Properties.EnglishStrings.FailedExtGetSetBegMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show(this, DraviFen.Optics.Properties.Strings.FailedSetRFMessage2, Properties.EnglishStrings.FailedExtGetSetBegMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// On failure, cReadFrequency is read back and the checkbox is set to match, with 1
				// meaning checked. The counter is raised around that assignment so this handler
				// does not send another command when the checkbox changes.
				if (!success)
				{
					int result;

					if (dataLogger.iSerial.GetParam(DataLogger.cReadFrequency, out result))
					{
						onNewDataRunning++;
						rfCheckBox.Checked = (result == 1);
						onNewDataRunning--;
					}
				}
			}
		}
		/// <summary>
		/// Rejects the combination where both combo boxes are at index 1. After the message,
		/// tmComboBox is reset to the last logged cBeginExtGetSet value if that value is valid,
		/// non-negative and below the item count; a logged 0 with three items selects index 0. The
		/// counter stops that reset from sending a command. Any other combination is written
		/// through SetParam.
		/// </summary>
		private void ApplySelectedModes(object sender, System.EventArgs e)
		{
			if (onNewDataRunning == 0)
			{
				if (tmComboBox.SelectedIndex == 1 && pmComboBox.SelectedIndex == 1)
				{
					MessageBox.Show(this, DraviFen.Optics.Properties.Strings.TempModeNotMatchMessage, DraviFen.Optics.Properties.Strings.TempModeNotMatchTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					LogData logData = dataLogger.GetLatestData(DataLogger.cBeginExtGetSet);

					if (logData != null && logData.dataValid && logData.data >= 0)
					{
						if (logData.data < tmComboBox.Items.Count)
						{
							onNewDataRunning++;
							tmComboBox.SelectedIndex = (int)logData.data;
							onNewDataRunning--;
							return;
						}
					}
					return;
				}
				SetParam(DataLogger.cBeginExtGetSet, DraviFen.Optics.Properties.Strings.TempModeNotMatchTitle, DataLogger.cBeginExtGetSet, tmComboBox);
			}
		}
		#endregion
	}
}
