/*
 * Runs a multi-stage servo optimisation script on a background thread, plotting live logger data
 * on one graph tab per stage. The constructor builds the graph series and subscribes OnNewData to
 * the main form's data logger. It also hooks the main form's FormClosing, and OnClosed removes
 * both handlers again. OnNewData runs on the UI thread, adds each snapshot to the graph for the
 * current TestState, and stores the latest readings in fields that the control thread polls.
 * OnStart starts ControlScript, which prepares the device, may search for optical power, and then
 * walks Initialize, SweepActuator, SweepT1, SweepT2, MinimizeGain and Done, running only the
 * checked stages. runScript is the shared stop flag, and scriptRunning blocks closing and tells
 * SetStatus when to turn the controls back on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using BaseGui;
using DraveLia;
using CommsLibrary;

namespace VelmeRix
{
	/// <summary>
	/// Summary description for PosiLockForm.
	/// </summary>
	[ComVisible(false)]
	public class PosiLockForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The owning main form. Its dataLogger supplies the new-data event and all parameter reads
		/// (iSerial.GetParam) and writes (SetParam). Its thgInstalled flag chooses which second
		/// servo, parameter names and labels are used.
		/// </summary>
		private ZenredorGuiForm zenredorGuiForm;

		/// <summary>
		/// The same delegate instance is needed to unsubscribe in OnClosed. It is set to null
		/// afterwards, and OnNewData checks for that before marshalling.
		/// </summary>
		private BaseGui.DataLogger.NewDataDelegate newDataDelegate;
		FormClosingEventHandler closingHandler;
		/// <summary>
		/// Set true by OnStart on the UI thread and cleared by the control thread when
		/// ControlScript ends. While it is true, both closing paths are cancelled and SetStatus
		/// leaves the controls disabled.
		/// </summary>
		private bool scriptRunning;

		/// <summary>
		/// Stages run in declaration order, except that SweepT1 and SweepT2 return to SweepActuator
		/// when their set point moves by more than 0.5.
		/// </summary>
		private enum TestState { Initialize, SweepActuator, SweepT1, SweepT2, MinimizeGain, Done };
		/// <summary>
		/// Written by the control thread and read by OnNewData to pick the graph that receives
		/// samples. Before the first run it holds the default value, Initialize, so only the time
		/// graph is filled.
		/// </summary>
		TestState apTestState;

		/// <summary>
		/// Wraps SetStatus. It is handed to every OptimizeServoScriptNode call and called from the
		/// control thread. SetStatus marshals itself onto the UI thread.
		/// </summary>
		ScriptStatusDelegate statusDelegate;

		/// <summary>
		/// SetStatusDelegate matches any void method that takes one string, so AddParametersToList
		/// also uses it to marshal itself.
		/// </summary>
		private delegate void SetStatusDelegate( string statusMsg );
		private delegate void SetTabDelegate( int tabIndex );

		// Limits for the servo set points.
		float maxT1 = 165.0f, minT1 = 140.0f;
		/// <summary>
		/// minT2 and maxT2 also bound the set point steps and the readback checks in MinimizeGain,
		/// whichever servo thgInstalled selects there.
		/// </summary>
		float maxT2 = 170.0f, minT2 = 140.0f;

		// These variables are set in the new data callback, and used in the
		// control script thread.
		float lastSetT1, lastSetT2;
		/// <summary>
		/// Latest optical output value. The power search and MinimizeGain compare against it at 0.5
		/// and at fractions of maxOpticalPower.
		/// </summary>
		float opticalPower;
		/// <summary>
		/// Running peak of opticalPower. It only rises in OnNewData and is reset to 0 only in
		/// MinimizeGain.
		/// </summary>
		float maxOpticalPower;
		/// <summary>
		/// Holds the field read under the OPTICAL_POWER key. MinimizeGain treats the servo as
		/// settled while its magnitude stays at or below 0.05.
		/// </summary>
		float servoSignal;

		/// <summary>
		/// Shared stop flag. The stop button, the disabled-servo check and any failing stage clear
		/// it. It is passed by ref into the OptimizeServoScriptNode calls, and every loop in the
		/// script tests it.
		/// </summary>
		bool runScript = true;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Tab indices follow the order the pages are added in InitializeComponent: 0 time, 1
		/// actuator, 2 servo 1, 3 servo 2, 4 temperature/gain. SetTabPage and the relabelling in
		/// the constructor depend on this order.
		/// </summary>
		private TabControl publishTabControl;
		private TabPage temperatureTabPage;
		private GraphControl publishTemperatureGraph;
		private TabPage timeTabPage;
		private TimeGraphControl publishOvernGraph;
		private ListView parametersListView;
		private ColumnHeader stateColumn;
		private ColumnHeader actuatorColumn;
		private ColumnHeader t1Column;
		private ColumnHeader t2Column;
		private ColumnHeader temperatureColumn;
		private ColumnHeader outputColumn;
		private CheckBox archiveCheckApSweep;
		private CheckBox archiveCheckT1;
		private CheckBox archiveCheckT2;
		private CheckBox archiveCheckGain;
		private Button startStopButton;
		private Button okButton;
		private Label statusLabel;
		private TabPage actuatorTabPage;
		private GraphControl publishActuatorGraph;
		private TabPage t1TabPage;
		private GraphControl publishT1Graph;
		private TabPage t2TabPage;
		private GraphControl publishT2Graph;

		/// <summary>
		/// Requires a non-null main form, because its font, dataLogger and events are used at once.
		/// </summary>
		public PosiLockForm( ZenredorGuiForm zenredorGuiForm )
		{
			//
			// Required for Windows Form Designer support
			//
			this.zenredorGuiForm = zenredorGuiForm;
			// The font is set before the controls are built, so they pick it up as the inherited
			// font.
			this.Font = zenredorGuiForm.Font;
			InitializeComponent();
			statusDelegate = new ScriptStatusDelegate( SetStatus );

			// Temperature graph series order matters. Index 0 receives gain-sweep samples, index 1
			// is filled by MinimizeGain with the points it fits, and index 2 is the single
			// newest-sample marker.
			publishTemperatureGraph.title = "";
			publishTemperatureGraph.xLabel = Program.Get( "TEMPERATURE_DEG_C" );
			publishTemperatureGraph.yLabel = Program.Get( "TOTAL_SIGNAL_V" );
			GraphControl.Series s = new GraphControl.Series();
			s.description = Program.Get( "SWEEP_DATA" );
			publishTemperatureGraph.seriesList.Add( s );
			s = new GraphControl.Series( Color.Green );
			s.description = Program.Get( "START_DATA" );
			publishTemperatureGraph.seriesList.Add( s );
			s = new GraphControl.Series( Color.Blue );
			s.description = Program.Get( "END_DATA" );
			publishTemperatureGraph.seriesList.Add( s );

			// In the actuator, T1 and T2 graphs, series 0 gathers every sample of a sweep and
			// series 1 holds one marker at the newest sample.
			publishActuatorGraph.title = "";
			publishActuatorGraph.xLabel = Program.Get( "ACTUATOR" );
			publishActuatorGraph.yLabel = Program.Get( "FEEDBACK_VOLTAGE_V" );
			s = new GraphControl.Series();
			s.description = Program.Get( "OPTIMIZE" );
			publishActuatorGraph.seriesList.Add( s );
			s = new GraphControl.Series( Color.Blue );
			s.description = Program.Get( "OVERRIDE" );
			publishActuatorGraph.seriesList.Add( s );

			publishT1Graph.title = "";
			publishT1Graph.xLabel = Program.Get( "SERVO_1_TEMP_C" );
			publishT1Graph.yLabel = Program.Get( "FEEDBACK_VOLTAGE_V" );
			s = new GraphControl.Series();
			s.description = Program.Get( "SERVO_1_OPTIMIZE" );
			publishT1Graph.seriesList.Add( s );
			s = new GraphControl.Series( Color.Blue );
			s.description = Program.Get( "SERVO_1_OVERRIDE" );
			publishT1Graph.seriesList.Add( s );

			publishT2Graph.title = "";
			publishT2Graph.xLabel = Program.Get( "SERVO_2_TEMP_C" );
			publishT2Graph.yLabel = Program.Get( "FEEDBACK_VOLTAGE_V" );
			s = new GraphControl.Series();
			s.description = Program.Get( "SERVO_2_OPTIMIZE" );
			publishT2Graph.seriesList.Add( s );
			s = new GraphControl.Series( Color.Blue );
			s.description = Program.Get( "SERVO_2_OVERRIDE" );
			publishT2Graph.seriesList.Add( s );

			publishOvernGraph.title = "";
			publishOvernGraph.xLabel = "";
			publishOvernGraph.yLabel = Program.Get( "FEEDBACK_VOLTAGE_V" );
			// The time graph has one series, at index 0. It receives every snapshot that carries
			// the optical output field, whatever the TestState.
			TimeGraphControl.Series ts = new TimeGraphControl.Series();
			ts.description = Program.Get( "OPTICAL_POWER_ARRAY" );
			publishOvernGraph.seriesList.Add( ts );

			// Without that unit, the second-servo tab, checkbox and column are relabelled, and the
			// T2 graph plots cavity length.
			if( !zenredorGuiForm.thgInstalled )
			{
				// Index 3 is t2TabPage and column 3 is t2Column, matching the add order in
				// InitializeComponent.
				publishTabControl.TabPages[ 3 ].Text = Program.Get( "SERVO_1_GRAPH_LABEL" );
				archiveCheckT2.Text = Program.Get( "ARCHIVE_SERVO_1_SWEEP" );
				parametersListView.Columns[ 3 ].Text = Program.Get( "SERVO_1_GRAPH_LABEL" );
				publishT2Graph.xLabel = Program.Get( "OBJ_DATA_LABEL_CAVITY_LENGTH" );
			}

			// Records the readings when the form opens. If any of the five reads fails, no row is
			// added.
			AddParametersToList( Program.Get( "INITIAL_VALUES" ) );


			newDataDelegate = new BaseGui.DataLogger.NewDataDelegate( OnNewData );
			// From here on OnNewData is called for every logged snapshot, even before Start is
			// pressed.
			zenredorGuiForm.dataLogger.newDataEvent += newDataDelegate;

			closingHandler = new FormClosingEventHandler( OnClosingHandler );

			// Hooked to the main form so that closing it closes this form first, through
			// OnClosingHandler.
			zenredorGuiForm.FormClosing += closingHandler;
		}

		/// <summary>
		/// Closing is blocked while the script runs. Otherwise the logger and main form handlers
		/// are unhooked, so no callbacks reach a disposed form.
		/// </summary>
		private void OnClosed( Object sender, System.Windows.Forms.FormClosingEventArgs ev )
		{
			if ( scriptRunning )
			{
				System.Windows.Forms.MessageBox.Show( this,
					Program.Get("NOT_ARCHIVED_DATA_MESSAGE"), Program.Get("DATA_NOT_ARCHIVED"),
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				ev.Cancel = true;
				return;
			}

			// The instances saved in the constructor must be used here, because -= removes only a
			// matching delegate.
			zenredorGuiForm.dataLogger.newDataEvent -= newDataDelegate;
			zenredorGuiForm.FormClosing -= closingHandler;
			closingHandler = null;
			newDataDelegate = null;

			// Allow the main form to open this form again.
			zenredorGuiForm.posiLockButton.Enabled = true;
		}

		/// <summary>
		/// Closing the main form first closes this form, and is cancelled while a script is
		/// running.
		/// </summary>
		private void OnClosingHandler( Object sender,
			System.Windows.Forms.FormClosingEventArgs ev )
		{
			if ( scriptRunning )
			{
				System.Windows.Forms.MessageBox.Show( this, Program.Get( "NOT_ARCHIVED_MAIN_DATA_MESSAGE" ),
					Program.Get( "MAIN_DATA_NOT_ARCHIVED" ),
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				ev.Cancel = true;
				return;
			}
			// Close raises this form's FormClosing, which runs OnClosed and unhooks both handlers
			// before the main form goes on closing.
			this.Close();
		}

		/// <summary>
		/// Logger callback. It may arrive on a thread other than the UI thread. The graphs are
		/// touched only after that case has been marshalled.
		/// </summary>
		public void OnNewData( LogDataList paramsList )
		{
			if( !IsDisposed )
			{
				// Data arrives off the UI thread and is marshalled across. It is skipped once
				// OnClosed has unhooked the handler and set newDataDelegate to null.
				if( InvokeRequired )
				{
					if( newDataDelegate != null )
					{
						// Invoke blocks the logger thread until the UI thread has run this method
						// again with the same list.
						BaseGui.DataLogger.NewDataDelegate del = new BaseGui.DataLogger.NewDataDelegate( this.OnNewData );
						Invoke( del, new object[] { paramsList } );
					}
					return;
				}

				// Snapshots with a timestamp in or before the year 2000 are ignored.
				if( paramsList != null && paramsList.timeStamp.Year > 2000 )
				{
					LinkedListNode<LogData> n = paramsList.First;
					bool gotField = false, gotOPower = false, gotGainSet = false;
					bool gotT1 = false, gotT2 = false;
					bool gotP1 = false, gotP2 = false;
					float ocField = 0.0f, ocOPower = 0.0f;
					float T1 = 0.0f, T2 = 0.0f, p1 = 0.0f, p2 = 0.0f;
					int g = 0;
					// The key read into T2 depends on thgInstalled, so the T2 graph plots
					// whichever actuator set field that key selects.
					string actuatorName = Program.Get("ACTUATOR_SET");
					if (!zenredorGuiForm.thgInstalled)
						actuatorName = Program.Get("ACTUATOR1_SET");

					// The scan stops early once all seven fields are found. If a name appears
					// twice, only its first valid entry is used.
					while( n != null && ( !gotField || !gotOPower || !gotGainSet || !gotT1 || !gotT2 || !gotP1 || !gotP2 ) )
					{
						if( n.Value.param == Program.Get("OPTICAL_OUTPUT") && n.Value.dataValid )		// Optical output
						{
							gotField = true;
							ocField = n.Value.data;
						}
						else if( n.Value.param == Program.Get("OPTICAL_POWER") && n.Value.dataValid )	// Optical Power
						{
							gotOPower = true;
							ocOPower = n.Value.data;
						}
						else if( n.Value.param == Program.Get("SERVO_TOTAL_GAIN_SET") && n.Value.dataValid )
						{
							gotGainSet = true;
							// The gain is truncated by the cast, so 12.9 becomes 12.
							g = (int) n.Value.data;
						}
						else if( n.Value.param == Program.Get("SERVO_TEMP1") && n.Value.dataValid )	// T1
						{
							gotT1 = true;
							T1 = n.Value.data;
						}
						else if( n.Value.param == actuatorName && n.Value.dataValid )	// T2
						{
							gotT2 = true;
							T2 = n.Value.data;
						}
						else if( n.Value.param == Program.Get("DETECTOR_1") && n.Value.dataValid )
						{
							gotP1 = true;
							p1 = n.Value.data;
						}
						else if( n.Value.param == Program.Get("DETECTOR_2") && n.Value.dataValid )
						{
							gotP2 = true;
							p2 = n.Value.data;
						}
						n = n.Next;
					}

					if( gotField )
					{
						// The time series grows by one point for each snapshot with a valid
						// optical output.
						publishOvernGraph.seriesList[ 0 ].Add(
							paramsList.timeStamp, ocField );
						// Above 500 points the series is drawn without point markers.
						if ( publishOvernGraph.seriesList[ 0 ].data.Count > 500 )
							publishOvernGraph.seriesList[ 0 ].lineStyle = TimeGraphControl.LineStyle.None;
						else
							publishOvernGraph.seriesList[ 0 ].lineStyle = TimeGraphControl.LineStyle.Point;
						publishOvernGraph.SetArea();
						publishOvernGraph.Invalidate();
					}

					// Samples are plotted against the gain set only during the SweepActuator
					// stage. Each sweep's data was cleared by OnStart.
					if( gotField && gotGainSet && apTestState == TestState.SweepActuator )
					{
						publishActuatorGraph.seriesList[ 0 ].x.Add( g );
						publishActuatorGraph.seriesList[ 0 ].y.Add( ocField );
						if ( publishActuatorGraph.seriesList[ 0 ].x.Count > 500 )
							publishActuatorGraph.seriesList[ 0 ].lineStyle = GraphControl.LineStyle.None;
						else
							publishActuatorGraph.seriesList[ 0 ].lineStyle = GraphControl.LineStyle.Point;

						// Series 1 holds a single marker at the newest sample. It is replaced
						// rather than appended.
						if ( publishActuatorGraph.seriesList[ 1 ].x.Count == 0 )
						{
							publishActuatorGraph.seriesList[ 1 ].x.Add( g );
							publishActuatorGraph.seriesList[ 1 ].y.Add( ocField );
						}
						else
						{
							publishActuatorGraph.seriesList[ 1 ].x[ 0 ] = g;
							publishActuatorGraph.seriesList[ 1 ].y[ 0 ] = ocField;
						}
						publishActuatorGraph.SetArea();
						publishActuatorGraph.Invalidate();
					}

					// Plotted only during SweepT1. This series is not cleared between runs, so it
					// keeps points from earlier sweeps.
					if( gotField && gotT1 && apTestState == TestState.SweepT1 )
					{
						publishT1Graph.seriesList[ 0 ].x.Add( T1 );
						publishT1Graph.seriesList[ 0 ].y.Add( ocField );
						if ( publishT1Graph.seriesList[ 0 ].x.Count > 500 )
							publishT1Graph.seriesList[ 0 ].lineStyle = GraphControl.LineStyle.None;
						else
							publishT1Graph.seriesList[ 0 ].lineStyle = GraphControl.LineStyle.Point;
						if ( publishT1Graph.seriesList[ 1 ].x.Count == 0 )
						{
							publishT1Graph.seriesList[ 1 ].x.Add( T1 );
							publishT1Graph.seriesList[ 1 ].y.Add( ocField );
						}
						else
						{
							publishT1Graph.seriesList[ 1 ].x[ 0 ] = T1;
							publishT1Graph.seriesList[ 1 ].y[ 0 ] = ocField;
						}
						publishT1Graph.SetArea();
						publishT1Graph.Invalidate();
					}

					// Plotted only during SweepT2, against the field read under actuatorName. Like
					// T1, it is not cleared between runs.
					if( gotField && gotT2 && apTestState == TestState.SweepT2 )
					{
						publishT2Graph.seriesList[ 0 ].x.Add( T2 );
						publishT2Graph.seriesList[ 0 ].y.Add( ocField );
						if ( publishT2Graph.seriesList[ 0 ].x.Count > 500 )
							publishT2Graph.seriesList[ 0 ].lineStyle = GraphControl.LineStyle.None;
						else
							publishT2Graph.seriesList[ 0 ].lineStyle = GraphControl.LineStyle.Point;
						if ( publishT2Graph.seriesList[ 1 ].x.Count == 0 )
						{
							publishT2Graph.seriesList[ 1 ].x.Add( T2 );
							publishT2Graph.seriesList[ 1 ].y.Add( ocField );
						}
						else
						{
							publishT2Graph.seriesList[ 1 ].x[ 0 ] = T2;
							publishT2Graph.seriesList[ 1 ].y[ 0 ] = ocField;
						}
						publishT2Graph.SetArea();
						publishT2Graph.Invalidate();
					}

					// Only during MinimizeGain. Total detector power is plotted against the
					// detector imbalance, and these points are what MinimizeGain later fits.
					if( gotP1 && gotP2 && apTestState == TestState.MinimizeGain )
					{
						float power = p1 + p2;
						// This is the normalised detector imbalance. For example, p1 = 1 and p2 =
						// 3 give 0.5. If p1 + p2 is 0, the float result is NaN or infinite rather
						// than an exception.
						float zeroGain = ( p2 - p1 ) / ( p1 + p2 );
						publishTemperatureGraph.seriesList[ 0 ].x.Add( zeroGain );
						publishTemperatureGraph.seriesList[ 0 ].y.Add( power );
						if ( publishTemperatureGraph.seriesList[ 0 ].x.Count > 500 )
							publishTemperatureGraph.seriesList[ 0 ].lineStyle = GraphControl.LineStyle.None;
						else
							publishTemperatureGraph.seriesList[ 0 ].lineStyle = GraphControl.LineStyle.Point;
						// Series 2 is the marker here, because series 1 is kept for the fit that
						// MinimizeGain writes.
						if ( publishTemperatureGraph.seriesList[ 2 ].x.Count == 0 )
						{
							publishTemperatureGraph.seriesList[ 2 ].x.Add( zeroGain );
							publishTemperatureGraph.seriesList[ 2 ].y.Add( power );
						}
						else
						{
							publishTemperatureGraph.seriesList[ 2 ].x[ 0 ] = zeroGain;
							publishTemperatureGraph.seriesList[ 2 ].y[ 0 ] = power;
						}
						publishTemperatureGraph.SetArea();
						publishTemperatureGraph.Invalidate();
					}

					// These fields are written here on the UI thread and read by the control
					// thread as it polls. They are not locked.
					if( gotField )
					{
						// opticalPower mirrors the optical output field, not the OPTICAL_POWER
						// field.
						opticalPower = ocField;
						if( opticalPower > maxOpticalPower )
							maxOpticalPower = opticalPower;
					}

					if( gotOPower )
						servoSignal = ocOPower;

					if( gotT1 )
						lastSetT1 = T1;

					if( gotT2 )
						lastSetT2 = T2;
				}
			}
		}

		/// <summary>
		/// Adds one row labelled cavState only if all five reads succeed, so a row is never partly
		/// filled. It is called from both the UI thread and the control thread.
		/// </summary>
		private void AddParametersToList( string cavState )
		{
			if( !IsDisposed )
			{
				if( InvokeRequired )
				{
					// Marshals to the UI thread and blocks the caller until the row is added.
					SetStatusDelegate del = new SetStatusDelegate( AddParametersToList );
					Invoke( del, new object[] { cavState } );
					return;
				}

				// The third value read follows the same thgInstalled choice that relabels column
				// 3.
				string t2Name = Program.Get( "SERVO_TEMP2" );
				if ( !zenredorGuiForm.thgInstalled )
					t2Name = Program.Get( "CAVITY_LENGTH" );

				int g;
				float T1, T2, t, output;
				if( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("SERVO_TOTAL_GAIN"), out g ) &&
					zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("SERVO_TEMP1_ACTUAL"), out T1 ) &&
					zenredorGuiForm.dataLogger.iSerial.GetParam( t2Name, out T2 ) &&
					zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("SENSOR_TEMP"), out t ) &&
					zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("OUTPUT_LEVEL"), out output ) )
				{
					parametersListView.Items.Add( cavState );
					// Subitems must be added in column order: gain, T1, T2, temperature, output.
					parametersListView.Items[ parametersListView.Items.Count - 1 ].SubItems.Add( g.ToString() );
					parametersListView.Items[ parametersListView.Items.Count - 1 ].SubItems.Add( T1.ToString() );
					parametersListView.Items[ parametersListView.Items.Count - 1 ].SubItems.Add( T2.ToString() );
					parametersListView.Items[ parametersListView.Items.Count - 1 ].SubItems.Add( t.ToString() );
					parametersListView.Items[ parametersListView.Items.Count - 1 ].SubItems.Add( output.ToString() );
					// Only the state column is resized to fit its text.
					parametersListView.Columns[ 0 ].AutoResize( ColumnHeaderAutoResizeStyle.ColumnContent );
				}
			}
		}

		/// <summary>
		/// Close still passes through OnClosed, so it is refused while the script runs. The button
		/// is also disabled during a run.
		/// </summary>
		private void OnOK( Object sender, System.EventArgs e )
		{
			Close();
		}

		// This is the start / stop button.
		private void OnStart( Object sender, System.EventArgs e )
		{
			// Stop only clears runScript, and the script notices this at its next check. The
			// button stays disabled until SetStatus sees scriptRunning set to false.
			if( scriptRunning )
			{
				runScript = false;
				// Disabled so that a new run cannot start before the old thread ends. SetStatus
				// turns it back on.
				startStopButton.Enabled = false;
				statusLabel.Text = Program.Get("STOPPING");
			}
			else
			{
				startStopButton.Text = Program.Get("STOP");
				okButton.Enabled = false;
				archiveCheckApSweep.Enabled = false;
				archiveCheckT1.Enabled = false;
				archiveCheckT2.Enabled = false;
				archiveCheckGain.Enabled = false;
				// Only the actuator graph is cleared here. The gain graph is cleared when tab 4 is
				// shown, and the T1 and T2 graphs keep their old points.
				publishActuatorGraph.seriesList[ 0 ].x.Clear();
				publishActuatorGraph.seriesList[ 0 ].y.Clear();
				publishActuatorGraph.seriesList[ 1 ].x.Clear();
				publishActuatorGraph.seriesList[ 1 ].y.Clear();
				// A new Thread is a foreground thread by default, so the process does not end
				// while the script runs.
				Thread controlThread = new System.Threading.Thread( ControlScript );
				controlThread.Name = Program.Get("CONTROL_THREAD_NAME");
				// runScript must be true before the thread starts, because the script reads it at
				// once.
				runScript = true;
				controlThread.Start();
				// Setting this after Start is fine. The thread's first UI update goes through
				// Invoke, which cannot run until this handler returns to the message loop.
				scriptRunning = true;
			}
		}

		/// <summary>
		/// Body of the control thread. It does device preparation, temperature waits and the
		/// optional power search, then runs the stage machine. Each blocking step is bounded by
		/// runScript.
		/// </summary>
		private void ControlScript()
		{
			// One node is reused, and its servo field is switched before each WaitForTemperature
			// call.
			OptimizeServoScriptNode servoCmd = new OptimizeServoScriptNode( zenredorGuiForm.dataLogger.iSerial );
			string startState = Program.Get("BEFORE_OPTIMIZATION");
			AddParametersToList( startState );

			int servosEnabled;
			// If the servos are disabled, every later stage is skipped. The status message then
			// explains why.
			if( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("SERVOS_ENABLED"), out servosEnabled ) && servosEnabled == 0 )
			{
				runScript = false;
				statusDelegate( Program.Get("SERVOS_DISABLED_MSG"), 0, "" );
			}

			// Release a locked servo and let it settle before optimizing.
			int locked;
			if( zenredorGuiForm.thgInstalled )
			{
				// A locked servo reads 1. Writing 0 to the matching lock parameter releases it,
				// and the script then waits for that servo's temperature.
				if( runScript && zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("TEMP_2_SERVO_LOCKED"), out locked ) && locked == 1 )
				{
					zenredorGuiForm.dataLogger.SetParam( Program.Get("TEMP_2_SERVO_LOCK"), 0 );
					servoCmd.servo = OptimizeServoScriptNode.servoType.Temp2;
					servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );
				}
			}
			else if( runScript && zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("ACTUATOR_SERVO_LOCKED"), out locked ) && locked == 1 )
			{
				zenredorGuiForm.dataLogger.SetParam( Program.Get("ACTUATOR_SERVO_LOCK"), 0 );
				servoCmd = new OptimizeServoScriptNode( zenredorGuiForm.dataLogger.iSerial );
				servoCmd.servo = OptimizeServoScriptNode.servoType.CavityLength;
				servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );
			}

			int powerOn, outputOn;
			// If either state read fails, the power-up step is skipped and the script goes on.
			if( runScript && zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("POWER_STATE"), out powerOn ) &&
				zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("OUTPUT_STATE"), out outputOn ) )
			{
				// If power was off, this waits a fixed 20 s for warm-up. Turning on only the
				// output does not wait.
				if( powerOn == 0 || outputOn == 0 )
				{
					// Standby is cleared before power and output are switched on.
					zenredorGuiForm.dataLogger.SetParam( Program.Get("STANDBY_SET"), 0 );
					zenredorGuiForm.dataLogger.SetParam( Program.Get("POWER_STATE_SET"), 1 );
					zenredorGuiForm.dataLogger.SetParam( Program.Get("OUTPUT_STATE_SET"), 1 );
					if( powerOn == 0 )
					{
						statusDelegate( Program.Get("WAITING_FOR_POWER_ON"), 0, "" );
						Thread.Sleep( 20000 );
					}
				}
			}

			// Both waits below run even after runScript is cleared, because runScript is passed by
			// ref to each call.
			if( runScript )
				statusDelegate( Program.Get("WAITING_FOR_TEMPERATURES"), 0, "" );
			servoCmd.servo = OptimizeServoScriptNode.servoType.Temp1;
			servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );
			if( zenredorGuiForm.thgInstalled )
			{
				servoCmd.servo = OptimizeServoScriptNode.servoType.Temp2;
				servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );
			}
			else
			{
				servoCmd.servo = OptimizeServoScriptNode.servoType.CavityLength;
				servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );
			}

			float output;
			// The power search runs only when the output is below 0.5.
			if( runScript && zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("OUTPUT_POWER"), out output ) && output < 0.5 )
			{
				// The search runs on lastSetT1, lastSetT2 and opticalPower, which OnNewData keeps
				// updated.
				WaitForCavityOpticalPower();
				AddParametersToList( Program.Get("AFTER_POWER_SEARCH") );
			}

			// Reset on every run, so a second Start begins again at the first stage.
			apTestState = TestState.Initialize;

			// Each pass runs one stage and picks the next. The checkboxes are read here and are
			// disabled for the whole run, so they cannot change mid-run.
			while( runScript && apTestState != TestState.Done )
			{
				switch( apTestState )
				{
					case TestState.Initialize:
						apTestState = TestState.SweepActuator;
						break;
					case TestState.SweepActuator:
						if ( archiveCheckApSweep.Checked == true )
						{
							SetTabPage( 1 );
							SweepActuator();
						}
						apTestState = TestState.SweepT1;
						break;
					case TestState.SweepT1:
						if ( archiveCheckT1.Checked == true )
						{
							float before, after;
							if ( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("SERVO_1_SETPOINT"), out before ) )
							{
								SetTabPage( 2 );
								setServoState( OptimizeServoScriptNode.servoType.Temp1 );
								AddParametersToList( Program.Get("SERVO_1_OPTIMIZED") );
								// A large set point change means the actuator must be optimized again.
								if ( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("SERVO_1_SETPOINT"), out after ) && Math.Abs( after - before ) > 0.5 )
									apTestState = TestState.SweepActuator;
								else
									apTestState = TestState.SweepT2;
							}
						}
						else
							apTestState = TestState.SweepT2;
						break;
					case TestState.SweepT2:
						if ( archiveCheckT2.Checked == true )
						{
							// The tab is switched before the set point read, so it changes even
							// when the read fails.
							SetTabPage( 3 );
							float before, after;
							if ( zenredorGuiForm.thgInstalled )
							{
								if ( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("SERVO_2_SETPOINT"), out before ) )
								{
									setServoState( OptimizeServoScriptNode.servoType.Temp2 );
									AddParametersToList( Program.Get("SERVO_2_OPTIMIZED") );
									if ( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("SERVO_2_SETPOINT"), out after ) && Math.Abs( after - before ) > 0.5 )
										apTestState = TestState.SweepActuator;
									else
										apTestState = TestState.MinimizeGain;
								}
							}
							else if ( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("ACTUATOR_1_SETPOINT"), out before ) )
							{
								setServoState( OptimizeServoScriptNode.servoType.CavityLength );
								AddParametersToList( Program.Get("ACTUATOR_1_OPTIMIZED") );
								if ( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("ACTUATOR_1_SETPOINT"), out after ) && Math.Abs( after - before ) > 0.5 )
									apTestState = TestState.SweepActuator;
								else
									apTestState = TestState.MinimizeGain;
							}
						}
						else
							apTestState = TestState.MinimizeGain;
						break;
					case TestState.MinimizeGain:
						// Assigning MinimizeGain again here has no effect. The state becomes Done
						// whatever the outcome.
						if ( runScript && archiveCheckGain.Checked == true )
						{
							apTestState = TestState.MinimizeGain;
							SetTabPage( 4 );
							MinimizeGain();
						}
						apTestState = TestState.Done;
						break;
				}
			}
			// This must be cleared before the final status call so that SetStatus turns the
			// controls back on.
			scriptRunning = false;

			// Done
			if( runScript )
				statusDelegate(Program.Get("SET_GAIN_OPTIMIZATION_DONE"), 0, "");
			else
				statusDelegate(statusLabel.Text, 0, "");
		}

		/// <summary>
		/// Matches ScriptStatusDelegate. progress and details are not used. An empty message leaves
		/// the label as it is, and the controls are turned back on only once scriptRunning is
		/// false.
		/// </summary>
		private void SetStatus( string statusMsg, int progress, string details )
		{
			if( !IsDisposed )
			{
				if( InvokeRequired )
				{
					// Invoke blocks the control thread until the label is updated.
					Invoke( statusDelegate, new object[] { statusMsg, progress, details } );
					return;
				}

				if ( statusMsg != "" )
					statusLabel.Text = statusMsg;

				if ( !scriptRunning )
				{
					startStopButton.Text = Program.Get("START");
					startStopButton.Enabled = true;
					okButton.Enabled = true;
					archiveCheckApSweep.Enabled = true;
					archiveCheckT1.Enabled = true;
					archiveCheckT2.Enabled = true;
					archiveCheckGain.Enabled = true;
				}
			}
		}

		private void SetTabPage( int tabIndex )
		{
			if( !IsDisposed )
			{
				if( InvokeRequired )
				{
					SetTabDelegate del = new SetTabDelegate( this.SetTabPage );
					Invoke( del, new object[] { tabIndex } );
					return;
				}

				// Tab 4 is the gain sweep. Its sweep and fit series are cleared so the fit uses
				// only this run's data.
				if ( tabIndex == 4 )
				{
					publishTemperatureGraph.seriesList[0].x.Clear();
					publishTemperatureGraph.seriesList[0].y.Clear();
					publishTemperatureGraph.seriesList[1].x.Clear();
					publishTemperatureGraph.seriesList[1].y.Clear();
				}

				// Indices follow the tab order set in InitializeComponent.
				publishTabControl.SelectedIndex = tabIndex;
			}
		}

		// Optimize the actuator servo with both temperature servos settled.
		private void SweepActuator()
		{
			// Optimises the actuator servo, waiting on servo 1 and the second servo before and
			// after.
			OptimizeServoScriptNode servoCmd = new OptimizeServoScriptNode( zenredorGuiForm.dataLogger.iSerial );

			servoCmd = new OptimizeServoScriptNode( zenredorGuiForm.dataLogger.iSerial );
			servoCmd.servo = OptimizeServoScriptNode.servoType.Temp1;
			servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );
			if ( zenredorGuiForm.thgInstalled )
				servoCmd.servo = OptimizeServoScriptNode.servoType.Temp2;
			else
				servoCmd.servo = OptimizeServoScriptNode.servoType.CavityLength;
			servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );

			// Both temperature servos are waited on before and after the actuator optimisation.
			setServoState( OptimizeServoScriptNode.servoType.Actuator );

			servoCmd.servo = OptimizeServoScriptNode.servoType.Temp1;
			servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );
			if ( zenredorGuiForm.thgInstalled )
				servoCmd.servo = OptimizeServoScriptNode.servoType.Temp2;
			else
				servoCmd.servo = OptimizeServoScriptNode.servoType.CavityLength;
			servoCmd.WaitForTemperature( statusDelegate, 0, ref runScript );

			// Adds a row with the readings after the actuator stage.
			AddParametersToList( Program.Get("TESTING_CAV_PARAMS") );
		}

		private void setServoState( OptimizeServoScriptNode.servoType servo )
		{
			OptimizeServoScriptNode servoCmd = new OptimizeServoScriptNode( zenredorGuiForm.dataLogger.iSerial );
			servoCmd.servo = servo;

			// Execute gets runScript by ref and the shared status delegate, so it reports progress
			// on this form's label.
			string badServoName = servoCmd.Execute( statusDelegate, 0, ref runScript, "" );
			// Any result other than the completion string is taken as the name of the failing
			// servo and stops the script.
			if ( badServoName != Program.Get("SERVO_COMPLETE") )
			{
				runScript = false;
				statusDelegate(Program.Get("BAD_SERVO_MSG") + badServoName, 0, "");
			}
		}

		// Sweep the servo set points until optical power is found.
		private void WaitForCavityOpticalPower()
		{
			// The servo rate is set to 1000 before searching and is not put back here.
			statusDelegate( Program.Get("SEARCHING_OPTICAL_POWER"), 0, "" );
			zenredorGuiForm.dataLogger.SetParam( Program.Get("SERVO_RATE"), 1000 );

			// The second servo's set point and type parameter names are built by appending
			// suffixes to this prefix.
			string servoName = Program.Get("TEMP_2_PREFIX");
			if ( !zenredorGuiForm.thgInstalled )
				servoName = Program.Get("ACTUATOR_1_PREFIX");

			string t1Param = Program.Get("RAW_TEMP_1_SET");
			string floatType = Program.Get("DATALOGGER_PARAMETERS_FLOAT");
			string units = Program.Get("TEMP_SET_UNITS");
			string t2Param = servoName + Program.Get("SETPOINT_SUFFIX");
			string t2Type = servoName + Program.Get("SET_SUFFIX");

			float t;
			if ( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("RAW_TEMP_1"), out t ) )
			{
				// An out-of-range T1 is reset to the midpoint, (165 + 140) / 2 = 152.5. T2 is
				// reset to (170 + 140) / 2 = 155.
				if ( t < minT1 || t > maxT1 )
				{
					t = ( maxT1 + minT1 ) / 2.0f;
					zenredorGuiForm.dataLogger.SetParam( t1Param, floatType, t, units );
				}
			}

			float t2;
			if ( zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("RAW_PREFIX") + servoName + Program.Get("SET_SUFFIX"), out t2 ) &&
				( t2 < minT2 || t2 > maxT2 ) )
			{
				t2 = ( maxT2 + minT2 ) / 2.0f;
				zenredorGuiForm.dataLogger.SetParam( t2Param, t2Type, t2, units );
			}

			// Stay at the starting set points until the readback settles to within 0.5 of them, or
			// until light appears. t and t2 stay as they were read when they were already in
			// range, so this wait may end at once.
			while( runScript && opticalPower < 0.5f && ( Math.Abs( t - lastSetT1 ) > 0.5f ||
				Math.Abs( t2 - lastSetT2 ) > 0.5f ) )
				Thread.Sleep( 1000 );

			if( runScript && opticalPower >= 0.5f )
			{
				zenredorGuiForm.dataLogger.SetParam( t1Param, floatType, lastSetT1, units );
				zenredorGuiForm.dataLogger.SetParam( t2Param, t2Type, lastSetT2, units );
			}

			// Repeats the whole up-then-down pattern until power appears or the script is stopped.
			while( runScript && opticalPower < 0.5f )
			{
				// Step T1 up, running T2 across its whole range at each step.
				float t1Step = t;
				// For example, from 152.5 T1 rises in 0.25 steps to 165, which is 50 steps. At
				// each step T2 is driven to maxT2 and then back to minT2, each time waiting on its
				// readback.
				while( runScript && opticalPower < 0.5f && t1Step < maxT1 )
				{
					t1Step += 0.25f;
					zenredorGuiForm.dataLogger.SetParam( t1Param, floatType, t1Step, units );
					zenredorGuiForm.dataLogger.SetParam( t2Param, maxT2 );
					// This waits on the readback in lastSetT2, not on the value sent. It ends once
					// the servo reaches the target, power appears or the run is stopped.
					while( runScript && opticalPower < 0.5f && lastSetT2 < maxT2 )
						Thread.Sleep( 1000 );
					if( opticalPower < 0.5f )
					{
						zenredorGuiForm.dataLogger.SetParam( t2Param, t2Type, minT2, units );
						while( runScript && opticalPower < 0.5f && lastSetT2 > minT2 )
							Thread.Sleep( 1000 );
					}
				}

				// Then step T1 down the same way.
				t1Step = t;
				// Steps down from the same starting point t. From 152.5 that is 50 steps to 140.
				while( runScript && opticalPower < 0.5f && t1Step > minT1 )
				{
					t1Step -= 0.25f;
					zenredorGuiForm.dataLogger.SetParam( t1Param, floatType, t1Step, units );
					zenredorGuiForm.dataLogger.SetParam( t2Param, t2Type, maxT2, units );
					while( runScript && opticalPower < 0.5f && lastSetT2 < maxT2 )
						Thread.Sleep( 1000 );
					if( opticalPower < 0.5f )
					{
						zenredorGuiForm.dataLogger.SetParam( t2Param, t2Type, minT2, units );
						while( runScript && opticalPower < 0.5f && lastSetT2 > minT2 )
							Thread.Sleep( 1000 );
					}
				}
			}

			if( runScript && opticalPower >= 0.5f )
			{
				// Keep the set points where power was found.
				zenredorGuiForm.dataLogger.SetParam( t1Param, floatType, lastSetT1, units );
				zenredorGuiForm.dataLogger.SetParam( t2Param, t2Type, lastSetT2, units );
			}
			else
			{
				// Return to the starting set points.
				zenredorGuiForm.dataLogger.SetParam( t1Param, floatType, t, units );
				zenredorGuiForm.dataLogger.SetParam( t2Param, t2Type, t2, units );
			}
		}

		/// <summary>
		/// Finds the zero-gain balance by sweeping the second servo's set point with the servo
		/// disabled. It drops the set point until power falls, climbs back through the power peak
		/// until it falls again, then fits the imbalance ratio near the peak. With tolerance 0.1
		/// and a peak of 2.0, the drop and recovery threshold is 1.9 and the far-side threshold is
		/// 1.8.
		/// </summary>
		private void MinimizeGain()
		{
			float tolerance = 0.1f;
			float step = 0.05f;

			string servoName;
			float output, setPoint, originalSetPoint, newSetPoint, zeroGain, limit;
			int servoEnabled;
			bool limitWidened = false;
			// The node's servo is set here, but this method does not use it.
			OptimizeServoScriptNode servoCmd = new OptimizeServoScriptNode( zenredorGuiForm.dataLogger.iSerial );
			if ( zenredorGuiForm.thgInstalled )
			{
				servoName = Program.Get("SERVO_2_NAME");
				servoCmd.servo = OptimizeServoScriptNode.servoType.Temp2;
			}
			else
			{
				servoName = Program.Get("ACTUATOR_1_NAME");
				servoCmd.servo = OptimizeServoScriptNode.servoType.CavityLength;
			}

			string rawPrefix = Program.Get("RAW_SERVO_PREFIX");
			string setPointParam = servoName + Program.Get("SERVO_SETPOINT_SUFFIX");
			string setPointType = servoName + Program.Get("SERVO_SETPOINT_FLOAT_SUFFIX");
			string enableParam = servoName + Program.Get("SERVO_ENABLE_SUFFIX");
			string limitParam = servoName + Program.Get("SERVO_LIMIT_SUFFIX");
			string units = Program.Get("GAIN_SET_UNITS");

			// All five values must be readable. Without them the originals could not be restored
			// on failure.
			if ( !zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("OPTICAL_OUTPUT_RAW"), out output ) ||
				!zenredorGuiForm.dataLogger.iSerial.GetParam( rawPrefix + setPointParam, out setPoint ) ||
				!zenredorGuiForm.dataLogger.iSerial.GetParam( rawPrefix + setPointType, out originalSetPoint ) ||
				!zenredorGuiForm.dataLogger.iSerial.GetParam( Program.Get("ZERO_GAIN"), out zeroGain ) ||
				!zenredorGuiForm.dataLogger.iSerial.GetParam( rawPrefix + enableParam, out servoEnabled ) )
			{
				runScript = false;
				statusDelegate( Program.Get("GAIN_PARAMS_UNAVAILABLE"), 0, "" );
				return;
			}

			// Writing 0 to the enable parameter disables the servo, so the set point writes below
			// drive it directly.
			zenredorGuiForm.dataLogger.SetParam( enableParam, 0 );
			// Reset so that the peak is taken only from readings seen during this minimisation.
			// OnNewData raises it on each new optical output value.
			maxOpticalPower = 0.0f;
			statusDelegate( Program.Get("MINIMIZING_GAIN"), 0, "" );

			// Step the set point down until the power drops off.
			newSetPoint = setPoint;
			// With the servo disabled, the set point moves 0.05 every second. This goes on until
			// power falls below 95% of the peak seen since maxOpticalPower was reset, which uses 1
			// - 0.5 * tolerance with tolerance 0.1. The loop also ends if the readback comes
			// within 1 of minT2.
			while ( runScript && lastSetT2 > minT2 + 1.0f && opticalPower > maxOpticalPower * ( 1.0 - 0.5 * tolerance ) )
			{
				// The set point stops decreasing once it is at or below minT2, but it is still
				// rewritten every second.
				if ( newSetPoint > minT2 )
					newSetPoint -= step;
				zenredorGuiForm.dataLogger.SetParam( setPointParam, setPointType, newSetPoint, units );
				Thread.Sleep( 1000 );
			}

			// Power fell off the low side, so the climb starts 2 above the readback. The limit
			// parameter is widened by 1000 for the sweep, and the same amount is taken off again
			// once a valid zero-gain value is written.
			if ( runScript && opticalPower <= maxOpticalPower * ( 1.0 - 0.5 * tolerance ) )
			{
				// The climb starts 2 above the readback, where power had dropped.
				newSetPoint = lastSetT2 + 2.0f;
				if ( zenredorGuiForm.dataLogger.iSerial.GetParam( rawPrefix + limitParam, out limit ) )
				{
					zenredorGuiForm.dataLogger.SetParam( limitParam, limit + 1000.0f );
					limitWidened = true;
				}
			}
			else
			{
				runScript = false;
				statusDelegate( Program.Get("ZERO_GAIN_NOT_FOUND"), 0, "" );
			}

			// Step back up until the power returns...
			while ( runScript && lastSetT2 < maxT2 - 1.0f && opticalPower < maxOpticalPower * ( 1.0 - 0.5 * tolerance ) )
			{
				if ( newSetPoint < maxT2 )
					newSetPoint += step;
				zenredorGuiForm.dataLogger.SetParam( setPointParam, setPointType, newSetPoint, units );
				Thread.Sleep( 1000 );
			}

			if ( runScript && opticalPower < maxOpticalPower * ( 1.0 - 0.5 * tolerance ) )
			{
				runScript = false;
				statusDelegate( Program.Get("POWER_NOT_RECOVERED"), 0, "" );
			}

			// ...and on until it drops off again on the other side.
			while ( runScript && lastSetT2 < maxT2 - 1.0f && opticalPower > maxOpticalPower * ( 1.0f - tolerance ) )
			{
				if ( newSetPoint < maxT2 )
					newSetPoint += step;
				zenredorGuiForm.dataLogger.SetParam( setPointParam, setPointType, newSetPoint, units );
				Thread.Sleep( 1000 );
			}

			if ( runScript && opticalPower > maxOpticalPower * ( 1.0f - tolerance ) )
			{
				runScript = false;
				statusDelegate( Program.Get("ZERO_GAIN_NOT_FOUND"), 0, "" );
			}

			if ( runScript )
			{
				GraphControl.Series sweep = publishTemperatureGraph.seriesList[ 0 ];
				GraphControl.Series fit = publishTemperatureGraph.seriesList[ 1 ];

				// The peak is taken from the plotted detector power (p1 + p2), not from
				// maxOpticalPower.
				float peak = 0.0f;
				for ( int i = 0; i < sweep.x.Count; i++ )
				{
					if ( sweep.y[ i ] > peak )
						peak = (float)sweep.y[ i ];
				}

				// Collect the points near the peak from the latter part of the sweep.
				for ( int i = sweep.x.Count - 1; i >= 0 && ( i > sweep.x.Count / 2 || sweep.y[ i ] >= peak * ( 1.0f - tolerance ) ); i-- )
				{
					if ( sweep.y[ i ] >= peak * ( 1.0f - tolerance ) )
					{
						fit.x.Add( sweep.x[ i ] );
						fit.y.Add( sweep.y[ i ] );
					}
				}

				// More than 10 points are needed. The result is the power-weighted mean of the
				// zeroGain ratios, sum(x*y)/sum(y). For example, x values of 0.1 and 0.3 with y
				// values of 1 and 3 give 1.0/4 = 0.25.
				if ( fit.x.Count > 10 )
				{
					double weighted = 0.0;
					double total = 0.0;
					for ( int i = 0; i < fit.x.Count; i++ )
					{
						weighted += fit.x[ i ] * fit.y[ i ];
						total += fit.y[ i ];
					}
					// Each fitted y is at least 0.9 of the peak, so total is the sum of the
					// near-peak powers.
					double newZeroGain = weighted / total;
					// The ratio (p2-p1)/(p1+p2) lies between -1 and 1 for non-negative detectors,
					// so a mean outside that range is rejected.
					if ( newZeroGain >= -1.0 && newZeroGain <= 1.0 )
					{
						// The limit is narrowed again before the new zero gain is written, and
						// limitWidened is cleared so the restore path does not subtract twice.
						if ( zenredorGuiForm.dataLogger.iSerial.GetParam( rawPrefix + limitParam, out limit ) )
						{
							zenredorGuiForm.dataLogger.SetParam( limitParam, limit - 1000.0f );
							limitWidened = false;
						}
						zenredorGuiForm.dataLogger.SetParam( Program.Get("ZERO_GAIN_SET"), (float)newZeroGain, units );
						// The servo is re-enabled with 1, and the set point read at the start is
						// put back.
						zenredorGuiForm.dataLogger.SetParam( enableParam, 1 );
						zenredorGuiForm.dataLogger.SetParam( setPointParam, setPointType, originalSetPoint, units );
					}
					else
					{
						runScript = false;
						statusDelegate( Program.Get("ZERO_GAIN_OUT_OF_RANGE"), 0, "" );
					}
				}
				else
				{
					runScript = false;
					statusDelegate( Program.Get("NOT_ENOUGH_GAIN_DATA"), 0, "" );
				}

				if ( runScript )
				{
					// Wait for the servo to settle.
					statusDelegate( Program.Get("WAITING_FOR_SERVO_SETTLE"), 0, "" );
					// settled counts time since the last reading where |servoSignal| was above
					// 0.05. elapsed counts time since the wait began.
					DateTime start = DateTime.Now;
					DateTime lastMove = DateTime.Now;
					TimeSpan settled = DateTime.Now - lastMove;
					TimeSpan elapsed = DateTime.Now - start;
					// The servo counts as settled after 30 s in a row with |servoSignal| at or
					// below 0.05. If it never settles, the wait gives up after 360 s and goes on
					// anyway.
					while ( runScript && settled.TotalSeconds < 30.0 && elapsed.TotalSeconds < 360.0 )
					{
						Thread.Sleep( 1000 );
						if ( Math.Abs( servoSignal ) > 0.05 )
							lastMove = DateTime.Now;
						else
							elapsed = DateTime.Now - start;
						settled = DateTime.Now - lastMove;
						elapsed = DateTime.Now - start;
					}
					// The row is added whether the servo settled or the 360 s limit ran out.
					AddParametersToList( Program.Get("GAIN_MINIMIZED") );
				}
			}

			// Any failure or stop puts back the set point, zero gain and enable state that were
			// read before the servo was disabled, and takes off any widening of the limit.
			if ( !runScript )
			{
				// Restore the original settings.
				zenredorGuiForm.dataLogger.SetParam( setPointParam, setPointType, originalSetPoint, units );
				// zeroGain holds the value read at the start, so the earlier zero-gain setting
				// comes back.
				zenredorGuiForm.dataLogger.SetParam( Program.Get("ZERO_GAIN_SET"), zeroGain, units );
				zenredorGuiForm.dataLogger.SetParam( enableParam, servoEnabled );
				if ( limitWidened && zenredorGuiForm.dataLogger.iSerial.GetParam( rawPrefix + limitParam, out limit ) )
					zenredorGuiForm.dataLogger.SetParam( limitParam, limit - 1000.0f );
			}
		}

		private void OnParametersSelectedIndexChanged( object sender, System.EventArgs e )
		{
		}

		/// <summary>
		/// Disposes the designer container when there is one, then the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. The tab add order fixes the indices 0 to 4 used elsewhere. All stage
		/// checkboxes start checked except servo 2. The OK button is the CancelButton, so Escape
		/// closes through OnOK. The form's FormClosing is wired to OnClosed.
		/// </summary>
		private void InitializeComponent()
		{
			this.publishTabControl = new System.Windows.Forms.TabControl();
			this.timeTabPage = new System.Windows.Forms.TabPage();
			this.publishOvernGraph = new DraveLia.TimeGraphControl();
			this.actuatorTabPage = new System.Windows.Forms.TabPage();
			this.publishActuatorGraph = new DraveLia.GraphControl();
			this.t1TabPage = new System.Windows.Forms.TabPage();
			this.publishT1Graph = new DraveLia.GraphControl();
			this.t2TabPage = new System.Windows.Forms.TabPage();
			this.publishT2Graph = new DraveLia.GraphControl();
			this.temperatureTabPage = new System.Windows.Forms.TabPage();
			this.publishTemperatureGraph = new DraveLia.GraphControl();
			this.parametersListView = new System.Windows.Forms.ListView();
			this.stateColumn = new System.Windows.Forms.ColumnHeader();
			this.actuatorColumn = new System.Windows.Forms.ColumnHeader();
			this.t1Column = new System.Windows.Forms.ColumnHeader();
			this.t2Column = new System.Windows.Forms.ColumnHeader();
			this.temperatureColumn = new System.Windows.Forms.ColumnHeader();
			this.outputColumn = new System.Windows.Forms.ColumnHeader();
			this.archiveCheckApSweep = new System.Windows.Forms.CheckBox();
			this.archiveCheckT1 = new System.Windows.Forms.CheckBox();
			this.archiveCheckT2 = new System.Windows.Forms.CheckBox();
			this.archiveCheckGain = new System.Windows.Forms.CheckBox();
			this.startStopButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.statusLabel = new System.Windows.Forms.Label();
			this.publishTabControl.SuspendLayout();
			this.timeTabPage.SuspendLayout();
			this.actuatorTabPage.SuspendLayout();
			this.t1TabPage.SuspendLayout();
			this.t2TabPage.SuspendLayout();
			this.temperatureTabPage.SuspendLayout();
			this.SuspendLayout();
			//
			// publishTabControl
			//
			this.publishTabControl.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.publishTabControl.Controls.Add( this.timeTabPage );
			this.publishTabControl.Controls.Add( this.actuatorTabPage );
			this.publishTabControl.Controls.Add( this.t1TabPage );
			this.publishTabControl.Controls.Add( this.t2TabPage );
			this.publishTabControl.Controls.Add( this.temperatureTabPage );
			this.publishTabControl.Location = new System.Drawing.Point( 13, 13 );
			this.publishTabControl.Name = "publishTabControl";
			this.publishTabControl.SelectedIndex = 0;
			this.publishTabControl.Size = new System.Drawing.Size( 367, 173 );
			this.publishTabControl.TabIndex = 0;
			//
			// timeTabPage
			//
			this.timeTabPage.Controls.Add( this.publishOvernGraph );
			this.timeTabPage.Location = new System.Drawing.Point( 4, 22 );
			this.timeTabPage.Name = "timeTabPage";
			this.timeTabPage.Padding = new System.Windows.Forms.Padding( 3 );
			this.timeTabPage.Size = new System.Drawing.Size( 359, 147 );
			this.timeTabPage.TabIndex = 1;
			this.timeTabPage.Text = Program.Get( "OPTICAL_OUTPUT_TAB" );
			this.timeTabPage.UseVisualStyleBackColor = true;
			//
			// publishOvernGraph
			//
			this.publishOvernGraph.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.publishOvernGraph.BlackBackground = false;
			this.publishOvernGraph.Location = new System.Drawing.Point( 0, 0 );
			this.publishOvernGraph.Name = "publishOvernGraph";
			this.publishOvernGraph.ShowGrid = true;
			this.publishOvernGraph.Size = new System.Drawing.Size( 359, 147 );
			this.publishOvernGraph.TabIndex = 0;
			//
			// actuatorTabPage
			//
			this.actuatorTabPage.Controls.Add( this.publishActuatorGraph );
			this.actuatorTabPage.Location = new System.Drawing.Point( 4, 22 );
			this.actuatorTabPage.Name = "actuatorTabPage";
			this.actuatorTabPage.Size = new System.Drawing.Size( 359, 147 );
			this.actuatorTabPage.TabIndex = 2;
			this.actuatorTabPage.Text = Program.Get( "ACTUATOR_TAB" );
			this.actuatorTabPage.UseVisualStyleBackColor = true;
			//
			// publishActuatorGraph
			//
			this.publishActuatorGraph.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.publishActuatorGraph.BlackBackground = false;
			this.publishActuatorGraph.Location = new System.Drawing.Point( 0, 0 );
			this.publishActuatorGraph.Name = "publishActuatorGraph";
			this.publishActuatorGraph.ShowGrid = true;
			this.publishActuatorGraph.Size = new System.Drawing.Size( 359, 147 );
			this.publishActuatorGraph.TabIndex = 1;
			//
			// t1TabPage
			//
			this.t1TabPage.Controls.Add( this.publishT1Graph );
			this.t1TabPage.Location = new System.Drawing.Point( 4, 22 );
			this.t1TabPage.Name = "t1TabPage";
			this.t1TabPage.Size = new System.Drawing.Size( 359, 147 );
			this.t1TabPage.TabIndex = 3;
			this.t1TabPage.Text = Program.Get( "SERVO_1_TAB" );
			this.t1TabPage.UseVisualStyleBackColor = true;
			//
			// publishT1Graph
			//
			this.publishT1Graph.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.publishT1Graph.BlackBackground = false;
			this.publishT1Graph.Location = new System.Drawing.Point( 0, 0 );
			this.publishT1Graph.Name = "publishT1Graph";
			this.publishT1Graph.ShowGrid = true;
			this.publishT1Graph.Size = new System.Drawing.Size( 359, 147 );
			this.publishT1Graph.TabIndex = 2;
			//
			// t2TabPage
			//
			this.t2TabPage.Controls.Add( this.publishT2Graph );
			this.t2TabPage.Location = new System.Drawing.Point( 4, 22 );
			this.t2TabPage.Name = "t2TabPage";
			this.t2TabPage.Size = new System.Drawing.Size( 359, 147 );
			this.t2TabPage.TabIndex = 4;
			this.t2TabPage.Text = Program.Get( "SERVO_2_TAB" );
			this.t2TabPage.UseVisualStyleBackColor = true;
			//
			// publishT2Graph
			//
			this.publishT2Graph.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.publishT2Graph.BlackBackground = false;
			this.publishT2Graph.Location = new System.Drawing.Point( 0, 0 );
			this.publishT2Graph.Name = "publishT2Graph";
			this.publishT2Graph.ShowGrid = true;
			this.publishT2Graph.Size = new System.Drawing.Size( 359, 147 );
			this.publishT2Graph.TabIndex = 2;
			//
			// temperatureTabPage
			//
			this.temperatureTabPage.Controls.Add( this.publishTemperatureGraph );
			this.temperatureTabPage.Location = new System.Drawing.Point( 4, 22 );
			this.temperatureTabPage.Name = "temperatureTabPage";
			this.temperatureTabPage.Padding = new System.Windows.Forms.Padding( 3 );
			this.temperatureTabPage.Size = new System.Drawing.Size( 359, 147 );
			this.temperatureTabPage.TabIndex = 0;
			this.temperatureTabPage.Text = Program.Get( "TEMPERATURE_TAB" );
			this.temperatureTabPage.UseVisualStyleBackColor = true;
			//
			// publishTemperatureGraph
			//
			this.publishTemperatureGraph.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.publishTemperatureGraph.BlackBackground = false;
			this.publishTemperatureGraph.Location = new System.Drawing.Point( 0, 0 );
			this.publishTemperatureGraph.Name = "publishTemperatureGraph";
			this.publishTemperatureGraph.ShowGrid = true;
			this.publishTemperatureGraph.Size = new System.Drawing.Size( 359, 147 );
			this.publishTemperatureGraph.TabIndex = 0;
			//
			// parametersListView
			//
			this.parametersListView.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.parametersListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
				this.stateColumn,
				this.actuatorColumn,
				this.t1Column,
				this.t2Column,
				this.temperatureColumn,
				this.outputColumn } );
			this.parametersListView.FullRowSelect = true;
			this.parametersListView.GridLines = true;
			this.parametersListView.Location = new System.Drawing.Point( 13, 192 );
			this.parametersListView.Name = "parametersListView";
			this.parametersListView.Size = new System.Drawing.Size( 224, 95 );
			this.parametersListView.TabIndex = 1;
			this.parametersListView.UseCompatibleStateImageBehavior = false;
			this.parametersListView.View = System.Windows.Forms.View.Details;
			this.parametersListView.SelectedIndexChanged += new System.EventHandler( this.OnParametersSelectedIndexChanged );
			//
			// column headers
			//
			this.stateColumn.Text = Program.Get( "STATE_COLUMN" );
			this.actuatorColumn.Text = Program.Get( "ACTUATOR_COLUMN" );
			this.t1Column.Text = Program.Get( "SERVO_1_TAB" );
			this.t2Column.Text = Program.Get( "SERVO_2_TAB" );
			this.temperatureColumn.Text = Program.Get( "TEMPERATURE_TAB" );
			this.outputColumn.Text = Program.Get( "OPTICAL_OUTPUT_TAB" );
			//
			// archiveCheckApSweep
			//
			this.archiveCheckApSweep.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.archiveCheckApSweep.AutoSize = true;
			this.archiveCheckApSweep.Checked = true;
			this.archiveCheckApSweep.CheckState = System.Windows.Forms.CheckState.Checked;
			this.archiveCheckApSweep.Location = new System.Drawing.Point( 242, 192 );
			this.archiveCheckApSweep.Name = "archiveCheckApSweep";
			this.archiveCheckApSweep.Size = new System.Drawing.Size( 133, 17 );
			this.archiveCheckApSweep.TabIndex = 2;
			this.archiveCheckApSweep.Text = Program.Get( "OPTIMIZE_ACTUATOR" );
			this.archiveCheckApSweep.UseVisualStyleBackColor = true;
			//
			// archiveCheckT1
			//
			this.archiveCheckT1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.archiveCheckT1.AutoSize = true;
			this.archiveCheckT1.Checked = true;
			this.archiveCheckT1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.archiveCheckT1.Location = new System.Drawing.Point( 242, 215 );
			this.archiveCheckT1.Name = "archiveCheckT1";
			this.archiveCheckT1.Size = new System.Drawing.Size( 92, 17 );
			this.archiveCheckT1.TabIndex = 2;
			this.archiveCheckT1.Text = Program.Get( "OPTIMIZE_SERVO_1" );
			this.archiveCheckT1.UseVisualStyleBackColor = true;
			//
			// archiveCheckT2
			//
			this.archiveCheckT2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.archiveCheckT2.AutoSize = true;
			this.archiveCheckT2.Location = new System.Drawing.Point( 242, 238 );
			this.archiveCheckT2.Name = "archiveCheckT2";
			this.archiveCheckT2.Size = new System.Drawing.Size( 92, 17 );
			this.archiveCheckT2.TabIndex = 2;
			this.archiveCheckT2.Text = Program.Get( "OPTIMIZE_SERVO_2" );
			this.archiveCheckT2.UseVisualStyleBackColor = true;
			//
			// archiveCheckGain
			//
			this.archiveCheckGain.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.archiveCheckGain.AutoSize = true;
			this.archiveCheckGain.Checked = true;
			this.archiveCheckGain.CheckState = System.Windows.Forms.CheckState.Checked;
			this.archiveCheckGain.Location = new System.Drawing.Point( 242, 261 );
			this.archiveCheckGain.Name = "archiveCheckGain";
			this.archiveCheckGain.Size = new System.Drawing.Size( 113, 17 );
			this.archiveCheckGain.TabIndex = 2;
			this.archiveCheckGain.Text = Program.Get( "OPTIMIZE_ZERO_GAIN" );
			this.archiveCheckGain.UseVisualStyleBackColor = true;
			//
			// startStopButton
			//
			this.startStopButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.startStopButton.Location = new System.Drawing.Point( 243, 285 );
			this.startStopButton.Name = "startStopButton";
			this.startStopButton.Size = new System.Drawing.Size( 65, 23 );
			this.startStopButton.TabIndex = 3;
			this.startStopButton.Text = Program.Get( "START_BUTTON" );
			this.startStopButton.UseVisualStyleBackColor = true;
			this.startStopButton.Click += new System.EventHandler( this.OnStart );
			//
			// okButton
			//
			this.okButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.okButton.Location = new System.Drawing.Point( 314, 285 );
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size( 65, 23 );
			this.okButton.TabIndex = 3;
			this.okButton.Text = Program.Get( "CLOSE" );
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler( this.OnOK );
			//
			// statusLabel
			//
			this.statusLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.statusLabel.AutoSize = true;
			this.statusLabel.Location = new System.Drawing.Point( 10, 290 );
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size( 24, 13 );
			this.statusLabel.TabIndex = 4;
			this.statusLabel.Text = Program.Get( "STATUS_IDLE" );
			//
			// PosiLockForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size( 392, 321 );
			this.Controls.Add( this.statusLabel );
			this.Controls.Add( this.okButton );
			this.Controls.Add( this.startStopButton );
			this.Controls.Add( this.archiveCheckGain );
			this.Controls.Add( this.archiveCheckT2 );
			this.Controls.Add( this.archiveCheckT1 );
			this.Controls.Add( this.archiveCheckApSweep );
			this.Controls.Add( this.parametersListView );
			this.Controls.Add( this.publishTabControl );
			this.MinimumSize = new System.Drawing.Size( 400, 355 );
			this.Name = "PosiLockForm";
			this.Text = Program.Get( "POSILOCK_TITLE" );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.OnClosed );
			this.publishTabControl.ResumeLayout( false );
			this.timeTabPage.ResumeLayout( false );
			this.actuatorTabPage.ResumeLayout( false );
			this.t1TabPage.ResumeLayout( false );
			this.t2TabPage.ResumeLayout( false );
			this.temperatureTabPage.ResumeLayout( false );
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}

}
