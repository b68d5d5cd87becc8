/*
 * Keeps the Monaco form's controls, tabs and tooltips in step with the current access level, the
 * connection mode and the options read from the connected laser head. SetConnection and
 * SetAccessLevel can be called from other threads and re-run themselves on the UI thread through
 * Invoke. SetConnection sets option flags such as seedTrackingCheckbox, hasDoubleFid and
 * shgThermocouplePresent, which SetAccessLevel and UpdateParamWritability read later, and it
 * raises shouldPopulateLookupVersionValue. The one-second timer then polls the device for that and
 * other pending work. FormClosing asks before shutting down a running laser and detaches the
 * DataLogger event handlers, so closed forms get no more callbacks.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using DraveLia;
using BaseGui;
using CommsLibrary;

namespace MonacoGui
{
	public partial class MonacoBaseGuiForm : BaseGuiForm
	{
		#region Public and Private Methods

		/// <summary>
		/// Recomputes visibility, read-only state, enabled state and tooltips for every
		/// access-controlled control, and adds or removes tabs. Alignment mode hides or locks most
		/// of the same items that a PublicPlus or lower access level does. The method can be run
		/// again and again: each removal is harmless if the page is already gone, and each insert
		/// is guarded by Contains, so no tab is added twice.
		/// </summary>
		private void SetAccessLevel ()
		{
			// Writing to controls of a disposed form would throw, and the designer has no live
			// dataLogger, so both cases return at once.
			if (IsDisposed || DesignMode)
				return;

			// If this method was called from outside the main thread, use Invoke
			// to call this method from the main thread.
			if (InvokeRequired == true)
			{
				// FormClosing sets newConnectionDelegate to null when it detaches its handlers, so
				// a cross-thread call that arrives after that point is dropped and does not try to
				// Invoke onto a form that is closing.
				if (newConnectionDelegate == null)
					return;

				DataLogger.AccessLevelChangeDelegate d = new DataLogger.AccessLevelChangeDelegate(SetAccessLevel);
				this.Invoke(d);
				return;
			}
			targetStateComboBox.Visible = dataLogger.accessLevel >= DataLogger.AccessLevels.Drs && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;

			// Each access change bumps updateCounter, and the timer then runs
			// ReadBadFactoryCalibrationMode once the lookup version has been read.
			updateCounter++;
			if (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode)
			{
				SetToolTip(hundredKhzButton, Strings.allowedIn2ndLevelS);
				SetToolTip(twentyKhzButton, Strings.allowedIn2ndLevelS);
			}
			else
			{
				SetToolTip(hundredKhzButton, "");
				SetToolTip(twentyKhzButton, "");
			}

			if (dataLogger.accessLevel <= DataLogger.AccessLevels.PublicPlus || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode)
			{
				// Removing a page that is not in the collection has no effect, so these lines are
				// safe to run when the pages were already removed by an earlier call.
				tabControl.TabPages.Remove(testSetupTabPage);
				tabControl.TabPages.Remove(diodesAndSensingTabPage);
				tabControl.TabPages.Remove(currentTabPage);
				tabControl.TabPages.Remove(opticalInputTabPage);
				tabControl.TabPages.Remove(supervisoryTabPage);
			}
			else
			{
				if (tabControl.TabPages.Contains(currentTabPage) == false)
				{
					// Index 2 is a fixed slot; the photodiodes and temperature sensor pages use
					// slots 3 and 4 further down.
					tabControl.TabPages.Insert(2, currentTabPage);
				}

				if (tabControl.TabPages.Contains(testSetupTabPage) == false)
				{
					// The next inserts chain off one another: each page goes right after the one
					// inserted before it, so this order must be kept. If triggeringTabPage is
					// missing, IndexOf returns -1 and the page lands at index 0.
					tabControl.TabPages.Insert(tabControl.TabPages.IndexOf(triggeringTabPage) + 1, testSetupTabPage);
				}

				if (tabControl.TabPages.Contains(diodesAndSensingTabPage) == false)
				{
					tabControl.TabPages.Insert(tabControl.TabPages.IndexOf(testSetupTabPage) + 1, diodesAndSensingTabPage);
				}

				if (tabControl.TabPages.Contains(opticalInputTabPage) == false)
				{
					tabControl.TabPages.Insert(tabControl.TabPages.IndexOf(diodesAndSensingTabPage) + 1, opticalInputTabPage);
				}

				if (tabControl.TabPages.Contains(supervisoryTabPage) == false)
				{
					tabControl.TabPages.Insert(tabControl.TabPages.IndexOf(opticalInputTabPage) + 1, supervisoryTabPage);
				}
			}

			// Diode and seed current setpoints need Drs level or higher and are read-only in
			// factory mode and in alignment mode.
			diode1CurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			diode1RatedCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			diode2CurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			diode2RatedCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			diode3CurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedDiodeCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedCrystalCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedDiodeRatedCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			diode3RatedCurrentSetUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Drs || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;

			// These three controls have a lower bar than the diode currents above: any level above
			// PublicPlus can edit them, outside factory and alignment modes.
			strDiodeCurrentSetUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.PublicPlus || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			injectSeedTemperatureUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.PublicPlus || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			heatingStageTemperatureUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.PublicPlus || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryMode || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;

			// The level-3 tooltip on the group boxes follows the read-only state worked out just
			// above, so it appears only where editing is actually allowed.
			if (strDiodeCurrentSetUpDown.ReadOnly)
			{
				SetToolTip(stMainHGroupBox, "");
				SetToolTip(stSeedFIDGroupBox, "");
				SetToolTip(stInjSeedGroupBox, "");
			}
			else
			{
				SetToolTip(stMainHGroupBox, Strings.allowedIn3rdLevelS);
				SetToolTip(stSeedFIDGroupBox, Strings.allowedIn3rdLevelS);
				SetToolTip(stInjSeedGroupBox, Strings.allowedIn3rdLevelS);
			}

			baseplateTemperature2GroupBox.Visible = (dataLogger.accessLevel >= DataLogger.AccessLevels.Drs && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode);
			// The seed-tracking and double-FID flags used here and below come from SetConnection,
			// so they reflect the last connected head.
			btIntTempGroupBox.Visible = seedTrackingCheckbox && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			btExtTempGroupBox.Visible = seedTrackingCheckbox && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			crystalRingThermocoupleTextBox.Visible = seedTrackingCheckbox && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			// The SHG temperature box appears if either a thermocouple or a temperature sensor was
			// detected, and only above PublicPlus outside alignment mode.
			shgTempGroupBox.Visible = (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && (shgThermocouplePresent || shgTemperatureSensorPresent) && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode);
			thg1TempGroupBox.Visible = (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && seedTrackingCheckbox && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode);
			thg2TempGroupBox.Visible = (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && hasDoubleFid && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode);
			diodeSeedTempGroupBox.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			diode1TempGroupBox.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			diode2TempGroupBox.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			strTempGroupBox.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			str2TempGroupBox.Visible = (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && hasSecondSeedModulator && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode);

			// The dither controls need Factory level and the loop controls below need a level
			// above Service.
			foldingMirrorDitherFreqUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Factory && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			foldingMirrorDitherAmpUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Factory && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			foldingMirrorDitherBiasUpDown.ReadOnly = dataLogger.accessLevel < DataLogger.AccessLevels.Factory && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			injSeedHCurrentUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			lockingCircuitFiltersUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			overvoltageLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			openLoopIGainLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			pulseLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			gainLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			feedForwardLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			carrierSuppressionLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			thresholdLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			borderLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			pLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			iLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			dLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			threshold2Label.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			border2Label.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			xPLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			xILabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			xDLabel.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;

			// The tooltips follow the read-only state of one representative control from each
			// group set just above.
			if (foldingMirrorDitherFreqUpDown.ReadOnly)
			{
				SetToolTip(fmdfGroupBox, "");
				SetToolTip(seedInjectedGroupBox, "");
				SetToolTip(olpStateGroupBox, "");
			}
			else
			{
				SetToolTip(fmdfGroupBox, Strings.allowedIn3rdLevelS);
				SetToolTip(seedInjectedGroupBox, Strings.allowedIn3rdLevelS);
				SetToolTip(olpStateGroupBox, Strings.allowedIn3rdLevelS);
			}

			if (injSeedHCurrentUpDown.ReadOnly)
			{
				SetToolTip(sichcGroupBox, "");
				SetToolTip(isuhGroupBox, "");
			}
			else
			{
				SetToolTip(sichcGroupBox, Strings.allowedIn3rdLevelS);
				SetToolTip(isuhGroupBox, Strings.allowedIn3rdLevelS);
			}
			// The photodiode threshold and gain controls must be set before
			// SetPhotodiodeUpDownIncrements runs, because it only adjusts the gains when the
			// threshold control is writable.
			photodiode1ThresholdUpDown.ReadOnly = (dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode);
			photodiode2ThresholdUpDown.ReadOnly = (dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode);
			photodiode1GainUpDown.ReadOnly = (dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode);
			photodiode2GainUpDown.ReadOnly = (dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode);
			SetPhotodiodeUpDownIncrements();

			// The photodiodes and temperature sensor pages go into fixed slots 3 and 4, after the
			// current page at slot 2 inserted earlier.
			if (dataLogger.accessLevel <= DataLogger.AccessLevels.PublicPlus || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode)
			{
				tabControl.TabPages.Remove(photodiodesTabPage);
			}
			else if (tabControl.TabPages.Contains(photodiodesTabPage) == false)
			{
				tabControl.TabPages.Insert(3, photodiodesTabPage);
			}

			if (dataLogger.accessLevel <= DataLogger.AccessLevels.PublicPlus || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode)
			{
				tabControl.TabPages.Remove(temperatureSensorTabPage);
			}
			else if (tabControl.TabPages.Contains(temperatureSensorTabPage) == false)
			{
				tabControl.TabPages.Insert(4, temperatureSensorTabPage);
			}

			// These radio buttons use the opposite test from the read-only lines around them,
			// since they are expressed as Enabled rather than ReadOnly.
			fmdfMinimumInjectionRadioButton.Enabled = (dataLogger.accessLevel > DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode);
			fmdfMaximumSeedCircStepRadioButton.Enabled = (dataLogger.accessLevel > DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode);
			fmdfMaximumInjectionRadioButton.Enabled = (dataLogger.accessLevel > DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode);
			seedDiodeTemperatureUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedCrystalTemperatureUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedDiodeTemperatureMinimumAlarmLimitUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedDiodeTemperatureMaximumAlarmLimitUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedCrystalTemperatureMinimumAlarmLimitUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedCrystalTemperatureMaximumAlarmLimitUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			opticalInputLowLimitUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			opticalInputHighLimitUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			opticalInputWarningLowUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			opticalInputWarningHighUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			opticalInputDelayUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			opticalInputGainUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			opticalInputOffsetUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedPowerMinimumAlarmLimitUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedPowerMaximumAlarmLimitUpDown.ReadOnly = dataLogger.accessLevel <= DataLogger.AccessLevels.Service || dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentMode;
			seedDiodeTemperatureAlarmLimitCheckbox.Visible = showPulseEQmodeCheckbox;
			itlaOptionCheckbox.Visible = showDividedModeCheckBox;
			lampTriggerSourceText.Visible = showTriggerModeText;
			// These refreshers come after the field updates above. UpdateParamWritability also
			// reads the connection state on top of the access level.
			UpdateParamWritability();
			UpdateControlStates();
			SetOutputRepRateComboBox();
			UpdateOutputRepRateDisplay();
			excelExportButton.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
			scriptButton.Visible = dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode;
		}

		/// <summary>
		/// Allows a firmware upgrade only when the alignment-mode parameter can be read and equals
		/// 0. A failed read counts as not allowed.
		/// </summary>
		protected override bool OkToUpgradeFirmware ()
		{
			int alignmentMode;
			return dataLogger.iSerial.GetParam(Commands.ALIGNMENT_MODE_PARAM, out alignmentMode) == true && alignmentMode == 0;
		}

		/// <summary>
		/// Thin wrapper that passes the command, the index and the control to the three-argument
		/// SetParam.
		/// </summary>
		internal bool SetIndexed (string mainCommand, string indexValue, NumericUpDown nud)
		{
			return SetParam(mainCommand, indexValue, nud);
		}

		/// <summary>
		/// Passes indexValue for both index arguments, the caller's error text and a fixed 1f
		/// argument to the wider SetParam overload.
		/// </summary>
		internal bool SetIndexed (string mainCommand, string indexValue, NumericUpDown nud, string errorIfDisabled)
		{
			return SetParam(mainCommand, indexValue, indexValue, nud, errorIfDisabled, 1f);
		}

		/// <summary>
		/// Gives each photodiode gain spinner a step size that scales with its value: 0.1 above 1,
		/// 0.01 above 0.5, and 0.001 at 0.5 or below. For example, a value of 0.75 gets a step of
		/// 0.01.
		/// </summary>
		private void SetPhotodiodeUpDownIncrements ()
		{
			if (photodiode1ThresholdUpDown.ReadOnly == false)
			{
				// A value of 1.01 with a 0.01 step means the user just stepped up across the 1.0
				// boundary. Snapping to 1.1 puts the value on the 0.1 grid that the new step uses.
				// Likewise 0.501 with a 0.001 step becomes 0.51.
				if (photodiode1GainUpDown.Value == 1.01M && ((NumericUpDown)photodiode1GainUpDown).Increment == .01M)
					photodiode1GainUpDown.Value = 1.1M;
				else if (photodiode1GainUpDown.Value == .501M && ((NumericUpDown)photodiode1GainUpDown).Increment == .001M)
					photodiode1GainUpDown.Value = .51M;

				// The step is chosen after any snap, so a value snapped to 1.1 gets the 0.1 step
				// here.
				if (photodiode1GainUpDown.Value > 1)
					((NumericUpDown)photodiode1GainUpDown).Increment = .1M;
				else if (photodiode1GainUpDown.Value > .5M)
					((NumericUpDown)photodiode1GainUpDown).Increment = .01M;
				else
					((NumericUpDown)photodiode1GainUpDown).Increment = .001M;

				// Same snapping and step selection as for photodiode 1, applied to the second gain
				// control.
				if (photodiode2GainUpDown.Value == 1.01M && ((NumericUpDown)photodiode2GainUpDown).Increment == .01M)
					photodiode2GainUpDown.Value = 1.1M;
				else if (photodiode2GainUpDown.Value == .501M && ((NumericUpDown)photodiode2GainUpDown).Increment == .001M)
					photodiode2GainUpDown.Value = .51M;
				if (photodiode2GainUpDown.Value > 1)
					((NumericUpDown)photodiode2GainUpDown).Increment = .1M;
				else if (photodiode2GainUpDown.Value > .5M)
					((NumericUpDown)photodiode2GainUpDown).Increment = .01M;
				else
					((NumericUpDown)photodiode2GainUpDown).Increment = .001M;
			}
		}

		/// <summary>
		/// Sets buttons and tool entries that depend on both the link state and the access level.
		/// Factory mode hides or disables most of them, and AlignmentModeNoCommit additionally
		/// blocks the ones that would commit settings.
		/// </summary>
		private void UpdateParamWritability ()
		{
			bool connected = dataLogger.iSerial.connected;
			bool notFactoryMode = dataLogger.connectionMode != DataLogger.ConnectionModes.FactoryMode;
			// Access levels are ordered enums, so >= Service also includes Drs and Factory
			// whenever those rank higher.
			bool serviceLevel = dataLogger.accessLevel >= DataLogger.AccessLevels.Service;
			bool drsLevel = dataLogger.accessLevel >= DataLogger.AccessLevels.Drs;
			bool commitAllowed = dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentModeNoCommit;

			softwareUpgradeButton.Visible = connected && notFactoryMode && serviceLevel && commitAllowed;
			liveTrackingGroupBox.Visible = connected && notFactoryMode && drsLevel;
			qswitchDelayText.Visible = connected && notFactoryMode && drsLevel;
			applySparechannelButton.Enabled = connected && notFactoryMode;
			acToggleCheckbox.Enabled = connected && notFactoryMode && commitAllowed;
			baseplateTec1ReproductionButton.Visible = connected && notFactoryMode && drsLevel && commitAllowed;
			seedTec1ReproductionButton.Visible = connected && notFactoryMode && drsLevel && commitAllowed;
			heater1ReproductionButton.Visible = connected && notFactoryMode && drsLevel && commitAllowed;
			modelockWindowToolButton.Visible = connected && notFactoryMode && drsLevel;
			peakPowerOptimizerToolButton.Enabled = connected;
			// Visibility depends on access level, but being clickable depends on the static
			// intranet flag, so a Service user off the intranet sees the button disabled.
			wrikeButton.Visible = serviceLevel;
			wrikeButton.Enabled = DataLogger.connectedToIntranet;

			// Visible and Enabled share one condition, so the button never shows up disabled.
			crystalMapButton.Visible = (connected && notFactoryMode && drsLevel && seedTrackingCheckbox);
			crystalMapButton.Enabled = (connected && notFactoryMode && drsLevel && seedTrackingCheckbox);
		}

		/// <summary>
		/// Handler for the power-meter connection event. Only a disconnect changes the display; the
		/// seed-option argument is passed through Invoke but not otherwise used.
		/// </summary>
		private void ResetState(bool newState, bool seedOptionStateChanged)
		{
			if (IsDisposed)
				return;

			// If this method was called from outside the main thread, use Invoke
			// to call this method from the main thread.
			if (InvokeRequired == true)
			{
				DataLogger.PowerMeterConnectionDelegate d = new DataLogger.PowerMeterConnectionDelegate(ResetState);
				// The arguments are boxed into an array in the delegate's parameter order, so that
				// order must match the method signature.
				this.Invoke(d, new object[] { newState, seedOptionStateChanged });
				return;
			}
			if (newState == false)
			{
				externalPowerText.Text = Strings.powerMeterDisconnectedMessage;
			}
		}

		/// <summary>
		/// Decides whether the connection form may open. When option parameters are set, it asks
		/// the user to confirm, then stops the laser first.
		/// </summary>
		protected override bool CanShowConnectionForm()
		{
			int optionParam = 0;
			int spareChannelParam = 0;
			bool answer = false;

			// Outside factory and alignment modes, a failed read of either option parameter
			// refuses the form. The second read only runs when the first succeeded. In factory or
			// alignment mode, neither read runs, optionParam stays 0, and the method returns true
			// below.
			if (dataLogger.connectionMode != DataLogger.ConnectionModes.FactoryMode && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode &&
				dataLogger.iSerial.GetParam(Commands.ANY_OPTION_PARAM, out optionParam) == false || (dataLogger.connectionMode != DataLogger.ConnectionModes.FactoryMode && dataLogger.connectionMode != DataLogger.ConnectionModes.AlignmentMode &&
				dataLogger.iSerial.GetParam(Commands.SPARECHANNEL_OPTION_PARAM, out spareChannelParam) == false))
			{
				return false;
			}

			// A zero or negative option value needs no confirmation and no stop.
			if (optionParam <= 0)
				return true;

			if (MessageBox.Show(this, Strings.optionChangeWarning, Strings.connectionChangeConfirmationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				return false;

			// stateNumbers is read under the states lock so it is not read while other code
			// holding the lock changes it.
			lock (states)
			{
				if (stateNumbers.ContainsKey("STARTUP") && spareChannelParam <= stateNumbers["STARTUP"] ||
					dataLogger.iSerial.Transaction("STAT?", out string result) && result == "")
				{
					// Success here means STOP was accepted with an empty reply. Any other outcome
					// shows a warning and leaves answer false.
					if (dataLogger.iSerial.Transaction("STOP", out result) && result == "")
						answer = true;
					else
						MessageBox.Show(this, Strings.commandFailedWarning, Strings.connectionChangeConfirmationTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show(this, Strings.unknownStateWarning, Strings.connectionChangeConfirmationTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			return answer;
		}

		/// <summary>
		/// Only a top-level form that is not already closing checks the laser state. Child forms
		/// and repeat calls skip straight to detaching handlers.
		/// </summary>
		protected override void SytaZoForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			dataLogger.DebugText(NotificationDetails.Level.TestInfo, Strings.closingGui);

			if (parentGuiForm == null && closing == false)
			{
				// In factory mode, and when the conversion method read fails or gives 0, no prompt
				// is shown and the heartbeat is left as is.
				if (dataLogger.connectionMode != DataLogger.ConnectionModes.FactoryMode && dataLogger.iSerial.GetParam(Commands.CONVERSION_METHOD_PARAM, out int harmonics))
				{
					dataLogger.DebugText(NotificationDetails.Level.TestInfo, "Conversion Method Parameter = " + harmonics.ToString());

					if (harmonics > 0 && dataLogger.iSerial.GetParam(Commands.STATE_PARAM, out int state))
					{
						dataLogger.DebugText(NotificationDetails.Level.TestInfo, "State Parameter = " + state.ToString());

						lock (states)
						{
							// A state number above LASING triggers the shutdown prompt, and Cancel
							// keeps the form open. A state at or below LASING, or an unknown
							// LASING entry, disables the heartbeat instead.
							if (stateNumbers.ContainsKey("LASING") && state > stateNumbers["LASING"])
							{
								if (MessageBox.Show(this, Strings.laserShutdownWarning, Strings.laserShutdownWarningTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
								{
									e.Cancel = true;
								}
							}
							else
							{
								DisableHeartbeat();
							}
						}
					}
				}
			}

			// Handlers are removed only when closing goes ahead. Each field is set to null so a
			// repeat close does not unsubscribe twice, and so SetAccessLevel drops late
			// cross-thread calls.
			if (e.Cancel == false)
			{
				if (newConnectionDelegate != null)
				{
					dataLogger.connectionEvent -= newConnectionDelegate;
					newConnectionDelegate = null;
				}
				if (newDataDelegate != null)
				{
					dataLogger.newDataEvent -= newDataDelegate;
					newDataDelegate = null;
				}

				if (newAccessLevelDelegate != null)
				{
					DataLogger.accessLevelChangeEvent -= newAccessLevelDelegate;
					newAccessLevelDelegate = null;
				}

				// A forced disconnect or restart cancels this close and sets closing.
				// oneSecondTimer_Tick then sees closing with these flags set and clears the
				// reconnect and restart flags instead of calling Close.
				if (forceDisconnect || forceRestart)
				{
					forceReconnect = false;
					restartRequested = false;
					e.Cancel = true;
					this.closing = true;
				}
			}

			// The base handler runs only when the close was not cancelled above.
			if (e.Cancel == false)
				base.SytaZoForm_FormClosing(sender, e);

			dataLogger.DebugText(NotificationDetails.Level.TestInfo, Strings.autoRunFinished);
		}

		/// <summary>
		/// Handler for the connection event, marshalled to the UI thread. On connect it reads the
		/// head's option parameters into the flags that SetAccessLevel uses. On disconnect it
		/// clears them and resets the form.
		/// </summary>
		private void SetConnection(bool newState, string product, int headType)
		{
			if (IsDisposed)
				return;

			// If this method was called from outside the main thread, use Invoke
			// to call this method from the main thread.
			if (InvokeRequired)
			{
				DataLogger.ConnectionDelegate d = new DataLogger.ConnectionDelegate(SetConnection);
				this.Invoke(d, new object[] { newState, product, headType });
				return;
			}

			diode1TCheckBox.Enabled = (newState == true && (dataLogger.connectionMode == DataLogger.ConnectionModes.Factory || dataLogger.connectionMode == DataLogger.ConnectionModes.FactoryDirect));
			softwareUpgradeButton.Enabled = (newState == true && dataLogger.connectionMode != DataLogger.ConnectionModes.FactoryMode && !(dataLogger.connectionMode == DataLogger.ConnectionModes.AlignmentModeNoCommit));
			liveTrackingGroupBox.Enabled = (newState == true);

			if (newState == true)
			{
				connectionEventOccurred = true;
				WriteSerialLabelFirmwareVersion(dataLogger.softwareVersionString);
				ReadFactorySettings();
				Text = "Monaco GUI for " + dataLogger.serialNumber;

				// When LASOPT can be read, shgThermocouplePresent is false only for 1035, and
				// hasDoubleFid and seedTrackingCheckbox are true only for 345. If that read fails,
				// thermocouple presence is simply whether LASOPT2 can be read.
				if (dataLogger.iSerial.GetParam(Commands.LASOPT_PARAM, out int lasOpt))
				{
					shgThermocouplePresent = !(lasOpt == 1035);
					hasDoubleFid = (lasOpt == 345);
					seedTrackingCheckbox = hasDoubleFid;
				}
				else
				{
					shgThermocouplePresent = dataLogger.iSerial.GetParam(Commands.LASOPT2_PARAM, out float lasOpt2);
					hasDoubleFid = false;
					seedTrackingCheckbox = false;
				}

				if (dataLogger.iSerial.GetParam(Commands.SHG_TS_PRESENT_PARAM, out int shgtspresent))
				{
					shgTemperatureSensorPresent = shgtspresent == 1;
					// The EndsWith check stops the suffix from being added again when the same
					// head reconnects, because productDescription keeps its earlier value.
					if (shgTemperatureSensorPresent && dataLogger.productDescription.EndsWith(Strings.shgTsTextPost) == false)
					{
						dataLogger.productDescription += Strings.shgTsTextPost;
						connectionText1.Text += Strings.shgTsTextPost;
					}
				}
				else
					shgTemperatureSensorPresent = false;

				// Unlike SetAccessLevel, these lines do not check alignment mode. The later
				// SetAccessLevel pass applies that check.
				shgTempGroupBox.Visible = (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && (shgThermocouplePresent || shgTemperatureSensorPresent));
				thg1TempGroupBox.Visible = (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && seedTrackingCheckbox);
				thg2TempGroupBox.Visible = (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus && hasDoubleFid);

				thermalSimulatorEnableCheckbox.Enabled = (dataLogger.connectionMode != DataLogger.ConnectionModes.FactoryMode && shgThermocouplePresent);
				hundredKhzButton.Visible |= seedTrackingCheckbox;
				uvPhotodiodeGroupBox.Visible = seedTrackingCheckbox;

				InitializeOptions(null, null);
				// The flag is reset before the read, so a failed SEED_DIODE_LOCK read leaves it
				// false. When the read succeeds, it needs a lock value of 1 and either a head PCBA
				// major that compares above harmonicsMajor3 or no SHG thermocouple.
				hasSecondSeedModulator = false;

				if (dataLogger.iSerial.GetParam(Commands.SEED_DIODE_LOCK_PARAM, out int seedDiodeLock))
					hasSecondSeedModulator = (seedDiodeLock == 1 && (headPcbaMajor.CompareTo(Strings.harmonicsMajor3) > 0 || !shgThermocouplePresent));

				str2TempGroupBox.Visible = hasSecondSeedModulator && (dataLogger.accessLevel > DataLogger.AccessLevels.PublicPlus);
				seedDiodeTemperatureAlarmLimitCheckbox.Enabled = (fpgaMinor >= 105);

				// Control load counts as present only if all three reads succeed and both the BEAT
				// minimum current and the heater control load are positive. The first value read
				// is not tested.
				baseplatecControlLoad = false;
				if (dataLogger.iSerial.GetParam(Commands.BASE_TE_I_MIN_PARAM, out float baseTeIMinimum) && dataLogger.iSerial.GetParam(Commands.BEAT_TE_I_MIN_PARAM, out float baseTeIMin) && baseTeIMin > 0 &&
					dataLogger.iSerial.GetParam(Commands.BEAT_HEATER_CTLLOAD_PARAM, out float heaterCtlLoad) && heaterCtlLoad > 0)
				{
					baseplatecControlLoad = true;
				}

				// Both branches configure the button identically; only the caption text differs.
				if (baseplatecControlLoad == true)
				{
					crystalMapToolButton.Configure(Strings.crystalMapWindowTitle, Strings.crystalMapToolTipText, this);
					crystalMapToolText.Text = Strings.crystalMapToolButtonText;
				}
				else
				{
					crystalMapToolButton.Configure(Strings.crystalMapWindowTitle, Strings.crystalMapToolTipText, this);
					crystalMapToolText.Text = Strings.crystalMapToolTextText;
				}

				// Tells the one-second timer to call ReadLookupVersion until it succeeds.
				shouldPopulateLookupVersionValue = true;
			}
			else
			{
				Text = Strings.monacoGUiWindowTitle;
				seedTrackingCheckbox = false;
				shgThermocouplePresent = false;
				shgTemperatureSensorPresent = false;
				ClearForm();
			}

			// Called after both connect and disconnect, so it runs whether or not the link came
			// up.
			DataLogger.SetAccessLevelChangeEvent();
		}

		/// <summary>
		/// Does background polling once a second on the UI thread. Most of the steps are driven by
		/// flags set elsewhere and cleared once their work is done.
		/// </summary>
		protected override void oneSecondTimer_Tick(object sender, EventArgs e)
		{
			base.oneSecondTimer_Tick(sender, e);

			// While closing is set, the timer either clears the forced reconnect and restart flags
			// or finishes the close, and skips every device read.
			if (closing == true)
			{
				if (forceDisconnect == true || forceRestart == true)
				{
					forceReconnect = false;
					restartRequested = false;
				}
				else
				{
					Close();
				}
				return;
			}

			// When the serial mutex timeout has been raised above its default, all polling is
			// skipped for this tick.
			if (dataLogger.iSerial.MutexTimeout > dataLogger.iSerial.DefaultMutexTimeout)
				return;

			if (updateMonTemperature == true)
			{
				// Monitor temperature updates continue only while factoryStatus is 1. Any other
				// value turns them off until the flag is set again.
				if (factoryStatus == 1)
				{
					// onNewDataRunning is raised around each update and lowered afterwards, so it
					// is nonzero while these updates run.
					onNewDataRunning++;
					UpdateMonitorTemperature();
					onNewDataRunning--;
				}
				else
				{
					updateMonTemperature = false;
				}
			}

			if (shouldPopulateLookupVersionValue == true)
				ReadLookupVersion();

			// The factory calibration check waits until the lookup version has been read. A
			// factoryStatus of -1 clears the pending count instead.
			if (updateCounter > 0 && shouldPopulateLookupVersionValue == false)
			{
				if (factoryStatus != -1)
				{
					ReadBadFactoryCalibrationMode();
				}
				else
				{
					updateCounter = 0;
				}
			}

			if (populateSeedControl == true)
			{
				onNewDataRunning++;
				ReadSeedRepRateFromDatalogger();
				onNewDataRunning--;
				populateSeedControl = false;
			}

			// laserState is filled by this read. If the read fails, guiNeedsRefresh stays true and
			// the refresh is tried again next tick.
			if (guiNeedsRefresh == true && dataLogger.iSerial.GetParam(Commands.STATE_PARAM, out laserState) == true)
			{
				onNewDataRunning++;
				SetHarmonicsIndicator();
				guiNeedsRefresh = false;
				onNewDataRunning--;
			}
		}

		/// <summary>
		/// Reads the factory status into the factoryStatus field and then works out lookupVersion.
		/// It returns true and clears shouldPopulateLookupVersionValue once the version is settled,
		/// so the timer stops retrying. A failed status read returns false and leaves the flag set.
		/// </summary>
		protected virtual bool ReadLookupVersion ()
		{
			bool success = false;

			if (dataLogger.iSerial.GetParam(Commands.FACTORY_STATUS_PARAM, out factoryStatus) == true)
			{
				switch (factoryStatus)
				{
					// A status of 1 requires the lookup version parameter. If that read fails,
					// only a Monaco head with headMajor 0 and headMinor below 384 accepts -1. Any
					// other head stays pending and is retried on the next tick.
					case 1:
						{
							if (dataLogger.iSerial.GetParam(Commands.LOOKUP_VERSION_PARAM, out lookupVersion) == true)
							{
								shouldPopulateLookupVersionValue = false;
								success = true;
							}
							else if (dataLogger.productID == SqlCeWrapper.Products.Monaco && headMajor == 0 && headMinor < 384)
							{
								lookupVersion = -1;
								shouldPopulateLookupVersionValue = false;
								success = true;
							}
						}
						break;
					// Any status other than 1 settles on -1 at once. For example, a factoryStatus
					// of 0 gives lookupVersion -1 and returns true.
					default:
						{
							lookupVersion = -1;
							shouldPopulateLookupVersionValue = false;
							success = true;
						}
						break;
				}
			}
			return success;
		}

		#endregion
	}
}
