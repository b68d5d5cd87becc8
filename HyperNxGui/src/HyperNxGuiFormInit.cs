/*
 * Sets up the main window's resize anchors, its control stacks, its tooltips and its
 * photodiode-related controls. SetAnchors fixes how each control moves or stretches when its
 * container is resized. InitToolTips clears the tips, sets tips for the left-edge buttons, and
 * then branches on the caption of the selected tab to set that page's tips, in some cases through
 * the per-page helpers. The diode and water-monitor helpers choose real text or an empty string
 * from the controls' current Enabled and Text values and from dataLogger.accessLevel, so the tips
 * reflect state only as of the last call. InitPhotodiodesControls rebuilds d2TriggerDropdown from
 * HasPhotodiode and gives fixed starting values to several d3 and d2 controls.
 */
namespace HyperNxGui
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using DraveLia;
  using CommsLibrary;

  public partial class HyperNxGuiForm : BaseGui.BaseGuiForm
  {
    /// <summary>
    /// An anchored edge keeps a constant distance from the matching edge of the control's parent
    /// container. Anchoring opposite edges (Left and Right, or Top and Bottom) makes the control
    /// stretch along that axis instead of moving.
    /// </summary>
    private void SetAnchors()
    {
      // The left-edge buttons are put in a temporary array so one loop can give all seven the same
      // anchor.
      foreach (Control button in new Control[] { graphButton, tileFormsButton, settingsButton, scriptButton, excelExportButton, commandPromptButton, lockoutButton })
      {
        // Bottom|Left keeps each button at a fixed offset from the lower-left corner, so the row
        // moves down with the bottom edge when the window grows taller.
        button.Anchor = (AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Left);
      }

      // All four edges anchored: the control grows and shrinks in both width and height with its
      // container.
      faultsText.Anchor = (AnchorStyles) (AnchorStyles.Top |  AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
      detailsListView.Anchor = (AnchorStyles) (AnchorStyles.Top |  AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
      // Top|Right controls keep their offset from the top-right corner and never change size, so
      // the search box and the readout labels below shift right when the window widens.
      detailsSearchTextBox.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      searchDetailslabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      terminalTextBox.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
      shutterButton.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      shutterDisplayLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      connectionButton.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      repRateTitleLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      pumpRepRateTextLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      outputHighTempLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      outputHighTempTextLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      ambientTempLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      ambientTempTextLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      ambientHighTempLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      ambientHighTempTextLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      pumpDowncountLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      pumpDowncountTextLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      outputRepRateLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      outputRepRateTextLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      outputFlowLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      outputFlowTextLabel.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right);
      // The tab control fills the remaining space, so the pages inside it are resized as well and
      // their own anchors below apply within each page.
      tabControl.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

      // Top|Left|Right stretches the control horizontally only; its height stays fixed.
      triggeringDiodesLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      d1TabControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      // The curve view is the only d1 control here that stretches vertically, so extra page height
      // goes to it.
      d1CurveView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      // Bottom|Left|Right keeps these d1 text boxes along the bottom edge of their container and
      // widens them with it, beneath the stretching curve view.
      d1GuideBandLowerTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      d1GuideBandUpperTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      d1GuideBandBarGraphTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      d1minLockoutVoltageTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      d1MaxLockoutVoltageTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    }
  
    /// <summary>
    /// The (object, EventArgs) signature lets this be attached as an event handler; neither
    /// argument is read. It makes ten controlStacks.Add calls, each passing flashlampPage as the
    /// first argument and ControlStack.Options.None as the last.
    /// </summary>
    private void InitControlStacks(object sender, EventArgs e)
    {
      controlStacks.Add(flashlampPage, enableMonitoringButton, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, softwareUpgradeButton, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, clearLockDateButton, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, newGuiButton, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, blogButton, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, flashlampUp, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, flashlampDown, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, startTimeEventLogTextLabel, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, delayStepEventLogTextLabel, ControlStack.Options.None);
      controlStacks.Add(flashlampPage, backoffEventLogTextLabel, ControlStack.Options.None);
    }

    /// <summary>
    /// Rebuilds the window's tooltips from current state. Only the selected tab's page gets its
    /// tips, so calling this again after the selected tab, an Enabled flag, a button's Text or the
    /// access level changes is what brings the tips up to date.
    /// </summary>
    protected void InitToolTips()
    {
      // Remove all tooltips first
      RemoveAllToolTips();
      // It runs after RemoveAllToolTips, so any tip it sets is not cleared again during this call.
      UpdateLockoutToolTip();

      // Buttons on left edge of window.
      SetToolTip(graphButton, "Graph Wavefroms");
      // These left-edge tips are set on every call, whichever tab is selected.
      SetToolTip(tileFormsButton, "Tile Forms");
      SetToolTip(settingsButton, "DataLogger Settings");
      SetToolTip(scriptButton, "Run Scripts");
      SetToolTip(excelExportButton, "Save Excel File");
      SetToolTip(commandPromptButton, "Dos Prompt");

      // tooltips page specfic tooltips
      switch (tabControl.SelectedTab.Text)
      {
        // Cases match the tab's visible caption exactly and case-sensitively; a caption not listed
        // here falls to default, where no page-specific tips are set.
        case "Interlocks":
          // UpdateShutterDisplay is called only while the Interlocks page is selected, and before
          // that page's tips are assigned.
          UpdateShutterDisplay();
          SetToolTip(shutterDisplayLabel, "Set Last Lockout Time");
          SetToolTip(pumpRepRateTextLabel, "Disable Lockout Monitoring");
          SetToolTip(repRateTitleLabel, "Internal Software Upgrade");
          SetToolTip(recordNoiseButton, "Record Noise Spectrum for Triggering");
          SetToolTip(newGuiProgramLabel, "Launch New Gui Program");
          SetToolTip(systemStatusBlogLabel, "View System Status Blog");
          SetToolTip(flashlampWorkingSetUsageLabel, "Flashlamp Working Set Usage");
          SetToolTip(flashlampPrivateBytesUsageLabel, "Flashlamp Private Bytes Usage");
          SetToolTip(outputHighTempTextLabel, "Flashlamp Total Time Bytes Usage");
          SetToolTip(ambientTempTextLabel, "Flashlamp Thread Count Usage");
          SetToolTip(ambientHighTempLabel, "DataLogger Private Bytes Usage");
          SetToolTip(dataLoggerTotalTimeBytesUsageLabel, "DataLogger Total Time Bytes Usage");
          SetToolTip(dataLoggerThreadCountUsageLabel, "DataLogger Thread Count Usage");
          SetToolTip(dataLoggerList, "DataLogger Dongle Authenticated Base Addresses");
          SetToolTip(dataLoggerListLabel, "DataLogger Dongle Authenticated Base Addresses");
          SetToolTip(ambientHighTempTextLabel, "DataLogger Access Level");
          SetToolTip(outputRepRateLabel, "Load Data");
          SetToolTip(outputRepRateTextLabel, "Display Diode Waveforms");
          SetToolTip(outputFlowLabel, "Display Diode Waveforms");
          SetToolTip(mainComputerWorkingSetLabel, "Main Computer Working Set Usage");
          SetToolTip(mainComputerPrivBytesLabel, "Main Computer Private Bytes Memory Usage");
          SetToolTip(mainComputerPrivBytesTextLabel, "Main Computer Private Bytes Memory Usage");
          SetToolTip(outputFlowTextLabel, "Main Computer Total Time Bytes Usage");
          SetToolTip(timingComputerWorkingSetLabel, "Timing Computer Working Set Usage");
          break;

        // The helper first sets the access-level-dependent water-monitor tips; the fixed tips that
        // follow are set at every access level.
        case "Water Monitor":
          InitWaterMonitorToolTips();
          SetToolTip(flowPostTempLabel, "Tower post flow cooling temperature");
          SetToolTip(outPumpTempLabel, "The Tower Outlet Temerature");
          SetToolTip(airTempLabel, "Air Temperature");
          SetToolTip(warningCrossoversLabel, "+/- n degree crossovers");
          SetToolTip(pumpDowntimeTotalLabel, "Cumulative Stopped Time in Seconds");
          SetToolTip(outPumpRepRateLabel, "Outlet Pump Repetition Rate");
          SetToolTip(resetHighTempCountButton, "Resets Peak Tower Temperatures");
          SetToolTip(resetAlarmCountButton, "Resets Alarm Counters");
          SetToolTip(resetPumpRestartCountButton, "Resets Pump Restart Counters");
          SetToolTip(resetDowncountsButton, "Resets Pump Down Time");
          SetToolTip(resetWaterCountersButton, "Resets Peak Temperatures");
          SetToolTip(pumpRestartCountsLabel, "How Many Times the Pump Has Been Restarted");
          SetToolTip(highInternalTempLabel, "Peak Monitoring - Tower inlet temperature");
          SetToolTip(alarmCountersLabel, "How Many Times The Tower Has Gone in Alarm");
          SetToolTip(flowPostTempTextLabel, "Tower post flow cooling temperature");
          SetToolTip(outPumpTempTextLabel, "The Tower Outlet Temerature");
          SetToolTip(pumpRestartCountsTextLabel, "How Many Times the Pump Has Been Restarted");
          SetToolTip(airTempTextLabel, "Air Temperature");
          SetToolTip(warningCrossoversTextLabel, "+/- n degree crossovers");
          SetToolTip(pumpDowntimeTotalTextLabel, "Cumulative Stopped Time in Seconds");
          SetToolTip(outPumpRepRateTextLabel, "Outlet Pump Repetition Rate");
          break;

        // All three diode helpers run, each deciding separately from its own controls' state
        // whether to give real text or empty text.
        case "Diodes":
          InitDiodeD1ToolTips();
          InitDiodeD2ToolTips();
          InitDiodeD3ToolTips();
          break;

        // Fixed tips for the eleven photodiode voltage labels, set regardless of which photodiodes
        // are present.
        case "Photodiodes":
          SetToolTip(photodiode1VoltageLabel, "Photodiode #1 Voltage in mV");
          SetToolTip(photodiode2VoltageLabel, "Photodiode #2 Voltage in mV");
          SetToolTip(photodiode3VoltageLabel, "Photodiode #3 Voltage in mV");
          SetToolTip(photodiode4VoltageLabel, "Photodiode #4 Voltage in mV");
          SetToolTip(photodiode5VoltageLabel, "Photodiode #5 Voltage in mV");
          SetToolTip(photodiode6VoltageLabel, "Photodiode #6 Voltage in mV");
          SetToolTip(photodiode7VoltageLabel, "Photodiode #7 Voltage in mV");
          SetToolTip(photodiode8VoltageLabel, "Photodiode #8 Voltage in mV");
          SetToolTip(photodiode9VoltageLabel, "Photodiode #9 Voltage in mV");
          SetToolTip(photodiode10VoltageLabel, "Photodiode #10 Voltage in mV");
          SetToolTip(photodiode11Label, "Photodiode #11 Voltage in mV");
          break;

        // Trigger-page tips are set entirely by InitTriggeringToolTips.
        case "Trigger":
          InitTriggeringToolTips();
          break;

        // Any other caption leaves only the left-edge tips and whatever UpdateLockoutToolTip set.
        default:
          break;
      } // switch
    }

    /// <summary>
    /// Two monitoring tips are always set; the four control buttons get descriptive tips only at
    /// PosControl access or above.
    /// </summary>
    protected void InitWaterMonitorToolTips()
    {
      // Monitoring tooltips
      SetToolTip(secondaryAmbientTempLabel, "Switch Between Ambient (Instrument Cabinet) & Secondary Ambient (Tower Room) Temperature Sensors Used for Delta Check");
      SetToolTip(alarmReasonLabel, "Reason For Tower Alarm");
      // The >= comparison uses the numeric order of BaseGui.AccessLevel, so PosControl and any
      // level declared with a higher underlying value pass.
      if (dataLogger.accessLevel >= BaseGui.AccessLevel.PosControl)
      {
        SetToolTip(enableTemperatureCheckingButton, "Disable Temperature Monitoring");
        SetToolTip(restartPumpButton, "Attempt to Restart Pump");
        // Graphs
        SetToolTip(displayGraphsButton, "Open Moving Average History Graphs");
        SetToolTip(displayCurvesButton, "Open past operation data Graphs");
      }
      else
      {
        // Below PosControl the same four controls are overwritten with empty text, so a tip set by
        // an earlier call at a higher access level does not carry over.
        SetToolTip(enableTemperatureCheckingButton, "");
        SetToolTip(restartPumpButton, "");
        // Graphs
        SetToolTip(displayGraphsButton, "");
        SetToolTip(displayCurvesButton, "");
      }
    }

    /// <summary>
    /// Two independent checks: the manual-triggering and lockout tips depend on whether
    /// d1EnableManualTriggering is enabled, and the group of sixteen readout tips depends on
    /// whether d1FwhmTextLabel is enabled.
    /// </summary>
    protected void InitDiodeD1ToolTips()
    {
      if (d1EnableManualTriggering.Enabled)
      {
        // The tip offers the opposite of the button's current caption. The comparison is exact and
        // ordinal, so a caption of "Enabled" yields the Disable tip, while "Disabled", or even
        // "enabled", yields the Enable tip.
        if (d1EnableManualTriggering.Text == "Enabled")
        {
            SetToolTip(d1EnableManualTriggering, "Disable Manual Triggering For Diode 1");
        }
        else
        {
            SetToolTip(d1EnableManualTriggering, "Enable Manual Triggering For Diode 1");
        } // if/else
        // Below PosControl this branch does not touch d1EnableLockout, so it keeps whatever tip it
        // already had, which is none if RemoveAllToolTips just cleared it in InitToolTips.
        if (dataLogger.accessLevel >= BaseGui.AccessLevel.PosControl)
        {
            SetToolTip(d1EnableLockout, "Enable Lockout on Diode 1");
        }
      }
      else
      {
        SetToolTip(d1EnableManualTriggering, "");
        SetToolTip(d1EnableLockout, "");
      } // if/else
      // The Enabled state of d1FwhmTextLabel alone gates all sixteen label tips; the labels' own
      // Enabled flags are not checked.
      if (d1FwhmTextLabel.Enabled)
      {
        SetToolTip(d1VoltageLabel, "Diode Voltage");
        SetToolTip(d1DataLabel, "Diode 1 Waveform");
        SetToolTip(d1TimingLabel, "Diode 1 Timing");
        SetToolTip(d1LockoutLabel, "Enable Lockout on Diode 1");
        SetToolTip(d1PeakLabel, "Diode 1 Artificial Waveform Peak in");
        SetToolTip(d1FwhmLabel, "Diode 1 Artificial Waveform FWHM");
        SetToolTip(d1FwhmTextLabel, "Diode 1 Artificial Waveform FWHM");
        SetToolTip(d1DelayLabel, "Diode 1 Delay in microseconds");
        SetToolTip(d1GuideBarTriggerLabel, "Diode 1 Trigger Switch (%)");
        SetToolTip(d1GuideBarTriggerTextLabel, "Diode 1 Trigger Switch (%)");
        SetToolTip(d1WidthLabel, "Diode 1 Width in microseconds");
        SetToolTip(d1LockoutMinimumVoltageLabel, "Diode 1 LockoutMinimum Voltage");
        SetToolTip(d1LockoutMinimumVoltageTextLabel, "Diode 1 LockoutMinimum Voltage");
        SetToolTip(d1DropOutLabel, "Diode 1 Drop Out Time in microseconds");
        SetToolTip(d1AreaLabel, "Diode 1 Artificial Waveform Area in");
        SetToolTip(d1AreaTextLabel, "Diode 1 Artificial Waveform Area in");
      }
      else
      {
        SetToolTip(d1VoltageLabel, "");
        SetToolTip(d1DataLabel, "");
        SetToolTip(d1TimingLabel, "");
        SetToolTip(d1LockoutLabel, "");
        SetToolTip(d1PeakLabel, "");
        SetToolTip(d1FwhmLabel, "");
        SetToolTip(d1FwhmTextLabel, "");
        SetToolTip(d1DelayLabel, "");
        SetToolTip(d1GuideBarTriggerLabel, "");
        SetToolTip(d1GuideBarTriggerTextLabel, "");
        SetToolTip(d1WidthLabel, "");
        SetToolTip(d1LockoutMinimumVoltageLabel, "");
        SetToolTip(d1LockoutMinimumVoltageTextLabel, "");
        SetToolTip(d1DropOutLabel, "");
        SetToolTip(d1AreaLabel, "");
        SetToolTip(d1AreaTextLabel, "");
      } // if/else
    }

    /// <summary>
    /// Unlike D1, the manual-triggering tip is set whether or not that button is enabled and with
    /// no access-level check, and d2EnableLockout falls under the same gate as the readout labels.
    /// </summary>
    protected void InitDiodeD2ToolTips() 
    {
      // The same exact caption comparison as for diode 1: only "Enabled" produces the Disable tip.
      if (d2EnableManualTriggering.Text == "Enabled")
      {
        SetToolTip(d2EnableManualTriggering, "Disable Manual Triggering For Diode 2");
      }
      else
      {
        SetToolTip(d2EnableManualTriggering, "Enable Manual Triggering For Diode 2");
      } // if/else

      // The Enabled state of d2minLockoutVoltageTextBox decides whether all seventeen controls
      // below get text or empty text.
      if (d2minLockoutVoltageTextBox.Enabled)
      {
        SetToolTip(d2EnableLockout, "Enable Lockout on Diode 2");
        SetToolTip(d2GuideBarTriggerLabel, "Diode 2 Trigger Switch (%)");
        SetToolTip(d2TimingLabel, "Diode 2 Timing");
        SetToolTip(d2FwhmLabel, "Diode 1 Artificial Waveform FWHM");
        SetToolTip(d2FwhmTextLabel, "Diode 1 Artificial Waveform FWHM");
        SetToolTip(d2DelayLabel, "Diode 1 Delay in microseconds");
        SetToolTip(d2LockoutMinLabel, "Diode 1 Lockout Minimum Voltage");
        SetToolTip(d2minLockoutVoltageTextBox, "Diode 1 Lockout Minimum Voltage");
        SetToolTip(d2DropOutLabel, "DDiode 1 Drop Out Time in microseconds");
        SetToolTip(d2PeakTimeLabel, "Diode 1 Artificial Waveform Peak Time");
        SetToolTip(d2PeakTextLabel, "Diode 1 Artificial Waveform Peak Time");
        SetToolTip(d2WidthLabel, "Diode 1 Width in microseconds");
        SetToolTip(d2AreaLabel, "Diode 1 Artificial Waveform Area in");
        SetToolTip(d2AreaTextLabel, "Diode 1 Artificial Waveform Area in");
        SetToolTip(d2DataLabel, "Diode 2 Waveform");
        SetToolTip(d2VoltageLabel, "Diode 2 Voltage");
        SetToolTip(d2VoltageTextLabel, "Diode 2 Voltage");
      }
      else
      {
        SetToolTip(d2EnableLockout, "");
        SetToolTip(d2GuideBarTriggerLabel, "");
        SetToolTip(d2TimingLabel, "");
        SetToolTip(d2FwhmLabel, "");
        SetToolTip(d2FwhmTextLabel, "");
        SetToolTip(d2DelayLabel, "");
        SetToolTip(d2LockoutMinLabel, "");
        SetToolTip(d2minLockoutVoltageTextBox, "");
        SetToolTip(d2DropOutLabel, "");
        SetToolTip(d2PeakTimeLabel, "");
        SetToolTip(d2PeakTextLabel, "");
        SetToolTip(d2WidthLabel, "");
        SetToolTip(d2AreaLabel, "");
        SetToolTip(d2AreaTextLabel, "");
        SetToolTip(d2DataLabel, "");
        SetToolTip(d2VoltageLabel, "");
        SetToolTip(d2VoltageTextLabel, "");
      }
    }

    /// <summary>
    /// Same structure as the diode 2 helper, applied to the d3 controls.
    /// </summary>
    protected void InitDiodeD3ToolTips()
    {
      if (d3EnableManualTriggering.Text == "Enabled")
      {
            SetToolTip(d3EnableManualTriggering, "Disable Manual Triggering For Diode 3");
      }
      else
      {
            SetToolTip(d3EnableManualTriggering, "Enable Manual Triggering For Diode 3");
      } // if/else

      // The Enabled state of d3minLockoutVoltageTextBox gates all seventeen d3 tips, the lockout
      // checkbox included.
      if (d3minLockoutVoltageTextBox.Enabled)
      {
            SetToolTip(d3EnableLockout, "Enable Lockout on Diode 3");
            SetToolTip(d3GuideBarTriggerLabel, "Diode 3 Trigger Switch (%)");
            SetToolTip(d3TimingLabel, "Diode 3 Timing");
            SetToolTip(d3FwhmLabel, "Diode 3 Artificial Waveform FWHM");
            SetToolTip(d3FwhmTextLabel, "Diode 3 Artificial Waveform FWHM");
            SetToolTip(d3DelayLabel, "Diode 3 Delay in microseconds");
            SetToolTip(d3LockoutMinLabel, "Diode 3 Lockout Minimum Voltage");
            SetToolTip(d3minLockoutVoltageTextBox, "Diode 3 Lockout Minimum Voltage");
            SetToolTip(d3DropOutLabel, "Diode 3 Drop Out Time in microseconds");
            SetToolTip(d3PeakTimeLabel, "Diode 3 Artificial Waveform Peak Time");
            SetToolTip(d3PeakTextLabel, "Diode 3 Artificial Waveform Peak Time");
            SetToolTip(d3WidthLabel, "Diode 3 Width in microseconds");
            SetToolTip(d3AreaLabel, "Diode 3 Artificial Waveform Area in");
            SetToolTip(d3AreaTextLabel, "Diode 3 Artificial Waveform Area in");
            SetToolTip(d3DataLabel, "Diode 3 Waveform");
            SetToolTip(d3VoltageLabel, "Diode 3 Voltage");
            SetToolTip(d3VoltageTextLabel, "Diode 3 Voltage");
        }
        else
        {
            SetToolTip(d3EnableLockout, "");
            SetToolTip(d3GuideBarTriggerLabel, "");
            SetToolTip(d3TimingLabel, "");
            SetToolTip(d3FwhmLabel, "");
            SetToolTip(d3FwhmTextLabel, "");
            SetToolTip(d3DelayLabel, "");
            SetToolTip(d3LockoutMinLabel, "");
            SetToolTip(d3minLockoutVoltageTextBox, "");
            SetToolTip(d3DropOutLabel, "");
            SetToolTip(d3PeakTimeLabel, "");
            SetToolTip(d3PeakTextLabel, "");
            SetToolTip(d3WidthLabel, "");
            SetToolTip(d3AreaLabel, "");
            SetToolTip(d3AreaTextLabel, "");
            SetToolTip(d3DataLabel, "");
            SetToolTip(d3VoltageLabel, "");
            SetToolTip(d3VoltageTextLabel, "");
        } // if/else
    }

    /// <summary>
    /// Rebuilds the photodiode trigger list and resets several d3 and d2 controls to fixed starting
    /// values. Each photodiode button is only ever set to enabled here, never disabled, so a button
    /// enabled by an earlier call stays enabled.
    /// </summary>
    protected void InitPhotodiodesControls()
    {
      // Clearing first keeps repeated calls from adding the same entries twice.
      d2TriggerDropdown.Items.Clear();

      // The checks run from 1 to 11, so dropdown entries appear in ascending number order.
      if (HasPhotodiode(1))
      {
        photodiode1Button.Enabled = true;
        // Photodiodes 1 to 3 are offered as trigger sources only at PosControl or above; their
        // buttons are enabled at any access level.
        if (dataLogger.accessLevel >= BaseGui.AccessLevel.PosControl)
        {
          d2TriggerDropdown.Items.Add("Photodiode #1");
        }
      }
      if (HasPhotodiode(2))
      {
        photodiode2Button.Enabled = true;

        if (dataLogger.accessLevel >= BaseGui.AccessLevel.PosControl)
        {
          d2TriggerDropdown.Items.Add("Photodiode #2");
        }
      }
      if (HasPhotodiode(3))
      {
        photodiode3Button.Enabled = true;
        if (dataLogger.accessLevel >= BaseGui.AccessLevel.PosControl)
        {
          d2TriggerDropdown.Items.Add("Photodiode #3");
        }
      }
      // From photodiode 4 onward, entries are added with no access-level check. For example, with
      // photodiodes 1, 2 and 5 present and access below PosControl, the list holds only
      // "Photodiode #5".
      if (HasPhotodiode(4))
      {
        photodiode4Button.Enabled = true;
        d2TriggerDropdown.Items.Add("Photodiode #4");
      }
      if (HasPhotodiode(5))
      {
        photodiode5Button.Enabled = true;
        d2TriggerDropdown.Items.Add("Photodiode #5");
      }
      if (HasPhotodiode(6))
      {
        photodiode6Button.Enabled = true;
        d2TriggerDropdown.Items.Add("Photodiode #6");
      }
      if (HasPhotodiode(7))
      {
        photodiode7Button.Enabled = true;
        d2TriggerDropdown.Items.Add("Photodiode #7");
      }
      if (HasPhotodiode(8))
      {
        photodiode8Button.Enabled = true;
        d2TriggerDropdown.Items.Add("Photodiode #8");
      }
      if (HasPhotodiode(9))
      {
        photodiode9Button.Enabled = true;
        d2TriggerDropdown.Items.Add("Photodiode #9");
      }
      if (HasPhotodiode(10))
      {
        photodiode10Button.Enabled = true;
        d2TriggerDropdown.Items.Add("Photodiode #10");
      }
      if (HasPhotodiode(11))
      {
        photodiode11Button.Enabled = true;
      d2TriggerDropdown.Items.Add("Photodiode #11");
      }

      // Set after the list is built, whether or not "Photodiode #2" was added to it.
      d2TriggerDropdown.Text = "Photodiode #2";

      // These d3 inputs, both percent-lockout combo boxes and label100 and label84 are disabled on
      // every call, whatever the access level or hardware present.
      d3GuideBandLowerTextBox.Enabled = false;
      d3MaxLockoutVoltageTextBox.Enabled = false;
      d3GuideBandUpperTextBox.Enabled = false;
      d2PercentLockoutComboBox.Enabled = false;
      d3PercentLockoutComboBox.Enabled = false;
      label100.Enabled = false;
      label84.Enabled = false;

      // The upper box's ReadOnly flag alone decides the step size of all three d3 boxes. An
      // Increment of 0 makes the up/down arrows leave the value unchanged; otherwise the upper box
      // steps by 1 and the other two by 0.1.
      if (d3GuideBandUpperTextBox.ReadOnly) 
      {
        d3GuideBandUpperTextBox.Increment = 0;
        d3GuideBandLowerTextBox.Increment = 0;
        d3MaxLockoutVoltageTextBox.Increment = 0;
      }
      else 
      {
        d3GuideBandUpperTextBox.Increment = 1;
        d3GuideBandLowerTextBox.Increment = 0.1M;
        d3MaxLockoutVoltageTextBox.Increment = 0.1M;
      } // if/else

      // Fixed strings are assigned to seven Transvalue fields; the same three values recur across
      // the d1, d2 and d3 fields.
      d1GuideBandTriggerColorTransvalue = "gaugeTender";
      d1GuideBandInTriggerColorTransvalue = "gaugeTenderOn";
      d1GuideBandOutTriggerColorTransvalue = "carbonDioxide";
      d2GuideBandInTriggerColorTransvalue = "gaugeTender";
      d2InTriggerColorTransvalue = "gaugeTenderOn";
      d2OutTriggerColorTransvalue = "carbonDioxide";
      d3GuideBandInTriggerColorTransvalue = "gaugeTender";

      // The numbers pass through float and int locals and are converted to decimal for
      // NumericUpDown.Value. The conversions are exact here: 0 becomes 0M, 1 becomes 1M and 128
      // becomes 128M.
      float d3GuideBandLowerTextBoxTemp = 0;
      float d3MaxLockoutVoltageTextBoxTemp = 1;

      int d3Temp = 128;

      // The Value setter throws ArgumentOutOfRangeException if a number lies outside that
      // control's Minimum to Maximum range, so these assignments depend on the ranges already
      // configured.
      d3GuideBandLowerTextBox.Value = (decimal) d3GuideBandLowerTextBoxTemp;
      d3MaxLockoutVoltageTextBox.Value = (decimal) d3MaxLockoutVoltageTextBoxTemp;
      d3GuideBandUpperTextBox.Value = (decimal) d3Temp;

      // Index 0 selects the first item; the setter throws ArgumentOutOfRangeException if the combo
      // box has no items.
      d2PercentLockoutComboBox.SelectedIndex = 0;

      // The d3 percent combo box gets the same first-item selection, under the same requirement
      // that it holds at least one item.
      d3PercentLockoutComboBox.SelectedIndex = 0;
    }
  }
}
