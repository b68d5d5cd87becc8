/*
 * Edits an eleven-channel burst shape, where each channel has a target level and minimum and
 * maximum limits in 0 to 100 units, shown on a trackbar and three numeric boxes. The constructor
 * maps the designer controls into channel-indexed arrays and fills the readouts from values
 * already logged. Shown reads the live levels, compares them with the stored shape and starts a
 * background Worker when reading or writing is enabled. GUI edits only change targetDacSettings
 * and signal workerEvent. The worker then steps the live levels towards the targets and polls the
 * laser when it is idle. Save writes the limits and shape as lists of hex words, and closing is
 * cancelled once so the worker can stop and call Close again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Security.Permissions;

using DraveLia;
using BaseGui;
using CommsLibrary;

namespace MonacoGui
{
	/// <summary>
	/// The GUI thread and the worker share the per-channel arrays, and the worker is woken through
	/// workerEvent. Every control update made from the worker goes through Invoke.
	/// </summary>
	public class BurstShapeForm : GuiChildForm
	{
		/// <summary>
		/// Channel arrays are sized Channels + 1 so that index c is channel c and element 0 stays
		/// unused.
		/// </summary>
		public const int Channels = 11; // Burst channels, numbered from 1
		/// <summary>
		/// In the same 0 to 100 units as the settings. For example, a target of 80 over a reported
		/// 50 is sent as 65 first and then as 80 on the next pass.
		/// </summary>
		const float GangwayLevel = 15f; // Maximum change of a channel setting per write
		/// <summary>
		/// Supplies dataLogger, which gives serial access, the list of logged parameters and the
		/// new-data event, and also the laser type and baud rate text.
		/// </summary>
		MonacoBaseGuiForm iMonacoBaseGuiForm;
		/// <summary>
		/// Set while code, rather than the user, changes controls. ValueChangedEvent and
		/// TargetLimitEvent return early while it is set, and the limit handlers use it only to
		/// decide whether to mark the form unsaved.
		/// </summary>
		bool iUpdatingControls;
		/// <summary>
		/// Created only in Shown, and only when readFromLaser or writeToLaser is true.
		/// </summary>
		Thread workerThread;
		/// <summary>
		/// True from the worker's start until its loop ends. While it is true, the closing handler
		/// cancels the close and stops the worker instead.
		/// </summary>
		bool iExpressingInterest;
		/// <summary>
		/// Set on the GUI thread by NewDataHandler and cleared by the worker before it rereads the
		/// stored shape, so the serial query runs off the GUI thread.
		/// </summary>
		bool iRefreshRequested;
		/// <summary>
		/// Holds the answer to the last save prompt, or OK from a modal save, or Cancel from the
		/// Close button. Save returns it and the closing handler copies it to DialogResult.
		/// </summary>
		DialogResult iDialogResult;
		/// <summary>
		/// Kept so that the same delegate instance can be removed from newDataEvent when the form
		/// closes.
		/// </summary>
		DataLogger.NewDataDelegate newDataCallback;

		/// <summary>
		/// -1 means the value has not been reported yet. EnableControls and SaveToLaser_Click test
		/// for this.
		/// </summary>
		int idTrainLength = -1, idPulses = -1, idLength = -1, idPulsesChecked = -1;
		/// <summary>
		/// When it is 0 or more, channels beyond the burst are compared and saved against this
		/// level instead of the parsed value.
		/// </summary>
		float idUnusedLevel = -1;

		/// <summary>
		/// Number of editable channels. EnableControls derives it from the reported values when
		/// reading, and otherwise uses the caller's value. Afterwards it lies between 0 and
		/// Channels, with 1 turned into 0.
		/// </summary>
		public int pulses;
		/// <summary>
		/// Set by the caller before the form is shown. When it is false, Update takes the caller's
		/// targetDacSettings as both the live and the stored shape.
		/// </summary>
		public bool readFromLaser = true;
		/// <summary>
		/// When true, the worker sends each target change to the laser as soon as it is edited, not
		/// only on Save.
		/// </summary>
		public bool writeToLaser = true;
		/// <summary>
		/// Index 0 is never used. Channels 1 to Channels hold values in the 0 to 100 range.
		/// </summary>
		public float[] targetDacSettings = new float[12];
		/// <summary>
		/// Starts at 0 for each channel. It is replaced by the limits read from the laser and, at
		/// save time, by the rounded box values.
		/// </summary>
		public float[] minDacSettings = new float[12];
		/// <summary>
		/// Starts at 100 for each channel and is refreshed in the same way as minDacSettings.
		/// </summary>
		public float[] maxDacSettings = new float[12];

		/// <summary>
		/// Last value written to or read from the laser. The worker steps it towards
		/// targetDacSettings.
		/// </summary>
		float[] reportedDacSettings = new float[12];
		/// <summary>
		/// Shape stored in the laser, or -1 for a channel that could not be read. Revert restores
		/// from here.
		/// </summary>
		float[] actualDacSettings = new float[12];
		/// <summary>
		/// These four arrays run parallel to the settings arrays, so trackBars[c], targetNUDs[c],
		/// minNUDs[c] and maxNUDs[c] all belong to channel c.
		/// </summary>
		MyNumericUpDown[] targetNUDs = new MyNumericUpDown[12];
		MyNumericUpDown[] minNUDs = new MyNumericUpDown[12];
		MyNumericUpDown[] maxNUDs = new MyNumericUpDown[12];
		TrackBar[] trackBars = new TrackBar[12];
		/// <summary>
		/// Cleared by the closing and closed handlers. The worker tests it after each wake and
		/// between passes.
		/// </summary>
		bool iKeepWorking = true;
		/// <summary>
		/// Auto-reset, so each Set releases one wait. Several Sets before the worker waits again
		/// collapse into one wake, which does no harm because every pass checks all channels.
		/// </summary>
		AutoResetEvent workerEvent = new AutoResetEvent(false);
		/// <summary>
		/// Makes the first batch of new data pass the freshness filter in NewDataHandler whole.
		/// </summary>
		bool iFirstData = true;

		/// <summary>
		/// Builds the form from data already cached by the logger and sends nothing over the serial
		/// link. Reading and writing begin in Shown.
		/// </summary>
		public BurstShapeForm(MonacoBaseGuiForm monacoBaseGuiForm): base(monacoBaseGuiForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Tidy up the control lists
			targetNUDs[0] = null; // Some arithmetic in Update involves
			targetNUDs[1] = x1; // indirect addressing, and it's much
			targetNUDs[2] = x2; // simpler if element[0] exists.
			targetNUDs[3] = x3;
			targetNUDs[4] = x4;
			targetNUDs[5] = x5;
			targetNUDs[6] = x6;
			targetNUDs[7] = x7;
			targetNUDs[8] = x8;
			targetNUDs[9] = x9;
			targetNUDs[10] = x10;
			// Channels is 11, so the eleventh slot takes the controls named with N.
			targetNUDs[Channels] = xN;
			minNUDs[0] = null;
			minNUDs[1] = y1;
			minNUDs[2] = y2;
			minNUDs[3] = y3;
			minNUDs[4] = y4;
			minNUDs[5] = y5;
			minNUDs[6] = y6;
			minNUDs[7] = y7;
			minNUDs[8] = y8;
			minNUDs[9] = y9;
			minNUDs[10] = y10;
			minNUDs[Channels] = yN;
			maxNUDs[0] = null; // Some arithmetic in Update involves
			maxNUDs[1] = z1; // indirect addressing, and it's much
			maxNUDs[2] = z2; // simpler if element[0] exists.
			maxNUDs[3] = z3;
			maxNUDs[4] = z4;
			maxNUDs[5] = z5;
			maxNUDs[6] = z6;
			maxNUDs[7] = z7;
			maxNUDs[8] = z8;
			maxNUDs[9] = z9;
			maxNUDs[10] = z10;
			maxNUDs[Channels] = zN;
			trackBars[0] = null;
			trackBars[1] = x1tb;
			trackBars[2] = x2tb;
			trackBars[3] = x3tb;
			trackBars[4] = x4tb;
			trackBars[5] = x5tb;
			trackBars[6] = x6tb;
			trackBars[7] = x7tb;
			trackBars[8] = x8tb;
			trackBars[9] = x9tb;
			trackBars[10] = x10tb;
			trackBars[Channels] = xNtb;
			// Default limits until the laser reports its own.
			for(int c = 1; c <= Channels; c++)
			{
				minDacSettings[c] = 0;
				maxDacSettings[c] = 100;
			}
			iMonacoBaseGuiForm = monacoBaseGuiForm;
			// Fills the header readouts once here. NewDataHandler refreshes them later.
			sLaserType.Text = monacoBaseGuiForm.FormattedLaserType();
			sBaud.Text = monacoBaseGuiForm.FormattedBaudRate();
			laserTemper.Text = "";
			chassisTemper.Text = "";
			// Seeds the readouts and burst parameters from values already logged, so the controls
			// are set before the first new data arrives.
			for(LinkedListNode<LogData> e = iMonacoBaseGuiForm.dataLogger.paramsList.First;
					e != null; e = e.Next)
			{
				string param = e.Value.param;
				// Each logged entry is matched against a fixed parameter key. Entries whose
				// dataValid is false leave the -1 default in place.
				if(param == s.aqd(29945))
				{
					if(e.Value.dataValid)
						laserTemper.Text = e.Value.data.ToString(s.aqd(29891)) + s.aqd(29888);
				}
				else if(param == s.aqd(29924))
				{
					if(e.Value.dataValid)
						chassisTemper.Text = e.Value.data.ToString(s.aqd(29891)) + s.aqd(29888);
				}
				else if(param == s.aqd(29933))
				{
					if(e.Value.dataValid)
						idTrainLength = (int)e.Value.data;
				}
				else if(param == s.aqd(29928))
				{
					if(e.Value.dataValid)
						idPulses = (int)e.Value.data;
				}
				else if(param == s.aqd(29907))
				{
					if(e.Value.dataValid)
						idLength = (int)e.Value.data;
				}
				else if(param == s.aqd(29913))
				{
					if(e.Value.dataValid)
						idUnusedLevel = e.Value.data;
				}
			}
			// Locks the channels outside the burst before the form is shown.
			EnableControls();
		}

		private void PowerScalingForm_Shown(object sender, System.EventArgs e)
		{
			// Runs first so that reportedDacSettings holds the live levels before
			// UpdateTargetDacSettings compares the stored shape against them.
			Update();
			if(readFromLaser)
			{
				// A false result means the stored shape differs from the live levels. The user
				// then chooses whether the targets follow the stored shape.
				if(!UpdateTargetDacSettings())
				{
					if(MessageBox.Show(this, s.aqd(29902), s.aqd(30123),
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
							DialogResult.Yes)
					{
						for(int c = 1; c <= Channels; c++)
						{
							// Adopting the stored shape changes only the targets. The worker then
							// writes the difference to the laser in steps.
							targetDacSettings[c] = actualDacSettings[c];
							UpdateNUDs(c, actualDacSettings[c]);
						}
					}
				}
			}
			for(int c = 1; c <= Channels; c++)
			{
				// Setting these values raises the limit handlers, which narrow each target box's
				// range and can enable Save. The unsaved flag is cleared again below.
				minNUDs[c].Value = (decimal)Math.Round(minDacSettings[c], 0);
				maxNUDs[c].Value = (decimal)Math.Round(maxDacSettings[c], 0);
			}
			// The worker is started only when it has something to read or write. Otherwise the
			// form acts as a plain editor whose values the caller collects.
			if(readFromLaser || writeToLaser)
			{
				// Worker loops until iKeepWorking is cleared and then closes the form itself.
				workerThread = new Thread(new ThreadStart(Worker));
				workerThread.Name = s.aqd(30110);
				iExpressingInterest = true;
				workerThread.Start();
			}
			else
			{
				buttonSaveToLaser.Text = s.aqd(30088);
				buttonOK.Text = s.aqd(30197);
			}
			// Reading from the laser fires value-changed events, so this clears the unsaved flag
			// they set.
			buttonSaveToLaser.Enabled = false;
			// Subscribes last, so new data arriving before this point cannot request a refresh.
			newDataCallback = new DataLogger.NewDataDelegate(NewDataHandler);
			iMonacoBaseGuiForm.dataLogger.newDataEvent += newDataCallback;
		}
		
		/// <summary>
		/// The Save button's enabled state is the only record of unsaved edits.
		/// </summary>
		public bool Unsaved { get { return buttonSaveToLaser.Enabled; } }
		
		/// <summary>
		/// Lets the caller save pending edits. It returns OK without a prompt when nothing is
		/// unsaved, and otherwise runs the save with a null sender, so the prompt offers Yes, No
		/// and Cancel.
		/// </summary>
		public DialogResult Save()
		{
			if(!Unsaved)
				return DialogResult.OK;
			SaveToLaser_Click(null, null);
			// No means discard, so the edits are dropped without writing.
			if(iDialogResult == DialogResult.No)
				buttonSaveToLaser.Enabled = false;
			return iDialogResult;
		}

		/// <summary>
		/// Initialises the target settings: from the laser when readFromLaser
		/// is true, otherwise from the current target values.
		/// </summary>
		void Update()
		{
			// Stops the value-changed handlers from treating these programmatic updates as user
			// edits.
			iUpdatingControls = true;
			if(readFromLaser)
			{
				// Read DAC values from laser
				for(int c = 1; c <= Channels; c++)
				{
					float f;
					// The key is a fixed prefix followed by the channel number. For example,
					// channel 3 is queried with the prefix and "3".
					if(iMonacoBaseGuiForm.dataLogger.iSerial.GetParam
					   (s.aqd(30206) + c.ToString(), out f))
					{
						reportedDacSettings[c] = f;
						targetDacSettings[c] = f;
						UpdateNUDs(c, f);
					}
					else
					{
						MessageBox.Show(this, s.aqd(30183), s.aqd(30173),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						// Stops at the first failed read, so later channels keep their previous
						// values.
						break;
					}
				}
			}
			else
			{
				for(int c = 1; c <= Channels; c++)
				{
					// Making live, stored and target equal leaves the worker nothing to write, and
					// Revert restores the caller's values.
					reportedDacSettings[c] = targetDacSettings[c];
					actualDacSettings[c] = targetDacSettings[c];
					UpdateNUDs(c, targetDacSettings[c]);
				}
			}
			iUpdatingControls = false;
		}

		/// <summary>
		/// Reads the stored burst shape and its limits from the laser.
		/// Returns false if the stored shape differs from the current settings.
		/// </summary>
		bool UpdateTargetDacSettings()
		{
			// Stays false when any of the three header reads fails. The method then returns true,
			// with every channel of actualDacSettings left at -1.
			bool mismatch = false;
			iUpdatingControls = true;
			// -1 marks channels that were not read. UndoChangesEvent skips them.
			for(int c = 1; c <= Channels; c++)
				actualDacSettings[c] = -1f;
			int sp, sm;
			string sv;
			// sp, sm and sv are read first because every shape and limit query is built from them.
			// sm is also the number of channels in the stored shape.
			if(iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(s.aqd(30154), out sp) &&
			   iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(s.aqd(30002), out sm) &&
			   iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(s.aqd(29991), out sv))
			{
				// The shape, minimum and maximum queries differ only in their final fixed part.
				string query = s.aqd(29998) + sp.ToString() + s.aqd(29973) +
						sm.ToString() + s.aqd(29973) + sv + s.aqd(29971);
				string reply;
				// A reply that begins with a fixed marker is treated as a refusal and is not
				// parsed.
				if(iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(query, out reply) &&
				   !reply.StartsWith(s.aqd(29980)))
				{
					// The reply is one hex word per channel, separated by '-'. A reply with fewer
					// than Channels fields is ignored, so the channels stay at -1.
					string[] values = reply.Split(new char[] { '-' });
					if(values.Length >= Channels)
					{
						// headPcbaMajor is compared with a fixed string as text, not as a number.
						bool newHead = iMonacoBaseGuiForm.headPcbaMajor.CompareTo(s.aqd(29958)) >= 0;
						for(int c = 1; c <= Channels; c++)
						{
							int dac;
							// Channels beyond sm are outside the stored shape and count as the
							// unused level rather than the parsed value.
							if(c > sm && idUnusedLevel >= 0)
								actualDacSettings[c] = idUnusedLevel;
							else if(int.TryParse(values[c - 1], NumberStyles.HexNumber,
									CultureInfo.InvariantCulture, out dac))
								actualDacSettings[c] = dac / 655.35f;
							// Compared at two decimals because the hex round trip loses precision
							// beyond that.
							if((float)Math.Round(actualDacSettings[c], 2) !=
							   (float)Math.Round(reportedDacSettings[c], 2))
							{
								// With a newer head, the first channel after the burst may read 0
								// and the second may read half the unused level without counting
								// as a mismatch.
								if(newHead && c == sm + 1 && reportedDacSettings[c] == 0f)
									actualDacSettings[c] = 0f;
								else if(newHead && c == sm + 2 &&
										reportedDacSettings[c] == idUnusedLevel / 2f)
									actualDacSettings[c] = idUnusedLevel / 2f;
								else
									mismatch = true;
							}
						}
					}
				}
				// Same query form, now for the minimum limits.
				query = s.aqd(29998) + sp.ToString() + s.aqd(29973) +
						sm.ToString() + s.aqd(29973) + sv + s.aqd(29955);
				// A refused or short reply leaves the previous minimum limits untouched.
				if(iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(query, out reply) &&
				   !reply.StartsWith(s.aqd(29980)))
				{
					string[] values = reply.Split(new char[] { '-' });
					if(values.Length >= Channels)
					{
						for(int c = 1; c <= Channels; c++)
						{
							int dac;
							if(int.TryParse(values[c - 1], NumberStyles.HexNumber,
									CultureInfo.InvariantCulture, out dac))
								minDacSettings[c] = dac / 655.35f;
						}
					}
				}
				// Same query form, now for the maximum limits.
				query = s.aqd(29998) + sp.ToString() + s.aqd(29973) +
						sm.ToString() + s.aqd(29973) + sv + s.aqd(29961);
				// A refused or short reply leaves the previous maximum limits untouched.
				if(iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(query, out reply) &&
				   !reply.StartsWith(s.aqd(29980)))
				{
					string[] values = reply.Split(new char[] { '-' });
					if(values.Length >= Channels)
					{
						for(int c = 1; c <= Channels; c++)
						{
							int dac;
							if(int.TryParse(values[c - 1], NumberStyles.HexNumber,
									CultureInfo.InvariantCulture, out dac))
								maxDacSettings[c] = dac / 655.35f;
						}
					}
				}
			}
			// The limit controls are updated through Invoke, because the worker also calls this
			// method.
			UpdateDisplayedDacValues();
			iUpdatingControls = false;
			// True means every compared channel matched, or was excused by the newer-head rules.
			return !mismatch;
		}

		private void UpdateDisplayedDacValues()
		{
			// Returns early once the form is disposed, so a late call from the worker does not
			// touch destroyed controls.
			if(IsDisposed)
				return;
			// Invoke blocks the worker until the GUI thread has updated the controls.
			if(InvokeRequired)
				Invoke(new EmptyDelegate(UpdateDisplayedDacValues));
			else
			{
				for(int c = 1; c <= Channels; c++)
				{
					decimal temp = (decimal)Math.Round(minDacSettings[c], 0);
					decimal temp2 = (decimal)Math.Round(maxDacSettings[c], 0);
					minNUDs[c].Value = temp;
					maxNUDs[c].Value = temp2;
				}
				// Runs again because the new limits and any changed pulse data affect which
				// channels are enabled.
				EnableControls();
			}
		}

		/// <summary>
		/// Returns true only when the value was shown. The worker adopts a polled reading only in
		/// that case.
		/// </summary>
		bool UpdateNUDs(int n, float f)
		{
			if(IsDisposed)
				return false;
			if(InvokeRequired)
				return (bool)Invoke(new UpdateNUDsDelegate(UpdateNUDs), n, f);
			else
			{
				// The box takes two decimals and the trackbar a whole number. For example, 37.456
				// shows as 37.46 and 37.
				decimal decDac = (decimal)Math.Round(f, 2);
				int intDac = (int)Math.Round(f, 0);
				// Rejects values outside the control ranges, which would throw on assignment, so a
				// garbled reading leaves the display unchanged.
				if(decDac <= targetNUDs[n].Maximum &&
						decDac >= targetNUDs[n].Minimum &&
						intDac <= trackBars[n].Maximum &&
						intDac >= trackBars[n].Minimum) 
				// Check data arrived intact before updating DAC settings
				{
					// Suppresses the value-changed handlers, so a displayed reading is not treated
					// as a user edit or sent back to the laser.
					iUpdatingControls = true;
					targetNUDs[n].Value = decDac;
					trackBars[n].Value = intDac;
					iUpdatingControls = false;
					return true;
				}
				else
					return false;
			}
		}
		
		/// <summary>
		/// Decides how many channels are editable and enables controls 1 to pulses, disabling the
		/// rest. It is called from the constructor, after limits are read and after new pulse data
		/// arrives.
		/// </summary>
		void EnableControls()
		{
			if(readFromLaser)
			{
				// The pulse count is reported scaled by 20. For example, 100 becomes 5 channels.
				int expectedPulses = (int)Math.Round(idPulses / 20.0, 0);
				// A reported train length of 1 or less gives a single pulse, whatever the pulse
				// count.
				if(idTrainLength <= 1)
					pulses = 1;
				else
					pulses = expectedPulses;
				// Warns only once for each new idPulses value, and only when the burst length
				// disagrees with it.
				if(idPulses != -1 && idPulses != idPulsesChecked)
				{
					// Compares the scaled pulse count with the reported burst length. For example,
					// idPulses 100 against idLength 4 gives 5 against 4, which triggers the
					// warning.
					if(idLength != -1 && expectedPulses != idLength)
						MessageBox.Show(s.aqd(30079), s.aqd(30362),
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					idPulsesChecked = idPulses;
				}
			}
			// Disable settings in channels above pulses
			if(pulses > Channels)
				pulses = Channels;
			// A single pulse has no shape to edit, so every channel is locked.
			if(pulses == 1)
				pulses = 0;
			int j;
			// Channels 1 to pulses are editable. With pulses 0, this loop does not run and the
			// next loop disables all channels.
			for(j = 1; j <= pulses; j++)
			{
				trackBars[j].Enabled = true;
				maxNUDs[j].Enabled = true;
				minNUDs[j].Enabled = true;
				targetNUDs[j].Enabled = true;
			}
			for(j = pulses + 1; j <= Channels; j++)
			{
				trackBars[j].Enabled = false;
				maxNUDs[j].Enabled = false;
				minNUDs[j].Enabled = false;
				targetNUDs[j].Enabled = false;
			}
		}
		
		/// <summary>
		/// Runs on its own thread, and every control update it makes goes through Invoke. Each wake
		/// does read and write passes until nothing changes, a write fails or the form is closing.
		/// </summary>
		void Worker()
		{
			while(iKeepWorking)
			{
				// Wakes on an edit or a refresh request, or every 2 seconds to poll the laser.
				workerEvent.WaitOne(2000);
				bool changeMade = false;
				bool writeError = false;
				string reportWriteErr = "";
				// Repeats until every channel reaches its target, because each pass moves a
				// channel by at most GangwayLevel.
				do
				{
					changeMade = false;
					if(iRefreshRequested)
					{
						iRefreshRequested = false;
						// The rereading runs here so that its serial queries stay on the worker
						// thread.
						UpdateTargetDacSettings();
					}
					if(writeToLaser)
					{
						for(int c = 1; c <= Channels; c++)
						{
							// Exact float comparison. Any difference left over from stepping
							// starts another write.
							if(targetDacSettings[c] != reportedDacSettings[c])
							{
								changeMade = true;
								float newDacValue = targetDacSettings[c];
								// For example, moving from 90 to a target of 10 writes 75, 60, 45,
								// 30, 15 and then 10, one step per pass.
								if(newDacValue > reportedDacSettings[c] + GangwayLevel)
									newDacValue = reportedDacSettings[c] + GangwayLevel;
								else if(newDacValue < reportedDacSettings[c] - GangwayLevel)
									newDacValue = reportedDacSettings[c] - GangwayLevel;
								string response;
								// The command is a fixed prefix, the channel number, a separator
								// and the value. It succeeds only when the transaction returns
								// true and the response is empty.
								if(iMonacoBaseGuiForm.dataLogger.iSerial.Transaction
								   (s.aqd(30350) + c.ToString() + s.aqd(30344) +
								    newDacValue.ToString(), out response) &&
								    response == "")
								{
									// Command sent successfully
									reportedDacSettings[c] = newDacValue;
								}
								else
								{
									// Send command failed
									targetDacSettings[c] = reportedDacSettings[c];
									UpdateNUDs(c, reportedDacSettings[c]);
									writeError = true;
									// Only the response from the last failing channel is kept for
									// the report.
									reportWriteErr = response;
								} 
							}
						}
					}	
					
					// Polls only when nothing was written this pass. A laser value is taken only
					// for a channel with no pending user target, so edits are never overwritten by
					// readings.
					if(readFromLaser && !changeMade)
					{
						for(int c = 1; c <= Channels; c++)
						{
							float readDac;
							// Read DAC values from laser
							if(iMonacoBaseGuiForm.dataLogger.iSerial.GetParam
							   (s.aqd(30454) + c.ToString(), out readDac) &&
							   readDac != reportedDacSettings[c] &&
							   targetDacSettings[c] == reportedDacSettings[c] &&
							   UpdateNUDs(c, readDac))
							{
								reportedDacSettings[c] = readDac;
								targetDacSettings[c] = readDac;
							}
						}
					}
				}
				while(changeMade && iKeepWorking && !writeError);
				// Shows one error report for each wake, after the passes have stopped.
				if(writeError)
					UpdateDisplayedValues(reportWriteErr);
			}
			// Cleared before Close, so the closing handler no longer cancels and waits for this
			// thread.
			iExpressingInterest = false;
			// BeginInvoke queues Close without blocking, so the worker can finish even while the
			// GUI thread is busy.
			if(!IsDisposed)
				BeginInvoke(new EmptyDelegate(Close));
		}

		/// <summary>
		/// Reports a failed write to the laser, on the GUI thread.
		/// </summary>
		/// <param name="error">This should be the error message, if any, from
		/// whichever iSerial.Transaction method was used.</param>
		private void UpdateDisplayedValues(string error)
		{
			// Skips the report once the form is disposed, so the worker does not show a message
			// box against a destroyed window.
			if(IsDisposed)
				return;
			if(InvokeRequired)
				Invoke(new ErrorReportDelegate(UpdateDisplayedValues), error);
			else
			{
				MessageBox.Show(this, s.aqd(30463) + error, s.aqd(30414),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Check if any of the new log data is interesting
		/// </summary>
		private void NewDataHandler(LogDataList e)
		{
			// Returns early once the form is disposed, so a late logger event does not touch
			// destroyed controls.
			if(IsDisposed)
				return;
			if(InvokeRequired)
			{
				// Marshals the whole batch to the GUI thread. The re-entered call then passes the
				// InvokeRequired test and processes the batch there.
				DataLogger.NewDataDelegate callback =
					new DataLogger.NewDataDelegate(NewDataHandler);
				Invoke(callback, e);
				return;
			}
			// A null batch does nothing and leaves iFirstData set.
			if(e == null)
				return;
			if(IsDisposed)
				return;
			bool needEnableControls = false;
			bool isNewRefreshInfo = false;
			for(LinkedListNode<LogData> log = e.First;
					log != null; log = log.Next)
			{
				// Only fresh, non-assumed entries are handled. A direct serial connection or the
				// first batch takes everything.
				if(((log.Value.timeStamp >= e.timeStamp ||
				     log.Value.param.StartsWith(s.aqd(30267))) &&
				    !log.Value.assumedValue) ||
				   iMonacoBaseGuiForm.dataLogger.connectionMode ==
						DataLogger.ConnectionModes.SerialDirect ||
				   iFirstData)
				{
					string param = log.Value.param;
					// These two parameters carry no value here. They only ask for the enabled
					// channels to be recomputed and the stored shape to be reread.
					if(param == s.aqd(30247) || param == s.aqd(30240))
					{
						isNewRefreshInfo = true;
						needEnableControls = true;
					}
					else if(param == s.aqd(30248))
					{
						// A burst-length change triggers a reread even when its value is invalid.
						isNewRefreshInfo = true;
						if(log.Value.dataValid)
							idLength = (int)log.Value.data;
					}
					else if(param == s.aqd(30238))
					{
						if(log.Value.dataValid)
							laserTemper.Text = log.Value.data.ToString(s.aqd(30326)) + s.aqd(30323);
					}
					else if(param == s.aqd(30233))
					{
						if(log.Value.dataValid)
							chassisTemper.Text = log.Value.data.ToString(s.aqd(30326)) + s.aqd(30323);
					}
					else if(param == s.aqd(30210))
					{
						sLaserType.Text = iMonacoBaseGuiForm.FormattedLaserType();
					}
					else if(param == s.aqd(30208))
					{
						if(log.Value.dataValid)
						{
							// Train length and pulse count both feed into EnableControls, which
							// runs once after the loop however many of them arrived.
							idTrainLength = (int)log.Value.data;
							needEnableControls = true;
						}
					}
					else if(param == s.aqd(30219))
					{
						if(log.Value.dataValid)
						{
							idPulses = (int)log.Value.data;
							needEnableControls = true;
						}
					}
				}
			}
			// Runs once after the batch, so the pulse warning compares the complete new values.
			if(needEnableControls)
				EnableControls();
			// A refresh is requested only when reading from the laser. Otherwise the form keeps
			// the caller's values.
			if(isNewRefreshInfo && readFromLaser)
			{
				sBaud.Text = iMonacoBaseGuiForm.FormattedBaudRate();
				// The worker rereads the stored shape itself, keeping serial traffic off the GUI
				// thread.
				iRefreshRequested = true;
				workerEvent.Set();
			}
			// Later batches are filtered by the timestamp test above.
			iFirstData = false;
		}

		// Alterations to the scaling factors are handled through the
		// controls' "scroll" and "value changed" events. These flow on
		// to the DacSettings array and to the enable states of the
		// Save and Undo buttons, then we set workerEvent so as to notify
		// any worker thread that something's to do.
		private void ValueChangedEvent(object sender, System.EventArgs e)
		{
			// Prevent infinite loop of oscillating events
			if(iUpdatingControls)
				return;
			// Set while the trackbar and target box are synced, so their change events do not echo
			// back here.
			iUpdatingControls = true;
			// Find which channel has changed
			int channel;
			// The loop leaves channel set to the trackbar that raised the event.
			for(channel = 1; channel <= Channels; channel++)
				if(sender == trackBars[channel])
					break;
			// At least one enabled channel must stay at 100. A move that breaks this is undone by
			// snapping the channel back to 100.
			targetNUDs[channel].Value = Math.Max(targetNUDs[channel].Minimum,
					Math.Min(targetNUDs[channel].Maximum, (decimal)trackBars[channel].Value));
			// IsRangeSettingValid shows its own error box when it fails, so one invalid move shows
			// a message once.
			if(IsRangeSettingValid())
			{
				// Limits are rounded to whole numbers for the trackbar. For example, a maximum of
				// 80.4 clamps the trackbar at 80, while the target takes 80.4.
				int maxDac = (int)Math.Round(maxNUDs[channel].Value, 0);
				int minDac = (int)Math.Round(minNUDs[channel].Value, 0);
				decimal newDac = (decimal)trackBars[channel].Value;  
				// The trackbar is clamped to the integer limits, but the target takes the exact
				// limit value.
				if(trackBars[channel].Value > maxDac)
				{
					trackBars[channel].Value = maxDac;
					newDac = maxNUDs[channel].Value;
				}
				else if(trackBars[channel].Value < minDac)
				{
					trackBars[channel].Value = minDac;
					newDac = minNUDs[channel].Value;
				}
				targetNUDs[channel].Value = newDac;
				// The worker picks up this new target after workerEvent is set.
				targetDacSettings[channel] = (float)newDac;
				// Note changes not yet sent to laser
				workerEvent.Set();
				buttonSaveToLaser.Enabled = true;
			}
			else if(trackBars[channel].Maximum >= 100 &&
					targetNUDs[channel].Maximum >= 100)
			{
				// Snaps back to 100 only when both controls allow 100. Otherwise the rejected move
				// stays displayed and the target array is left unchanged.
				trackBars[channel].Value = 100;
				targetNUDs[channel].Value = 100;
			}
			iUpdatingControls = false;
		}
		
		private void TargetLimitEvent(object sender, System.EventArgs e)
		{
			// Prevent infinite loop of oscillating events
			if(iUpdatingControls)
				return;
			iUpdatingControls = true;
			// Find which channel has changed
			int channel;
			for(channel = 1; channel <= Channels; channel++)
				if(sender == targetNUDs[channel])
					break;
			// Same 100 rule as for the trackbar. An invalid change snaps the target to its
			// maximum.
			if(IsRangeSettingValid())
			{		
				// The cast truncates, so a target of 37.46 puts the trackbar at 37.
				trackBars[channel].Value =
						(int)targetNUDs[channel].Value;
				// The target array keeps the box's two-decimal value, not the trackbar's whole
				// number.
				targetDacSettings[channel] =
						(float)targetNUDs[channel].Value;
				// Note changes not yet sent to laser
				workerEvent.Set();
				buttonSaveToLaser.Enabled = true;
			}
			else
			{
				// An invalid edit moves both the box and the trackbar to the box's maximum.
				trackBars[channel].Value =
						(int)targetNUDs[channel].Maximum;
				targetNUDs[channel].Value =
						targetNUDs[channel].Maximum;
			}
			iUpdatingControls = false;
		}
		
		/// <summary>
		/// Has no early return on iUpdatingControls, so programmatic limit changes also narrow the
		/// target range. For example, setting the maximum to 60 while the target is 75 moves the
		/// target to 60.
		/// </summary>
		private void MaxLimitChangedEvent(object sender, System.EventArgs e)
		{
			int channel;
			for(channel = 1; channel <= Channels; channel++)
				if(sender == maxNUDs[channel])
					break;
			// The target's Minimum, Value and Maximum are adjusted in this order so that Minimum
			// <= Value <= Maximum holds after each step.
			if(targetNUDs[channel].Minimum > maxNUDs[channel].Value)
				targetNUDs[channel].Minimum =
						maxNUDs[channel].Value;
			if(targetNUDs[channel].Value > maxNUDs[channel].Value)
				targetNUDs[channel].Value = maxNUDs[channel].Value;
			targetNUDs[channel].Maximum = maxNUDs[channel].Value;
		
			// Only a user change marks the form unsaved.
			if(!iUpdatingControls)
				buttonSaveToLaser.Enabled = true;		
		}
		
		/// <summary>
		/// The matching minimum handler. For example, raising the minimum to 30 while the target is
		/// 20 moves the target to 30.
		/// </summary>
		private void MinLimitChangedEvent(object sender, System.EventArgs e)
		{
			int channel;
			for(channel = 1; channel <= Channels; channel++)
				if(sender == minNUDs[channel])
					break;
			// Mirror of the maximum handler, so the target range never inverts.
			if(targetNUDs[channel].Maximum < minNUDs[channel].Value)
				targetNUDs[channel].Maximum =
						minNUDs[channel].Value;
			if(targetNUDs[channel].Value < minNUDs[channel].Value)
				targetNUDs[channel].Value = minNUDs[channel].Value;
			targetNUDs[channel].Minimum = minNUDs[channel].Value;
			
			// Unlike the maximum handler, a minimum change counts as unsaved only when reading
			// from the laser.
			if(!iUpdatingControls && readFromLaser)
				buttonSaveToLaser.Enabled = true;		
		}
		
		/// <summary>
		/// Restores the targets and limits last read from or saved to the laser. Revert sends
		/// nothing itself, but the worker moves the laser back when the targets change.
		/// </summary>
		private void UndoChangesEvent(object sender, System.EventArgs e)
		{
			for(int c = 1; c <= Channels; c++)
			{
				// The target is left unchanged for channels that could not be read.
				if(actualDacSettings[c] != -1f)
					targetDacSettings[c] = actualDacSettings[c];
				// A channel marked -1 falls below the trackbar's range, so UpdateNUDs rejects it
				// and the display keeps its current value.
				UpdateNUDs(c, actualDacSettings[c]);
				// Setting the limit boxes fires the limit handlers, which can enable Save. The
				// flag is cleared on the next line.
				minNUDs[c].Value = (decimal)Math.Round(minDacSettings[c], 0);
				maxNUDs[c].Value = (decimal)Math.Round(maxDacSettings[c], 0);
			}
			buttonSaveToLaser.Enabled = false;
		}
		
		/// <summary>
		/// Cancel is the result unless a later save prompt sets it. Close runs the closing handler,
		/// which prompts about unsaved edits.
		/// </summary>
		private void OKEvent(object sender, System.EventArgs e)
		{
			iDialogResult = DialogResult.Cancel;
			Close();
		}
		
		private void PowerScalingForm_Closing(object sender,
				System.Windows.Forms.FormClosingEventArgs e)
		{
			bool done = true;
			if(buttonSaveToLaser.Enabled) // Unsaved changes
			{
				// Prompt whether to save changes
				DialogResult result = MessageBox.Show(this,
						"Save changes to Burst Pulse Shape before closing?",
						"Unsaved Changes",
						MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Question);
				// Save clears the button only on success, so a failed save keeps the form open.
				if(result == DialogResult.Yes)
				{
					SaveToLaser_Click(null, null);
					// The form closes only when the save cleared the Save button. A cancelled,
					// refused or failed save keeps it open.
					done = !buttonSaveToLaser.Enabled;
				}
				else if(result == DialogResult.Cancel)
					done = false;
			}
			if(done)
			{
				// While the worker runs, the close is cancelled and the worker is told to stop. It
				// calls Close again, and with the button disabled the prompt does not repeat.
				if(iExpressingInterest)
				{
					// These three steps stop the worker without a second prompt. The worker then
					// closes the form once its loop has ended.
					iKeepWorking = false;
					workerEvent.Set();
					buttonSaveToLaser.Enabled = false;
					e.Cancel = true;
				}
				else
					DialogResult = iDialogResult;
			}
			else
				e.Cancel = true;
				
			// Unsubscribes only once the close actually proceeds.
			if(!e.Cancel)
			{
				// Removes the exact delegate added in Shown.
				iMonacoBaseGuiForm.dataLogger.newDataEvent -= newDataCallback;
				newDataCallback = null;
			}
		}

		/// <summary>
		/// A second stop signal for the worker, for the case where the form closed without going
		/// through the cancelled close.
		/// </summary>
		private void PowerScalingForm_Closed(object sender,
				System.Windows.Forms.FormClosedEventArgs e)
		{
			iKeepWorking = false;
			workerEvent.Set();
			// Removing a handler that is no longer subscribed has no effect.
			iMonacoBaseGuiForm.dataLogger.newDataEvent -= NewDataHandler;
		}
		
		/// <summary>
		/// Writes the minimum limits, the maximum limits and the shape as three transactions after
		/// a confirmation prompt. A modal form only returns the values to its caller.
		/// </summary>
		private void SaveToLaser_Click(object sender, System.EventArgs e)
		{
			// Nothing is saved while no enabled channel is at 100.
			if(!IsRangeSettingValid())
				return;
			for(int c = 1; c <= Channels; c++)
			{
				// The limits are saved as whole numbers, rounded from the box values.
				minDacSettings[c] =
						(float)Math.Round(minNUDs[c].Value, 0);
				maxDacSettings[c] =
						(float)Math.Round(maxNUDs[c].Value, 0);
			}
			// A modal caller gets the limits through the public arrays and does the writing
			// itself.
			if(Modal)
			{
				iDialogResult = DialogResult.OK;
				buttonSaveToLaser.Enabled = false;
				Close();
				return;
			}
			int sp, sm;
			string sv;
			// sp, sm and sv are read again at save time, so the prompt and the commands use the
			// laser's current values.
			if(!iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(s.aqd(30274), out sp) ||
			   !iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(s.aqd(30282), out sm) ||
			   !iMonacoBaseGuiForm.dataLogger.iSerial.GetParam(s.aqd(30655), out sv))
			{
				// Did not receive all parameters to put
				// into prompt so display error message
				MessageBox.Show(this, s.aqd(29090), s.aqd(30507),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			string prompt;
			MessageBoxButtons buttons;
			// A null sender means the call came from Save or from closing, where No offers to
			// discard.
			if(sender != null)
			{
				prompt = s.aqd(30630);
				buttons = MessageBoxButtons.OKCancel;
			}
			else
			{
				prompt = s.aqd(30594);
				buttons = MessageBoxButtons.YesNoCancel;
			}
			// The prompt names sp and sm, and adds sv only when sv is not empty.
			prompt = prompt + sp.ToString() + s.aqd(30697) + sm.ToString() + s.aqd(30686);
			if(sv != "")
				prompt = prompt + s.aqd(30662) + sv + s.aqd(30666);
			if(sender != null)
				prompt += s.aqd(30664);
			else
				prompt += s.aqd(30509);
			// In the OKCancel form, only OK continues. In the YesNoCancel form, only Yes
			// continues, and Save treats No as discard.
			iDialogResult = MessageBox.Show(this, prompt, s.aqd(30507),
					buttons, MessageBoxIcon.Question);
			// Cancel or No leaves the edits unsaved.
			if(iDialogResult != DialogResult.OK && iDialogResult != DialogResult.Yes)
				return;

			// The minimum, maximum and shape are written in that order. A failure stops the
			// sequence, so the earlier parts may already be stored.
			string commandPrefix = s.aqd(30488) + sp.ToString() + s.aqd(30464) +
					sm.ToString() + s.aqd(30464) + sv;
			// Each list holds one word per channel, from channel 1 to Channels.
			string command = commandPrefix + s.aqd(30478) + targetDacSettingsString(minDacSettings);
			string response;
			if(!iMonacoBaseGuiForm.dataLogger.iSerial.Transaction(command, out response))
			{
				MessageBox.Show(this, s.aqd(28763), s.aqd(30507),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(response != "")
			{
				// Did not accept new min dac values
				MessageBox.Show(this, s.aqd(28702) + response, s.aqd(30507),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			command = commandPrefix + s.aqd(30579) + targetDacSettingsString(maxDacSettings);
			if(!iMonacoBaseGuiForm.dataLogger.iSerial.Transaction(command, out response))
			{
				MessageBox.Show(this, s.aqd(28727), s.aqd(30507),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(response != "")
			{
				// Did not accept new max dac values
				MessageBox.Show(this, s.aqd(28810) + response, s.aqd(30507),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// For the stored shape, unused channels are temporarily set to 100, then put back to
			// the unused level for the live state.
			if(idUnusedLevel >= 0)
			{
				// With pulses at 0, for a single pulse, this loop covers every channel.
				for(int c = pulses + 1; c <= Channels; c++)
					reportedDacSettings[c] = 100f;
				// The shape is written from reportedDacSettings, the last values the worker wrote
				// or read, not from the targets.
				command = commandPrefix + s.aqd(30584) + targetDacSettingsString(reportedDacSettings);
				for(int c = pulses + 1; c <= Channels; c++)
					reportedDacSettings[c] = idUnusedLevel;
			}
			else
				command = commandPrefix + s.aqd(30584) + targetDacSettingsString(reportedDacSettings);
			if(!iMonacoBaseGuiForm.dataLogger.iSerial.Transaction(command, out response))
			{
				MessageBox.Show(this, s.aqd(28832), s.aqd(30507),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(response != "")
			{
				// Did not accept new dac values
				MessageBox.Show(this, s.aqd(30560) + response, s.aqd(30507),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// What was saved becomes the new baseline for Revert and the mismatch check.
			for(int c = 1; c <= Channels; c++)
				actualDacSettings[c] = reportedDacSettings[c];
			// Only when reading from the laser does a successful save clear the unsaved flag.
			if(readFromLaser)
				buttonSaveToLaser.Enabled = false;
		}
		
		/// <summary>
		/// At least one enabled channel must be set to 100%.
		/// </summary>
		bool IsRangeSettingValid()
		{
			// Disabled channels do not count towards the 100 rule.
			bool isValid = false;
			// Exact decimal comparison. A target of 99.99 does not satisfy the rule.
			for(int i = 1; i <= Channels; i++)
				if(targetNUDs[i].Enabled)
					if(targetNUDs[i].Value == 100)
					{
						isValid = true;
						break;
					}
			// The error box appears on every failed check, including checks made from the
			// value-changed handlers.
			if(!isValid)
				MessageBox.Show(this, s.aqd(29068), s.aqd(29141),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			return isValid;
		}
		
		/// <summary>
		/// Turns settings[1] to settings[Channels] into formatted words joined by '-', then appends
		/// a fixed suffix. Index 0 is skipped.
		/// </summary>
		string targetDacSettingsString(float[] settings)
		{
			StringBuilder sb = new StringBuilder();
			for(int i = 1; i <= Channels; i++)
			{
				// Rounds to two decimals before scaling, so a displayed value always gives the
				// same word. For example, 50.00 * 655.35 = 32767.5, which rounds to 32768.
				int dac = (int)Math.Round((float)Math.Round(settings[i], 2) *
						655.35f, 0);
				// The format string comes from s.aqd, as do the suffix and the command parts.
				sb.Append(dac.ToString(s.aqd(29122)));
				if(i < Channels)
					sb.Append('-');
			}
			sb.Append(s.aqd(29135));
			return sb.ToString();
		}


		/// <summary>
		/// Disposes the designer components. The worker thread and workerEvent are not touched
		/// here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.x1tb = new System.Windows.Forms.TrackBar();
			this.pssIndex1 = new System.Windows.Forms.Label();
			this.x2tb = new System.Windows.Forms.TrackBar();
			this.pssIndex2 = new System.Windows.Forms.Label();
			this.x3tb = new System.Windows.Forms.TrackBar();
			this.pssIndex3 = new System.Windows.Forms.Label();
			this.x4tb = new System.Windows.Forms.TrackBar();
			this.pssIndex4 = new System.Windows.Forms.Label();
			this.x5tb = new System.Windows.Forms.TrackBar();
			this.pssIndex5 = new System.Windows.Forms.Label();
			this.x6tb = new System.Windows.Forms.TrackBar();
			this.pssIndex6 = new System.Windows.Forms.Label();
			this.x7tb = new System.Windows.Forms.TrackBar();
			this.pssIndex7 = new System.Windows.Forms.Label();
			this.x8tb = new System.Windows.Forms.TrackBar();
			this.pssIndex8 = new System.Windows.Forms.Label();
			this.x9tb = new System.Windows.Forms.TrackBar();
			this.pssIndex9 = new System.Windows.Forms.Label();
			this.x10tb = new System.Windows.Forms.TrackBar();
			this.pssIndex10 = new System.Windows.Forms.Label();
			this.xNtb = new System.Windows.Forms.TrackBar();
			this.pssIndex11 = new System.Windows.Forms.Label();
			this.label_Baud = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonUndo = new System.Windows.Forms.Button();
			this.buttonSaveToLaser = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label_Max = new System.Windows.Forms.Label();
			this.label_Target = new System.Windows.Forms.Label();
			this.label_Min = new System.Windows.Forms.Label();
			this.z1 = new DraveLia.MyNumericUpDown();
			this.z2 = new DraveLia.MyNumericUpDown();
			this.z3 = new DraveLia.MyNumericUpDown();
			this.z4 = new DraveLia.MyNumericUpDown();
			this.z5 = new DraveLia.MyNumericUpDown();
			this.z6 = new DraveLia.MyNumericUpDown();
			this.z7 = new DraveLia.MyNumericUpDown();
			this.z8 = new DraveLia.MyNumericUpDown();
			this.z9 = new DraveLia.MyNumericUpDown();
			this.z10 = new DraveLia.MyNumericUpDown();
			this.zN = new DraveLia.MyNumericUpDown();
			this.yN = new DraveLia.MyNumericUpDown();
			this.xN = new DraveLia.MyNumericUpDown();
			this.y10 = new DraveLia.MyNumericUpDown();
			this.x10 = new DraveLia.MyNumericUpDown();
			this.y9 = new DraveLia.MyNumericUpDown();
			this.x9 = new DraveLia.MyNumericUpDown();
			this.y8 = new DraveLia.MyNumericUpDown();
			this.x8 = new DraveLia.MyNumericUpDown();
			this.y7 = new DraveLia.MyNumericUpDown();
			this.x7 = new DraveLia.MyNumericUpDown();
			this.y6 = new DraveLia.MyNumericUpDown();
			this.x6 = new DraveLia.MyNumericUpDown();
			this.y5 = new DraveLia.MyNumericUpDown();
			this.x5 = new DraveLia.MyNumericUpDown();
			this.y4 = new DraveLia.MyNumericUpDown();
			this.x4 = new DraveLia.MyNumericUpDown();
			this.y3 = new DraveLia.MyNumericUpDown();
			this.x3 = new DraveLia.MyNumericUpDown();
			this.y2 = new DraveLia.MyNumericUpDown();
			this.x2 = new DraveLia.MyNumericUpDown();
			this.y1 = new DraveLia.MyNumericUpDown();
			this.x1 = new DraveLia.MyNumericUpDown();
			this.label_LaserTemper = new System.Windows.Forms.Label();
			this.label_ChassisTemper = new System.Windows.Forms.Label();
			this.sBaud = new System.Windows.Forms.Label();
			this.laserTemper = new System.Windows.Forms.Label();
			this.chassisTemper = new System.Windows.Forms.Label();
			this.label_Channel = new System.Windows.Forms.Label();
			this.label_LaserType = new System.Windows.Forms.Label();
			this.sLaserType = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.x1tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x2tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x3tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x4tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x5tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x6tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x7tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x8tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x9tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x10tb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xNtb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.z10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.y1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.x1)).BeginInit();
			this.SuspendLayout();
			// 
			// x1tb
			// 
			this.x1tb.Location = new System.Drawing.Point(72, 12);
			this.x1tb.Maximum = 100;
			this.x1tb.Name = "x1tb";
			this.x1tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x1tb.Size = new System.Drawing.Size(45, 167);
			this.x1tb.TabIndex = 0;
			this.x1tb.TickFrequency = 5;
			this.x1tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex1
			// 
			this.pssIndex1.AutoSize = true;
			this.pssIndex1.Location = new System.Drawing.Point(80, 260);
			this.pssIndex1.Name = "pssIndex1";
			this.pssIndex1.Size = new System.Drawing.Size(13, 13);
			this.pssIndex1.TabIndex = 2;
			this.pssIndex1.Text = s.aqd(28985);
			// 
			// x2tb
			// 
			this.x2tb.Location = new System.Drawing.Point(131, 12);
			this.x2tb.Maximum = 100;
			this.x2tb.Name = "x2tb";
			this.x2tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x2tb.Size = new System.Drawing.Size(45, 167);
			this.x2tb.TabIndex = 1;
			this.x2tb.TickFrequency = 5;
			this.x2tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex2
			// 
			this.pssIndex2.AutoSize = true;
			this.pssIndex2.Location = new System.Drawing.Point(139, 260);
			this.pssIndex2.Name = "pssIndex2";
			this.pssIndex2.Size = new System.Drawing.Size(13, 13);
			this.pssIndex2.TabIndex = 2;
			this.pssIndex2.Text = s.aqd(28950);
			// 
			// x3tb
			// 
			this.x3tb.Location = new System.Drawing.Point(190, 12);
			this.x3tb.Maximum = 100;
			this.x3tb.Name = "x3tb";
			this.x3tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x3tb.Size = new System.Drawing.Size(45, 167);
			this.x3tb.TabIndex = 2;
			this.x3tb.TickFrequency = 5;
			this.x3tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex3
			// 
			this.pssIndex3.AutoSize = true;
			this.pssIndex3.Location = new System.Drawing.Point(198, 260);
			this.pssIndex3.Name = "pssIndex3";
			this.pssIndex3.Size = new System.Drawing.Size(13, 13);
			this.pssIndex3.TabIndex = 2;
			this.pssIndex3.Text = s.aqd(28931);
			// 
			// x4tb
			// 
			this.x4tb.Location = new System.Drawing.Point(249, 12);
			this.x4tb.Maximum = 100;
			this.x4tb.Name = "x4tb";
			this.x4tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x4tb.Size = new System.Drawing.Size(45, 167);
			this.x4tb.TabIndex = 3;
			this.x4tb.TickFrequency = 5;
			this.x4tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex4
			// 
			this.pssIndex4.AutoSize = true;
			this.pssIndex4.Location = new System.Drawing.Point(257, 260);
			this.pssIndex4.Name = "pssIndex4";
			this.pssIndex4.Size = new System.Drawing.Size(13, 13);
			this.pssIndex4.TabIndex = 2;
			this.pssIndex4.Text = s.aqd(29040);
			// 
			// x5tb
			// 
			this.x5tb.Location = new System.Drawing.Point(308, 12);
			this.x5tb.Maximum = 100;
			this.x5tb.Name = "x5tb";
			this.x5tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x5tb.Size = new System.Drawing.Size(45, 167);
			this.x5tb.TabIndex = 4;
			this.x5tb.TickFrequency = 5;
			this.x5tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex5
			// 
			this.pssIndex5.AutoSize = true;
			this.pssIndex5.Location = new System.Drawing.Point(316, 260);
			this.pssIndex5.Name = "pssIndex5";
			this.pssIndex5.Size = new System.Drawing.Size(13, 13);
			this.pssIndex5.TabIndex = 2;
			this.pssIndex5.Text = s.aqd(29037);
			// 
			// x6tb
			// 
			this.x6tb.Location = new System.Drawing.Point(367, 12);
			this.x6tb.Maximum = 100;
			this.x6tb.Name = "x6tb";
			this.x6tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x6tb.Size = new System.Drawing.Size(45, 167);
			this.x6tb.TabIndex = 5;
			this.x6tb.TickFrequency = 5;
			this.x6tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex6
			// 
			this.pssIndex6.AutoSize = true;
			this.pssIndex6.Location = new System.Drawing.Point(375, 260);
			this.pssIndex6.Name = "pssIndex6";
			this.pssIndex6.Size = new System.Drawing.Size(13, 13);
			this.pssIndex6.TabIndex = 2;
			this.pssIndex6.Text = s.aqd(29018);
			// 
			// x7tb
			// 
			this.x7tb.Location = new System.Drawing.Point(426, 12);
			this.x7tb.Maximum = 100;
			this.x7tb.Name = "x7tb";
			this.x7tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x7tb.Size = new System.Drawing.Size(45, 167);
			this.x7tb.TabIndex = 6;
			this.x7tb.TickFrequency = 5;
			this.x7tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex7
			// 
			this.pssIndex7.AutoSize = true;
			this.pssIndex7.Location = new System.Drawing.Point(434, 260);
			this.pssIndex7.Name = "pssIndex7";
			this.pssIndex7.Size = new System.Drawing.Size(13, 13);
			this.pssIndex7.TabIndex = 2;
			this.pssIndex7.Text = s.aqd(29367);
			// 
			// x8tb
			// 
			this.x8tb.Location = new System.Drawing.Point(485, 12);
			this.x8tb.Maximum = 100;
			this.x8tb.Name = "x8tb";
			this.x8tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x8tb.Size = new System.Drawing.Size(45, 167);
			this.x8tb.TabIndex = 7;
			this.x8tb.TickFrequency = 5;
			this.x8tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex8
			// 
			this.pssIndex8.AutoSize = true;
			this.pssIndex8.Location = new System.Drawing.Point(493, 260);
			this.pssIndex8.Name = "pssIndex8";
			this.pssIndex8.Size = new System.Drawing.Size(13, 13);
			this.pssIndex8.TabIndex = 2;
			this.pssIndex8.Text = s.aqd(29348);
			// 
			// x9tb
			// 
			this.x9tb.Location = new System.Drawing.Point(544, 12);
			this.x9tb.Maximum = 100;
			this.x9tb.Name = "x9tb";
			this.x9tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x9tb.Size = new System.Drawing.Size(45, 167);
			this.x9tb.TabIndex = 8;
			this.x9tb.TickFrequency = 5;
			this.x9tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex9
			// 
			this.pssIndex9.AutoSize = true;
			this.pssIndex9.Location = new System.Drawing.Point(552, 260);
			this.pssIndex9.Name = "pssIndex9";
			this.pssIndex9.Size = new System.Drawing.Size(13, 13);
			this.pssIndex9.TabIndex = 2;
			this.pssIndex9.Text = s.aqd(29329);
			// 
			// x10tb
			// 
			this.x10tb.Location = new System.Drawing.Point(603, 12);
			this.x10tb.Maximum = 100;
			this.x10tb.Name = "x10tb";
			this.x10tb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.x10tb.Size = new System.Drawing.Size(45, 167);
			this.x10tb.TabIndex = 9;
			this.x10tb.TickFrequency = 5;
			this.x10tb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex10
			// 
			this.pssIndex10.AutoSize = true;
			this.pssIndex10.Location = new System.Drawing.Point(607, 260);
			this.pssIndex10.Name = "pssIndex10";
			this.pssIndex10.Size = new System.Drawing.Size(19, 13);
			this.pssIndex10.TabIndex = 2;
			this.pssIndex10.Text = s.aqd(29324);
			// 
			// xNtb
			// 
			this.xNtb.Location = new System.Drawing.Point(662, 12);
			this.xNtb.Maximum = 100;
			this.xNtb.Name = "xNtb";
			this.xNtb.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.xNtb.Size = new System.Drawing.Size(45, 167);
			this.xNtb.TabIndex = 10;
			this.xNtb.TickFrequency = 5;
			this.xNtb.ValueChanged += new System.EventHandler(this.ValueChangedEvent);
			// 
			// pssIndex11
			// 
			this.pssIndex11.AutoSize = true;
			this.pssIndex11.Location = new System.Drawing.Point(666, 260);
			this.pssIndex11.Name = "pssIndex11";
			this.pssIndex11.Size = new System.Drawing.Size(19, 13);
			this.pssIndex11.TabIndex = 2;
			this.pssIndex11.Text = s.aqd(29414);
			// 
			// label_Baud
			// 
			this.label_Baud.AutoSize = true;
			this.label_Baud.Location = new System.Drawing.Point(12, 308);
			this.label_Baud.Name = "label_Baud";
			this.label_Baud.Size = new System.Drawing.Size(69, 13);
			this.label_Baud.TabIndex = 3;
			this.label_Baud.Text = s.aqd(29419);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.Location = new System.Drawing.Point(632, 339);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 50;
			this.buttonOK.Text = "&Close";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OKEvent);
			// 
			// buttonUndo
			// 
			this.buttonUndo.Location = new System.Drawing.Point(551, 339);
			this.buttonUndo.Name = "buttonUndo";
			this.buttonUndo.Size = new System.Drawing.Size(75, 23);
			this.buttonUndo.TabIndex = 49;
			this.buttonUndo.Text = "&Revert";
			this.toolTip1.SetToolTip(this.buttonUndo, "Restore \"Target\" settings to current laser output.");
			this.buttonUndo.UseVisualStyleBackColor = true;
			this.buttonUndo.Click += new System.EventHandler(this.UndoChangesEvent);
			// 
			// buttonSaveToLaser
			// 
			this.buttonSaveToLaser.Location = new System.Drawing.Point(470, 339);
			this.buttonSaveToLaser.Name = "buttonSaveToLaser";
			this.buttonSaveToLaser.Size = new System.Drawing.Size(75, 23);
			this.buttonSaveToLaser.TabIndex = 48;
			this.buttonSaveToLaser.Text = "&Save to laser";
			this.toolTip1.SetToolTip(this.buttonSaveToLaser, "Save \"Target\" settings to the laser.");
			this.buttonSaveToLaser.UseVisualStyleBackColor = true;
			this.buttonSaveToLaser.Click += new System.EventHandler(this.SaveToLaser_Click);
			// 
			// label_Max
			// 
			this.label_Max.AutoSize = true;
			this.label_Max.Location = new System.Drawing.Point(12, 187);
			this.label_Max.Name = "label_Max";
			this.label_Max.Size = new System.Drawing.Size(27, 13);
			this.label_Max.TabIndex = 2;
			this.label_Max.Text = s.aqd(29284);
			// 
			// label_Target
			// 
			this.label_Target.AutoSize = true;
			this.label_Target.Location = new System.Drawing.Point(12, 213);
			this.label_Target.Name = "label_Target";
			this.label_Target.Size = new System.Drawing.Size(34, 13);
			this.label_Target.TabIndex = 2;
			this.label_Target.Text = s.aqd(29288);
			// 
			// label_Min
			// 
			this.label_Min.AutoSize = true;
			this.label_Min.Location = new System.Drawing.Point(12, 239);
			this.label_Min.Name = "label_Min";
			this.label_Min.Size = new System.Drawing.Size(24, 13);
			this.label_Min.TabIndex = 2;
			this.label_Min.Text = s.aqd(29274);
			// 
			// z1
			// 
			this.z1.Location = new System.Drawing.Point(64, 185);
			this.z1.Name = "z1";
			this.z1.Size = new System.Drawing.Size(53, 20);
			this.z1.TabIndex = 12;
			this.z1.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z1.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z2
			// 
			this.z2.Location = new System.Drawing.Point(123, 185);
			this.z2.Name = "z2";
			this.z2.Size = new System.Drawing.Size(53, 20);
			this.z2.TabIndex = 13;
			this.z2.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z2.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z3
			// 
			this.z3.Location = new System.Drawing.Point(182, 185);
			this.z3.Name = "z3";
			this.z3.Size = new System.Drawing.Size(53, 20);
			this.z3.TabIndex = 14;
			this.z3.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z3.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z4
			// 
			this.z4.Location = new System.Drawing.Point(241, 185);
			this.z4.Name = "z4";
			this.z4.Size = new System.Drawing.Size(53, 20);
			this.z4.TabIndex = 15;
			this.z4.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z4.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z5
			// 
			this.z5.Location = new System.Drawing.Point(300, 185);
			this.z5.Name = "z5";
			this.z5.Size = new System.Drawing.Size(53, 20);
			this.z5.TabIndex = 16;
			this.z5.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z5.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z6
			// 
			this.z6.Location = new System.Drawing.Point(359, 185);
			this.z6.Name = "z6";
			this.z6.Size = new System.Drawing.Size(53, 20);
			this.z6.TabIndex = 17;
			this.z6.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z6.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z7
			// 
			this.z7.Location = new System.Drawing.Point(418, 185);
			this.z7.Name = "z7";
			this.z7.Size = new System.Drawing.Size(53, 20);
			this.z7.TabIndex = 18;
			this.z7.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z7.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z8
			// 
			this.z8.Location = new System.Drawing.Point(477, 185);
			this.z8.Name = "z8";
			this.z8.Size = new System.Drawing.Size(53, 20);
			this.z8.TabIndex = 19;
			this.z8.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z8.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z9
			// 
			this.z9.Location = new System.Drawing.Point(536, 185);
			this.z9.Name = "z9";
			this.z9.Size = new System.Drawing.Size(53, 20);
			this.z9.TabIndex = 20;
			this.z9.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z9.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// z10
			// 
			this.z10.Location = new System.Drawing.Point(595, 185);
			this.z10.Name = "z10";
			this.z10.Size = new System.Drawing.Size(53, 20);
			this.z10.TabIndex = 21;
			this.z10.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.z10.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// zN
			// 
			this.zN.Location = new System.Drawing.Point(654, 185);
			this.zN.Name = "zN";
			this.zN.Size = new System.Drawing.Size(53, 20);
			this.zN.TabIndex = 22;
			this.zN.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.zN.ValueChanged += new System.EventHandler(this.MaxLimitChangedEvent);
			// 
			// yN
			// 
			this.yN.Location = new System.Drawing.Point(654, 237);
			this.yN.Name = "yN";
			this.yN.Size = new System.Drawing.Size(53, 20);
			this.yN.TabIndex = 46;
			this.yN.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// xN
			// 
			this.xN.DecimalPlaces = 2;
			this.xN.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.xN.Location = new System.Drawing.Point(654, 211);
			this.xN.Name = "xN";
			this.xN.Size = new System.Drawing.Size(53, 20);
			this.xN.TabIndex = 34;
			this.xN.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.xN.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y10
			// 
			this.y10.Location = new System.Drawing.Point(595, 237);
			this.y10.Name = "y10";
			this.y10.Size = new System.Drawing.Size(53, 20);
			this.y10.TabIndex = 45;
			this.y10.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x10
			// 
			this.x10.DecimalPlaces = 2;
			this.x10.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x10.Location = new System.Drawing.Point(595, 211);
			this.x10.Name = "x10";
			this.x10.Size = new System.Drawing.Size(53, 20);
			this.x10.TabIndex = 33;
			this.x10.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x10.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y9
			// 
			this.y9.Location = new System.Drawing.Point(536, 237);
			this.y9.Name = "y9";
			this.y9.Size = new System.Drawing.Size(53, 20);
			this.y9.TabIndex = 44;
			this.y9.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x9
			// 
			this.x9.DecimalPlaces = 2;
			this.x9.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x9.Location = new System.Drawing.Point(536, 211);
			this.x9.Name = "x9";
			this.x9.Size = new System.Drawing.Size(53, 20);
			this.x9.TabIndex = 32;
			this.x9.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x9.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y8
			// 
			this.y8.Location = new System.Drawing.Point(477, 237);
			this.y8.Name = "y8";
			this.y8.Size = new System.Drawing.Size(53, 20);
			this.y8.TabIndex = 43;
			this.y8.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x8
			// 
			this.x8.DecimalPlaces = 2;
			this.x8.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x8.Location = new System.Drawing.Point(477, 211);
			this.x8.Name = "x8";
			this.x8.Size = new System.Drawing.Size(53, 20);
			this.x8.TabIndex = 31;
			this.x8.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x8.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y7
			// 
			this.y7.Location = new System.Drawing.Point(418, 237);
			this.y7.Name = "y7";
			this.y7.Size = new System.Drawing.Size(53, 20);
			this.y7.TabIndex = 42;
			this.y7.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x7
			// 
			this.x7.DecimalPlaces = 2;
			this.x7.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x7.Location = new System.Drawing.Point(418, 211);
			this.x7.Name = "x7";
			this.x7.Size = new System.Drawing.Size(53, 20);
			this.x7.TabIndex = 30;
			this.x7.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x7.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y6
			// 
			this.y6.Location = new System.Drawing.Point(359, 237);
			this.y6.Name = "y6";
			this.y6.Size = new System.Drawing.Size(53, 20);
			this.y6.TabIndex = 41;
			this.y6.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x6
			// 
			this.x6.DecimalPlaces = 2;
			this.x6.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x6.Location = new System.Drawing.Point(359, 211);
			this.x6.Name = "x6";
			this.x6.Size = new System.Drawing.Size(53, 20);
			this.x6.TabIndex = 29;
			this.x6.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x6.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y5
			// 
			this.y5.Location = new System.Drawing.Point(300, 237);
			this.y5.Name = "y5";
			this.y5.Size = new System.Drawing.Size(53, 20);
			this.y5.TabIndex = 40;
			this.y5.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x5
			// 
			this.x5.DecimalPlaces = 2;
			this.x5.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x5.Location = new System.Drawing.Point(300, 211);
			this.x5.Name = "x5";
			this.x5.Size = new System.Drawing.Size(53, 20);
			this.x5.TabIndex = 28;
			this.x5.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x5.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y4
			// 
			this.y4.Location = new System.Drawing.Point(241, 237);
			this.y4.Name = "y4";
			this.y4.Size = new System.Drawing.Size(53, 20);
			this.y4.TabIndex = 39;
			this.y4.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x4
			// 
			this.x4.DecimalPlaces = 2;
			this.x4.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x4.Location = new System.Drawing.Point(241, 211);
			this.x4.Name = "x4";
			this.x4.Size = new System.Drawing.Size(53, 20);
			this.x4.TabIndex = 27;
			this.x4.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x4.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y3
			// 
			this.y3.Location = new System.Drawing.Point(182, 237);
			this.y3.Name = "y3";
			this.y3.Size = new System.Drawing.Size(53, 20);
			this.y3.TabIndex = 38;
			this.y3.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x3
			// 
			this.x3.DecimalPlaces = 2;
			this.x3.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x3.Location = new System.Drawing.Point(182, 211);
			this.x3.Name = "x3";
			this.x3.Size = new System.Drawing.Size(53, 20);
			this.x3.TabIndex = 26;
			this.x3.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x3.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y2
			// 
			this.y2.Location = new System.Drawing.Point(123, 237);
			this.y2.Name = "y2";
			this.y2.Size = new System.Drawing.Size(53, 20);
			this.y2.TabIndex = 37;
			this.y2.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x2
			// 
			this.x2.DecimalPlaces = 2;
			this.x2.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x2.Location = new System.Drawing.Point(123, 211);
			this.x2.Name = "x2";
			this.x2.Size = new System.Drawing.Size(53, 20);
			this.x2.TabIndex = 25;
			this.x2.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x2.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// y1
			// 
			this.y1.Location = new System.Drawing.Point(64, 237);
			this.y1.Name = "y1";
			this.y1.Size = new System.Drawing.Size(53, 20);
			this.y1.TabIndex = 36;
			this.y1.ValueChanged += new System.EventHandler(this.MinLimitChangedEvent);
			// 
			// x1
			// 
			this.x1.DecimalPlaces = 2;
			this.x1.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.x1.Location = new System.Drawing.Point(64, 211);
			this.x1.Name = "x1";
			this.x1.Size = new System.Drawing.Size(53, 20);
			this.x1.TabIndex = 24;
			this.x1.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.x1.ValueChanged += new System.EventHandler(this.TargetLimitEvent);
			// 
			// label_LaserTemper
			// 
			this.label_LaserTemper.AutoSize = true;
			this.label_LaserTemper.Location = new System.Drawing.Point(12, 326);
			this.label_LaserTemper.Name = "label_LaserTemper";
			this.label_LaserTemper.Size = new System.Drawing.Size(35, 13);
			this.label_LaserTemper.TabIndex = 3;
			this.label_LaserTemper.Text = s.aqd(31998);
			// 
			// label_ChassisTemper
			// 
			this.label_ChassisTemper.AutoSize = true;
			this.label_ChassisTemper.Location = new System.Drawing.Point(12, 344);
			this.label_ChassisTemper.Name = "label_ChassisTemper";
			this.label_ChassisTemper.Size = new System.Drawing.Size(47, 13);
			this.label_ChassisTemper.TabIndex = 3;
			this.label_ChassisTemper.Text = s.aqd(31969);
			// 
			// sBaud
			// 
			this.sBaud.AutoSize = true;
			this.sBaud.Location = new System.Drawing.Point(87, 308);
			this.sBaud.Name = "sBaud";
			this.sBaud.Size = new System.Drawing.Size(69, 13);
			this.sBaud.TabIndex = 3;
			this.sBaud.Text = s.aqd(29419);
			// 
			// laserTemper
			// 
			this.laserTemper.AutoSize = true;
			this.laserTemper.Location = new System.Drawing.Point(87, 326);
			this.laserTemper.Name = "laserTemper";
			this.laserTemper.Size = new System.Drawing.Size(35, 13);
			this.laserTemper.TabIndex = 3;
			this.laserTemper.Text = s.aqd(31998);
			// 
			// chassisTemper
			// 
			this.chassisTemper.AutoSize = true;
			this.chassisTemper.Location = new System.Drawing.Point(87, 344);
			this.chassisTemper.Name = "chassisTemper";
			this.chassisTemper.Size = new System.Drawing.Size(47, 13);
			this.chassisTemper.TabIndex = 3;
			this.chassisTemper.Text = s.aqd(31969);
			// 
			// label_Channel
			// 
			this.label_Channel.AutoSize = true;
			this.label_Channel.Location = new System.Drawing.Point(12, 260);
			this.label_Channel.Name = "label_Channel";
			this.label_Channel.Size = new System.Drawing.Size(46, 13);
			this.label_Channel.TabIndex = 2;
			this.label_Channel.Text = s.aqd(31801);
			// 
			// label_LaserType
			// 
			this.label_LaserType.AutoSize = true;
			this.label_LaserType.Location = new System.Drawing.Point(12, 291);
			this.label_LaserType.Name = "label_LaserType";
			this.label_LaserType.Size = new System.Drawing.Size(32, 13);
			this.label_LaserType.TabIndex = 3;
			this.label_LaserType.Text = s.aqd(31785);
			// 
			// sLaserType
			// 
			this.sLaserType.AutoSize = true;
			this.sLaserType.Location = new System.Drawing.Point(87, 291);
			this.sLaserType.Name = "sLaserType";
			this.sLaserType.Size = new System.Drawing.Size(32, 13);
			this.sLaserType.TabIndex = 3;
			this.sLaserType.Text = s.aqd(31785);
			// 
			// BurstShapeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(716, 370);
			this.titleLabel = new System.Windows.Forms.Label();
			this.titleLabel.Location = new System.Drawing.Point(300, 291);
			this.titleLabel.Size = new System.Drawing.Size(400, 13);
			this.textBox = new System.Windows.Forms.TextBox();
			this.textBox.Location = new System.Drawing.Point(300, 310);
			this.textBox.Size = new System.Drawing.Size(400, 20);
			this.textBox.ReadOnly = true;
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.buttonSaveToLaser);
			this.Controls.Add(this.buttonUndo);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.chassisTemper);
			this.Controls.Add(this.label_ChassisTemper);
			this.Controls.Add(this.laserTemper);
			this.Controls.Add(this.label_LaserTemper);
			this.Controls.Add(this.sLaserType);
			this.Controls.Add(this.label_LaserType);
			this.Controls.Add(this.sBaud);
			this.Controls.Add(this.label_Baud);
			this.Controls.Add(this.pssIndex11);
			this.Controls.Add(this.pssIndex10);
			this.Controls.Add(this.pssIndex9);
			this.Controls.Add(this.pssIndex8);
			this.Controls.Add(this.pssIndex7);
			this.Controls.Add(this.pssIndex6);
			this.Controls.Add(this.pssIndex5);
			this.Controls.Add(this.pssIndex4);
			this.Controls.Add(this.pssIndex3);
			this.Controls.Add(this.pssIndex2);
			this.Controls.Add(this.label_Channel);
			this.Controls.Add(this.label_Min);
			this.Controls.Add(this.label_Target);
			this.Controls.Add(this.label_Max);
			this.Controls.Add(this.pssIndex1);
			this.Controls.Add(this.z1);
			this.Controls.Add(this.z2);
			this.Controls.Add(this.z3);
			this.Controls.Add(this.z4);
			this.Controls.Add(this.z5);
			this.Controls.Add(this.z6);
			this.Controls.Add(this.z7);
			this.Controls.Add(this.z8);
			this.Controls.Add(this.z9);
			this.Controls.Add(this.z10);
			this.Controls.Add(this.zN);
			this.Controls.Add(this.yN);
			this.Controls.Add(this.xN);
			this.Controls.Add(this.y10);
			this.Controls.Add(this.xNtb);
			this.Controls.Add(this.x10);
			this.Controls.Add(this.y9);
			this.Controls.Add(this.x10tb);
			this.Controls.Add(this.x9);
			this.Controls.Add(this.y8);
			this.Controls.Add(this.x9tb);
			this.Controls.Add(this.x8);
			this.Controls.Add(this.y7);
			this.Controls.Add(this.x8tb);
			this.Controls.Add(this.x7);
			this.Controls.Add(this.y6);
			this.Controls.Add(this.x7tb);
			this.Controls.Add(this.x6);
			this.Controls.Add(this.y5);
			this.Controls.Add(this.x6tb);
			this.Controls.Add(this.x5);
			this.Controls.Add(this.y4);
			this.Controls.Add(this.x5tb);
			this.Controls.Add(this.x4);
			this.Controls.Add(this.y3);
			this.Controls.Add(this.x4tb);
			this.Controls.Add(this.x3);
			this.Controls.Add(this.y2);
			this.Controls.Add(this.x3tb);
			this.Controls.Add(this.x2);
			this.Controls.Add(this.y1);
			this.Controls.Add(this.x2tb);
			this.Controls.Add(this.x1);
			this.Controls.Add(this.x1tb);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(732, 408);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(732, 408);
			this.Name = "BurstShapeForm";
			this.Text = "Edit burst shape";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PowerScalingForm_Closing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PowerScalingForm_Closed);
			this.Shown += new System.EventHandler(this.PowerScalingForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.x1tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x2tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x3tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x4tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x5tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x6tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x7tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x8tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x9tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x10tb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xNtb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.z10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.y1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.x1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Owns toolTip1 and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TrackBar x1tb;
		/// <summary>
		/// Channel 1 target box, registered as targetNUDs[1]. It shows two decimals and steps by
		/// 0.1.
		/// </summary>
		private DraveLia.MyNumericUpDown x1;
		private System.Windows.Forms.Label pssIndex1;
		private System.Windows.Forms.TrackBar x2tb;
		private DraveLia.MyNumericUpDown x2;
		private System.Windows.Forms.Label pssIndex2;
		private System.Windows.Forms.TrackBar x3tb;
		private DraveLia.MyNumericUpDown x3;
		private System.Windows.Forms.Label pssIndex3;
		private System.Windows.Forms.TrackBar x4tb;
		private DraveLia.MyNumericUpDown x4;
		private System.Windows.Forms.Label pssIndex4;
		private System.Windows.Forms.TrackBar x5tb;
		private DraveLia.MyNumericUpDown x5;
		private System.Windows.Forms.Label pssIndex5;
		private System.Windows.Forms.TrackBar x6tb;
		private DraveLia.MyNumericUpDown x6;
		private System.Windows.Forms.Label pssIndex6;
		private System.Windows.Forms.TrackBar x7tb;
		private DraveLia.MyNumericUpDown x7;
		private System.Windows.Forms.Label pssIndex7;
		private System.Windows.Forms.TrackBar x8tb;
		private DraveLia.MyNumericUpDown x8;
		private System.Windows.Forms.Label pssIndex8;
		private System.Windows.Forms.TrackBar x9tb;
		private DraveLia.MyNumericUpDown x9;
		private System.Windows.Forms.Label pssIndex9;
		private System.Windows.Forms.TrackBar x10tb;
		private DraveLia.MyNumericUpDown x10;
		private System.Windows.Forms.Label pssIndex10;
		private System.Windows.Forms.TrackBar xNtb;
		private DraveLia.MyNumericUpDown xN;
		/// <summary>
		/// Labels pssIndex1 to pssIndex11 mark the channel numbers under each column.
		/// </summary>
		private System.Windows.Forms.Label pssIndex11;
		private System.Windows.Forms.Label label_Baud;
		// Captions the lookup-table forms write: the row being edited (titleLabel) or its description.
		public System.Windows.Forms.Label titleLabel;
		/// <summary>
		/// Read-only text box added in InitializeComponent and left public for other forms to fill.
		/// </summary>
		public System.Windows.Forms.TextBox textBox;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonUndo;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button buttonSaveToLaser;
		/// <summary>
		/// Minimum boxes y1 to yN, registered as minNUDs[1] to minNUDs[Channels] and wired to
		/// MinLimitChangedEvent.
		/// </summary>
		private DraveLia.MyNumericUpDown y1;
		private DraveLia.MyNumericUpDown y2;
		private DraveLia.MyNumericUpDown y3;
		private DraveLia.MyNumericUpDown y4;
		private DraveLia.MyNumericUpDown y5;
		private DraveLia.MyNumericUpDown y6;
		private DraveLia.MyNumericUpDown y7;
		private DraveLia.MyNumericUpDown y8;
		private DraveLia.MyNumericUpDown y9;
		private DraveLia.MyNumericUpDown y10;
		private DraveLia.MyNumericUpDown yN;
		/// <summary>
		/// Maximum boxes z1 to zN, registered as maxNUDs[Channels] down to maxNUDs[1] and wired to
		/// MaxLimitChangedEvent.
		/// </summary>
		private DraveLia.MyNumericUpDown zN;
		private DraveLia.MyNumericUpDown z10;
		private DraveLia.MyNumericUpDown z9;
		private DraveLia.MyNumericUpDown z8;
		private DraveLia.MyNumericUpDown z7;
		private DraveLia.MyNumericUpDown z6;
		private DraveLia.MyNumericUpDown z5;
		private DraveLia.MyNumericUpDown z4;
		private DraveLia.MyNumericUpDown z3;
		private DraveLia.MyNumericUpDown z2;
		private DraveLia.MyNumericUpDown z1;
		private System.Windows.Forms.Label label_Max;
		private System.Windows.Forms.Label label_Target;
		private System.Windows.Forms.Label label_Min;
		private System.Windows.Forms.Label label_LaserTemper;
		private System.Windows.Forms.Label label_ChassisTemper;
		private System.Windows.Forms.Label laserTemper;
		private System.Windows.Forms.Label chassisTemper;
		private System.Windows.Forms.Label label_Channel;
		private System.Windows.Forms.Label label_LaserType;
		private System.Windows.Forms.Label sLaserType;
		/// <summary>
		/// Internal so that the baud readout can be reached from elsewhere in the assembly. It is
		/// refreshed here when new refresh information arrives.
		/// </summary>
		internal System.Windows.Forms.Label sBaud;

		/// <summary>
		/// Used to marshal the parameterless display updates and Close onto the GUI thread.
		/// </summary>
		private delegate void EmptyDelegate();
		/// <summary>
		/// Matches UpdateNUDs, so the boolean result travels back through Invoke to the worker.
		/// </summary>
		private delegate bool UpdateNUDsDelegate(int n, float f);
		/// <summary>
		/// Carries the write error text through Invoke to UpdateDisplayedValues.
		/// </summary>
		private delegate void ErrorReportDelegate(string error);
	}
}
