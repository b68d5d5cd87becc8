/*
 * Decides which controls of the main form a user can use, see and get tooltips for, based on
 * dataLogger's access level, its connection mode and the diode, wave meter and calibration flags.
 * ClearForm puts the controls into a blank, disabled state and sets the diode presence and seeder
 * flags to false. converterFrame_AccessLevelChanged, shaped as a
 * DataLogger.AccessLevelChangeDelegate, then reapplies the level rules and calls
 * EnableCurrentControls, EnableSeederControls and InitTriggeringToolTips. The diode presence flags
 * are shared state: ClearForm sets them false, and EnableCurrentControls enables a diode's
 * controls only while its flag is true. Two overrides shape the firmware upgrade path: a gate on a
 * value read from the device, and settings on the upgrade form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DraveLia;
using BaseGui;

namespace HyperNxGui
{
  public partial class HyperNxGuiForm : BaseGuiForm
  {
    /// <summary>
    /// Enables each diode's controls only when the user is at Developer level or above and that
    /// diode's presence flag is true. The checks use &gt;=, so they rely on AccessLevels being
    /// ordered from lower to higher rights. Example: a Developer with diodeD2Present true and
    /// diodeD3Present false gets D2's controls enabled and D3's disabled.
    /// </summary>
    protected void EnableCurrentControls()
    {
      // These five controls are set in every connection mode, unlike the ones inside the check
      // below.
      diodeD1Button7.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
      diodeD2OnButton.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
      diodeD2Button7.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
      diodeD3OnButton.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
      diodeD3Button7.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
      // In HyperNx mode this block is skipped, so these controls keep whatever Enabled state they
      // already had, such as the false that ClearForm gives most of them.
      if (dataLogger.connectionMode != DataLogger.ConnectionModes.HyperNx)
      {
        diodeD1UpDown1.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1UpDown2.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1Button4.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1UpDown3.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1Button3.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1UpDown5.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1Button1.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1UpDown4.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1Button2.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;
        diodeD1Button8.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD1Present;

        diodeD2Button1.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2Button2.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2Button3.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2Button4.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2Button5.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2Button6.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2UpDown1.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2UpDown2.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2UpDown3.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2UpDown4.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;
        diodeD2UpDown5.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD2Present;

        diodeD3Button1.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3Button2.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3Button3.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3Button4.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3Button5.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3Button6.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3UpDown1.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3UpDown2.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3UpDown3.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3UpDown4.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
        diodeD3UpDown5.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && diodeD3Present;
      }
      // Tooltip setup for all three diodes runs after the enabled states are settled, whether or
      // not each diode is present.
      InitDiodeD1ToolTips();
      InitDiodeD2ToolTips();
      InitDiodeD3ToolTips();
    }

    /// <summary>
    /// Enables ten seeder buttons at Developer level and disables them below it. Buttons 1, 2, 3
    /// and 11 are not touched here and keep their current state, which ClearForm sets to false.
    /// </summary>
    protected void EnableSeederControls()
    {
      seederButton4.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton5.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton6.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton7.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton8.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton9.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton10.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton12.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton13.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
      seederButton14.Enabled = (dataLogger.accessLevel >= AccessLevels.Developer);
    }

    /// <summary>
    /// Sets the triggering tooltips. The first group gets text from f.anh at every access level;
    /// the second group gets text only at Developer level or above.
    /// </summary>
    protected void InitTriggeringToolTips()
    {
      SetToolTip(newHwTriggerModeComboBox, f.anh(48701));
      SetToolTip(lddNewTrigCounterWidthUpDown, f.anh(49103));
      SetToolTip(lddNewTrigTriggerPPWidthInput, f.anh(49107));
      SetToolTip(newTriggerCtrWidthComboBox, f.anh(49140));
      SetToolTip(newTriggerMinWidthInput, f.anh(49054));
      SetToolTip(newPriorFiberSelectUpDown, f.anh(49081));
      SetToolTip(newPriorGateTimeUpDown, f.anh(48977));
      SetToolTip(newPriorShutterTimeUpDown, f.anh(48993));
      SetToolTip(newPriorIplDelayUpDown, f.anh(49020));
      SetToolTip(postCollectDelayUpDown, f.anh(48908));
      SetToolTip(preCollectDelayUpDown, f.anh(48935));
      SetToolTip(newIplWidthUpDown, f.anh(48951));
      SetToolTip(triggerHoldoffInput, f.anh(47302));
      // Below Developer the same seven controls get empty text, so tooltips set during an earlier
      // Developer session are overwritten rather than left in place.
      if (dataLogger.accessLevel >= AccessLevels.Developer)
      {
        SetToolTip(newNewGateBox, f.anh(47323));
        SetToolTip(hyperNxPriorShutterTimeUpDown, f.anh(47358));
        SetToolTip(hyperNxNewIplPhaseUpDown, f.anh(47249));
        SetToolTip(l1PresentWidthInput, f.anh(47175));
        SetToolTip(l2PresentWidthInput, f.anh(47194));
        SetToolTip(trigPresentFreqInput, f.anh(47226));
        SetToolTip(hyperNxShutterPeriodUpDown, f.anh(47126));
      }
      else
      {
        SetToolTip(newNewGateBox, "");
        SetToolTip(hyperNxPriorShutterTimeUpDown, "");
        SetToolTip(hyperNxNewIplPhaseUpDown, "");
        SetToolTip(l1PresentWidthInput, "");
        SetToolTip(l2PresentWidthInput, "");
        SetToolTip(trigPresentFreqInput, "");
        SetToolTip(hyperNxShutterPeriodUpDown, "");
      }
    }

    /// <summary>
    /// Returns the form to a blank state: labels emptied, LEDs set to UNKNOWN or OFF, buttons and
    /// inputs disabled, tool buttons hidden, and lists emptied. Nothing here enables controls by
    /// access level; converterFrame_AccessLevelChanged and the Enable methods do that.
    /// </summary>
    protected void ClearForm()
    {
      needsFullRefresh = true;
      // The base class reset runs after needsFullRefresh is raised, and before this form's own
      // controls are reset below.
      base.ClearForm();
      enableButton.Enabled = false;
      shutterStatusLabel.Text = "";
      shutterTimeLabel.Text = "";
      shutterLed.State = Led.LedState.UNKNOWN;
      shutterOpenButton.Enabled = false;
      shutterCloseButton.Enabled = false;
      // The shutter button gets a tooltip from f.anh while the rest of the shutter display is
      // blanked.
      SetToolTip(shutterButton, f.anh(47151));
      newTriggerPeriodComboBox.Enabled = false;
      newTriggerCtrWidthComboBox.Enabled = false;
      newTriggerApplyButton.Enabled = false;
      newTriggerMinWidthInput.Enabled = false;
      triggerReadButton.Enabled = false;
      newHwTriggerModeComboBox.Enabled = false;
      triggerUpDown1.Enabled = false;
      newIplWidthUpDown.Enabled = false;
      triggerUpDown2.Enabled = false;
      lddNewTrigCounterWidthUpDown.Enabled = false;
      newNewGateBox.Enabled = false;
      hyperNxPriorShutterTimeUpDown.Enabled = false;
      hyperNxNewIplPhaseUpDown.Enabled = false;
      newPriorGateTimeUpDown.Enabled = false;
      newPriorShutterTimeUpDown.Enabled = false;
      l1PresentWidthInput.Enabled = false;
      l2PresentWidthInput.Enabled = false;
      newPriorIplDelayUpDown.Enabled = false;
      postCollectDelayUpDown.Enabled = false;
      preCollectDelayUpDown.Enabled = false;
      trigPresentFreqInput.Enabled = false;
      hyperNxShutterPeriodUpDown.Enabled = false;
      triggerButton1.Enabled = false;
      temp2SubsystemTextBox.Enabled = false;
      triggerHoldoffInput.Enabled = false;
      diodeD1Button8.Enabled = false;
      diodeD2Button7.Enabled = false;
      diodeD3Button7.Enabled = false;
      triggerButton2.Enabled = false;
      triggerButton3.Enabled = false;
      triggerButton4.Enabled = false;
      triggerUpDown3.Enabled = false;
      triggerButton5.Enabled = false;
      triggerUpDown4.Enabled = false;
      triggerButton6.Enabled = false;
      triggerButton7.Enabled = false;
      triggerUpDown5.Enabled = false;
      triggerButton8.Enabled = false;

      // Each diode block clears its status label, sets its LED to OFF rather than UNKNOWN,
      // disables its controls and sets its presence flag to false. EnableCurrentControls therefore
      // keeps that diode's controls disabled until the flag becomes true again.
      diodeD1StatusLabel.Text = "";
      diodeD1OnButton.Enabled = false;
      diodeD1Led.State = Led.LedState.OFF;
      diodeD1Button1.Enabled = false;
      diodeD1Button2.Enabled = false;
      diodeD1Button3.Enabled = false;
      diodeD1Button4.Enabled = false;
      diodeD1Button5.Enabled = false;
      diodeD1Button6.Enabled = false;
      diodeD1UpDown1.Enabled = false;
      diodeD1UpDown2.Enabled = false;
      diodeD1UpDown3.Enabled = false;
      diodeD1UpDown4.Enabled = false;
      diodeD1UpDown5.Enabled = false;
      diodeD1Present = false;

      diodeD2StatusLabel.Text = "";
      diodeD2OnButton.Enabled = false;
      diodeD2Led.State = Led.LedState.OFF;
      diodeD2Button1.Enabled = false;
      diodeD2Button2.Enabled = false;
      diodeD2Button3.Enabled = false;
      diodeD2Button4.Enabled = false;
      diodeD2Button5.Enabled = false;
      diodeD2Button6.Enabled = false;
      diodeD2UpDown1.Enabled = false;
      diodeD2UpDown2.Enabled = false;
      diodeD2UpDown3.Enabled = false;
      diodeD2UpDown4.Enabled = false;
      diodeD2UpDown5.Enabled = false;
      diodeD2Present = false;

      diodeD3StatusLabel.Text = "";
      diodeD3OnButton.Enabled = false;
      diodeD3Led.State = Led.LedState.OFF;
      diodeD3Button1.Enabled = false;
      diodeD3Button2.Enabled = false;
      diodeD3Button3.Enabled = false;
      diodeD3Button4.Enabled = false;
      diodeD3Button5.Enabled = false;
      diodeD3Button6.Enabled = false;
      diodeD3UpDown1.Enabled = false;
      diodeD3UpDown2.Enabled = false;
      diodeD3UpDown3.Enabled = false;
      diodeD3UpDown4.Enabled = false;
      diodeD3UpDown5.Enabled = false;
      diodeD3Present = false;

      // Channel labels are blanked and their LEDs set to UNKNOWN. The channel and pd voltage
      // inputs are disabled until the access-level handler enables them again.
      diodeD1Button7.Enabled = false;
      channel1ValueLabel.Text = "";
      channel1SetLabel.Text = "";
      channel1Button.Enabled = false;
      channel1UpDown.Enabled = false;
      channel1Led.State = Led.LedState.UNKNOWN;
      pd1VoltageUpDown.Enabled = false;
      pd3VoltageUpDown.Enabled = false;
      pd2VoltageUpDown.Enabled = false;
      pd4VoltageUpDown.Enabled = false;
      channel2ValueLabel.Text = "";
      channel2SetLabel.Text = "";
      channel2Button.Enabled = false;
      channel2Led.State = Led.LedState.UNKNOWN;
      channel2UpDown.Enabled = false;
      channel3ValueLabel.Text = "";
      channel3SetLabel.Text = "";
      channel3Button.Enabled = false;
      channel3Led.State = Led.LedState.UNKNOWN;
      channel3UpDown.Enabled = false;

      // These tool buttons are hidden rather than disabled. converterFrame_AccessLevelChanged
      // makes most of them visible again, depending on the level.
      softwareUpgradeButton.Visible = false;
      diagnosticsButton.Visible = false;
      newDoubleLedControlPanelButton.Visible = false;
      newDoubleReadbackPanelButton.Visible = false;
      markJobButton.Visible = false;
      oldGuiButton.Visible = false;
      logsButton.Visible = false;
      newGuiButton.Visible = false;
      blogButton.Visible = false;
      epromToolButton.Visible = false;
      mirrorAlignmentButton.Visible = false;

      // All fourteen seeder buttons are disabled and both seeder state flags are set to false.
      // EnableSeederControls enables only ten of them again.
      seederButton1.Enabled = false;
      seederButton2.Enabled = false;
      seederButton3.Enabled = false;
      seederButton4.Enabled = false;
      seederButton5.Enabled = false;
      seederButton6.Enabled = false;
      seederButton7.Enabled = false;
      seederButton8.Enabled = false;
      seederButton9.Enabled = false;
      seederButton10.Enabled = false;
      seederButton11.Enabled = false;
      seederButton12.Enabled = false;
      seederButton13.Enabled = false;
      seederButton14.Enabled = false;
      seederConfigured = false;
      seederRunning = false;

      // All eleven photodiode LEDs go to UNKNOWN, and their buttons and voltage labels are cleared
      // together with the set-power label.
      photodiode1Led.State = Led.LedState.UNKNOWN;
      photodiode2Led.State = Led.LedState.UNKNOWN;
      photodiode3Led.State = Led.LedState.UNKNOWN;
      photodiode4Led.State = Led.LedState.UNKNOWN;
      photodiode5Led.State = Led.LedState.UNKNOWN;
      photodiode6Led.State = Led.LedState.UNKNOWN;
      photodiode7Led.State = Led.LedState.UNKNOWN;
      photodiode8Led.State = Led.LedState.UNKNOWN;
      photodiode9Led.State = Led.LedState.UNKNOWN;
      photodiode10Led.State = Led.LedState.UNKNOWN;
      photodiode11Led.State = Led.LedState.UNKNOWN;
      photodiode1Button.Enabled = false;
      photodiode2Button.Enabled = false;
      photodiode3Button.Enabled = false;
      photodiode4Button.Enabled = false;
      photodiode5Button.Enabled = false;
      photodiode6Button.Enabled = false;
      photodiode7Button.Enabled = false;
      photodiode8Button.Enabled = false;
      photodiode9Button.Enabled = false;
      photodiode10Button.Enabled = false;
      photodiode11Button.Enabled = false;
      pulseGenTempButton.Enabled = false;
      photodiode1VoltageLabel.Text = "";
      photodiode2VoltageLabel.Text = "";
      photodiode3VoltageLabel.Text = "";
      photodiode4VoltageLabel.Text = "";
      photodiode5VoltageLabel.Text = "";
      photodiode6VoltageLabel.Text = "";
      photodiode7VoltageLabel.Text = "";
      photodiode8VoltageLabel.Text = "";
      photodiode9VoltageLabel.Text = "";
      photodiode10VoltageLabel.Text = "";
      photodiode11VoltageLabel.Text = "";
      labelPDSetPower.Text = "";

      laser1Button.Enabled = false;
      laser1Led.State = Led.LedState.UNKNOWN;
      laser2Led.State = Led.LedState.UNKNOWN;
      laser2Button.Enabled = false;
      laser3Led.State = Led.LedState.UNKNOWN;
      laser3Button.Enabled = false;
      output1Led.State = Led.LedState.UNKNOWN;
      output2Led.State = Led.LedState.UNKNOWN;
      output3Led.State = Led.LedState.UNKNOWN;
      output1Button.Enabled = false;
      output2Button.Enabled = false;
      output3Button.Enabled = false;
      // photoresDim returns to 0.0 along with the laser and output indicators.
      photoresDim = 0.0;

      // The period and width combo boxes lose their items and text. They must be refilled before
      // they can offer choices again.
      newTriggerPeriodComboBox.Items.Clear();
      newTriggerPeriodComboBox.Text = "";
      newTriggerPeriodComboBox.Enabled = false;
      newTriggerCtrWidthComboBox.Items.Clear();
      newTriggerCtrWidthComboBox.Text = "";
      newTriggerCtrWidthComboBox.Enabled = false;
      // The objective position collections, the lower objectives list and the interval and speed
      // inputs are emptied, so no stale values remain once the form is blank.
      lowerObjectivesPositions.Clear();
      upperObjectivesPositions.Clear();
      lddNewTrigTriggerPPWidthInput.Clear();
      indicationsRetrievalInterval.Text = "";
      upperSpeedInput.Text = "";
      lowerObjectivesList.Clear();

      // Subscribes validateDecimalSeparator to the KeyPress event of each numeric input listed,
      // covering the diode, pd voltage, channel, trigger and presence inputs.
      diodeD1UpDown1.KeyPress += validateDecimalSeparator;
      diodeD1UpDown2.KeyPress += validateDecimalSeparator;
      diodeD1UpDown3.KeyPress += validateDecimalSeparator;
      diodeD1UpDown5.KeyPress += validateDecimalSeparator;
      diodeD1UpDown4.KeyPress += validateDecimalSeparator;
      diodeD2UpDown1.KeyPress += validateDecimalSeparator;
      diodeD2UpDown2.KeyPress += validateDecimalSeparator;
      diodeD2UpDown3.KeyPress += validateDecimalSeparator;
      diodeD2UpDown5.KeyPress += validateDecimalSeparator;
      diodeD2UpDown4.KeyPress += validateDecimalSeparator;
      diodeD3UpDown1.KeyPress += validateDecimalSeparator;
      diodeD3UpDown2.KeyPress += validateDecimalSeparator;
      diodeD3UpDown3.KeyPress += validateDecimalSeparator;
      diodeD3UpDown5.KeyPress += validateDecimalSeparator;
      diodeD3UpDown4.KeyPress += validateDecimalSeparator;
      pd1VoltageUpDown.KeyPress += validateDecimalSeparator;
      pd3VoltageUpDown.KeyPress += validateDecimalSeparator;
      pd2VoltageUpDown.KeyPress += validateDecimalSeparator;
      pd4VoltageUpDown.KeyPress += validateDecimalSeparator;
      channel2UpDown.KeyPress += validateDecimalSeparator;
      channel3UpDown.KeyPress += validateDecimalSeparator;
      channel1UpDown.KeyPress += validateDecimalSeparator;
      trigPresentFreqInput.KeyPress += validateDecimalSeparator;
      hyperNxShutterPeriodUpDown.KeyPress += validateDecimalSeparator;
      l1PresentWidthInput.KeyPress += validateDecimalSeparator;
      auxUpDown.KeyPress += validateDecimalSeparator;
      triggerUpDown6.KeyPress += validateDecimalSeparator;
      triggerUpDown5.KeyPress += validateDecimalSeparator;
      triggerUpDown4.KeyPress += validateDecimalSeparator;
      triggerUpDown3.KeyPress += validateDecimalSeparator;
      l2PresentWidthInput.KeyPress += validateDecimalSeparator;
      newTriggerPeriodComboBox.KeyPress += validateDecimalSeparator;
      newTriggerCtrWidthComboBox.KeyPress += validateDecimalSeparator;

      // Both cooler trigger checkboxes are unchecked first, then UpdateCheckBoxPanel is called for
      // each, so the linked panels follow the unchecked state.
      trigCoolerButton.Checked = false;
      trigCoolerOneShotButton.Checked = false;
      UpdateCheckBoxPanel(trigCoolerButton, trigCoolerPanel);
      UpdateCheckBoxPanel(trigCoolerOneShotButton, trigCoolerOneShotPanel);
      // Cooler mode goes to index 0. With it, the two width inputs are disabled while the
      // frequency input and its actual-frequency button stay enabled. The nitrogen block below
      // repeats this pattern for its own controls.
      newCoolerModeComboBox.SelectedIndex = 0;
      newCoolerTriggerPPWidth.Enabled = false;
      newCoolerTriggerCtrWidth.Enabled = false;
      newCoolerFrequency.Enabled = true;
      actualCoolerFrequencyButton.Enabled = true;
      trigNitrogenButton.Checked = false;
      trigNitrogenOneShotButton.Checked = false;
      UpdateCheckBoxPanel(trigNitrogenButton, trigNitrogenPanel);
      UpdateCheckBoxPanel(trigNitrogenOneShotButton, trigNitrogenOneShotPanel);
      newNitrogenModeComboBox.SelectedIndex = 0;
      newNitrogenTriggerPPWidth.Enabled = false;
      newNitrogenTriggerCtrWidth.Enabled = false;
      newNitrogenFrequency.Enabled = true;
      actualNitrogenFrequencyButton.Enabled = true;
    }

    /// <summary>
    /// Reads an integer parameter through dataLogger.iSerial and allows the upgrade only when the
    /// read succeeds and the value is 0 or 2. Example: a successful read of 1 gives false, and a
    /// failed read gives false without the value being looked at.
    /// </summary>
    protected override bool OkToUpgradeFirmware()
    {
      int timeSinceShutter;
      if (!dataLogger.iSerial.GetParam(f.anh(47166), out timeSinceShutter))
      {
        return false;
      }
      if (timeSinceShutter == 0)
      {
        return true;
      }
      // Any value other than 0 and 2, including negatives, gives false.
      return timeSinceShutter == 2;
    }

    /// <summary>
    /// Builds the upgrade form through the base class, then turns checkForMultipleFpgaFiles on and
    /// allowStaging off before returning it.
    /// </summary>
    protected override ToradexUpgradeForm CreateToradexUpgradeForm()
    {
      ToradexUpgradeForm toradexUpgradeForm = base.CreateToradexUpgradeForm();
      toradexUpgradeForm.checkForMultipleFpgaFiles = true;
      toradexUpgradeForm.allowStaging = false;
      return toradexUpgradeForm;
    }

    /// <summary>
    /// Reapplies the access-level rules to the whole form: read-only and enabled states,
    /// visibility, tooltips, and which tab pages are in tabControl. Control changes must run on the
    /// UI thread, so calls from other threads are passed to it first.
    /// </summary>
    private void converterFrame_AccessLevelChanged()
    {
      // A disposed form has no controls left to update, so the call ends here.
      if (IsDisposed)
      {
        return;
      }
      // Off the UI thread, the method calls itself again through Invoke, which blocks until the UI
      // thread has run it. If connectionChangedHandler is null, the update is dropped instead.
      if (InvokeRequired)
      {
        if (connectionChangedHandler == null)
        {
          return;
        }
        DataLogger.AccessLevelChangeDelegate d = converterFrame_AccessLevelChanged;
        Invoke(d);
        return;
      }
      // Channel 1 and diode D1's first input are editable only at Developer level or above, and
      // never in HyperNx mode. Example: a Control user outside HyperNx can edit channels 2 and 3
      // but not channel 1.
      channel1UpDown.ReadOnly = (dataLogger.accessLevel < AccessLevels.Developer) || (dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      diodeD1UpDown1.ReadOnly = (dataLogger.accessLevel < AccessLevels.Developer) || (dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      channel2UpDown.ReadOnly = (dataLogger.accessLevel < AccessLevels.Control) || (dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      // The LED tooltip follows the read-only state: text from f.anh when the channel is editable,
      // empty text when it is not. Channel 3 below does the same.
      if (channel2UpDown.ReadOnly)
      {
        SetToolTip(channel2Led, "");
      }
      else
      {
        SetToolTip(channel2Led, f.anh(47559));
      }
      channel3UpDown.ReadOnly = (dataLogger.accessLevel < AccessLevels.Control) || (dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      if (channel3UpDown.ReadOnly)
      {
        SetToolTip(channel3Led, "");
      }
      else
      {
        SetToolTip(channel3Led, f.anh(47559));
      }
      // waterFailureButton is hidden at every level.
      waterFailureButton.Visible = false;
      // A calibration button needs both Control level and its channel's availability flag.
      // Example: Control level with channel3CalAvailable false keeps channel3CalButton hidden.
      channel2CalButton.Visible = dataLogger.accessLevel >= AccessLevels.Control && channel2CalAvailable;
      channel3CalButton.Visible = dataLogger.accessLevel >= AccessLevels.Control && channel3CalAvailable;
      trigNitrogenAutoOntimeUpDown.Enabled = dataLogger.accessLevel >= AccessLevels.Operator;
      InitPhotodiodesControls();
      // Below Control the page is removed. Otherwise it is inserted at a fixed index only when
      // missing, so repeated level changes never add it twice. The same pattern repeats for the
      // pages that follow.
      if (dataLogger.accessLevel < AccessLevels.Control)
      {
        tabControl.TabPages.Remove(tabPage1);
      }
      else if (!tabControl.TabPages.Contains(tabPage1))
      {
        tabControl.TabPages.Insert(2, tabPage1);
      }
      // These trigger controls need Developer level and a connection mode other than HyperNx.
      // Example: a Developer connected in HyperNx mode sees them all disabled.
      newGateEnableCheckBox.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      newNewGateBox.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      hyperNxPriorShutterTimeUpDown.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      hyperNxNewIplPhaseUpDown.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      l2PresentCheckBox.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      l2PresentWidthInput.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      l1PresentCheckBox.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      l1PresentWidthInput.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      shutterPeriodCheckBox.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      hyperNxShutterPeriodUpDown.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      trigPresentCheckBox.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      trigPresentFreqInput.Enabled = dataLogger.accessLevel >= AccessLevels.Developer && !(dataLogger.connectionMode == DataLogger.ConnectionModes.HyperNx);
      // Triggering tooltips are refreshed after the enabled states above, so the text matches the
      // current level.
      InitTriggeringToolTips();
      if (dataLogger.accessLevel < AccessLevels.Control)
      {
        tabControl.TabPages.Remove(pulseGenTabPage);
      }
      else if (!tabControl.TabPages.Contains(pulseGenTabPage))
      {
        tabControl.TabPages.Insert(3, pulseGenTabPage);
      }
      if (dataLogger.accessLevel < AccessLevels.Control)
      {
        tabControl.TabPages.Remove(kontronPageTabPage);
      }
      else if (!tabControl.TabPages.Contains(kontronPageTabPage))
      {
        tabControl.TabPages.Insert(4, kontronPageTabPage);
      }
      // Diode controls are updated here from the presence flags. After ClearForm, those flags are
      // false, so the diode controls stay disabled.
      EnableCurrentControls();
      if (dataLogger.accessLevel < AccessLevels.Control)
      {
        tabControl.TabPages.Remove(temperatureAdjustTabPage);
      }
      else if (!tabControl.TabPages.Contains(temperatureAdjustTabPage))
      {
        tabControl.TabPages.Insert(5, temperatureAdjustTabPage);
      }
      EnableSeederControls();
      // The wave meter page needs both Developer level and waveMeterPresent; if either is missing,
      // the page is removed.
      if (dataLogger.accessLevel < AccessLevels.Developer || !waveMeterPresent)
      {
        tabControl.TabPages.Remove(waveMeterTabPage);
      }
      else if (!tabControl.TabPages.Contains(waveMeterTabPage))
      {
        tabControl.TabPages.Insert(6, waveMeterTabPage);
      }
      if (dataLogger.accessLevel < AccessLevels.Control)
      {
        tabControl.TabPages.Remove(photoresistorTabPage);
      }
      else if (!tabControl.TabPages.Contains(photoresistorTabPage))
      {
        // The photoresistor page goes in at index 8 without a wave meter and at index 9 with one.
        if (!waveMeterPresent)
        {
          tabControl.TabPages.Insert(8, photoresistorTabPage);
        }
        else
        {
          tabControl.TabPages.Insert(9, photoresistorTabPage);
        }
      }
      // The pd voltage inputs and their labels are shown from Control level but editable only from
      // Developer level, so a Control user sees them disabled.
      temp2SubsystemTextBox.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      pd1VoltageTextLabel.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      pd1VoltageUpDown.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      pd2VoltageTextLabel.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      pd2VoltageUpDown.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      pd3VoltageTextLabel.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      pd3VoltageUpDown.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      pd4VoltageTextLabel.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      pd4VoltageUpDown.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      pd1VoltageUpDown.Enabled = dataLogger.accessLevel >= AccessLevels.Developer;
      pd2VoltageUpDown.Enabled = dataLogger.accessLevel >= AccessLevels.Developer;
      pd3VoltageUpDown.Enabled = dataLogger.accessLevel >= AccessLevels.Developer;
      pd4VoltageUpDown.Enabled = dataLogger.accessLevel >= AccessLevels.Developer;
      InitWaterMonitorToolTips();
      // The tool buttons that ClearForm hid are shown again according to the level.
      diagnosticsButton.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      softwareUpgradeButton.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      oldGuiButton.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      newGuiButton.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      // The later assignments to these two buttons replace these ones, so the buttons end up
      // visible only at Developer level.
      newDoubleLedControlPanelButton.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      newDoubleReadbackPanelButton.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      newDoubleLedControlPanelButton.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      newDoubleReadbackPanelButton.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      logsButton.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      markJobButton.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      newGuiButton.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      blogButton.Visible = dataLogger.accessLevel >= AccessLevels.Developer;
      mirrorAlignmentButton.Visible = dataLogger.accessLevel >= AccessLevels.Control;
      // The layout is refreshed last, after all the visibility changes above.
      controlStacks.UpdateLayout();
    }
  }
}
