/*
 * Finds the instrument setting that gives the highest photodiode count by sweeping one parameter
 * in small steps, in one of four modes picked by radio button, and plots each reading. The Start
 * button runs StartSequence on the UI thread, which launches MeasurementThread. The worker reads
 * and saves instrument settings, starts a trace, moves to the sweep start and steps through the
 * range until it ends or counts fall off; unless aborted it writes the best value back, and its
 * finally block restores settings and calls Finish. The worker and UI thread share the run fields:
 * measurementNumber marks a run, abortOptimization is set by the Stop button or by
 * dataLogger_NewData when instrument events show the scan broke, and currentMeasurementValid
 * limits those events to the sweep itself. Worker progress reaches the form through StatusMessage,
 * UpdateGraph and Finish, which re-invoke themselves on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using DraveLia;

namespace MonacoGui
{
	/// <summary>
	/// A child window of BaseGuiForm that reaches the instrument only through
	/// baseGuiForm.dataLogger: iSerial for commands and reads, and newDataEvent for pushed
	/// parameter changes. The worker reaches labels and buttons through StatusMessage, UpdateGraph
	/// and Finish, which each hop to the UI thread.
	/// </summary>
	public class PeakPowerOptimizerForm : GuiChildForm
	{
		/// <summary>
		/// Thrown on the worker thread to stop the run; its message is shown to the user as the
		/// failure reason.
		/// </summary>
		private class AbortException : Exception
		{
			public AbortException(string message)
				: base(message)
			{
			}
		}

		/// <summary>
		/// Chosen from the radio buttons in StartSequence and read by the worker and UpdateGraph.
		/// It decides which parameter is swept, its range and step, whether a reverse sweep runs,
		/// and which command receives the peak.
		/// </summary>
		private enum OptimizerType
		{
			MZ,
			CW,
			EDFA,
			PLEDT
		}

		/// <summary>
		/// These delegate types let Finish, StatusMessage and UpdateGraph pass themselves to Invoke
		/// when called off the UI thread; each signature matches its method.
		/// </summary>
		private delegate void FinishDelegate(bool sucess, string message);

		private delegate void StatusMessageDelegate(string message);

		private delegate void UpdateGraphDelegate(float xVal, int point, float counts);

		/// <summary>
		/// Forward-sweep counts, index-paired with lambda_mesSpectrum. The lists are created once
		/// in Load and cleared, not replaced, at each start, so the graph series keeps referring to
		/// the same instances.
		/// </summary>
		private List<float> intensity_mesSpectrum;

		/// <summary>
		/// Reverse-sweep counts, paired with lambda_modSpectrum. UpdateGraph fills these for any
		/// point value other than 1, which comes only from the reverse sweep, and they are drawn
		/// only once EDFA mode has added the third series.
		/// </summary>
		private List<float> intensity_modSpectrum;

		private List<float> lambda_mesSpectrum;

		private List<float> lambda_modSpectrum;

		private List<float> intensity_lamSpectrum;

		private List<float> lambda_lamSpectrum;

		/// <summary>
		/// Photodiode count read right after the trace is confirmed, before the mode-specific move
		/// to the sweep start; UpdateGraph shows it as the start reading.
		/// </summary>
		private float startCounts;

		private float minCounts;

		/// <summary>
		/// Highest count so far. It is seeded with the reading taken after the move to the sweep
		/// start, drives the 85% stop rule, and at the end becomes the marker's y value.
		/// </summary>
		private float maxCounts;

		private float minPosition;

		private float maxPosition;

		/// <summary>
		/// x value of the highest forward reading. It is seeded with the mode's start value, and a
		/// reading must strictly exceed maxCounts to replace it, so if no sweep point beats the
		/// sweep-start reading, a mode without a reverse sweep writes the start value back as the
		/// peak.
		/// </summary>
		private float peakPosition;

		/// <summary>
		/// x value of the reverse sweep's highest reading. It starts equal to peakPosition and
		/// changes only inside the reverse sweep; EDFA averages the two.
		/// </summary>
		private float reversePeakPosition;

		/// <summary>
		/// One of four start values read near the beginning of MeasurementThread, which first
		/// resets all of them to -1000. UpdateGraph shows the one matching the mode as the start
		/// value.
		/// </summary>
		private float startAttenuation;

		private float startSetting;

		private float startBypassCurrent;

		/// <summary>
		/// Used for the PLEDT sweep range and, inside SetPLEDTPower, for the power limit and the
		/// jump-to-target rule, so it must be read before SetPLEDTPower is first called.
		/// </summary>
		private float startPledtPower;

		/// <summary>
		/// Reading of mes-diode-satanode taken once the trace runs; AdjustPLEDTPump1Current
		/// compares source3-mon against it.
		/// </summary>
		private float monitorTarget;

		/// <summary>
		/// Held so FormClosing can remove the exact delegate added in Load. It is set to null
		/// afterwards, and dataLogger_NewData checks that before invoking onto the form.
		/// </summary>
		private DataLogger.NewDataDelegate newDataDelegate;

		/// <summary>
		/// Incremented by StartSequence and decremented by Finish, so it returns to zero only after
		/// the worker's restores are done.
		/// </summary>
		private int measurementNumber;

		/// <summary>
		/// Written on the UI thread by AbortSequence and Finish and polled by every worker loop and
		/// wait. It stays set until Finish clears it, so each later loop and wait in the worker
		/// exits at its first check.
		/// </summary>
		private bool abortOptimization;

		/// <summary>
		/// Set by the worker after trace-state reaches 2 and cleared first in its finally block, so
		/// instrument events before or after the sweep never cause an abort.
		/// </summary>
		private bool currentMeasurementValid;

		private OptimizerType optimizerType;

		private IContainer components;

		private GraphControl mainGraphControl;

		private Label cursorPositionLabel;

		private Button startStopButton;

		private ToolTip toolTipControl;

		private Button closeButton;

		private Label photodiodeMaxLabel;

		private Label photodiodeMinLabel;

		private Label maxCountsLabel;

		private Label minCountsLabel;

		private Label wavelengthLabel;

		private Label wavelengthValueLabel;

		private Label attenuationLabel;

		private Label attenuationValueLabel;

		private Label dateLabel;

		private Label startDateLabel;

		private Label timeLabel;

		private Label startTimeLabel;

		private Label startValueLabel;

		private Label startCaptionLabel;

		private Label peakValueLabel;

		private Label peakCaptionLabel;

		private Label photodiodeLabel;

		private Label photodiodeValueLabel;

		private Label statusLabel;

		private RadioButton mzRadioButton;

		private RadioButton cwRadioButton;

		private RadioButton edfaRadioButton;

		private RadioButton pledtRadioButton;

		/// <summary>
		/// Public so the owner can set it before the form loads. It forms the label captions in
		/// Load and the parameter names the worker reads; with the default value the worker reads
		/// "mes-Photodiode-val".
		/// </summary>
		public string photodiodeName = "Photodiode";

		/// <summary>
		/// Set by dataLogger_NewData when an instrument event aborts the run, and cleared by
		/// StartSequence. The Stop button leaves it empty, which is how Finish tells the two kinds
		/// of abort apart.
		/// </summary>
		private string optimizerStatusMessage = "";

		public PeakPowerOptimizerForm(BaseGuiForm baseGuiForm)
			: base(baseGuiForm)
		{
			// Also attaches the Load and FormClosing handlers, so the series setup and event
			// subscription in Load happen when the form is first shown, not here.
			InitializeComponent();
		}

		private void PeakPowerOptimizerForm_Load(object sender, EventArgs e)
		{
			mzRadioButton.Visible = base.baseGuiForm.dataLogger.accessLevel >= DataLogger.AccessLevel.Unlocked;
			// CW and PLEDT need an access level above Unlocked; MZ and EDFA need Unlocked or
			// higher.
			cwRadioButton.Visible = base.baseGuiForm.dataLogger.accessLevel > DataLogger.AccessLevel.Unlocked;
			edfaRadioButton.Visible = base.baseGuiForm.dataLogger.accessLevel >= DataLogger.AccessLevel.Unlocked;
			pledtRadioButton.Visible = base.baseGuiForm.dataLogger.accessLevel > DataLogger.AccessLevel.Unlocked;
			photodiodeLabel.Text = photodiodeName + " Start:";
			photodiodeMaxLabel.Text = photodiodeName + " Max:";
			photodiodeMinLabel.Text = photodiodeName + " Min:";
			// The wavelength and attenuation labels are filled once here; afterwards the
			// source1-wave and source1-atten events keep them current.
			base.baseGuiForm.dataLogger.iSerial.GetParam("mes-wave", out string param);
			wavelengthValueLabel.Text = param;
			base.baseGuiForm.dataLogger.iSerial.GetParam("mes-atten", out string param2);
			attenuationValueLabel.Text = param2;
			startDateLabel.Text = "";
			startTimeLabel.Text = "";
			startValueLabel.Text = "";
			peakValueLabel.Text = "";
			photodiodeValueLabel.Text = "";
			maxCountsLabel.Text = "";
			minCountsLabel.Text = "";
			intensity_mesSpectrum = new List<float>();
			intensity_modSpectrum = new List<float>();
			lambda_mesSpectrum = new List<float>();
			lambda_modSpectrum = new List<float>();
			intensity_lamSpectrum = new List<float>();
			lambda_lamSpectrum = new List<float>();
			// The marker series always holds exactly one point, which UpdateGraph and the final
			// peak overwrite in place.
			intensity_lamSpectrum.Add(0f);
			lambda_lamSpectrum.Add(0f);
			mainGraphControl.xLabel = "Attenuation (dB)";
			mainGraphControl.yLabel = photodiodeName + " Counts";
			mainGraphControl.title = "";
			// Series order matters. Index 0 is the forward sweep and index 1 the one-point marker;
			// StartSequence counts seriesList to add or remove a third, reverse-sweep series at
			// index 2, so these two must stay first.
			mainGraphControl.SetPoints(lambda_mesSpectrum, intensity_mesSpectrum, GraphControl.LineStyle.Large, System.Drawing.Color.Red, photodiodeName + " Monitor");
			mainGraphControl.AddPoints(lambda_lamSpectrum, intensity_lamSpectrum, GraphControl.LineStyle.Large, System.Drawing.Color.Green, 3f, "Optical Spectrum");
			mainGraphControl.mouseMoveEvent += mainGraphControl_MouseMove;
			cursorPositionLabel.Text = "";
			newDataDelegate = dataLogger_NewData;
			// From here, instrument events update labels even when no run is active; only the
			// aborts depend on measurementNumber.
			base.baseGuiForm.dataLogger.newDataEvent += newDataDelegate;
		}

		private void PeakPowerOptimizerForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// measurementNumber is above zero while the worker thread runs. Closing then would
			// leave instrument settings unrestored, so closing is refused.
			if (measurementNumber > 0)
			{
				e.Cancel = true;
				MessageBox.Show(this, "Please stop the measurement sequence first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				// Removing the same instance that Load added stops further calls. This branch runs
				// only while idle.
				base.baseGuiForm.dataLogger.newDataEvent -= newDataDelegate;
				newDataDelegate = null;
			}
		}

		/// <summary>
		/// Called by the data logger with a batch of parameter updates, possibly from another
		/// thread. It refreshes the wavelength and attenuation labels and, during a valid sweep,
		/// turns certain instrument events into an abort with a retry message.
		/// </summary>
		private void dataLogger_NewData(LogDataList newStuff)
		{
			// Events that arrive after the form is disposed are dropped.
			if (base.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				// Once the form has unsubscribed, newDataDelegate is null; returning here avoids
				// an Invoke on a closing form.
				if (newDataDelegate == null)
				{
					return;
				}
				DataLogger.NewDataDelegate method = dataLogger_NewData;
				// Invoke waits until the UI thread has handled the batch, so the logger's calling
				// thread is held for that time.
				Invoke(method, newStuff);
				return;
			}
			// Lists stamped in or before the year 2000 are dropped as not yet carrying real
			// instrument time.
			if (newStuff == null || newStuff.timeStamp.Year <= 2000)
			{
				return;
			}
			foreach (LogData item in newStuff)
			{
				// Only items at or after the list's own timestamp are handled, so older entries in
				// the batch are skipped.
				if (!(item.timeStamp >= newStuff.timeStamp))
				{
					continue;
				}
				// Valid items are checked by their numeric data and the rest by their text; the
				// two branches handle different parameter names.
				if (item.dataValid)
				{
					switch (item.param)
					{
					case "trace-ready":
						// A trace reported ready while a sweep is still running means the
						// instrument's scan ended early, so the run is aborted.
						// currentMeasurementValid keeps this check off until the trace is
						// confirmed started.
						if ((int)item.data == 1 && measurementNumber > 0 && !abortOptimization && currentMeasurementValid)
						{
							// Both lines run on the UI thread, where Finish also runs, so Finish
							// cannot see this abort before its message is set.
							AbortSequence();
							optimizerStatusMessage = "Scan did not complete.";
						}
						break;
					case "trace-busy":
						// trace-busy dropping to zero during a valid sweep means the instrument
						// scan was reset underneath the optimizer.
						if ((int)item.data == 0 && measurementNumber > 0 && !abortOptimization && currentMeasurementValid)
						{
							AbortSequence();
							optimizerStatusMessage = "Scan was reset.";
						}
						break;
					}
				}
				else
				{
					switch (item.param)
					{
					case "source1-wave":
						wavelengthValueLabel.Text = item.text;
						break;
					case "source1-atten":
						attenuationValueLabel.Text = item.text;
						break;
					case "mes-wave":
						// Values of "0.000" or "0.0000" are ignored; any other new mes-wave
						// reported during a valid sweep aborts the run.
						if (measurementNumber > 0 && !abortOptimization && currentMeasurementValid && item.text != "0.000" && item.text != "0.0000")
						{
							AbortSequence();
							optimizerStatusMessage = "Center wavelength changed.";
						}
						break;
					}
				}
			}
		}

		private void mainGraphControl_MouseMove(DateTime time, float value, TimeGraphControl sender)
		{
			// E2 writes a value such as 0.00123 as 1.23E-003.
			cursorPositionLabel.Text = "Time: " + time.ToShortTimeString() + ", Value: " + value.ToString("E2") + " mW";
		}

		private void mainGraphControl_MouseMove(float xPosition, float yPosition)
		{
			// "###0.##" rounds to two decimals and drops trailing zeros: 3.14159 shows as 3.14 and
			// 2.5 as 2.5.
			cursorPositionLabel.Text = "X: " + xPosition.ToString("###0.##") + ", Y: " + yPosition.ToString("###0.##") + " Counts";
		}

		private void startStopButton_Click(object sender, EventArgs e)
		{
			// Idle starts a run. Otherwise the click only requests an abort, and the worker stops
			// at its next check.
			if (measurementNumber == 0)
			{
				StartSequence();
			}
			else
			{
				AbortSequence();
			}
		}

		/// <summary>
		/// Runs on the UI thread, from the Start button or from Finish when the user accepts a
		/// retry. The first checked radio button wins, and PLEDT is taken whenever none of the
		/// other three is checked.
		/// </summary>
		private void StartSequence()
		{
			if (mzRadioButton.Checked)
			{
				optimizerType = OptimizerType.MZ;
				Text = "PPO MZ";
				startCaptionLabel.Text = "Start Attenuation";
				peakCaptionLabel.Text = "Peak Attenuation";
				mainGraphControl.xLabel = "Attenuation (dB)";
				// MZ, CW and PLEDT use two series. EDFA adds a third for the reverse scan, which
				// other modes remove.
				if (mainGraphControl.seriesList.Count == 3)
				{
					mainGraphControl.seriesList.RemoveAt(2);
				}
			}
			else if (cwRadioButton.Checked)
			{
				optimizerType = OptimizerType.CW;
				Text = "PPO CW";
				startCaptionLabel.Text = "Start Setting";
				peakCaptionLabel.Text = "Peak Setting";
				mainGraphControl.xLabel = "Setting (dB)";
				if (mainGraphControl.seriesList.Count == 3)
				{
					mainGraphControl.seriesList.RemoveAt(2);
				}
			}
			else if (edfaRadioButton.Checked)
			{
				optimizerType = OptimizerType.EDFA;
				Text = "PPO EDFA";
				startCaptionLabel.Text = "Bypass Pump (mA)";
				peakCaptionLabel.Text = "Peak Pump (mA)";
				mainGraphControl.xLabel = "Current (mA)";
				if (mainGraphControl.seriesList.Count == 2)
				{
					mainGraphControl.AddPoints(lambda_modSpectrum, intensity_modSpectrum, GraphControl.LineStyle.Large, System.Drawing.Color.Blue, photodiodeName + " Reverse Scan");
				}
			}
			else
			{
				optimizerType = OptimizerType.PLEDT;
				Text = "PPO PLEDT";
				startCaptionLabel.Text = "PLEDT Power";
				peakCaptionLabel.Text = "Peak Power";
				mainGraphControl.xLabel = "Power";
				if (mainGraphControl.seriesList.Count == 3)
				{
					mainGraphControl.seriesList.RemoveAt(2);
				}
			}
			// Repaints now so the new axis label and series set show before the first point
			// arrives.
			mainGraphControl.Invalidate();
			// The mode buttons stay disabled while the worker runs because it reads optimizerType
			// throughout; Finish re-enables them.
			mzRadioButton.Enabled = false;
			cwRadioButton.Enabled = false;
			edfaRadioButton.Enabled = false;
			pledtRadioButton.Enabled = false;
			startStopButton.Text = "Stop";
			// measurementNumber doubles as the running flag. The Start/Stop button, form closing
			// and event checks all test it against zero.
			measurementNumber++;
			currentMeasurementValid = false;
			optimizerStatusMessage = "";
			// Cleared, not recreated, so the graph series set up in Load keep pointing at these
			// instances.
			lambda_mesSpectrum.Clear();
			lambda_modSpectrum.Clear();
			intensity_mesSpectrum.Clear();
			intensity_modSpectrum.Clear();
			DateTime now = DateTime.Now;
			startDateLabel.Text = now.ToShortDateString();
			startTimeLabel.Text = now.ToShortTimeString();
			// The worker is named after the window text, for example "PPO EDFA".
			new Thread(MeasurementThread)
			{
				Name = Text
			}.Start();
		}

		/// <summary>
		/// Only flags the request. The button stays disabled until Finish runs, which keeps a
		/// second click from starting a new worker while the old one is still restoring settings.
		/// </summary>
		private void AbortSequence()
		{
			abortOptimization = true;
			startStopButton.Text = "Aborting...";
			startStopButton.Enabled = false;
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, which refuses while a run is active.
			Close();
		}

		/// <summary>
		/// Body of the worker thread. Checked failures, including those inside SetPLEDTPower and
		/// AdjustPLEDTPump1Current, are raised as AbortException and caught here, and the finally
		/// block restores settings and calls Finish with the outcome.
		/// </summary>
		private void MeasurementThread()
		{
			// These locals keep the values read from the instrument so the finally block can write
			// them back; -1 and "1" are only what they hold before the reads.
			string averaging = "1";
			int fineValue = -1;
			int lockinAmplitude = -1;
			int lockinOffset = -1;
			float coarseValue = -1f;
			float laserPower = -1f;
			float pump1Current = -1f;
			float pump1Drive = -1f;
			bool success = true;
			bool settingsRead = false;
			string failureMessage = "";
			startAttenuation = -1000f;
			startSetting = -1000f;
			startBypassCurrent = -1000f;
			startPledtPower = -1000f;
			string suffix;
			// Below Unlocked, "*" is appended to several write commands.
			if (base.baseGuiForm.dataLogger.accessLevel < DataLogger.AccessLevel.Unlocked)
			{
				suffix = "*";
			}
			else
			{
				suffix = "";
			}
			try
			{
				StatusMessage("Wait for instrument");
				int laserState;
				// The laser must report state 0 before any settings are read. Every later step
				// assumes it is off.
				if (!base.baseGuiForm.dataLogger.iSerial.SendCommand("laser1-off") || !base.baseGuiForm.dataLogger.iSerial.GetParam("laser1-state", out laserState) || laserState != 0)
				{
					throw new AbortException("could not turn off power.");
				}
				StatusMessage("Read instrument settings");
				// Every setting the run may change is read before any is changed. settingsRead is
				// set only after all reads pass, and the finally block uses it to decide what to
				// restore.
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("averaging-numeric", out averaging))
				{
					throw new AbortException("Could not get averaging");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("hr-fine-val", out fineValue))
				{
					throw new AbortException("Could not get fine value");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("hr-coarse-val", out coarseValue))
				{
					throw new AbortException("Could not get coarse value");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("lockin-amp", out lockinAmplitude))
				{
					throw new AbortException("Could not get lockin amplitude");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("lockin-ofst", out lockinOffset))
				{
					throw new AbortException("Could not get lockin amplitude offset");
				}
				// This second read replaces the hr-fine-val value read above with hr-fine-set. The
				// later restore writes this value back to hr-fine-val.
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("hr-fine-set", out fineValue))
				{
					throw new AbortException("Could not get fine value");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("laser1-pow", out laserPower))
				{
					throw new AbortException("Could not get laser power setting");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-atten", out startAttenuation))
				{
					throw new AbortException("Could not get attenuation");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("source3-pump2-cur", out startBypassCurrent))
				{
					throw new AbortException("Could not get bypass pump current");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("source3-pump1-cur", out pump1Current))
				{
					throw new AbortException("Could not get pump 1 current");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("source3-pump1-drv", out pump1Drive))
				{
					throw new AbortException("Could not get pump 1 drive");
				}
				settingsRead = true;
				// Outside EDFA, bypassStart stays at the read bypass current.
				float bypassStart = startBypassCurrent;
				string answer;
				if (optimizerType == OptimizerType.EDFA)
				{
					StatusMessage("Lowering bypass pump");
					// The EDFA sweep starts 3 mA below the current bypass setting and runs to 3 mA
					// above it (scanEnd = bypassStart + 6). Example: 120 mA gives a 117 to 123 mA
					// sweep.
					bypassStart = startBypassCurrent - 3f;
					// Transaction counts as success only with an empty reply, so any reply text is
					// taken as a refusal. F3 formats 117 as "117.000".
					if (!base.baseGuiForm.dataLogger.iSerial.Transaction("source3-pump2-drv " + bypassStart.ToString("F3") + suffix, out answer) || answer != "")
					{
						throw new AbortException("could not set bypass pump to " + bypassStart.ToString("F3"));
					}
				}
				float sourcePower = -1f;
				// If the numeric read fails, the raw reply is parsed instead. Example:
				// "source1-pow-val = 2.50dBm" gives 2.50. A reply that fails to parse leaves -1,
				// which is rejected below.
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("source1-pow-val", out sourcePower) && base.baseGuiForm.dataLogger.iSerial.Transaction("source1-pow-val?", out answer))
				{
					string text = "source1-pow-val = ";
					if (answer.StartsWith(text))
					{
						answer = answer.Substring(text.Length);
						if (answer.EndsWith("dBm"))
						{
							answer = answer.Substring(0, answer.Length - 3);
						}
						// Invariant culture makes a dot-decimal reply parse the same whatever the
						// PC's regional settings.
						float.TryParse(answer, NumberStyles.Float, CultureInfo.InvariantCulture, out sourcePower);
					}
				}
				if (sourcePower < 0f)
				{
					throw new AbortException("could not get laser power");
				}
				// The laser power is set to the measured source power with two decimals, so 2.5 is
				// sent as "2.50".
				if (!base.baseGuiForm.dataLogger.iSerial.Transaction("laser1-pow " + sourcePower.ToString("F2"), out answer) || answer != "")
				{
					throw new AbortException("Could not set laser power");
				}
				StatusMessage("Set instrument for measurement");
				// absolute-va-auto, averaging and lockin-amp, changed in this group, are written
				// back in the finally block.
				if (!base.baseGuiForm.dataLogger.iSerial.Transaction("absolute-va-auto off", out answer) || answer != "")
				{
					throw new AbortException("Could not turn instantaneous photodiode offset correction off");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.Transaction("averaging-auto", out answer) || answer != "")
				{
					throw new AbortException("Could not turn instantaneous photodiode averaging on");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.Transaction("speed 15.625", out answer) || answer != "")
				{
					throw new AbortException("Could not set scan speed");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.Transaction("lockin-amp 20", out answer) || answer != "")
				{
					throw new AbortException("Could not set lockin amplitude");
				}
				StatusMessage("Wait for instrument");
				base.baseGuiForm.EnableHeartbeat();
				// The scan is started only after these settings are in place; trace-state is then
				// polled once a second.
				if (!base.baseGuiForm.dataLogger.iSerial.SendCommand("trace"))
				{
					throw new AbortException("could not start scan");
				}
				string traceState = "";
				base.baseGuiForm.dataLogger.iSerial.GetParam("trace-state", out traceState);
				// Wait for trace-state "2"; "-1" and "-2" end the wait as failures. There is no
				// timeout other than an abort.
				while (!abortOptimization && traceState != "2" && traceState != "-1" && traceState != "-2")
				{
					Thread.Sleep(1000);
					base.baseGuiForm.dataLogger.iSerial.GetParam("trace-state", out traceState);
				}
				if (traceState != "2")
				{
					throw new AbortException("could not start scan");
				}
				// The lock-in is zeroed only after the scan is confirmed running.
				if (!base.baseGuiForm.dataLogger.iSerial.Transaction("lockin-amp 0" + suffix, out answer) || answer != "")
				{
					throw new AbortException("Could not reset lockin amplitude");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.Transaction("lockin-ofst 0", out answer) || answer != "")
				{
					throw new AbortException("Could not set lockin amplitude offset");
				}
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("att-pref-db", out startSetting))
				{
					throw new AbortException("Could not get attenuation setting");
				}
				// firstSetting and xPosition start at the read values; only MZ and CW move them
				// below the start.
				float firstSetting = startSetting;
				float xPosition = startAttenuation;
				float gainPumpDrive = -1000f;
				// A one-second pause comes before this count read, again after the mode move, and
				// after each sweep step, so every reading follows a change by at least that long.
				Thread.Sleep(1000);
				// From here on, the trace-ready, trace-busy and mes-wave events may abort the run.
				currentMeasurementValid = true;
				float counts;
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-" + photodiodeName + "-val", out counts))
				{
					throw new AbortException("Failed to find mes-" + photodiodeName + "-val");
				}
				startCounts = counts;
				float monitor;
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-diode-satanode", out monitor))
				{
					throw new AbortException("Could not find mes-diode-satanode");
				}
				monitorTarget = monitor;
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-start-pow", out startPledtPower))
				{
					throw new AbortException("Could not find mes-start-pow value");
				}
				// Moves the instrument to the sweep's starting point for the chosen mode. EDFA
				// instead waits for source3-pump1-mon to settle near the bypassStart value set
				// earlier.
				switch (optimizerType)
				{
				case OptimizerType.MZ:
				case OptimizerType.CW:
					// MZ and CW begin 0.05 below the start value and sweep to 0.05 above it in
					// 0.002 steps, at most 50 points. The plotted x for MZ follows
					// startAttenuation while the command follows att-pref-db.
					firstSetting = startSetting - 0.05f;
					xPosition = startAttenuation - 0.05f;
					if (!base.baseGuiForm.dataLogger.iSerial.Transaction("mes-atten " + firstSetting.ToString("F3") + suffix, out answer) || answer != "")
					{
						throw new AbortException("could not set attenuation to " + firstSetting.ToString("F3"));
					}
					break;
				case OptimizerType.EDFA:
				{
					StatusMessage("Adjusting gain block pump");
					base.baseGuiForm.dataLogger.iSerial.GetParam("source3-pump1-mon", out gainPumpDrive);
					float previousDrive;
					// The 60-second limit is timed from here, which allows about twelve 5-second
					// samples.
					DateTime now = DateTime.Now;
					TimeSpan timeSpan;
					do
					{
						previousDrive = gainPumpDrive;
						Thread.Sleep(5000);
						base.baseGuiForm.dataLogger.iSerial.GetParam("source3-pump1-mon", out gainPumpDrive);
						// The status shows the distance from bypassStart and the change since the
						// previous sample, both with two decimals.
						StatusMessage("Cur 1: " + (gainPumpDrive - bypassStart).ToString("f2") + " Cur2: " + (gainPumpDrive - previousDrive).ToString("f2"));
						timeSpan = DateTime.Now - now;
						// The gain pump is treated as settled when its monitor reading is within
						// 0.1 of bypassStart and moved less than 0.1 since the last 5-second
						// sample.
						if (!(Math.Abs(gainPumpDrive - bypassStart) > 0.1f) && !(Math.Abs(gainPumpDrive - previousDrive) > 0.1f))
						{
							break;
						}
					}
					while (timeSpan.TotalSeconds < 60.0 && !abortOptimization);
					// Giving up only on the 60-second limit; an abort leaves the loop without this
					// exception.
					if (timeSpan.TotalSeconds >= 60.0)
					{
						throw new AbortException("Gain block pump current didn't stabilize");
					}
					break;
				}
				case OptimizerType.PLEDT:
					StatusMessage("Adjusting PLEDT power");
					// PLEDT starts from 70% of its start power and sweeps up to 130% in 0.01
					// steps. Example: a start of 1.00 sweeps 0.70 to 1.30.
					SetPLEDTPower(0.7f * startPledtPower);
					break;
				}
				Thread.Sleep(1000);
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-" + photodiodeName + "-val", out counts))
				{
					throw new AbortException("Failed to find mes-" + photodiodeName + "-val");
				}
				// This reading after the move seeds both maxCounts and minCounts, so the first
				// sweep point is compared against the sweep-start reading, not startCounts.
				maxCounts = counts;
				minCounts = counts;
				string scanParam = "";
				float step = 0f;
				float scanStart = -1f;
				float scanEnd = -1f;
				bool scanBack = false;
				// Sets the swept parameter, range, step and seed peak. For CW with att-pref-db at
				// 10.000 the sweep runs from 9.950 towards 10.050; for EDFA with bypassStart 117
				// it runs to 123 in 0.05 steps, about 120 points, unless the stop rule ends it
				// earlier.
				switch (optimizerType)
				{
				case OptimizerType.MZ:
					StatusMessage("Start attenuation scan");
					scanParam = "mes-atten";
					maxPosition = xPosition;
					minPosition = xPosition;
					scanStart = firstSetting;
					scanEnd = startSetting + 0.05f;
					peakPosition = startAttenuation;
					step = 0.002f;
					break;
				case OptimizerType.CW:
					StatusMessage("Start setting scan");
					scanParam = "mes-atten";
					maxPosition = firstSetting;
					scanStart = firstSetting;
					minPosition = firstSetting;
					scanEnd = startSetting + 0.05f;
					peakPosition = startSetting;
					step = 0.002f;
					break;
				case OptimizerType.EDFA:
					StatusMessage("Start bypass pump scan");
					scanParam = "source3-pump2-drv";
					maxPosition = gainPumpDrive;
					minPosition = gainPumpDrive;
					scanStart = bypassStart;
					scanEnd = bypassStart + 6f;
					peakPosition = startBypassCurrent;
					scanBack = true;
					step = 0.05f;
					break;
				case OptimizerType.PLEDT:
					StatusMessage("Start gain pump power scan");
					scanParam = "source3-pow-hr";
					scanStart = startPledtPower * 0.7f;
					maxPosition = scanStart;
					minPosition = scanStart;
					scanEnd = startPledtPower * 1.3f;
					peakPosition = startPledtPower;
					step = 0.01f;
					break;
				}
				reversePeakPosition = peakPosition;
				// scanValue is the commanded value. xPosition, used only as the MZ plot x,
				// advances with it by the same step.
				float scanValue = scanStart;
				// The sweep stops at scanEnd, on abort, or once counts fall below 85% of the best
				// seen so far, but only after five points are plotted. Example: with maxCounts
				// 1000, a reading of 840 ends the scan.
				while (scanValue < scanEnd && (intensity_mesSpectrum.Count < 5 || counts > 0.85f * maxCounts) && !abortOptimization)
				{
					// Each point is set, given one second, then read; a refused write or a missing
					// reading ends the whole run.
					if (!base.baseGuiForm.dataLogger.iSerial.Transaction(scanParam + " " + scanValue.ToString("F3") + suffix, out answer) || answer != "")
					{
						throw new AbortException("could not set " + scanParam + " to " + scanValue.ToString("F3"));
					}
					Thread.Sleep(1000);
					if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-" + photodiodeName + "-val", out counts))
					{
						throw new AbortException("Failed to find mes-" + photodiodeName + "-val");
					}
					// value is the point's x: the attenuation offset for MZ, the commanded value
					// for CW and PLEDT, and a measured drive for EDFA.
					float value = 0f;
					switch (optimizerType)
					{
					case OptimizerType.MZ:
						value = xPosition;
						break;
					case OptimizerType.CW:
						value = scanValue;
						break;
					case OptimizerType.EDFA:
						// For EDFA the plotted x is the instrument's measured drive, not the
						// commanded step, so the peak is in measured units.
						if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-" + scanParam, out value))
						{
							throw new AbortException("Failed to find mes-" + scanParam);
						}
						break;
					case OptimizerType.PLEDT:
						value = scanValue;
						// For PLEDT, each power step is followed by re-balancing pump 1 before the
						// next point.
						AdjustPLEDTPump1Current();
						break;
					}
					if (value < minPosition)
					{
						minPosition = value;
					}
					if (value > maxPosition)
					{
						maxPosition = value;
					}
					// The strict comparison means a tie keeps the earlier position as the peak.
					if (counts > maxCounts)
					{
						maxCounts = counts;
						peakPosition = value;
					}
					// UpdateGraph uses Invoke, so the worker waits for the UI to record and
					// repaint each point.
					UpdateGraph(value, 1, counts);
					if (counts < minCounts)
					{
						minCounts = counts;
					}
					xPosition += step;
					scanValue += step;
				}
				// scanBack is set only for EDFA, so the reverse sweep and the midpoint peak apply
				// to that mode alone.
				if (scanBack)
				{
					if (optimizerType == OptimizerType.EDFA)
					{
						StatusMessage("Returning to gain block pump");
						// A 30-second pause lets the gain block settle before the reverse sweep.
						Thread.Sleep(30000);
						StatusMessage("Start bypass pump scan");
					}
					// Resetting maxCounts to the lowest count so far makes the first reverse
					// reading count as a new maximum, so the 85% stop rule measures against the
					// reverse sweep only.
					maxCounts = minCounts;
					// The reverse sweep starts from wherever the forward sweep stopped and walks
					// back towards scanStart with the same step and stop rule, recording its own
					// maximum in reversePeakPosition.
					while (scanValue > scanStart && (intensity_modSpectrum.Count < 5 || counts > 0.85f * maxCounts) && !abortOptimization)
					{
						if (!base.baseGuiForm.dataLogger.iSerial.Transaction(scanParam + " " + scanValue.ToString("F3") + suffix, out answer) || answer != "")
						{
							throw new AbortException("could not set " + scanParam + " to " + scanValue.ToString("F3"));
						}
						Thread.Sleep(1000);
						if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-" + photodiodeName + "-val", out counts))
						{
							throw new AbortException("Failed to find mes-" + photodiodeName + "-val");
						}
						float value2;
						if (optimizerType == OptimizerType.MZ)
						{
							value2 = xPosition;
						}
						else if (optimizerType == OptimizerType.CW)
						{
							value2 = scanValue;
						}
						else if (!base.baseGuiForm.dataLogger.iSerial.GetParam("mes-" + scanParam, out value2))
						{
							throw new AbortException("Failed to find mes-" + scanParam);
						}
						if (value2 < minPosition)
						{
							minPosition = value2;
						}
						if (value2 > maxPosition)
						{
							maxPosition = value2;
						}
						if (counts > maxCounts)
						{
							maxCounts = counts;
							reversePeakPosition = value2;
						}
						// Reverse points are passed as point 2, so they go to the second pair of
						// spectrum lists.
						UpdateGraph(value2, 2, counts);
						if (counts < minCounts)
						{
							minCounts = counts;
						}
						xPosition += step;
						scanValue -= step;
					}
				}
				// After an abort the wait below exits at once. If trace-state is then not 2, the
				// exception raised here is never shown, because Finish checks the abort flag
				// before the failure message.
				StatusMessage("Close out measurement");
				base.baseGuiForm.dataLogger.iSerial.GetParam("trace-state", out traceState);
				while (!abortOptimization && traceState != "2" && traceState != "-1" && traceState != "-2")
				{
					Thread.Sleep(1000);
					base.baseGuiForm.dataLogger.iSerial.GetParam("trace-state", out traceState);
				}
				if (traceState != "2")
				{
					throw new AbortException("scan aborted");
				}
				// The laser, turned off at the start, must still read state 0.
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("laser1-state", out laserState) || laserState != 0)
				{
					throw new AbortException("laser failed to turn off properly");
				}
				// After the trace, lockin-amp must read back 1, even though 0 was sent before the
				// sweep.
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("lockin-amp", out int lockinCheck) || lockinCheck != 1)
				{
					throw new AbortException("lockin-amp set wrong");
				}
				// The peak is written only when no abort was requested.
				if (!abortOptimization)
				{
					float peak;
					if (scanBack)
					{
						// With a reverse sweep the target is the midpoint of the two peaks.
						// Example: forward peak 41.20 and reverse peak 41.40 give 41.30.
						peak = (peakPosition + reversePeakPosition) / 2f;
					}
					else
					{
						peak = peakPosition;
					}
					// MZ writes the peak through mes-atten-peak in startAttenuation-based units;
					// CW writes mes-atten with the commanded value.
					if (optimizerType == OptimizerType.MZ)
					{
						if (!base.baseGuiForm.dataLogger.iSerial.Transaction("mes-atten-peak " + peak.ToString("F3") + suffix, out answer) || answer != "")
						{
							throw new AbortException("Could not set attenuation to peak");
						}
					}
					else if (optimizerType == OptimizerType.CW)
					{
						if (!base.baseGuiForm.dataLogger.iSerial.Transaction("mes-atten " + peak.ToString("F3") + suffix, out answer) || answer != "")
						{
							throw new AbortException("Could not set setting to peak");
						}
					}
					else if (optimizerType == OptimizerType.EDFA)
					{
						if (!base.baseGuiForm.dataLogger.iSerial.Transaction("source3-pump2-drv " + peak.ToString("F3") + suffix, out answer) || answer != "")
						{
							throw new AbortException("Could not set pump 2");
						}
					}
					else if (optimizerType == OptimizerType.PLEDT)
					{
						StatusMessage("Setting PLEDT power to measured value");
						// PLEDT first walks the power to the peak through SetPLEDTPower, then
						// writes the same number to source3-pump1-drv.
						SetPLEDTPower(peak);
						if (!base.baseGuiForm.dataLogger.iSerial.Transaction("source3-pump1-drv " + peak.ToString("F3") + suffix, out answer) || answer != "")
						{
							throw new AbortException("Could not set pump 1 drive");
						}
					}
					// The marker series moves to the chosen peak point and its count.
					intensity_lamSpectrum[0] = maxCounts;
					lambda_lamSpectrum[0] = peak;
				}
				else if (!base.baseGuiForm.dataLogger.iSerial.Transaction("mes-atten " + startAttenuation.ToString("F3") + suffix, out answer) || answer != "")
				{
					throw new AbortException("Could not restore attenuation");
				}
			}
			catch (AbortException ex)
			{
				success = false;
				// The failure text is kept for Finish, which is called from the finally block after
				// the restores.
				failureMessage = ex.Message;
			}
			finally
			{
				StatusMessage("Clean up");
				currentMeasurementValid = false;
				// Pump and PLEDT settings are only rolled back when the run failed or was aborted
				// after the instrument settings were read; on success the instrument keeps the peak
				// values.
				if (settingsRead && (!success || abortOptimization))
				{
					// The bypass pump is restored even in modes that never changed it.
					base.baseGuiForm.dataLogger.iSerial.SendCommand("source3-pump2-drv " + startBypassCurrent.ToString("F3"));
					if (optimizerType == OptimizerType.PLEDT)
					{
						base.baseGuiForm.dataLogger.iSerial.SendCommand("source3-pow-hr " + startPledtPower.ToString("F3"));
						Thread.Sleep(1000);
						base.baseGuiForm.dataLogger.iSerial.SendCommand("source3-pump1-drv " + pump1Drive.ToString("F3"));
						base.baseGuiForm.dataLogger.iSerial.SendCommand("source3-pump1-cur " + pump1Current.ToString("F3"));
					}
				}
				// These restores run on every exit path, success or not. Lock-in, coarse/fine and
				// laser power are written back only once they were read; averaging that was never
				// read still holds "1".
				base.baseGuiForm.dataLogger.iSerial.SendCommand("clr-err");
				base.baseGuiForm.dataLogger.iSerial.SendCommand("absolute-va-auto on" + suffix);
				base.baseGuiForm.dataLogger.iSerial.SendCommand("averaging-numeric " + averaging);
				if (settingsRead)
				{
					base.baseGuiForm.dataLogger.iSerial.SendCommand("lockin-amp " + lockinAmplitude.ToString());
					base.baseGuiForm.dataLogger.iSerial.SendCommand("lockin-ofst " + lockinOffset.ToString());
					base.baseGuiForm.dataLogger.iSerial.SendCommand("hr-coarse-val " + coarseValue.ToString("f2"));
					base.baseGuiForm.dataLogger.iSerial.SendCommand("hr-fine-val " + fineValue.ToString());
					// CW is the one mode whose laser power is left as the run set it.
					if (optimizerType != OptimizerType.CW)
					{
						base.baseGuiForm.dataLogger.iSerial.SendCommand("laser1-pow " + laserPower.ToString("F2"));
					}
				}
				StatusMessage("Wait for instrument");
				// Finish comes last, after all restores, so the UI reports the run as over only
				// once no more commands are being sent.
				Finish(success, failureMessage);
			}
		}

		/// <summary>
		/// Lowers source3-pow-hr towards pwr and then sets the power limit; if the power is already
		/// at or below pwr, only the limit is written. Called before the PLEDT sweep and again to
		/// move to the peak. Example: from 1.30 to 0.90 takes about 40 steps, and each pump
		/// re-balance waits at least two seconds, so this can take over a minute.
		/// </summary>
		private void SetPLEDTPower(float pwr)
		{
			if (!base.baseGuiForm.dataLogger.iSerial.GetParam("source3-pow-hr", out float power))
			{
				throw new AbortException("Could not get current PLEDT power");
			}
			string answer;
			// Power is stepped down by 0.01 at a time, with pump 1 re-balanced after each step,
			// until it reaches pwr or the run is aborted.
			while (power > pwr && !abortOptimization)
			{
				power -= 0.01f;
				// When pwr is above the start power, the next write jumps straight to pwr instead
				// of stepping.
				if (startPledtPower < pwr)
				{
					power = pwr;
				}
				if (!base.baseGuiForm.dataLogger.iSerial.Transaction("source3-pow-hr " + power.ToString("F3"), out answer) || answer != "")
				{
					throw new AbortException("Could not set PLEDT power " + power.ToString("F3"));
				}
				AdjustPLEDTPump1Current();
			}
			// The upper limit is set just above the sweep's top (130% of start power plus 0.01),
			// so the last sweep point stays allowed.
			if (!base.baseGuiForm.dataLogger.iSerial.Transaction("source3-pow-max " + (startPledtPower * 1.3f + 0.01f).ToString("F3"), out answer) || answer != "")
			{
				throw new AbortException("Could not set PLEDT power limit " + (startPledtPower * 1.3f + 0.01f).ToString("F3"));
			}
		}

		/// <summary>
		/// Steps source3-pump1-cur until source3-mon is in range of monitorTarget. Example with a
		/// target of 2.0: a monitor of 1.5 raises the current by 0.2 per pass until it reads 2.0 or
		/// more, and a monitor of 2.5 lowers it until it reads 2.2 or less. The pass that changes
		/// nothing ends the loop.
		/// </summary>
		private void AdjustPLEDTPump1Current()
		{
			if (!base.baseGuiForm.dataLogger.iSerial.GetParam("source3-pump1-cur", out float current))
			{
				throw new AbortException("Could not get pump 1 current");
			}
			// Gives one second after the last power write before source3-mon is first read.
			Thread.Sleep(1000);
			float monitor;
			if (!base.baseGuiForm.dataLogger.iSerial.GetParam("source3-mon", out monitor))
			{
				throw new AbortException("Could not get modulation source monitor photodiode");
			}
			// The direction is fixed once. The current moves in 0.2 steps, clamped to 0..12.5,
			// until a step leaves it unchanged: the monitor reached the target, or 110% of it when
			// decreasing, or a clamp was hit.
			bool increasing = monitor < monitorTarget;
			float previousCurrent;
			string answer;
			do
			{
				previousCurrent = current;
				Thread.Sleep(1000);
				if (!base.baseGuiForm.dataLogger.iSerial.GetParam("source3-mon", out monitor))
				{
					throw new AbortException("Could not get modulation source monitor photodiode");
				}
				if (increasing && monitor < monitorTarget)
				{
					current += 0.2f;
					if (current > 12.5f)
					{
						current = 12.5f;
					}
					if (!base.baseGuiForm.dataLogger.iSerial.Transaction("source3-pump1-cur " + current.ToString("F3"), out answer) || answer != "")
					{
						throw new AbortException("Could not set pump 1 current " + current.ToString("F3"));
					}
				}
				else if (!increasing && monitor > 1.1f * monitorTarget)
				{
					current -= 0.2f;
					if (current < 0f)
					{
						current = 0f;
					}
					if (!base.baseGuiForm.dataLogger.iSerial.Transaction("source3-pump1-cur " + current.ToString("F3"), out answer) || answer != "")
					{
						throw new AbortException("Could not set pump 1 current " + current.ToString("F3"));
					}
				}
			}
			while (current != previousCurrent && !abortOptimization);
		}

		/// <summary>
		/// Runs on the UI thread after the worker's restores. The message boxes are modal, and a
		/// retry starts a new run from inside this call, after the run state has been cleared.
		/// </summary>
		private void Finish(bool sucess, string message)
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				FinishDelegate method = Finish;
				Invoke(method, sucess, message);
				return;
			}
			mainGraphControl.Invalidate();
			// The run state is cleared here, after the restores. abortOptimization is read first
			// to choose between the retry prompt and the success or failure message.
			// measurementNumber returning to zero re-enables Start and allows the form to close.
			bool aborted = abortOptimization;
			abortOptimization = false;
			measurementNumber--;
			startStopButton.Text = "Start";
			startStopButton.Enabled = true;
			mzRadioButton.Enabled = true;
			cwRadioButton.Enabled = true;
			edfaRadioButton.Enabled = true;
			pledtRadioButton.Enabled = true;
			if (aborted)
			{
				if (optimizerStatusMessage != "")
				{
					// A retry is offered only when the abort came from an instrument event with a
					// message, not from the Stop button.
					if (MessageBox.Show(this, optimizerStatusMessage + " Retry?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
					{
						StartSequence();
					}
				}
			}
			else if (sucess)
			{
				MessageBox.Show(this, "Optimization completed successsfully", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show(this, "Optimization failed: " + message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Shows worker progress in the status label. It returns early once the form is disposed,
		/// so a message arriving after closing is dropped.
		/// </summary>
		private void StatusMessage(string message)
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				StatusMessageDelegate method = StatusMessage;
				Invoke(method, message);
			}
			else
			{
				statusLabel.Text = message;
			}
		}

		/// <summary>
		/// Records one sweep point and refreshes all value labels. point 1 adds to the forward
		/// series; any other value adds to the reverse series.
		/// </summary>
		private void UpdateGraph(float xVal, int point, float counts)
		{
			if (base.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				UpdateGraphDelegate method = UpdateGraph;
				Invoke(method, xVal, point, counts);
				return;
			}
			// All labels are refreshed from the shared fields on each point, so the start, min,
			// max and peak shown are as of this reading.
			photodiodeValueLabel.Text = startCounts.ToString("F2");
			maxCountsLabel.Text = maxCounts.ToString("F2");
			minCountsLabel.Text = minCounts.ToString("F2");
			switch (optimizerType)
			{
			case OptimizerType.MZ:
				startValueLabel.Text = startAttenuation.ToString("F3");
				peakValueLabel.Text = peakPosition.ToString("F3");
				break;
			case OptimizerType.CW:
				startValueLabel.Text = startSetting.ToString("F3");
				peakValueLabel.Text = peakPosition.ToString("F3");
				break;
			case OptimizerType.EDFA:
				startValueLabel.Text = startBypassCurrent.ToString("F3");
				// The midpoint is shown here as in the final move, so the label matches the value
				// the instrument is set to.
				peakValueLabel.Text = ((peakPosition + reversePeakPosition) / 2f).ToString("F3");
				break;
			case OptimizerType.PLEDT:
				startValueLabel.Text = startPledtPower.ToString("F3");
				peakValueLabel.Text = peakPosition.ToString("F3");
				break;
			}
			if (point == 1)
			{
				lambda_mesSpectrum.Add(xVal);
				intensity_mesSpectrum.Add(counts);
			}
			else
			{
				lambda_modSpectrum.Add(xVal);
				intensity_modSpectrum.Add(counts);
			}
			// The single-point marker follows the latest reading during the sweep.
			intensity_lamSpectrum[0] = counts;
			lambda_lamSpectrum[0] = xVal;
			mainGraphControl.SetArea();
			mainGraphControl.Invalidate();
		}

		/// <summary>
		/// Frees the designer's component container, which holds the tooltip, before the base form
		/// disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and sets the MZ button as the initial choice. It makes
		/// the Close button the cancel button, so Escape closes the form, and attaches the Start,
		/// Close, Load and FormClosing handlers.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			cursorPositionLabel = new Label();
			startStopButton = new Button();
			toolTipControl = new ToolTip(components);
			closeButton = new Button();
			photodiodeMaxLabel = new Label();
			photodiodeMinLabel = new Label();
			maxCountsLabel = new Label();
			minCountsLabel = new Label();
			wavelengthLabel = new Label();
			wavelengthValueLabel = new Label();
			attenuationLabel = new Label();
			attenuationValueLabel = new Label();
			dateLabel = new Label();
			startDateLabel = new Label();
			timeLabel = new Label();
			startTimeLabel = new Label();
			startValueLabel = new Label();
			startCaptionLabel = new Label();
			peakValueLabel = new Label();
			peakCaptionLabel = new Label();
			photodiodeLabel = new Label();
			photodiodeValueLabel = new Label();
			mainGraphControl = new GraphControl();
			statusLabel = new Label();
			mzRadioButton = new RadioButton();
			cwRadioButton = new RadioButton();
			edfaRadioButton = new RadioButton();
			pledtRadioButton = new RadioButton();
			SuspendLayout();
			cursorPositionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cursorPositionLabel.AutoSize = true;
			cursorPositionLabel.Location = new Point(318, 191);
			cursorPositionLabel.Name = "cursorPositionLabel";
			cursorPositionLabel.Size = new Size(37, 13);
			cursorPositionLabel.TabIndex = 3;
			cursorPositionLabel.Text = "Cursor";
			startStopButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			startStopButton.Location = new Point(12, 327);
			startStopButton.Name = "startStopButton";
			startStopButton.Size = new Size(75, 23);
			startStopButton.TabIndex = 5;
			startStopButton.Text = "Start";
			toolTipControl.SetToolTip(startStopButton, "Start or stop the optimization");
			startStopButton.UseVisualStyleBackColor = true;
			startStopButton.Click += startStopButton_Click;
			closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			closeButton.Location = new Point(427, 327);
			closeButton.Name = "closeButton";
			closeButton.Size = new Size(75, 23);
			closeButton.TabIndex = 7;
			closeButton.Text = "Close";
			closeButton.UseVisualStyleBackColor = true;
			closeButton.Click += closeButton_Click;
			photodiodeMaxLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			photodiodeMaxLabel.AutoSize = true;
			photodiodeMaxLabel.Location = new Point(318, 108);
			photodiodeMaxLabel.Name = "photodiodeMaxLabel";
			photodiodeMaxLabel.Size = new Size(51, 13);
			photodiodeMaxLabel.TabIndex = 9;
			photodiodeMaxLabel.Text = "PD Max:";
			photodiodeMinLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			photodiodeMinLabel.AutoSize = true;
			photodiodeMinLabel.Location = new Point(318, 126);
			photodiodeMinLabel.Name = "photodiodeMinLabel";
			photodiodeMinLabel.Size = new Size(48, 13);
			photodiodeMinLabel.TabIndex = 9;
			photodiodeMinLabel.Text = "PD Min:";
			maxCountsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			maxCountsLabel.AutoSize = true;
			maxCountsLabel.Location = new Point(399, 108);
			maxCountsLabel.Name = "maxCountsLabel";
			maxCountsLabel.Size = new Size(22, 13);
			maxCountsLabel.TabIndex = 9;
			maxCountsLabel.Text = "-";
			minCountsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			minCountsLabel.AutoSize = true;
			minCountsLabel.Location = new Point(399, 126);
			minCountsLabel.Name = "minCountsLabel";
			minCountsLabel.Size = new Size(22, 13);
			minCountsLabel.TabIndex = 9;
			minCountsLabel.Text = "-";
			wavelengthLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			wavelengthLabel.AutoSize = true;
			wavelengthLabel.Location = new Point(318, 8);
			wavelengthLabel.Name = "wavelengthLabel";
			wavelengthLabel.Size = new Size(56, 13);
			wavelengthLabel.TabIndex = 9;
			wavelengthLabel.Text = "Wavelength:";
			wavelengthValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			wavelengthValueLabel.AutoSize = true;
			wavelengthValueLabel.Location = new Point(399, 8);
			wavelengthValueLabel.Name = "wavelengthValueLabel";
			wavelengthValueLabel.Size = new Size(22, 13);
			wavelengthValueLabel.TabIndex = 9;
			wavelengthValueLabel.Text = "-";
			attenuationLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			attenuationLabel.AutoSize = true;
			attenuationLabel.Location = new Point(318, 26);
			attenuationLabel.Name = "attenuationLabel";
			attenuationLabel.Size = new Size(62, 13);
			attenuationLabel.TabIndex = 9;
			attenuationLabel.Text = "Attenuation:";
			attenuationValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			attenuationValueLabel.AutoSize = true;
			attenuationValueLabel.Location = new Point(399, 26);
			attenuationValueLabel.Name = "attenuationValueLabel";
			attenuationValueLabel.Size = new Size(22, 13);
			attenuationValueLabel.TabIndex = 9;
			attenuationValueLabel.Text = "-";
			dateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			dateLabel.AutoSize = true;
			dateLabel.Location = new Point(318, 44);
			dateLabel.Name = "dateLabel";
			dateLabel.Size = new Size(30, 13);
			dateLabel.TabIndex = 9;
			dateLabel.Text = "Date:";
			startDateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			startDateLabel.AutoSize = true;
			startDateLabel.Location = new Point(399, 44);
			startDateLabel.Name = "startDateLabel";
			startDateLabel.Size = new Size(22, 13);
			startDateLabel.TabIndex = 9;
			startDateLabel.Text = "-";
			timeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			timeLabel.AutoSize = true;
			timeLabel.Location = new Point(318, 60);
			timeLabel.Name = "timeLabel";
			timeLabel.Size = new Size(30, 13);
			timeLabel.TabIndex = 9;
			timeLabel.Text = "Time:";
			startTimeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			startTimeLabel.AutoSize = true;
			startTimeLabel.Location = new Point(399, 60);
			startTimeLabel.Name = "startTimeLabel";
			startTimeLabel.Size = new Size(22, 13);
			startTimeLabel.TabIndex = 9;
			startTimeLabel.Text = "-";
			startValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			startValueLabel.AutoSize = true;
			startValueLabel.Location = new Point(399, 155);
			startValueLabel.Name = "startValueLabel";
			startValueLabel.Size = new Size(22, 13);
			startValueLabel.TabIndex = 9;
			startValueLabel.Text = "-";
			startCaptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			startCaptionLabel.AutoSize = true;
			startCaptionLabel.Location = new Point(318, 155);
			startCaptionLabel.Name = "startCaptionLabel";
			startCaptionLabel.Size = new Size(75, 13);
			startCaptionLabel.TabIndex = 9;
			startCaptionLabel.Text = "Start Value";
			peakValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			peakValueLabel.AutoSize = true;
			peakValueLabel.Location = new Point(399, 173);
			peakValueLabel.Name = "peakValueLabel";
			peakValueLabel.Size = new Size(22, 13);
			peakValueLabel.TabIndex = 9;
			peakValueLabel.Text = "-";
			peakCaptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			peakCaptionLabel.AutoSize = true;
			peakCaptionLabel.Location = new Point(318, 173);
			peakCaptionLabel.Name = "peakCaptionLabel";
			peakCaptionLabel.Size = new Size(73, 13);
			peakCaptionLabel.TabIndex = 9;
			peakCaptionLabel.Text = "Peak Value";
			photodiodeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			photodiodeLabel.AutoSize = true;
			photodiodeLabel.Location = new Point(318, 89);
			photodiodeLabel.Name = "photodiodeLabel";
			photodiodeLabel.Size = new Size(55, 13);
			photodiodeLabel.TabIndex = 9;
			photodiodeLabel.Text = "PD Start:";
			photodiodeValueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			photodiodeValueLabel.AutoSize = true;
			photodiodeValueLabel.Location = new Point(399, 89);
			photodiodeValueLabel.Name = "photodiodeValueLabel";
			photodiodeValueLabel.Size = new Size(22, 13);
			photodiodeValueLabel.TabIndex = 9;
			photodiodeValueLabel.Text = "-";
			mainGraphControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mainGraphControl.BlackBackground = false;
			mainGraphControl.Location = new Point(12, 12);
			mainGraphControl.Name = "mainGraphControl";
			mainGraphControl.ShowGrid = true;
			mainGraphControl.Size = new Size(300, 305);
			mainGraphControl.TabIndex = 0;
			statusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			statusLabel.AutoSize = true;
			statusLabel.Location = new Point(93, 332);
			statusLabel.Name = "statusLabel";
			statusLabel.Size = new Size(24, 13);
			statusLabel.TabIndex = 6;
			statusLabel.Text = "Idle";
			mzRadioButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			mzRadioButton.AutoSize = true;
			mzRadioButton.Checked = true;
			mzRadioButton.Location = new Point(318, 220);
			mzRadioButton.Name = "mzRadioButton";
			mzRadioButton.Size = new Size(109, 17);
			mzRadioButton.TabIndex = 1;
			mzRadioButton.TabStop = true;
			mzRadioButton.Text = "MZ optimization";
			mzRadioButton.UseVisualStyleBackColor = true;
			cwRadioButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cwRadioButton.AutoSize = true;
			cwRadioButton.Location = new Point(318, 266);
			cwRadioButton.Name = "cwRadioButton";
			cwRadioButton.Size = new Size(102, 17);
			cwRadioButton.TabIndex = 3;
			cwRadioButton.Text = "CW optimization";
			cwRadioButton.UseVisualStyleBackColor = true;
			edfaRadioButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			edfaRadioButton.AutoSize = true;
			edfaRadioButton.Location = new Point(318, 243);
			edfaRadioButton.Name = "edfaRadioButton";
			edfaRadioButton.Size = new Size(97, 17);
			edfaRadioButton.TabIndex = 2;
			edfaRadioButton.Text = "EDFA optimization";
			edfaRadioButton.UseVisualStyleBackColor = true;
			pledtRadioButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			pledtRadioButton.AutoSize = true;
			pledtRadioButton.Location = new Point(318, 289);
			pledtRadioButton.Name = "pledtRadioButton";
			pledtRadioButton.Size = new Size(89, 17);
			pledtRadioButton.TabIndex = 4;
			pledtRadioButton.Text = "PLEDT optimization";
			pledtRadioButton.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = closeButton;
			base.ClientSize = new Size(514, 362);
			base.Controls.Add(pledtRadioButton);
			base.Controls.Add(edfaRadioButton);
			base.Controls.Add(cwRadioButton);
			base.Controls.Add(mzRadioButton);
			base.Controls.Add(peakCaptionLabel);
			base.Controls.Add(startCaptionLabel);
			base.Controls.Add(peakValueLabel);
			base.Controls.Add(startValueLabel);
			base.Controls.Add(photodiodeMinLabel);
			base.Controls.Add(minCountsLabel);
			base.Controls.Add(startTimeLabel);
			base.Controls.Add(startDateLabel);
			base.Controls.Add(attenuationValueLabel);
			base.Controls.Add(wavelengthValueLabel);
			base.Controls.Add(timeLabel);
			base.Controls.Add(photodiodeValueLabel);
			base.Controls.Add(maxCountsLabel);
			base.Controls.Add(dateLabel);
			base.Controls.Add(attenuationLabel);
			base.Controls.Add(wavelengthLabel);
			base.Controls.Add(photodiodeLabel);
			base.Controls.Add(photodiodeMaxLabel);
			base.Controls.Add(mainGraphControl);
			base.Controls.Add(statusLabel);
			base.Controls.Add(cursorPositionLabel);
			base.Controls.Add(startStopButton);
			base.Controls.Add(closeButton);
			MinimumSize = new Size(408, 400);
			base.Name = "PeakPowerOptimizerForm";
			Text = "Peak Power Optimizer";
			base.FormClosing += PeakPowerOptimizerForm_FormClosing;
			base.Load += PeakPowerOptimizerForm_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
