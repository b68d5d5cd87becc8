/*
 * Runs a three-step servo calibration on a background thread and reports into a results list, a
 * status label and a progress bar. CalibratePosiLock picks the servos and starts RunCalibration,
 * which waits for each servo's temperature and then executes it. Any result other than complete
 * ends the run. The worker and the UI share runScript and scriptRunning: the Stop button or
 * closing the window clears runScript, which the node calls receive by reference. SetStatus and
 * AddResult marshal their updates onto the UI thread.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BaseGui;

namespace VelmeRix
{
	/// <summary>
	/// The older script window of ZenredorGuiForm. Its PosiLock calibration optimises the head's
	/// servos one after another, each once its temperature has settled, and lists how each ended.
	/// </summary>
	public class ScriptFormOld : Form
	{
		private ZenredorGuiForm zenredorGuiForm;
		private ScriptStatusDelegate statusDelegate;
		private bool runScript;
		private bool scriptRunning;

		private ListView resultsListView;
		private Label statusLabel;
		private ProgressBar progressBar;
		private Button stopButton;

		public ScriptFormOld(ZenredorGuiForm form)
		{
			zenredorGuiForm = form;
			Font = form.Font;
			InitializeComponent();
			// The delegate is built once so the worker and the node calls share it. SetStatus
			// reuses it to re-invoke itself on the UI thread.
			statusDelegate = new ScriptStatusDelegate(SetStatus);
		}

		private void InitializeComponent()
		{
			resultsListView = new ListView { View = View.Details, Location = new Point(12, 12), Size = new Size(360, 150) };
			resultsListView.Columns.Add("Servo", 120);
			resultsListView.Columns.Add("Result", 220);
			statusLabel = new Label { Location = new Point(12, 170), Size = new Size(360, 20) };
			progressBar = new ProgressBar { Location = new Point(12, 195), Size = new Size(360, 20) };
			stopButton = new Button { Text = "Stop", Location = new Point(297, 225) };
			stopButton.Click += new EventHandler(stopButton_Click);
			ClientSize = new Size(384, 260);
			Controls.AddRange(new Control[] { resultsListView, statusLabel, progressBar, stopButton });
			Text = "PosiLock Calibration";
			FormClosing += new FormClosingEventHandler(ScriptFormOld_FormClosing);
		}

		/// <summary>
		/// Starts the calibration on its own thread: the first temperature servo, then the second
		/// (the cavity length on heads without a third harmonic), then the actuator. It stops at the
		/// first servo that does not complete.
		/// </summary>
		public void CalibratePosiLock()
		{
			// scriptRunning blocks a second start while a run is in progress. RunCalibration
			// clears it when its loop ends.
			if (scriptRunning)
				return;
			OptimizeServoScriptNode.servoType[] servos = {
				OptimizeServoScriptNode.servoType.Temp1,
				zenredorGuiForm.thgInstalled ? OptimizeServoScriptNode.servoType.Temp2 : OptimizeServoScriptNode.servoType.CavityLength,
				OptimizeServoScriptNode.servoType.Actuator };
			resultsListView.Items.Clear();
			runScript = true;
			scriptRunning = true;
			stopButton.Text = "Stop";
			// The anonymous delegate captures the servo array. IsBackground lets the process exit
			// without waiting for this thread.
			Thread thread = new Thread(delegate() { RunCalibration(servos); });
			thread.Name = "ScriptFormOld.CalibratePosiLock";
			thread.IsBackground = true;
			thread.Start();
		}

		private void RunCalibration(OptimizeServoScriptNode.servoType[] servos)
		{
			string result = "";
			for (int i = 0; i < servos.Length && runScript; i++)
			{
				OptimizeServoScriptNode node = new OptimizeServoScriptNode(zenredorGuiForm.dataLogger.iSerial);
				node.servo = servos[i];
				// The progress base uses integer arithmetic, i * 100 / 3, which gives 0, 33 and 66
				// for the three steps.
				node.WaitForTemperature(statusDelegate, i * 100 / servos.Length, ref runScript);
				// If waiting cleared runScript, the result becomes the servo's name. That never
				// equals "SERVO_COMPLETE", so the row reads Not optimized and the loop ends.
				result = runScript ? node.Execute(statusDelegate, i * 100 / servos.Length, ref runScript, "") : servos[i].ToString();
				AddResult(servos[i].ToString(), result == "SERVO_COMPLETE" ? "Optimized" : "Not optimized");
				if (result != "SERVO_COMPLETE")
					break;
			}
			// scriptRunning is cleared before the final status call. SetStatus therefore sees the
			// run as over and turns the Stop button into Close.
			scriptRunning = false;
			statusDelegate(result == "SERVO_COMPLETE" ? "PosiLock calibration done" : "PosiLock calibration stopped", 100, "");
		}

		private void AddResult(string servo, string result)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				Invoke(new Action<string, string>(AddResult), servo, result);
				return;
			}
			resultsListView.Items.Add(servo).SubItems.Add(result);
		}

		private void SetStatus(string statusMsg, int progress, string details)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				Invoke(statusDelegate, statusMsg, progress, details);
				return;
			}
			statusLabel.Text = statusMsg;
			// The value is clamped to 0..100 because ProgressBar.Value throws for anything outside
			// its default Minimum of 0 and Maximum of 100.
			progressBar.Value = Math.Max(0, Math.Min(100, progress));
			if (!scriptRunning)
				stopButton.Text = "Close";
		}

		private void stopButton_Click(object sender, EventArgs e)
		{
			// While a run is going, the click only clears runScript, and the worker stops at its
			// next check. Once the run has finished, the same button closes the window.
			if (scriptRunning)
				runScript = false;
			else
				Close();
		}

		private void ScriptFormOld_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing clears runScript, so a worker that is still running stops at its next check
			// instead of carrying on through the remaining servos.
			runScript = false;
		}
	}
}
