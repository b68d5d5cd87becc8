using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BaseGui;
using DraveLia;
using CommsLibrary;

namespace BravoVel
{
	/// <summary>
	/// ThermaTrack power control form.
	/// </summary>
	public class ThermaTrackForm : GuiChildForm
	{
		private DataLogger dataLogger;						// data logger of the parent form
		private float maxPower = 10000;						// GP set max power value
		private float actualPower;							// actual power
		private float temperature;							// temperature
		private float electricPower;						// electric power
		private float meterPower;							// power meter power
		private float relativeTemperature;					// relative temperature in percent
		private int relativePower;							// relative power in percent
		private int trackingActive;							// tracking active 0 or 1
		private List<float> relativeTemperatureList;		// relative temperature list
		private List<float> electricPowerList;				// electric power list
		private List<float> relativePowerList;				// current point x value, always one element
		private List<float> relativeElectricPowerList;		// current point y value, always one element
		private List<float> temperatureList;				// temperature list
		private List<float> temperaturePercentList;			// temperature percentage list
		private List<DateTime> temperatureTimeList;			// temperature time stamp list
		private List<DateTime> temperaturePercentTimeList;	// temperature percentage time stamp list
		private int blockEvents;							// flag for blocking events.
		private int originalHeight = -1;					// original height
		private int originalGraphHeight = -1;				// original height of graphs
		private int originalMiddleGraphTop = -1;			// original top of middle graph
		private int originalBottomGraphTop = -1;			// original top of bottom graph
		private System.ComponentModel.IContainer components;
		private GraphControl powerGraph;
		private Button closeButton;
		private TrackBar powerTrackBar;
		private ToolTip toolTip;
		private Button startButton;
		private Button clearButton;
		private Label highPowerLabel;
		private Button minusButton;
		private Button backButton;
		private Button forwardButton;
		private Button plusButton;
		private CheckBox usePowerMeterCheckBox;
		private Label zeroPercentLabel;
		private Label hundredPercentLabel;
		private MyNumericUpDown highPowerUpDown;
		private Label powerPercentLabel;
		private MyNumericUpDown powerPercentUpDown;
		private TimeGraphControl powerTimeGraph;
		private TimeGraphControl temperatureTimeGraph;
		private Label cursorLabel;
		//--------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"> The parent form.</param>
		public ThermaTrackForm(BaseGuiForm parent)
			: base(parent)
		{
			dataLogger = parent.dataLogger;
			InitializeComponent();
			// The baseline is recorded right after layout creation, before any resize, so that
			// ThermaTrackForm_Resize scales from the designed sizes.
			originalHeight = Height;
			originalGraphHeight = temperatureTimeGraph.Height;
			originalMiddleGraphTop = temperatureTimeGraph.Top;
			originalBottomGraphTop = powerGraph.Top;
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Load event method.
		/// </summary>
		/// <param name="sender"> not used. </param>
		/// <param name="ev"> Not used.</param>
		private void ThermaTrackForm_Load(object sender, EventArgs ev)
		{
			// This is needed only if no baseline was recorded yet, matching the sentinel test in
			// the resize handler.
			if (originalHeight == -1)
			{
				originalHeight = Height;
				originalGraphHeight = temperatureTimeGraph.Height;
				originalMiddleGraphTop = temperatureTimeGraph.Top;
				originalBottomGraphTop = powerGraph.Top;
			}
			dataLogger.iSerial.GetParam("ELECTRIC POWER IN", out actualPower);
			dataLogger.iSerial.GetParam("TEMPERATURE", out temperature);
			dataLogger.iSerial.GetParam("MAX POWER CONTROLLED", out maxPower);
			dataLogger.iSerial.GetParam("TRACKING ACTIVE E1000", out trackingActive);
			if (maxPower > 0)
			{
				// blockEvents is raised so the ValueChanged handlers, which act only when it is
				// zero, do not send E1000PWR commands back to the instrument while the fields are
				// filled from instrument values. It is a counter, so every increment needs a
				// matching decrement.
				blockEvents++;
				// Truncates toward zero: actualPower 2550 with maxPower 10000 gives 25. The
				// maxPower > 0 test above keeps this clear of division by zero.
				relativePower = (int)(100d * actualPower / maxPower);
				// Maximum is set before Value because a NumericUpDown throws when Value lies
				// outside Minimum..Maximum.
				highPowerUpDown.Maximum = (decimal)maxPower;
				highPowerUpDown.Value = (decimal)actualPower;
				powerPercentUpDown.Value = relativePower;

				// The following code is there in case this form is not opened by ZenredorTester app. 
				// In that case, the datalogger doesn't have the power meter object
				// set.
				if (dataLogger.powerMeter != null && dataLogger.powerMeter.connected)
				{
					usePowerMeterCheckBox.Checked = true;
				}
				//
				powerTrackBar.Value = relativePower;
				blockEvents--;
				if (trackingActive == 0)
				{
					startButton.Text = "Start";
				}
				else
				{
					startButton.Text = "Stop";
				}
				powerTimeGraph.xLabel = "";         // x axis label
				powerTimeGraph.yLabel = "Power (%)";   // y axis label
				powerTimeGraph.title = "";   // title
				temperatureTimeList = new List<DateTime>();					// initialize time stamp list of points for graph
				temperatureList = new List<float>();							// initialize temperature data point list
				powerTimeGraph.SetPoints(temperatureTimeList, temperatureList, TimeGraphControl.LineStyle.SOLID, Color.Red, "T (°C)");	// create graph from temperature data point list
				temperatureTimeGraph.xLabel = "";         // x axis label
				temperatureTimeGraph.yLabel = "Relative (%)";   // y axis label
				temperatureTimeGraph.title = "";   // title
				temperaturePercentTimeList = new List<DateTime>();					// initialize time stamp list of points for graph
				temperaturePercentList = new List<float>();							// initialize temperature percentage data point list
				temperatureTimeGraph.SetPoints(temperaturePercentTimeList, temperaturePercentList, TimeGraphControl.LineStyle.SOLID, Color.Red, "T (%)");	// create graph from temperature percentage data point list
				powerGraph.xLabel = "Relative (%)";         // x axis label
				powerGraph.yLabel = "Power (%)";   // y axis label
				powerGraph.title = "";   // title
				relativeTemperatureList = new List<float>();							// initialize temperature percentage data point list
				electricPowerList = new List<float>();							// initialize electric power data point list
				relativePowerList = new List<float>();							// initialize power percentage data point list
				relativeElectricPowerList = new List<float>();							// initialize electric power percentage data point list
				// Before we can add any relative actual power points to the graph, we must first add initial values
				relativePowerList.Add(relativePower);										// add percent power to list
				relativeElectricPowerList.Add(0);										// add a zero for electric power percentage data point
				powerGraph.SetPoints(relativeTemperatureList, electricPowerList, GraphControl.LineStyle.SOLID, Color.Red, "T (%)");	// create graph from temperature percentage data point list
				powerGraph.AddPoints(relativePowerList, relativeElectricPowerList, GraphControl.LineStyle.SOLID, Color.Blue, 3, "P");	// add power percentage data point list to graph
				powerTimeGraph.mouseMoveEvent += TimeGraph_MouseMove;						// assign mouse move event
				temperatureTimeGraph.mouseMoveEvent += TimeGraph_MouseMove;						// assign mouse move event
				powerGraph.mouseMoveEvent += PowerGraph_MouseMove;						// assign mouse move event
				cursorLabel.Text = "";
				// Subscribing only after all lists exist means OnNewData never meets an
				// uninitialized list.
				dataLogger.newDataEvent += OnNewData;
			}
			else
			{
				// Without a positive max power no percentage can be computed, so the form closes
				// instead of running.
				MessageBox.Show(this, "Necessary data not available from instrument.", "Data formatting error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Close();
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Mouse over position event method. Updates the coordinates of the
		/// current position if the graph.
		/// </summary>
		/// <param name="dataSeries"> The data series in which event occurred.</param>
		/// <param name="time"> The x coordinate.</param>
		/// <param name="data"> The y coordinate.</param>
		/// <param name="source"> Not used.</param>
		private void TimeGraph_MouseMove(TimeGraphControl.Series dataSeries, DateTime time, float data, TimeGraphControl source)
		{
			// Both time graphs share this handler, so the label always shows °C, whichever graph
			// the cursor is over.
			cursorLabel.Text = "cursor position: " + time.ToShortTimeString() + ", " + data.ToString("0.00") + " °C";
		}
		private void PowerGraph_MouseMove(float x, float y)
		{
			cursorLabel.Text = "cursor position: " + x.ToString("0.") + ", " + y.ToString("0.0") + " %";
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// New data available handler.
		/// </summary>
		/// <param name="data">New data.</param>
		private void OnNewData(LogDataList data)
		{
			// Data arriving after the form is disposed is dropped, because its controls can no
			// longer be used.
			if (!IsDisposed)
			{
				if (data != null)
				{
					// Lists with a time stamp in or before the year 2000 are ignored.
					if (data.timeStamp.Year > 2000)
					{
						// The event may be raised on another thread. Invoke reruns this method on
						// the UI thread and waits for it. The return stops the same data from
						// being processed a second time on the calling thread.
						if (InvokeRequired)
						{
							DataLogger.NewDataDelegate del = new DataLogger.NewDataDelegate(OnNewData);
							Invoke(del, new object[] { data });
							return;
						}
						// This blocks the ValueChanged handlers, so mirroring instrument values
						// into the controls sends no commands.
						blockEvents++;
						DateTime time = data.timeStamp.ToLocalTime();


						foreach (LogData d in data)
						{
							if (d.dataValid)
							{
								switch (d.param)
								{
									case "ELECTRIC POWER IN":			// update power
										actualPower = d.data;						// update power
										// Same truncating percentage as in Load, based on the
										// maxPower currently held.
										relativePower = (int)(100d * actualPower / maxPower);			// calculate power percentage
										// Every assignment is range-checked because TrackBar and
										// NumericUpDown throw ArgumentOutOfRangeException for
										// values outside their bounds. Out-of-range readings leave
										// the control unchanged.
										if (highPowerUpDown.Minimum <= (decimal)actualPower && highPowerUpDown.Maximum >= (decimal)actualPower)
											highPowerUpDown.Value = (decimal)actualPower;			// set nearest value in scroll bar

										if (powerPercentUpDown.Minimum <= relativePower && powerPercentUpDown.Maximum >= relativePower)
											powerPercentUpDown.Value = relativePower;						// see above
										if (powerTrackBar.Minimum <= relativePower && powerTrackBar.Maximum >= relativePower)
											powerTrackBar.Value = relativePower;						// see above
										break;
									case "TEMPERATURE":					// update temperature
										temperature = d.data;						// update temperature
										relativeTemperature = 100f * temperature / maxPower;				// calculate temperature percentage
										// Index 0 is overwritten, not appended, so the
										// current-point list keeps its single element.
										relativePowerList[0] = relativeTemperature;							// update percent power value for graph
										// The value and time lists are filled in pairs, one entry
										// each per sample, so their counts stay equal.
										temperaturePercentList.Add(relativeTemperature);							// add temperature percentage to list
										temperaturePercentTimeList.Add(time);						// add time stamp to temperature percentage list
										temperatureTimeGraph.SetArea();						// adjust axes to new points
										temperatureTimeGraph.Invalidate();					// redraw
										break;
									case "MAX POWER CONTROLLED":			// update max power
										maxPower = d.data;
										relativePower = (int)(100d * actualPower / maxPower);
										// The bounds are checked before Maximum changes below,
										// against the old limits.
										if (powerTrackBar.Minimum <= relativePower && powerTrackBar.Maximum >= relativePower)
											powerTrackBar.Value = relativePower;
										highPowerUpDown.Maximum = (decimal)maxPower;
										if (powerPercentUpDown.Minimum <= relativePower && powerPercentUpDown.Maximum >= relativePower)
											powerPercentUpDown.Value = relativePower;
										break;
									case "TRACKING ACTIVE E1000":			// update tracking active
										trackingActive = (int)d.data;
										if (trackingActive == 0)
										{
											startButton.Text = "Start";
										}
										else
										{
											startButton.Text = "Stop";
										}
										break;
									case "ELECTRIC POWER E1000":			// update electric power
										electricPower = d.data;						// update electric power
										// The checkbox decides which source feeds the graphs.
										// Exactly one of this case and POWER METER POWER appends
										// for a given sample, so the curves never mix sources.
										if (!usePowerMeterCheckBox.Checked)					// if checkbox is active, electric power will be updated from power meter value
										{
											relativeElectricPowerList[0] = electricPower;
											// relativeTemperatureList and electricPowerList are
											// x/y pairs of one series and must grow together.
											relativeTemperatureList.Add(relativeTemperature);							// temperature percentage base line
											electricPowerList.Add(electricPower);							// add electric power
											powerGraph.SetArea();						// adjust axes to new points
											powerGraph.Invalidate();					// redraw
											// temperature
											temperatureList.Add(electricPower);							// add electric power to list, shouldn't be used but there should be values
											// Value and time stamp are added together, so the two
											// lists keep the same count.
											temperatureTimeList.Add(time);						// add time stamp to temperature percentage list, time stamps must be in order
											powerTimeGraph.SetArea();						// adjust axes to new points
											powerTimeGraph.Invalidate();					// redraw
										}
										break;
									case "POWER METER POWER":				// power meter value
										meterPower = d.data;						// update power meter value

										if (usePowerMeterCheckBox.Checked)						// if checkbox is active, electric power will be updated from power meter value
										{
											// Mirrors the ELECTRIC POWER E1000 branch with the
											// meter reading, so both branches keep the same list
											// pairing.
											relativeElectricPowerList[0] = meterPower;
											relativeTemperatureList.Add(relativeTemperature);							// temperature percentage base line, shouldn't be used but there should be values
											electricPowerList.Add(meterPower);							// add electric power
											powerGraph.SetArea();						// adjust axes to new points
											powerGraph.Invalidate();					// redraw
											// temperature
											temperatureList.Add(meterPower);							// add electric power to list, shouldn't be used but there should be values
											temperatureTimeList.Add(time);						// add time stamp to temperature percentage list, time stamps must be in order
											powerTimeGraph.SetArea();						// adjust axes to new points
											powerTimeGraph.Invalidate();					// redraw
										}
										break;
								}
							}
						}
						// This must stay balanced with the increment above, or the user controls
						// would stop sending commands.
						blockEvents--;
					}
				}
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Start/stop button action to send tracking start/stop command.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void startButton_Click(object sender, EventArgs ev)
		{
			if (trackingActive == 0)
			{
				// Failure is either a failed transaction or a non-empty response text. An empty
				// response on failure is reported as no response at all.
				if (!dataLogger.iSerial.Transaction("TRSTART = 1", out string response) || response != "")
				{
					if (response == "")
					{
						MessageBox.Show(this, "No response from instrument.", "Serial port error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						MessageBox.Show(this, "ThermaTrack error: " + response, "Serial port error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else
				{
					// Button and state change right away. The next TRACKING ACTIVE E1000 value
					// from the instrument overwrites them either way.
					startButton.Text = "Stop";								// change button text, should actually update when data indicate change
					trackingActive = 1;											// change status of tracking field to match change, see above
				}
			}
			else
			{
				// The stop path does not check the result, and the state flips to stopped right
				// away.
				dataLogger.iSerial.SendCommand("TRSTART = 0");					// stop tracking
				startButton.Text = "Start";										// change button text, see above
				trackingActive = 0;													// see above
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Clear button action to clear data points and graph.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void clearButton_Click(object sender, EventArgs ev)
		{
			// The one-element current-point lists are left untouched, because OnNewData writes
			// their index 0 and needs that element to exist.
			relativeTemperatureList.Clear();		// temperature percentage base line
			electricPowerList.Clear();		// temperature percentage base line values
			temperaturePercentTimeList.Clear();
			temperaturePercentList.Clear();
			temperatureTimeList.Clear();
			temperatureList.Clear();
			temperatureTimeGraph.Invalidate();
			powerTimeGraph.Invalidate();
			powerGraph.Invalidate();
			cursorLabel.Text = "";
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Close button action to hide form.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void closeButton_Click(object sender, EventArgs ev)
		{
			Close();
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Power scroll action.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void powerTrackBar_Scroll(object sender, EventArgs ev)
		{
			// The slider works in percent: a value of 40 with maxPower 10000 sends "E1000PWR =
			// 4000".
			float power = powerTrackBar.Value * 0.01f * maxPower;
			string cmd = "E1000PWR = " + power.ToString("0");
			dataLogger.iSerial.SendCommand(cmd);
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Power button action.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void backButton_Click(object sender, EventArgs ev)
		{
			// This is integer math, multiplied before divided so that whole percents are not lost.
			// Slider 3 with maxPower 10000 gives -2 * 10000 / 100 = -200, which is clamped to 0.
			int pow = powerTrackBar.Value - 5;
			pow *= (int)maxPower;
			pow /= 100;
			if (pow < 0) pow = 0;
			string cmd = "E1000PWR = " + pow.ToString();
			dataLogger.iSerial.SendCommand(cmd);
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Power button action.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void minusButton_Click(object sender, EventArgs ev)
		{
			// One percent step down. Slider 0 gives a negative value, which is clamped to 0.
			int pow = powerTrackBar.Value - 1;
			pow *= (int)maxPower;
			pow /= 100;
			if (pow < 0) pow = 0;
			string cmd = "E1000PWR = " + pow.ToString();
			dataLogger.iSerial.SendCommand(cmd);
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Power button action.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void plusButton_Click(object sender, EventArgs ev)
		{
			// Slider 100 with maxPower 10000 gives 10100, which is clamped to 10000.
			int pow = powerTrackBar.Value + 1;
			pow *= (int)maxPower;
			pow /= 100;
			if (pow > (int)maxPower) pow = (int)maxPower;
			string cmd = "E1000PWR = " + pow.ToString();
			dataLogger.iSerial.SendCommand(cmd);
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Power button action.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void forwardButton_Click(object sender, EventArgs ev)
		{
			// Five percent step up, clamped to maxPower in the same way as the plus button.
			int pow = powerTrackBar.Value + 5;
			pow *= (int)maxPower;
			pow /= 100;
			if (pow > (int)maxPower) pow = (int)maxPower;
			string cmd = "E1000PWR = " + pow.ToString();
			dataLogger.iSerial.SendCommand(cmd);
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Set power event method.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void highPowerUpDown_ValueChanged(object sender, EventArgs ev)
		{
			// Only user edits send a command. Values set by code while blockEvents is raised are
			// ignored.
			if (blockEvents == 0)
			{
				// The absolute power is sent with one decimal place.
				string cmd = "E1000PWR = " + highPowerUpDown.Value.ToString("0.0");
				dataLogger.iSerial.SendCommand(cmd);
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Set percent power event method.
		/// </summary>
		/// <param name="sender"> Not used.</param>
		/// <param name="ev"> Not used.</param>
		private void powerPercentUpDown_ValueChanged(object sender, EventArgs ev)
		{
			if (blockEvents == 0)
			{
				// The percentage is scaled to absolute power: 25 % of maxPower 8000 sends
				// "E1000PWR = 2000.0".
				float tempPower = (float)powerPercentUpDown.Value * 0.01f * maxPower;
				string cmd = "E1000PWR = " + tempPower.ToString("0.0");
				dataLogger.iSerial.SendCommand(cmd);
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Resize event handler.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="e">Not used.</param>
		private void ThermaTrackForm_Resize(object sender, EventArgs e)
		{
			// A -1 means no layout baseline has been recorded yet, so this resize takes the
			// current sizes as the baseline.
			if (originalHeight == -1)
			{
				originalHeight = Height;
				originalGraphHeight = temperatureTimeGraph.Height;
				originalMiddleGraphTop = temperatureTimeGraph.Top;
				originalBottomGraphTop = powerGraph.Top;
			}
			// resize graphs
			int diff = Height - originalHeight;
			// The height change is split evenly among the three stacked graphs. With diff 90, each
			// graph grows 30 px, the middle one moves down 30 and the bottom one moves down 60.
			// Integer division truncates toward zero, and shrinking the form gives a negative
			// diff.
			int pxSize = originalGraphHeight + diff / 3;
			powerTimeGraph.Height = pxSize;
			temperatureTimeGraph.Height = pxSize;
			powerGraph.Height = pxSize;
			// reposition top graph
			temperatureTimeGraph.Top = originalMiddleGraphTop + diff / 3;
			// reposition bottom graph
			powerGraph.Top = originalBottomGraphTop + 2 * diff / 3;
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Initializes the components of this form.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			closeButton = new Button();
			powerTrackBar = new TrackBar();
			startButton = new Button();
			clearButton = new Button();
			toolTip = new ToolTip(components);
			highPowerLabel = new Label();
			minusButton = new Button();
			backButton = new Button();
			forwardButton = new Button();
			plusButton = new Button();
			usePowerMeterCheckBox = new CheckBox();
			zeroPercentLabel = new Label();
			hundredPercentLabel = new Label();
			highPowerUpDown = new MyNumericUpDown();
			powerPercentLabel = new Label();
			powerPercentUpDown = new MyNumericUpDown();
			powerGraph = new GraphControl();
			powerTimeGraph = new TimeGraphControl();
			temperatureTimeGraph = new TimeGraphControl();
			cursorLabel = new Label();
			((System.ComponentModel.ISupportInitialize)(powerTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(highPowerUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(powerPercentUpDown)).BeginInit();
			SuspendLayout();
			// 
			// closeButton
			// 
			closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			closeButton.DialogResult = DialogResult.Cancel;
			closeButton.Location = new Point(305, 596);
			closeButton.Name = "closeButton";
			closeButton.Size = new Size(75, 23);
			closeButton.TabIndex = 1;
			closeButton.Text = "Close";
			toolTip.SetToolTip(closeButton, "Close the window");
			closeButton.UseVisualStyleBackColor = true;
			closeButton.Click += closeButton_Click;
			// 
			// powerTrackBar
			// 
			powerTrackBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			powerTrackBar.Location = new Point(45, 484);
			powerTrackBar.Maximum = 100;
			powerTrackBar.Name = "powerTrackBar";
			powerTrackBar.Size = new Size(301, 45);
			powerTrackBar.TabIndex = 2;
			powerTrackBar.TickFrequency = 5;
			toolTip.SetToolTip(powerTrackBar, "Set high power");
			powerTrackBar.Scroll += powerTrackBar_Scroll;
			// 
			// startButton
			// 
			startButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			startButton.Location = new Point(11, 596);
			startButton.Name = "startButton";
			startButton.Size = new Size(75, 23);
			startButton.TabIndex = 1;
			startButton.Text = "Start";
			toolTip.SetToolTip(startButton, "Start or stop ThermaTrack power");
			startButton.UseVisualStyleBackColor = true;
			startButton.Click += startButton_Click;
			// 
			// clearButton
			// 
			clearButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			clearButton.Location = new Point(92, 596);
			clearButton.Name = "clearButton";
			clearButton.Size = new Size(75, 23);
			clearButton.TabIndex = 1;
			clearButton.Text = "Clear";
			toolTip.SetToolTip(clearButton, "Clear all diagrams");
			clearButton.UseVisualStyleBackColor = true;
			clearButton.Click += clearButton_Click;
			// 
			// highPowerLabel
			// 
			highPowerLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			highPowerLabel.AutoSize = true;
			highPowerLabel.Location = new Point(12, 547);
			highPowerLabel.Name = "highPowerLabel";
			highPowerLabel.Size = new Size(71, 13);
			highPowerLabel.TabIndex = 3;
			highPowerLabel.Text = "High power:";
			// 
			// minusButton
			// 
			minusButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			minusButton.Location = new Point(11, 484);
			minusButton.Name = "minusButton";
			minusButton.Size = new Size(28, 23);
			minusButton.TabIndex = 4;
			minusButton.Text = "-";
			minusButton.UseVisualStyleBackColor = true;
			minusButton.Click += minusButton_Click;
			// 
			// backButton
			// 
			backButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			backButton.Location = new Point(11, 513);
			backButton.Name = "backButton";
			backButton.Size = new Size(28, 23);
			backButton.TabIndex = 4;
			backButton.Text = "<<";
			backButton.UseVisualStyleBackColor = true;
			backButton.Click += backButton_Click;
			// 
			// forwardButton
			// 
			forwardButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			forwardButton.Location = new Point(352, 513);
			forwardButton.Name = "forwardButton";
			forwardButton.Size = new Size(28, 23);
			forwardButton.TabIndex = 4;
			forwardButton.Text = ">>";
			forwardButton.UseVisualStyleBackColor = true;
			forwardButton.Click += forwardButton_Click;
			// 
			// plusButton
			// 
			plusButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			plusButton.Location = new Point(352, 484);
			plusButton.Name = "plusButton";
			plusButton.Size = new Size(28, 23);
			plusButton.TabIndex = 4;
			plusButton.Text = "+";
			plusButton.UseVisualStyleBackColor = true;
			plusButton.Click += plusButton_Click;
			// 
			// usePowerMeterCheckBox
			// 
			usePowerMeterCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			usePowerMeterCheckBox.AutoSize = true;
			usePowerMeterCheckBox.Location = new Point(184, 546);
			usePowerMeterCheckBox.Name = "usePowerMeterCheckBox";
			usePowerMeterCheckBox.Size = new Size(146, 17);
			usePowerMeterCheckBox.TabIndex = 5;
			usePowerMeterCheckBox.Text = "Use power meter readings";
			usePowerMeterCheckBox.UseVisualStyleBackColor = true;
			// 
			// zeroPercentLabel
			// 
			zeroPercentLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			zeroPercentLabel.AutoSize = true;
			zeroPercentLabel.Location = new Point(49, 520);
			zeroPercentLabel.Name = "zeroPercentLabel";
			zeroPercentLabel.Size = new Size(21, 13);
			zeroPercentLabel.TabIndex = 6;
			zeroPercentLabel.Text = "0 %";
			// 
			// hundredPercentLabel
			// 
			hundredPercentLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			hundredPercentLabel.AutoSize = true;
			hundredPercentLabel.Location = new Point(313, 520);
			hundredPercentLabel.Name = "hundredPercentLabel";
			hundredPercentLabel.Size = new Size(33, 13);
			hundredPercentLabel.TabIndex = 6;
			hundredPercentLabel.Text = "100 %";
			// 
			// highPowerUpDown
			// 
			highPowerUpDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			highPowerUpDown.Increment = new decimal(new int[] {
																						    100,
																						    0,
																						    0,
																						    0});
			highPowerUpDown.Location = new Point(92, 544);
			highPowerUpDown.Maximum = new decimal(new int[] {
																						    10000,
																						    0,
																						    0,
																						    0});
			highPowerUpDown.Name = "highPowerUpDown";
			highPowerUpDown.Size = new Size(75, 20);
			highPowerUpDown.TabIndex = 7;
			highPowerUpDown.ValueChanged += highPowerUpDown_ValueChanged;
			// 
			// powerPercentLabel
			// 
			powerPercentLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			powerPercentLabel.AutoSize = true;
			powerPercentLabel.Location = new Point(12, 572);
			powerPercentLabel.Name = "powerPercentLabel";
			powerPercentLabel.Size = new Size(62, 13);
			powerPercentLabel.TabIndex = 3;
			powerPercentLabel.Text = "Power (%):";
			// 
			// powerPercentUpDown
			// 
			powerPercentUpDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			powerPercentUpDown.Location = new Point(92, 570);
			powerPercentUpDown.Name = "powerPercentUpDown";
			powerPercentUpDown.Size = new Size(75, 20);
			powerPercentUpDown.TabIndex = 7;
			powerPercentUpDown.ValueChanged += powerPercentUpDown_ValueChanged;
			// 
			// powerGraph
			// 
			powerGraph.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			powerGraph.BlackBackground = false;
			powerGraph.Location = new Point(12, 324);
			powerGraph.Name = "powerGraph";
			powerGraph.ShowGrid = true;
			powerGraph.Size = new Size(368, 150);
			powerGraph.TabIndex = 0;
			// 
			// powerTimeGraph
			// 
			powerTimeGraph.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			powerTimeGraph.BlackBackground = false;
			powerTimeGraph.Location = new Point(12, 12);
			powerTimeGraph.Name = "powerTimeGraph";
			powerTimeGraph.ShowGrid = true;
			powerTimeGraph.Size = new Size(368, 150);
			powerTimeGraph.TabIndex = 8;
			// 
			// temperatureTimeGraph
			// 
			temperatureTimeGraph.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			temperatureTimeGraph.BlackBackground = false;
			temperatureTimeGraph.Location = new Point(12, 168);
			temperatureTimeGraph.Name = "temperatureTimeGraph";
			temperatureTimeGraph.ShowGrid = true;
			temperatureTimeGraph.Size = new Size(368, 150);
			temperatureTimeGraph.TabIndex = 8;
			// 
			// cursorLabel
			// 
			cursorLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			cursorLabel.AutoSize = true;
			cursorLabel.Location = new Point(181, 572);
			cursorLabel.Name = "cursorLabel";
			cursorLabel.Size = new Size(37, 13);
			cursorLabel.TabIndex = 3;
			cursorLabel.Text = "label3";
			// 
			// ThermaTrackForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = closeButton;
			ClientSize = new Size(392, 629);
			Controls.Add(temperatureTimeGraph);
			Controls.Add(powerTimeGraph);
			Controls.Add(powerPercentUpDown);
			Controls.Add(highPowerUpDown);
			Controls.Add(hundredPercentLabel);
			Controls.Add(zeroPercentLabel);
			Controls.Add(usePowerMeterCheckBox);
			Controls.Add(plusButton);
			Controls.Add(forwardButton);
			Controls.Add(backButton);
			Controls.Add(minusButton);
			Controls.Add(powerPercentLabel);
			Controls.Add(cursorLabel);
			Controls.Add(highPowerLabel);
			Controls.Add(powerTrackBar);
			Controls.Add(clearButton);
			Controls.Add(startButton);
			Controls.Add(closeButton);
			Controls.Add(powerGraph);
			MinimumSize = new Size(408, 350);
			Name = "ThermaTrackForm";
			Text = "ThermaTrack";
			Load += ThermaTrackForm_Load;
			Resize += ThermaTrackForm_Resize;
			((System.ComponentModel.ISupportInitialize)(powerTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(highPowerUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(powerPercentUpDown)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		//--------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip, so it is disposed here together with the form.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
	//--------------------------------------------------------------------------
}
//------------------------------------------------------------------------------
