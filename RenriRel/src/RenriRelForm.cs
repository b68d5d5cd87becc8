/*
 * A main-window form that adds chiller, aux-module, IPOF-mode, NDEP, RF-norm, service-value and
 * external-mode controls to the shared base GUI form and keeps them in step with a DataLogger. The
 * constructor subscribes OnConnection, OnNewData and OnAccessLevelChange, and each handler moves
 * itself onto the UI thread before touching controls. On connect, OnConnection reads head and FPGA
 * versions to choose the setpoint mode, the trigger-row layout and the pulse-delete list, then
 * sets updateSettings. The next one-second tick uses that flag to look up when the baseplate
 * temperature was last in range, and SetBaseplateTempLed reads that time. ClearForm and
 * FormClosing undo the per-connection state and the event subscriptions.
 */
using System;
using DraveLia;
using BaseGui;
using BravoVel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CommsLibrary;


namespace RenriRel
{
  /// <summary>
  /// The base class supplies the controls, timers and dataLogger used throughout, and this class
  /// overrides its hooks for one product's extra groups, layout and parameters.
  /// </summary>
  public class RenriRelForm : ZenredorNxBaseGuiForm
  {
    /// <summary>
    /// Upper chiller limit, updated only from its own parameter in OnNewData. ClearForm leaves it
    /// alone, so a value from an earlier connection stays until a new one arrives.
    /// </summary>
    private float temperatureMax;
    /// <summary>
    /// Lower chiller limit, with the same lifetime as temperatureMax. Both are read only when a
    /// chiller temperature value is processed.
    /// </summary>
    private float temperatureMin;
    /// <summary>
    /// Soft lower baseplate limit. It is compared with baseplateTemp only while the diodes are off,
    /// and ClearForm sets it back to 0.
    /// </summary>
    private float baseplateTempMin;
    /// <summary>
    /// Set on connect and cleared on disconnect or once the one-second tick has run its in-range
    /// lookup. It is the handshake between OnConnection and oneSecondTimer_Tick.
    /// </summary>
    private bool updateSettings = false;
    /// <summary>
    /// True after a connect or ClearForm. While true, OnNewData applies every entry of a batch
    /// regardless of timestamp or assumed flag.
    /// </summary>
    private bool firstDataTime = true;
    /// <summary>
    /// -1 means not yet checked, 1 means the aux module answered and 0 means it did not. The graph
    /// button, the THG/FHG LED click and OnAccessLevelChange branch on it.
    /// </summary>
    int auxModuleDetected = -1;
    /// <summary>
    /// Last aux status code received. SetStatusLedState redraws from it, and auxModuleLed_Click
    /// reads it to choose the toggle direction. ClearForm does not reset it.
    /// </summary>
    int auxModuleStatus = -1;
    /// <summary>
    /// Last THG/FHG status code. It is used the same way as auxModuleStatus, but for the THG/FHG
    /// LED and its click handler.
    /// </summary>
    int thgFhgStatus = -1;
    /// <summary>
    /// -1 until the first of the two IPOF parameters arrives, then 0 or 1 for that connection. It
    /// picks the parameter ipofModeComboBox writes.
    /// </summary>
    int ipofModeType = -1;
    /// <summary>
    /// Soft upper baseplate limit. It starts at 100, matching the value ClearForm restores.
    /// </summary>
    float baseplateTempMax = 100;
    /// <summary>
    /// Starting five minutes back puts a fresh form at the yellow threshold of SetBaseplateTempLed
    /// until a real in-range time is found.
    /// </summary>
    System.DateTime lastBtInRangeTime = System.DateTime.UtcNow.AddMinutes(-5);

    /// <summary>
    /// The delegate instances are kept so FormClosing can detach exactly the objects that were
    /// attached. The null checks in the cross-thread paths also read these fields.
    /// </summary>
    DataLogger.ConnectionDelegate connectionHandler;
    DataLogger.NewDataDelegate newDataHandler;
    DataLogger.AccessLevelChangeDelegate accessLevelChangeHandler;

    /// <summary>
    /// Container created by InitializeComponent and disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label chillerTempStatText;
    private DraveLia.Led chillerTempStaLed;
    private System.Windows.Forms.GroupBox chillerGroupBox;
    private BaseGui.GuiUpDownControl serviceValueUpDown;
    private System.Windows.Forms.Label serviceValueUnitLabel;
    private System.Windows.Forms.Label serviceValueLabel;
    private System.Windows.Forms.Label rfNormUnitLabel;
    private System.Windows.Forms.Label rfNormLabel;
    public BaseGui.GuiUpDownControl rfNormUpDown;
    private System.Windows.Forms.Label chillerStatusLabel;
    private System.Windows.Forms.Button chillerTempGraphButton;
    private System.Windows.Forms.GroupBox auxModuleGroupBox;
    private System.Windows.Forms.Button auxModuleGraphButton;
    private BaseGui.GuiUpDownControl auxModuleSetUpDown;
    private System.Windows.Forms.Label auxModuleSetLabel;
    private System.Windows.Forms.Label auxModuleStatusLabel;
    private DraveLia.Led auxModuleLed;
    private System.Windows.Forms.Label auxModuleText1;
    private System.Windows.Forms.Label auxModuleText3;
    private System.Windows.Forms.Label auxModuleText2;
    private BaseGui.GuiUpDownControl ndepUpDown;
    private System.Windows.Forms.Label ndepUnitLabel;
    private System.Windows.Forms.Label ndepLabel;
    private System.Windows.Forms.Label spareLabel;
    private System.Windows.Forms.ComboBox ipofModeComboBox;
    private System.Windows.Forms.Label ipofModeUnitLabel;
    private System.Windows.Forms.Label ipofModeLabel;
    private BaseGui.GuiUpDownControl externalModeUpDown;
    private System.Windows.Forms.Label externalModeUnitLabel;
    private System.Windows.Forms.Label externalModeLabel;


    /// <summary>
    /// MDI-child variant. It runs the full setup through the BaseGuiForm constructor with a null
    /// parent and only then assigns the MDI parent.
    /// </summary>
    public RenriRelForm(System.Windows.Forms.Form mdiParent)
            : this(null)
    {

      MdiParent = mdiParent;
    }

    /// <summary>
    /// Parameterless variant. It ends in the same full constructor with a null parent form.
    /// </summary>
    public RenriRelForm()
            : this(null)
    {
    }

    /// <summary>
    /// Main constructor. InitializeComponent must run before any control below is touched, and the
    /// DataLogger handlers are attached only after every control they update has been configured.
    /// </summary>
    public RenriRelForm(BaseGuiForm parentGuiForm)
            : base(parentGuiForm)
    {

      // A base-class flag, set before InitializeComponent so the base sees it during component
      // setup.
      hasSpotTemperature = true;
      InitializeComponent();
      jenkinsReleaseNotesPrefix = EncodedStringTable.LookupString(34293);
      manifestID = EncodedStringTable.LookupString(34298);
      aboutTabTitleLabel.Text = EncodedStringTable.LookupString(34050);
      // Each of these six controls gets a null tooltip. Their help text comes from MouseHover
      // handlers, wired in InitializeComponent, that call ContextMenuHover.
      SetToolTip(connectionButton, (string)null);
      SetToolTip(heartBeatPictureBox, (string)null);
      SetToolTip(externalPowerText, (string)null);
      SetToolTip(shiftDownButton, (string)null);
      SetToolTip(shiftUpButton, (string)null);
      SetToolTip(shiftSpecificButton, (string)null);
      displayExternalPowerTextToolTip = false;
      // The handler is attached to both child controls of each up-down as well, because hovering a
      // child raises MouseHover on that child and not on the parent control.
      repRateUpDown.Controls[0].MouseHover += new System.EventHandler(repRateUpDown_MouseHover);
      repRateUpDown.Controls[1].MouseHover += new System.EventHandler(repRateUpDown_MouseHover);
      currentPercentUpDown.Controls[0].MouseHover += new System.EventHandler(currentPercentUpDown_MouseHover);
      currentPercentUpDown.Controls[1].MouseHover += new System.EventHandler(currentPercentUpDown_MouseHover);
      // The combo boxes take a single handler each. The buttons and labels get theirs in
      // InitializeComponent.
      tmComboBox.MouseHover += new System.EventHandler(tmComboBox_MouseHover);
      pmComboBox.MouseHover += new System.EventHandler(pmComboBox_MouseHover);
      pdComboBox.MouseHover += new System.EventHandler(pdComboBox_MouseHover);
      ipofModeComboBox.MouseHover += new System.EventHandler(ipofModeComboBox_MouseHover);
      ndepUpDown.Controls[0].MouseHover += new System.EventHandler(ndepUpDown_MouseHover);
      ndepUpDown.Controls[1].MouseHover += new System.EventHandler(ndepUpDown_MouseHover);
      bpUpDown.Controls[0].MouseHover += new System.EventHandler(bpUpDown_MouseHover);
      bpUpDown.Controls[1].MouseHover += new System.EventHandler(bpUpDown_MouseHover);
      // The datasheet path and prefixes are base-class fields, filled from the string table for
      // this form.
      datasheetPath = EncodedStringTable.LookupString(34062);
      datasheetFolderPrefix = EncodedStringTable.LookupString(34161);
      datasheetPrefix = EncodedStringTable.LookupString(34162);
      // The event log button is moved onto the ThermaTrack tool button's spot. EnableToolButtons
      // hides that button, so no gap is left.
      eventLogButton.Top = thermaTrackToolButton.Top;
      eventLogButton.Left = thermaTrackToolButton.Left;
      // Each value control is configured with two table strings and this form as owner before any
      // data can reach it.
      ndepUpDown.Configure(EncodedStringTable.LookupString(33927), EncodedStringTable.LookupString(33934), this);
      rfNormUpDown.Configure(EncodedStringTable.LookupString(33941), EncodedStringTable.LookupString(33949), this);
      serviceValueUpDown.Configure(EncodedStringTable.LookupString(33954), EncodedStringTable.LookupString(33963), this);
      externalModeUpDown.Configure(EncodedStringTable.LookupString(33969), EncodedStringTable.LookupString(33979), this);
      // The connection and new-data events belong to this form's dataLogger instance.
      connectionHandler = new DataLogger.ConnectionDelegate(OnConnection);
      dataLogger.connectionEvent += connectionHandler;
      newDataHandler = new DataLogger.NewDataDelegate(OnNewData);
      dataLogger.newDataEvent += newDataHandler;
      accessLevelChangeHandler = new DataLogger.AccessLevelChangeDelegate(OnAccessLevelChange);
      // The access-level event is static on DataLogger. A static event keeps its subscribers
      // reachable, which is why FormClosing must remove this handler explicitly.
      DataLogger.accessLevelChangeEvent += accessLevelChangeHandler;
      DataLogger.SetAccessLevelChangeEvent();
      // This calls this class's ClearForm, which also resets the fields above. Doing it last in
      // setup means the form starts in the disconnected state.
      ClearForm();
      thermaTrackOptimizeButton.Visible = false;
      AdjustTriggerCustomerGroupBox();
    }

    /// <summary>
    /// Extra windows are built with this form as parent, so they go through the main constructor
    /// and get the same subscriptions.
    /// </summary>
    protected override BaseGuiForm CreateNewGuiWindow()
    {
      return new RenriRelForm(this);
    }

    /// <summary>
    /// Called when the form is shown for the first time.
    /// </summary>
    void OnFormShown(object sender, System.EventArgs e)
    {
      // Stacks are inserted before CaptureLayout, so later UpdateLayout calls can reflow them when
      // group boxes are shown or hidden.
      controlStacks.InsertAfter(temperatureTabPage, chillerTemperatureGroupBox, chillerGroupBox);
      // The aux-module group is stacked after the THG/FHG group, just as the chiller group follows
      // the chiller temperature group.
      controlStacks.InsertAfter(temperatureTabPage, thgFhgGroupBox, auxModuleGroupBox);
      // The layout is captured only after both insertions, so the snapshot includes the two added
      // group boxes.
      controlStacks.CaptureLayout();
      // The aux LED tooltip is set here, after the form is shown, rather than in the constructor.
      SetToolTip(auxModuleLed, EncodedStringTable.LookupString(33986));
    }

    /// <summary>
    /// Overrides the base closing hook so that this form's DataLogger subscriptions are removed
    /// before the base closing logic runs.
    /// </summary>
    protected override void SytaZoForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // If closing was cancelled, the handlers stay attached so the form keeps updating.
      if (!e.Cancel)
      {
        if (connectionHandler != null)
        {
          // Each handler is detached once and nulled. The nulled fields also tell the cross-thread
          // paths in OnNewData and OnAccessLevelChange to stop invoking.
          dataLogger.connectionEvent -= connectionHandler;
          connectionHandler = null;
        }
        if (newDataHandler != null)
        {
          dataLogger.newDataEvent -= newDataHandler;
          newDataHandler = null;
        }
        if (accessLevelChangeHandler != null)
        {
          DataLogger.accessLevelChangeEvent -= accessLevelChangeHandler;
          accessLevelChangeHandler = null;
        }
        // The base closing logic also runs only when closing was not cancelled.
        base.SytaZoForm_FormClosing(sender, e);
      }
    }

    /// <summary>
    /// Raised by DataLogger on connect and disconnect. When called off the UI thread it re-enters
    /// itself through Invoke, and the real work runs in the else branch.
    /// </summary>
    void OnConnection(bool connected, string reason, int severity)
    {
      // The form may be disposed while a DataLogger event is still being raised from another
      // thread.
      if (IsDisposed)
        return;
      if (InvokeRequired)
      {
        DataLogger.ConnectionDelegate d = new DataLogger.ConnectionDelegate(OnConnection);
        // This runs synchronously on the UI thread, so the caller waits until the form has been
        // updated.
        Invoke(d, new object[] { connected, reason, severity });
      }
      else
      {
        // Connect path. It rebuilds version-dependent controls, layout and list items, then
        // decides whether the context menu is enabled.
        if (connected)
        {
          // This makes the first batch after connecting bypass the timestamp filter in OnNewData.
          firstDataTime = true;
          // The window title is a table prefix followed by the connected unit's serial number. The
          // disconnect branch replaces it.
          Text = EncodedStringTable.LookupString(34017) + dataLogger.serialNumber;
          aboutTabTitleLabel.Text = EncodedStringTable.LookupString(34037);
          // onNewDataRunning brackets programmatic control changes. It is decremented at the end
          // of this block, and every increment must be matched, or the counter stays raised after
          // this handler.
          onNewDataRunning++;
          // The head version decides which setpoint mode the aux-module control uses, and so its
          // label, range and format.
          if (headMajor > 0 || headMinor > 48 || (headMinor == 48 && headIteration >= 3))
          {
            auxModuleSetLabel.Text = EncodedStringTable.LookupString(33793);
            // A NumericUpDown throws if Value is set outside Minimum..Maximum. Minimum is lowered
            // first so that 0 is legal, then Maximum is set; reordering these lines can throw on
            // reconnect.
            auxModuleSetUpDown.Minimum = -5;
            auxModuleSetUpDown.Value = 0;
            auxModuleSetUpDown.Maximum = 5;
            // Configure is called after the range is set, with the same table string for both text
            // arguments.
            auxModuleSetUpDown.Configure(EncodedStringTable.LookupString(33798), EncodedStringTable.LookupString(33798), this);
          }
          else
          {
            auxModuleSetLabel.Text = EncodedStringTable.LookupString(33807);
            // Same rule in the other direction: Maximum is raised to 100 first, Value is moved to
            // 25, and only then is Minimum raised to 25. Setting Minimum first could leave Value
            // below it.
            auxModuleSetUpDown.Maximum = 100;
            auxModuleSetUpDown.Value = 25;
            auxModuleSetUpDown.Minimum = 25;
            auxModuleSetUpDown.Configure(EncodedStringTable.LookupString(33811), EncodedStringTable.LookupString(33811), this);
          }


          float version;
          // The aux module counts as present only if the laser answers this parameter query.
          // auxModuleDetected then picks the graph and LED-click behaviour until the next connect
          // or ClearForm.
          if (dataLogger.iSerial.GetParam(EncodedStringTable.LookupString(33816), out version))
          {
            // Service users see a different group title while the aux module is present. Below
            // Service, the same title is used as when it is absent.
            auxModuleDetected = 1;
            thgFhgGroupBox.Text = (dataLogger.accessLevel >= AccessLevel.Service) ? EncodedStringTable.LookupString(33847) : EncodedStringTable.LookupString(33825);
            // The THG/FHG setpoint control gets different second and third strings depending on
            // aux presence.
            thgFhgSetUpDown.Configure(EncodedStringTable.LookupString(33868), EncodedStringTable.LookupString(33882), EncodedStringTable.LookupString(33888), this);
            tghFhgGraphButton.Enabled = true;
          }
          else
          {
            auxModuleDetected = 0;
            thgFhgGroupBox.Text = EncodedStringTable.LookupString(33825);
            // The aux group is hidden only in this branch. When the module is present, its
            // visibility is set later by OnAccessLevelChange and by the aux temperature parameter
            // in OnNewData.
            auxModuleGroupBox.Visible = false;
            thgFhgSetUpDown.Configure(EncodedStringTable.LookupString(33868), EncodedStringTable.LookupString(33897), EncodedStringTable.LookupString(33900), this);
            tghFhgGraphButton.Enabled = false;
          }

          // Example: head 0.48.x hides the THG/FHG optimize button, while 0.49.x or any 1.x shows
          // it.
          thgFhgOptimizeButton.Visible = headMajor > 0 || headMinor > 48;
          onNewDataRunning--;
          // Signed pixel offset applied to every row below the IPOF row; 0 means no move.
          int rowShift = 0;
          // Only FPGA major 9 with minor 31 or higher shows the IPOF row. For example, 9.30 and
          // 10.0 both go to the else branch.
          if (fpgaMajor == 9 && fpgaMinor >= 31)
          {
            // The row's position shows its current layout state. If the IPOF row shares its Top
            // with the NDEP row, it has not been opened yet, so the rows below are shifted down by
            // one row height. The else branch shifts them back up. Comparing positions keeps the
            // shift from being applied twice across reconnects.
            if (ipofModeComboBox.Top == ndepUpDown.Top)
            {
              ipofModeComboBox.Visible = true;
              ipofModeLabel.Visible = true;
              ipofModeUnitLabel.Visible = true;
              // With the designer positions (pdComboBox at 73, IPOF at 100), opening the row gives
              // a shift of +27 pixels.
              rowShift = ipofModeComboBox.Top - pdComboBox.Top;
            }
          }
          else if (ipofModeComboBox.Top != ndepUpDown.Top)
          {
            ipofModeComboBox.Visible = false;
            ipofModeLabel.Visible = false;
            ipofModeUnitLabel.Visible = false;
            // Closing the row gives the opposite shift, -27 pixels with the designer positions.
            // This moves NDEP up onto the IPOF row's Top, the state the first branch tests for.
            rowShift = pdComboBox.Top - ipofModeComboBox.Top;
          }
          // rowShift is 0 when the layout already matches the firmware, so repeated connects with the
          // same FPGA do not move anything.
          if (rowShift != 0)
          {
            ndepUpDown.Top += rowShift;
            ndepLabel.Top += rowShift;
            ndepUnitLabel.Top += rowShift;
            bpUpDown.Top += rowShift;
            bpLabel1.Top += rowShift;
            bpLabel2.Top += rowShift;
            tepenCheckBox.Top += rowShift;
            tepenLabel.Top += rowShift;
            tepioffUpDown.Top += rowShift;
            tepioffDescLabel.Top += rowShift;
            tepioffLabel.Top += rowShift;
            tepirdUpDown.Top += rowShift;
            tepirdDescLabel.Top += rowShift;
            tepirdLabel.Top += rowShift;
            // The customer group box grows or shrinks by the same amount, and the service group
            // box below it moves with it.
            triggerCustomerGroupBox.Height += rowShift;
            triggerServiceGroupBox.Top += rowShift;
          }
          // This makes the next one-second tick look for the last time the baseplate temperature
          // was in range.
          updateSettings = true;
          // The test uses fpgaMinor alone. Any FPGA with minor 36 or higher gets the item,
          // whatever its major version.
          string delayTracking = EncodedStringTable.LookupString(33906);
          // "Delay tracking" is kept as the last item in the list. It is added or removed only
          // when the last item does or doesn't match, so reconnecting never duplicates it.
          if (fpgaMinor >= 36)
          {
            if (pdComboBox.Items[pdComboBox.Items.Count - 1].ToString() != delayTracking)
              pdComboBox.Items.Add(delayTracking);
          }
          else if (pdComboBox.Items[pdComboBox.Items.Count - 1].ToString() == delayTracking)
            pdComboBox.Items.RemoveAt(pdComboBox.Items.Count - 1);
          // On the intranet, the version string is not checked at all.
          if (DataLogger.connectedToIntranet)
          {
            contextMenuEnable = true;
          }
          else
          {
            string version2;
            // Off the intranet, the context menu is enabled only when a usable version string is
            // reported and its two-character revision is at least the threshold. Empty and
            // excluded strings turn it off.
            if (dataLogger.iSerial.GetParam(EncodedStringTable.LookupString(33919), out version2) && version2 != "" && !version2.StartsWith(EncodedStringTable.LookupString(34695))
              && version2 != EncodedStringTable.LookupString(34701))
            {
              // Upper-casing means the suffix and marker lookups below match regardless of the
              // case the device reports.
              version2 = version2.ToUpper();
              // This default revision is compared when the version string lacks the expected
              // suffix.
              string rev2 = EncodedStringTable.LookupString(34749);
              if (version2.EndsWith(EncodedStringTable.LookupString(34750)))
              {
                // j > 0 means the marker was found past the first character. A marker at index 0
                // falls to the else branch, like a missing one.
                int j = version2.IndexOf(EncodedStringTable.LookupString(34757));
                if (j > 0)
                {
                  // The check j <= Length - 9 keeps Substring(j + 3, 2) inside the string. For
                  // example, with length 20 and j = 11, characters 14–15 are read.
                  if (j <= version2.Length - 9)
                    rev2 = version2.Substring(j + 3, 2);
                }
                else
                  rev2 = version2.Substring(version2.Length - 6, 2);
              }

              // The comparison is ordinal and character by character. For example, "0B" is at or
              // above "0A", and "10" is above "09", as long as both revisions have two characters.
              contextMenuEnable = String.CompareOrdinal(rev2, EncodedStringTable.LookupString(34761)) >= 0;
            }
            else
              contextMenuEnable = false;
          }
        }
        else
        {
          // Disconnect path. It resets the title, clears the form and stops the pending in-range
          // lookup.
          Text = EncodedStringTable.LookupString(34762);
          ClearForm();
          // Backdating by five minutes makes the baseplate LED logic treat the temperature as out
          // of range for five minutes or more until a fresh in-range time is found.
          lastBtInRangeTime = System.DateTime.UtcNow.AddMinutes(-5);
          updateSettings = false;
        }
      }
    }
    #region Timer Event
    /// <summary>
    /// Runs once a second. After the base tick, it performs at most one in-range lookup per
    /// connection, trying three sources in turn: the live value, the local database and the
    /// amplifier's log.
    /// </summary>
    protected override void oneSecondTimer_Tick(object sender, System.EventArgs e)
    {
      base.oneSecondTimer_Tick(sender, e);
      // updateSettings is set on connect and cleared at the end of this method. The in-range
      // lookup below therefore runs once per connection, on the first tick with data available.
      if (closing || !updateSettings)
        return;
      // The lookup is postponed, not dropped, while disconnected, while the latest data is being
      // fetched or before the parameter list exists. updateSettings stays set, so the next tick
      // tries again.
      if (!dataLogger.iSerial.connected || dataLogger.gettingLatestData || dataLogger.paramsList == null)
        return;

      // Latest logged value of the in-range parameter. A null result also postpones the lookup to
      // a later tick.
      LogData value = dataLogger.GetLatestData(EncodedStringTable.LookupString(34790));
      if (value == null)
        return;

      // A single cutoff is taken once, so the live check, the query parameter and the final
      // fallback all use the same instant.
      DateTime fiveMinutesAgo = DateTime.UtcNow.AddMinutes(-5);
      bool updateLastBtInRange = false;
      // A live reading counts only if it is valid, equals 0 (in range, as in the logged history
      // below) and is under five minutes old. Otherwise the logged history is searched.
      if (value.dataValid && value.data == 0 && value.timeStamp >= fiveMinutesAgo)
      {
        updateLastBtInRange = true;
        lastBtInRangeTime = value.timeStamp;
      }
      else //Check for a valid value in the database
      {
        List<System.Data.SqlServerCe.SqlCeParameter> selectParams = new List<System.Data.SqlServerCe.SqlCeParameter>();
        // The query takes the cutoff time as its only parameter.
        selectParams.Add(new System.Data.SqlServerCe.SqlCeParameter(EncodedStringTable.LookupString(34795), fiveMinutesAgo));

        // Rows are read for this system and the parameter's ID in this product. A null result set
        // skips straight to the amplifier fallback.
        using (System.Data.SqlServerCe.SqlCeResultSet rs = dataLogger.sqlCe.ReadData(dataLogger.systemID, dataLogger.sqlCe.GetParamID(dataLogger.productID, EncodedStringTable.LookupString(34790)),
          EncodedStringTable.LookupString(34804), selectParams))
        {
          if (rs != null)
          {
            // The loop stops at the first row whose value is 0, and that row's timestamp becomes
            // the last in-range time. Null values are skipped.
            while (!updateLastBtInRange && rs.Read())
            {
              // Column 1 holds the value and column 0 its time.
              if (!rs.IsDBNull(1) && rs.GetFloat(1) == 0)
              {
                updateLastBtInRange = true;
                lastBtInRangeTime = rs.GetDateTime(0);
              }
            }
            // The result set is closed explicitly inside the using block that also disposes it.
            rs.Close();
          }
        }
      }

      DateTime logTimeStamp;
      string amplifierLogTime;
      string amplifierFrequency;
      // This runs only if neither the live value nor the database supplied a time. It falls back
      // to the amplifier's own log. Its timestamps share the log's clock, so only their difference
      // is used.
      if (!updateLastBtInRange
        && dataLogger.iSerial.GetParam(EncodedStringTable.LookupString(34593), out amplifierLogTime)
        && MyDateTime.TryParseISO(amplifierLogTime, DateTimeKind.Unspecified, out logTimeStamp)
        && dataLogger.iSerial.GetParam(EncodedStringTable.LookupString(34599), out amplifierFrequency))
      {
        // Empty pieces are dropped, so separators at either end or doubled separators produce no
        // entries.
        string[] entries = amplifierFrequency.Split(new string[] { EncodedStringTable.LookupString(34608) }, StringSplitOptions.RemoveEmptyEntries);
        // The log is scanned newest entry first, so the most recent matching entry within five
        // minutes wins.
        for (int j = entries.Length - 1; j >= 0; j--)
        {
          // Each entry must split on single spaces into exactly three fields: date, time and
          // value. Date and time are rejoined below for parsing.
          string[] kvp = entries[j].Split(new char[] { ' ' });
          DateTime timestamp;
          // Entries with another field count, another value or an unparsable time are skipped.
          if (kvp.Length == 3 && kvp[2] == EncodedStringTable.LookupString(34613) && MyDateTime.TryParseISO(kvp[0] + EncodedStringTable.LookupString(34615) + kvp[1], DateTimeKind.Unspecified, out timestamp))
          {
            TimeSpan diff = logTimeStamp - timestamp;
            // Entries after the log time (negative diff) or five minutes or more before it are
            // ignored.
            if (diff.TotalMinutes >= 0 && diff.TotalMinutes < 5)
            {
              updateLastBtInRange = true;
              // The amplifier-relative age is moved onto the local UTC clock. For example, a log
              // time of 10:04 and an entry at 10:01 give diff = 3 min, so the result is "now minus
              // 3 minutes".
              lastBtInRangeTime = DateTime.UtcNow.AddSeconds(-diff.TotalSeconds);
              break;
            }
          }
        }
      }

      if (!updateLastBtInRange)
      {
        // If no source found a time, the value becomes exactly five minutes old, which is the edge
        // of the yellow threshold in SetBaseplateTempLed.
        lastBtInRangeTime = fiveMinutesAgo;
      }
      // Clearing the flag ends lookups until the next connect sets it again.
      updateSettings = false;
    }
    #endregion

    /// <summary>
    /// This hides the base ClearForm with new. Calls made through a base-class reference run only
    /// the base version and skip the resets here.
    /// </summary>
    protected new void ClearForm()
    {
      // This is set before the base reset, so the first batch after a clear is applied in full.
      firstDataTime = true;
      base.ClearForm();
      chillerTemperatureGroupBox.Visible = false;
      auxModuleText1.Text = "";
      auxModuleText2.Text = "";
      auxModuleText3.Text = "";
      auxModuleGraphButton.Enabled = false;
      auxModuleLed.State = Led.LedState.Off;
      // Resetting to -1 lets the first IPOF parameter of the next connection choose the type
      // again.
      ipofModeType = -1;
      baseplateTempMin = 0;
      baseplateTempMax = 100;
      // The aux module becomes unknown again. OnConnection decides it afresh on the next connect.
      auxModuleDetected = -1;
      chillerTempStaLed.State = Led.LedState.Off;
      chillerTempStatText.Text = "";
      chillerTempGraphButton.Enabled = false;
      // These controls are enabled again only when OnNewData receives a valid value for them.
      ipofModeComboBox.Enabled = false;
      ndepUpDown.Enabled = false;
      rfNormUpDown.Enabled = false;
      serviceValueUpDown.Enabled = false;
      externalModeUpDown.Enabled = false;
      auxModuleGraphButton.Enabled = false;
      // Of these group boxes, humidity and aux are made visible again by OnAccessLevelChange, and
      // aux also by its temperature parameter in OnNewData.
      humidityGroupBox.Visible = false;
      shgTempGroupBox.Visible = false;
      thgFhgGroupBox.Visible = false;
      auxModuleGroupBox.Visible = false;
      rodTempGroupBox.Visible = false;
    }

    /// <summary>
    /// The form is built by the base and then adjusted before being returned to the caller.
    /// </summary>
    protected override ToradexUpgradeForm CreateToradexUpgradeForm()
    {
      ToradexUpgradeForm form = base.CreateToradexUpgradeForm();
      // This form's upgrade form checks for several FPGA files and doesn't allow staging.
      form.checkForMultipleFpgaFiles = true;
      form.allowStaging = false;
      return form;
    }

    #region Event Handlers
    /// <summary>
    /// Handles each batch of logged values. Off the UI thread it re-invokes itself, and on the UI
    /// thread it walks the list and routes each accepted, valid entry to the controls by parameter
    /// name.
    /// </summary>
    public void OnNewData(LogDataList paramsList)
    {
      if (IsDisposed)
        return;
      if (InvokeRequired)
      {
        // A null handler means the form has closed, so there is nothing to marshal.
        if (newDataHandler == null)
          return;
        DataLogger.NewDataDelegate d = new DataLogger.NewDataDelegate(OnNewData);
        Invoke(d, new object[] { paramsList });
      }
      else
      {
        // A null batch changes nothing, and firstDataTime keeps its value.
        if (paramsList != null)
        {
          // The counter is raised once for the whole batch, not per entry.
          onNewDataRunning++;
          try
          {
            bool setBaseplateLed = false;
            // Entries are visited in list order, so when two entries in one batch target the same
            // control, the later one wins.
            for (LinkedListNode<LogData> iterator = paramsList.First; iterator != null; iterator = iterator.Next)
            {
              // A value is applied if it is not assumed and is at least as new as the batch (or
              // carries the always-accepted prefix). In active mode or on the first batch after a
              // connect or clear, every entry is applied.
              if (((iterator.Value.timeStamp >= paramsList.timeStamp
                || iterator.Value.param.StartsWith(EncodedStringTable.LookupString(34617))) && !iterator.Value.assumedValue)
                || dataLogger.connectionMode == DataLogger.ConnectionModes.Active
                || firstDataTime)
              {
                // Invalid entries skip the parameter handlers but still reach the baseplate
                // trigger check after this block.
                if (iterator.Value.dataValid)
                {
                  string param = iterator.Value.param;
                  // The names are compared in this order, and the first match handles the entry.
                  if (param == EncodedStringTable.LookupString(34621))
                  {
                    // Example: with a current of 100 and a new maximum of 90, the value drops to
                    // 90 first and then Maximum becomes 90.
                    decimal diodeMaxPower = (decimal)iterator.Value.data;
                    // Current values are lowered before Maximum is reduced, so neither control
                    // holds a value above the new maximum laser diode power.
                    if (currentPercentUpDown.Value > diodeMaxPower)
                    {
                      currentPercentUpDown.Value = diodeMaxPower;
                    }

                    if (diode1CurrentPercentUpDown.Value > diodeMaxPower)
                    {
                      diode1CurrentPercentUpDown.Value = diodeMaxPower;
                    }
                    currentPercentUpDown.Maximum = diodeMaxPower;
                    diode1CurrentPercentUpDown.Maximum = diodeMaxPower;
                  }
                  else if (param == EncodedStringTable.LookupString(34626))
                  {
                    float value = iterator.Value.data;
                    // An exception from any assignment here is caught below, and it abandons the
                    // rest of the batch.
                    ndepUpDown.Value = (decimal)value;
                    // The first valid value enables the control. ClearForm disables it again.
                    ndepUpDown.Enabled = true;
                  }
                  else if (param == EncodedStringTable.LookupString(34633))
                  {
                    float value = iterator.Value.data;
                    rfNormUpDown.Value = (decimal)value;
                    rfNormUpDown.Enabled = true;
                  }
                  else if (param == EncodedStringTable.LookupString(34638))
                  {
                    float value = iterator.Value.data;
                    serviceValueUpDown.Value = (decimal)value;
                    serviceValueUpDown.Enabled = true;
                  }
                  else if (param == EncodedStringTable.LookupString(34644))
                  {
                    float value = iterator.Value.data;
                    externalModeUpDown.Value = (decimal)value;
                    externalModeUpDown.Enabled = true;
                  }
                  else if (param == EncodedStringTable.LookupString(34655))
                  {
                    // The value is truncated to an int before the range check.
                    int index = (int)iterator.Value.data;
                    // An index outside the combo's items is ignored. The combo then keeps its
                    // previous selection and stays disabled if it never got a valid value.
                    if (index >= 0 && index < ipofModeComboBox.Items.Count)
                    {
                      ipofModeComboBox.SelectedIndex = index;
                      ipofModeComboBox.Enabled = true;
                    }
                    // Whichever of the two IPOF parameters arrives first fixes ipofModeType for
                    // this connection. ClearForm resets it to -1. The type decides which parameter
                    // the combo writes back.
                    if (ipofModeType == -1)
                    {
                      ipofModeType = 0;
                      ipofModeUnitLabel.Text = EncodedStringTable.LookupString(34530);
                      // This type uses a fixed label offset of 121. The other type aligns the
                      // label with ndepUnitLabel instead.
                      ipofModeUnitLabel.Left = 121;
                    }
                  }
                  else if (param == EncodedStringTable.LookupString(34668))
                  {
                    int index = (int)iterator.Value.data;
                    if (index >= 0 && index < ipofModeComboBox.Items.Count)
                    {
                      ipofModeComboBox.SelectedIndex = index;
                      ipofModeComboBox.Enabled = true;
                    }
                    if (ipofModeType == -1)
                    {
                      ipofModeType = 1;
                      ipofModeUnitLabel.Text = EncodedStringTable.LookupString(34549);
                      ipofModeUnitLabel.Left = ndepUnitLabel.Left;
                    }
                  }
                  else if (param == EncodedStringTable.LookupString(34673))
                  {
                    float value = iterator.Value.data;
                    // The displayed text is the value in a table format string plus a table
                    // suffix.
                    chillerTempStatText.Text = value.ToString(EncodedStringTable.LookupString(34552)) + EncodedStringTable.LookupString(34557);
                    // Red means outside min..max. Yellow means within 2 degrees of either limit.
                    // For example, with limits 15–25, 16.5 is yellow and 20 is green. The limits
                    // come from other parameters in this stream and start at 0 until received.
                    if (value < temperatureMin || value > temperatureMax) //Check if out of range and set LED to red
                    {
                      chillerTempStaLed.State = Led.LedState.Red;
                    }
                    else if (value < temperatureMin + 2.0 || value > temperatureMax - 2.0) //Check if close to the limits and set LED to yellow
                    {
                      chillerTempStaLed.State = Led.LedState.Yellow;
                    }
                    else
                    {
                      chillerTempStaLed.State = Led.LedState.Green;
                    }
                    chillerTempGraphButton.Enabled = true;
                  }
                  else if (param == EncodedStringTable.LookupString(34677))
                  {
                    // A new limit affects the LED only when the next chiller temperature is
                    // processed. If the limit comes after the temperature in the same batch, the
                    // LED still uses the old limit.
                    temperatureMin = iterator.Value.data;
                  }
                  else if (param == EncodedStringTable.LookupString(34682))
                  {
                    temperatureMax = iterator.Value.data;
                  }
                  else if (param == EncodedStringTable.LookupString(34435))
                  {
                    // Two different parameters write the same first THG/FHG text label.
                    thgFhgText1.Text = iterator.Value.data.ToString(EncodedStringTable.LookupString(34552)) + EncodedStringTable.LookupString(34557);
                  }
                  else if (param == EncodedStringTable.LookupString(34438))
                  {
                    thgFhgText1.Text = iterator.Value.data.ToString(EncodedStringTable.LookupString(34552)) + EncodedStringTable.LookupString(34557);
                  }
                  else if (param == EncodedStringTable.LookupString(34444))
                  {
                    // The stored status also decides the toggle direction in thgFhgLed_Click.
                    thgFhgStatus = (int)iterator.Value.data;
                    SetStatusLedState(thgFhgStatus, thgFhgText3, thgFhgLed);
                  }
                  else if (param == EncodedStringTable.LookupString(34453))
                  {
                    // This refreshes both LEDs without a new status value, so a change in
                    // optimizing state is shown right away.
                    SetStatusLedState(thgFhgStatus, thgFhgText3, thgFhgLed);
                    SetStatusLedState(auxModuleStatus, auxModuleText3, auxModuleLed);
                  }
                  else if (param == EncodedStringTable.LookupString(34456))
                  {
                    // The label shows a table prefix followed by the raw value.
                    thgFhgText2.Text = EncodedStringTable.LookupString(34304) + iterator.Value.data.ToString();
                  }
                  else if (param == EncodedStringTable.LookupString(34462))
                  {
                    // Both setpoint parameters write the same control, so whichever comes later in
                    // the batch is shown.
                    thgFhgSetUpDown.Value = (decimal)iterator.Value.data;
                  }
                  else if (param == EncodedStringTable.LookupString(34468))
                  {
                    thgFhgSetUpDown.Value = (decimal)iterator.Value.data;
                  }
                  else if (param == EncodedStringTable.LookupString(34477))
                  {
                    // The group is shown only to Service users, and only once its temperature
                    // arrives.
                    auxModuleGroupBox.Visible = dataLogger.accessLevel >= AccessLevel.Service;
                    auxModuleText1.Text = iterator.Value.data.ToString(EncodedStringTable.LookupString(34552)) + EncodedStringTable.LookupString(34557);
                  }
                  else if (param == EncodedStringTable.LookupString(34483))
                  {
                    auxModuleStatus = (int)iterator.Value.data;
                    SetStatusLedState(auxModuleStatus, auxModuleText3, auxModuleLed);
                  }
                  else if (param == EncodedStringTable.LookupString(34488))
                  {
                    auxModuleText2.Text = EncodedStringTable.LookupString(34304) + iterator.Value.data.ToString();
                  }
                  else if (param == EncodedStringTable.LookupString(34494))
                  {
                    // The setpoint is applied only when the label shows the mode chosen at
                    // connect, so the value from the other mode's parameter is ignored.
                    if (auxModuleSetLabel.Text == EncodedStringTable.LookupString(34313))
                    {
                      float value = iterator.Value.data;
                      auxModuleSetUpDown.Value = (decimal)value;
                    }
                  }
                  else if (param == EncodedStringTable.LookupString(34503))
                  {
                    if (auxModuleSetLabel.Text == EncodedStringTable.LookupString(34317))
                    {
                      float value = iterator.Value.data;
                      auxModuleSetUpDown.Value = (decimal)value;
                    }
                  }
                  else if (param == EncodedStringTable.LookupString(34508))
                  {
                    // Limit changes mark the LED for one recomputation after the loop, not once
                    // per entry.
                    baseplateTempMin = iterator.Value.data;
                    setBaseplateLed = true;
                  }
                  else if (param == EncodedStringTable.LookupString(34516))
                  {
                    baseplateTempMax = iterator.Value.data;
                    setBaseplateLed = true;
                  }
                  else if (param == EncodedStringTable.LookupString(34524))
                  {
                    // The in-range time is taken from the batch timestamp only when the value is 0
                    // and the fault string matches.
                    if (iterator.Value.data == 0 && faultString == EncodedStringTable.LookupString(34322))
                    {
                      lastBtInRangeTime = paramsList.timeStamp;
                      setBaseplateLed = true;
                    }
                  }
                  else if (param == EncodedStringTable.LookupString(34529))
                  {
                    // In mode 3 the external-mode value is editable and NDEP and rep rate are
                    // locked. In any other mode it is the reverse. NDEP is also locked below
                    // Control access.
                    ndepUpDown.ReadOnly = iterator.Value.data == 3 || dataLogger.accessLevel < AccessLevel.Control;
                    externalModeUpDown.ReadOnly = iterator.Value.data != 3;
                    repRateUpDown.ReadOnly = iterator.Value.data == 3;
                  }
                }
                // This check sits outside the dataValid test, so this parameter refreshes the
                // baseplate LED even when its value is invalid.
                if (iterator.Value.param == EncodedStringTable.LookupString(34334))
                  setBaseplateLed = true;
              }
            }
            // The LED is recomputed once per batch, after all limits in the batch have been
            // applied, not once per parameter.
            if (setBaseplateLed)
              SetBaseplateTempLed();
          }
          catch (Exception ex)
          {
            // The exception text goes to the logger's debug output at error level.
            dataLogger.DebugText(NotificationDetails.Level.Error, EncodedStringTable.LookupString(34336) + ex);
          }
          // firstDataTime is cleared even if an exception was logged. Later batches then pass only
          // the timestamp filter.
          firstDataTime = false;
          // The catch takes every Exception, so the flag reset and this decrement run after every
          // non-null batch.
          onNewDataRunning--;
        }
      }
    }

    /// <summary>
    /// The hard limits btMin/btMax are checked first. With diodes off and outside the soft range,
    /// the LED stays green for five minutes after the last in-range time and then turns yellow.
    /// </summary>
    protected override void SetBaseplateTempLed()
    {
      // Example with btMin 15 and btMax 35: 14 or 36 is red, 16 or 34 is yellow, and 25 goes on to
      // the soft-range check.
      if (baseplateTemp < btMin || baseplateTemp > btMax)
      {
        baseplateTempLed.State = Led.LedState.Red;
      }
      else if (baseplateTemp < btMin + 2 || baseplateTemp > btMax - 2)
      {
        baseplateTempLed.State = Led.LedState.Yellow;
      }
      else if (diodesOn == 0 && (baseplateTemp < baseplateTempMin || baseplateTemp > baseplateTempMax))
      {
        // In either matching state code, the in-range time is backdated six minutes, so the LED
        // turns yellow right away instead of waiting.
        if (stateCodes.ContainsKey(EncodedStringTable.LookupString(34362)) && stateCode == stateCodes[EncodedStringTable.LookupString(34362)])
          lastBtInRangeTime = DateTime.UtcNow.AddMinutes(-6);
        else if (stateCodes.ContainsKey(EncodedStringTable.LookupString(34368)) && stateCode == stateCodes[EncodedStringTable.LookupString(34368)])
          lastBtInRangeTime = DateTime.UtcNow.AddMinutes(-6);
        // Example: a last in-range time 4 minutes ago gives green, and 5 minutes or more gives
        // yellow. The six-minute backdate above always gives yellow.
        TimeSpan elapsedTimeSinceBtInRange = DateTime.UtcNow - lastBtInRangeTime;
        if (elapsedTimeSinceBtInRange.TotalMinutes >= 5)
        {
          baseplateTempLed.State = Led.LedState.Yellow;
        }
        else
        {
          baseplateTempLed.State = Led.LedState.Green;
        }
      }
      else
      {
        baseplateTempLed.State = Led.LedState.Green;
      }
    }

    /// <summary>
    /// One helper serves both the THG/FHG and the aux LED. The thgFhgOptimizing flag turns either
    /// of them red.
    /// </summary>
    private void SetStatusLedState(int state, System.Windows.Forms.Label textLabel, Led led)
    {
      // While optimizing, or in status 4, the LED is red regardless of other status. Status codes
      // not listed leave the LED and text unchanged.
      if (thgFhgOptimizing == 1 || state == 4)
      {
        led.State = Led.LedState.Red;
        textLabel.Text = EncodedStringTable.LookupString(34377);
        return;
      }
      switch (state)
      {
        case 0:
          led.State = Led.LedState.Red;
          textLabel.Text = EncodedStringTable.LookupString(34386);
          break;
        // Codes 1 and 8 share the same green display and text.
        case 1:
        case 8:
          led.State = Led.LedState.Green;
          textLabel.Text = EncodedStringTable.LookupString(34393);
          break;
        case 2:
          led.State = Led.LedState.Red;
          textLabel.Text = EncodedStringTable.LookupString(34398);
          break;
        case 3:
          led.State = Led.LedState.Red;
          textLabel.Text = EncodedStringTable.LookupString(34406);
          break;
        case 5:
          led.State = Led.LedState.Red;
          textLabel.Text = EncodedStringTable.LookupString(34415);
          break;
      }
    }

    /// <summary>
    /// Runs on access-level changes. It rebuilds the pulse-delete list and reapplies every
    /// visibility and read-only rule that depends on access level.
    /// </summary>
    void OnAccessLevelChange()
    {
      if (IsDisposed)
        return;
      if (InvokeRequired)
      {
        // After FormClosing has cleared connectionHandler, calls from other threads are dropped
        // instead of invoking onto a closing form.
        if (connectionHandler == null)
          return;
        DataLogger.AccessLevelChangeDelegate d2 = new DataLogger.AccessLevelChangeDelegate(OnAccessLevelChange);
        Invoke(d2);
      }
      else
      {
        // Only Service users see this entry, and it is always kept at index 0.
        string advanced = EncodedStringTable.LookupString(34419);
        if (dataLogger.accessLevel >= AccessLevel.Service)
        {
          // The Contains check keeps repeated calls from inserting the entry twice.
          if (!pdComboBox.Items.Contains(advanced))
          {
            // With "Advanced" at index 0, mode n is at index n - 1. Without it, mode n is at index
            // n - 2. For example, mode 3 is at index 2 with it and at index 1 without it.
            pdComboBox.Items.Insert(0, advanced);
            pdComboBox.SelectedIndex = pulseDeleteMode - 1;
          }
        }
        else
        {
          // Only index 0 is checked, because that is the only place the entry is ever inserted.
          if (pdComboBox.Items[0].ToString() == advanced)
          {
            int index = pdComboBox.SelectedIndex;
            pdComboBox.Items.RemoveAt(0);
            // Dropping below Service access while Advanced is selected forces mode 2 and writes it
            // to the laser, because that entry no longer exists.
            if (index == 0) //user selection was set to Advanced mode 
            {
              pulseDeleteMode = 2;
              // Only the mode and the device parameter are updated here; the combo box is not
              // given a new selection.
              dataLogger.SetParam(EncodedStringTable.LookupString(34431), pulseDeleteMode);
            }
            else
            {
              if (pulseDeleteMode >= 2)
              {
                // Modes below 2 leave the selection as the removal left it.
                pdComboBox.SelectedIndex = pulseDeleteMode - 2;
              }
            }
          }
        }

        // The aux group needs both Service access and a detected module, so an unknown module (-1)
        // stays hidden.
        auxModuleGroupBox.Visible = dataLogger.accessLevel >= AccessLevel.Service && auxModuleDetected == 1;
        auxModuleGraphButton.Enabled = auxModuleDetected == 1;
        // This repeats the NDEP read-only rule from OnNewData, so an access change takes effect
        // without waiting for new data.
        ndepUpDown.ReadOnly = pulseDeleteMode == 3 || dataLogger.accessLevel < AccessLevel.Control;
        ShowShgOptimizeButton();
        humidityGroupBox.Visible = dataLogger.accessLevel >= AccessLevel.Service;
        changeSerialNumberButton.Visible = dataLogger.accessLevel >= AccessLevel.Admin;
        // The crystal map is offered only to Admin users, on a live connection that is neither
        // active nor offline, with the THG installed.
        crystalMapButton.Visible = dataLogger.iSerial.connected
                                   && dataLogger.connectionMode != DataLogger.ConnectionModes.Active
                                   && dataLogger.accessLevel >= AccessLevel.Admin
                                   && dataLogger.connectionMode != DataLogger.ConnectionModes.Offline
                                   && thgInstalled;
        // Stacks are reflowed last, after every group box visibility above has been set.
        controlStacks.UpdateLayout();
      }
    }

    /// <summary>
    /// Examples below Service: head 1.12.3 shows the button, while 1.12.4, 1.13.0 and 2.0 hide it.
    /// When disconnected it is always hidden.
    /// </summary>
    protected override void ShowShgOptimizeButton()
    {
      bool visible = false;
      if (dataLogger.iSerial.connected)
      {
        // Service users and heads below 1.12.4 always see the button. Other users on 1.12 see it
        // only for iterations 3 and lower, and never on later versions.
        if (dataLogger.accessLevel >= AccessLevel.Service || headMajor < 1)
          visible = true;
        else if (headMajor == 1 && headMinor < 12)
          visible = true;
        else if (headMajor == 1 && headMinor == 12)
          visible = headIteration <= 3;
      }
      shgOptimizeButton.Visible = visible;
    }

    /// <summary>
    /// The plotted parameters depend on whether the aux module was detected. An unknown module (-1)
    /// gets the second set.
    /// </summary>
    protected override void thgFhgGraphButton_Click(object sender, System.EventArgs e)
    {
      TimeGraphForm form = CreateTimeGraphForm();
      if (auxModuleDetected == 1)
      {
        form.SelectParam(EncodedStringTable.LookupString(33152), Color.Red);
        form.AddParam(EncodedStringTable.LookupString(33158), Color.Green, TimeGraphControl.Axis.Left);
        form.AddParam(EncodedStringTable.LookupString(33167), Color.Blue, TimeGraphControl.Axis.Right);
      }
      else
      {
        form.SelectParam(EncodedStringTable.LookupString(33173), Color.Red);
        form.AddParam(EncodedStringTable.LookupString(33176), Color.Green, TimeGraphControl.Axis.Left);
        form.AddParam(EncodedStringTable.LookupString(33182), Color.Blue, TimeGraphControl.Axis.Right);
      }
    }


    /// <summary>
    /// After the base enables its tool buttons, this form hides two of them.
    /// </summary>
    protected override void EnableToolButtons()
    {
      base.EnableToolButtons();
      thermaTrackToolButton.Visible = false;
      wrikeButton.Visible = false;
    }

    /// <summary>
    /// Opens the crystal map with this model's single-row limits and spot settings, and docks it on
    /// the left of this form.
    /// </summary>
    protected override void crystalMapButton_Click(object sender, EventArgs e)
    {
      ZenredorLxCrystalMap f = new ZenredorLxCrystalMap(this);
      f.Icon = this.Icon;
      f.FormClosed += new FormClosedEventHandler(crystalMapForm_FormClosed);
      f.mapChangedEvent += new CrystalMapForm2.MapChangedDelegate(crystalMapForm_mapChangedEvent);
      // Y is fixed to a single step, so the map is effectively one row along X with 0.1 µm
      // resolution.
      f.xMaxUpDown.Maximum = 20000;
      f.yMaxUpDown.Maximum = 1;
      f.xMaxUpDown.Increment = 0.1m;
      f.yMaxUpDown.Increment = 1;
      f.xMaxUpDown.DecimalPlaces = 1;
      f.yMaxUpDown.DecimalPlaces = 1;
      f.xMinUpDown.Maximum = 10000;
      f.yMinUpDown.Maximum = 1;
      f.xMinUpDown.Increment = 0.1m;
      f.yMinUpDown.Increment = 1;
      f.xMinUpDown.DecimalPlaces = 1;
      f.yMinUpDown.DecimalPlaces = 1;
      f.xSpacingUpDown.Maximum = 5000;
      f.ySpacingUpDown.Maximum = 1;
      f.xSpacingUpDown.Increment = 0.1m;
      f.ySpacingUpDown.Increment = 1;
      f.xSpacingUpDown.DecimalPlaces = 1;
      f.ySpacingUpDown.DecimalPlaces = 1;
      f.spotHourCommand = EncodedStringTable.LookupString(33189);
      f.orderByColumn = true;
      f.micronsPerStep = 1.0f;
      f.yMaxSteps = 1;
      f.readSpotPulseCount = true;
      f.Show();
      this.AddForm(f, FormLocation.Left);
      // Disabling the button keeps it from opening another map until something enables it again.
      crystalMapButton.Enabled = false;
    }

    /// <summary>
    /// Attached in InitializeComponent to the chiller temperature graph button. It plots one
    /// parameter in red.
    /// </summary>
    void bodTempGraphButton_Click(object sender, System.EventArgs e)
    {
      CreateTimeGraphForm().SelectParam(EncodedStringTable.LookupString(33193), Color.Red);
    }

    private void groupBox3_Enter(object sender, System.EventArgs e)
    {
    }

    private void shutterButton_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// The pulsing checkbox takes the diodes checkbox's place before the diodes checkbox moves into
    /// the hidden shutter checkbox's slot. Swapping these two lines would give both the same
    /// location.
    /// </summary>
    protected override void settingsButton_Click(object sender, System.EventArgs e)
    {
      SettingsForm f = new SettingsForm(this);
      f.confirmThermaTrackCheckBox.Visible = false;
      f.confirmShutterCheckBox.Visible = false;
      f.confirmPulsingCheckBox.Location = f.confirmDiodesCheckBox.Location;
      f.confirmDiodesCheckBox.Location = f.confirmShutterCheckBox.Location;
      ShowSettingsForm(f);
    }

    /// <summary>
    /// This model has one Y position, so the Y reading is always 1 and always succeeds.
    /// </summary>
    protected override bool ReadSpYAct(ref int y)
    {
      y = 1;
      return true;
    }

    /// <summary>
    /// Attached in InitializeComponent to the aux graph button. It plots one selected parameter and
    /// two more on the left and right axes.
    /// </summary>
    void auxModuleGraphButton_Click(object sender, System.EventArgs e)
    {
      TimeGraphForm form = CreateTimeGraphForm();
      form.SelectParam(EncodedStringTable.LookupString(33197), Color.Red);
      form.AddParam(EncodedStringTable.LookupString(33203), Color.Green, TimeGraphControl.Axis.Left);
      form.AddParam(EncodedStringTable.LookupString(33208), Color.Blue, TimeGraphControl.Axis.Right);
    }

    /// <summary>
    /// Serial number change uses this model's form through the base display helper.
    /// </summary>
    protected override void changeSerialNumberButton_Click(object sender, EventArgs e)
    {
      ShowChangeSerialNumberForm(new SerialNumberChangeForm(this));
    }


    /// <summary>
    /// The lookup table window is this model's form, with this form as its owner.
    /// </summary>
    protected override BaseGui.GuiChildForm CreateLookupTableForm()
    {
      return new ZenredorLxLookupTableForm(this);
    }

    /// <summary>
    /// Attached to Load, so it runs after the constructor and before OnFormShown.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
      // These pulse-delete modes are removed from the list inherited from the base form, because
      // this model does not offer them.
      if (pdComboBox != null)
      {
        if (pdComboBox.Items.Contains(EncodedStringTable.LookupString(33214)))
          pdComboBox.Items.Remove(EncodedStringTable.LookupString(33214));
        if (pdComboBox.Items.Contains(EncodedStringTable.LookupString(33222)))
          pdComboBox.Items.Remove(EncodedStringTable.LookupString(33222));
        if (pdComboBox.Items.Contains(EncodedStringTable.LookupString(33235)))
          pdComboBox.Items.Remove(EncodedStringTable.LookupString(33235));
        if (pdComboBox.Items.Contains(EncodedStringTable.LookupString(33242)))
          pdComboBox.Items.Remove(EncodedStringTable.LookupString(33242));
      }
    }
    #endregion

    /// <summary>
    /// Without a detected aux module (0 or -1), the click is handled as the base class does it.
    /// </summary>
    protected override void thgFhgLed_Click(object sender, System.EventArgs e)
    {
      if (auxModuleDetected != 1)
      {
        base.thgFhgLed_Click(sender, e);
        return;
      }
      // Below Control access, the click does nothing and shows no message.
      if (dataLogger.accessLevel < BaseGui.AccessLevel.Control)
        return;

      int setOptimize = 0;
      // Off (0) and status 5 switch optimizing on. Any other status switches it off.
      if (thgFhgStatus == 0 || thgFhgStatus == 5) //convert between off,on
        setOptimize = 1;

      string rsp = "";
      string param = EncodedStringTable.LookupString(33257);
      // This fails if the write fails or the laser returns any non-empty response. Service users
      // also see the parameter and value that were sent.
      if (dataLogger.SetParam(param, setOptimize, out rsp) == false || rsp != "")
      {
        string msg = EncodedStringTable.LookupString(33262);
        if (rsp != "")
        {
          if (dataLogger.accessLevel >= BaseGui.AccessLevel.Service)
            msg += EncodedStringTable.LookupString(33047) + param + EncodedStringTable.LookupString(33086) + setOptimize.ToString();
          msg += EncodedStringTable.LookupString(33088) + rsp;
        }
        // The message is passed to CheckAccessLevel by reference before it is shown.
        CheckAccessLevel(rsp, ref msg);
        System.Windows.Forms.MessageBox.Show(this, msg,
          EncodedStringTable.LookupString(33118), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Attached in InitializeComponent to auxModuleLed.Click. Apart from the parameter and message
    /// strings, it follows the same steps as the THG/FHG click.
    /// </summary>
    private void auxModuleLed_Click(object sender, System.EventArgs e)
    {
      if (dataLogger.accessLevel < BaseGui.AccessLevel.Control)
        return;

      int setOptimize = 0;
      // Same toggle rule as the THG/FHG LED, applied to the aux module status.
      if (auxModuleStatus == 0 || auxModuleStatus == 5)
        setOptimize = 1;

      string rsp = "";
      string param = EncodedStringTable.LookupString(33131);
      if (dataLogger.SetParam(param, setOptimize, out rsp) == false || rsp != "")
      {
        string msg = EncodedStringTable.LookupString(33136);
        if (rsp != "")
        {
          if (dataLogger.accessLevel >= BaseGui.AccessLevel.Service)
            msg += EncodedStringTable.LookupString(32921) + param + EncodedStringTable.LookupString(32960) + setOptimize.ToString();
          msg += EncodedStringTable.LookupString(32962) + rsp;
        }
        CheckAccessLevel(rsp, ref msg);
        System.Windows.Forms.MessageBox.Show(this, msg,
          EncodedStringTable.LookupString(32992), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// The button text changes as soon as the optimization is queued, before StartNextOptimization
    /// runs.
    /// </summary>
    protected override void shgOptimizeButton_Click(object sender, System.EventArgs e)
    {
      // One button both starts and cancels. Starting only queues this optimization as Pending, and
      // StartNextOptimization runs the queue.
      if (shgOptimization.status == Optimization.Status.Idle)
      {
        shgOptimization.status = Optimization.Status.Pending;
        shgOptimizeButton.Text = EncodedStringTable.LookupString(33005);
        StartNextOptimization();
      }
      else
        CancelOptimizations();
    }

    /// <summary>
    /// Same start-or-cancel scheme as the SHG button, with the THG optimization queued and its
    /// button text changed.
    /// </summary>
    protected override void thgFhgOptimizeButton_Click(object sender, System.EventArgs e)
    {
      if (thgOptimization.status == Optimization.Status.Idle)
      {
        thgOptimization.status = Optimization.Status.Pending;
        thgFhgOptimizeButton.Text = EncodedStringTable.LookupString(33010);
        StartNextOptimization();
      }
      else
        CancelOptimizations();
    }

    /// <summary>
    /// Selections made by OnNewData raise this event too, while onNewDataRunning is raised.
    /// </summary>
    private void ipofModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The combo writes to whichever IPOF parameter was seen first on this connection. While the
      // type is still unknown (-1), it uses the second parameter.
      string param = ipofModeType == 1 ? EncodedStringTable.LookupString(33019) : EncodedStringTable.LookupString(33020);
      // The same parameter name is passed for both name arguments, with the combo box as the value
      // source.
      SetParam(EncodedStringTable.LookupString(32781), param, param, ipofModeComboBox);
    }

    /// <summary>
    /// The hover text depends on the connection button's current caption.
    /// </summary>
    private void connectionButton_MouseHover(object sender, System.EventArgs e)
    {
      string text = connectionButton.Text == EncodedStringTable.LookupString(32795) ? EncodedStringTable.LookupString(32803) : EncodedStringTable.LookupString(32820);
      ContextMenuHover(connectionButton, text, EncodedStringTable.LookupString(32854), "", "", false);
    }

    private void diodesButton_MouseHover(object sender, System.EventArgs e)
    {
      string text = diodesOn == 0 ? EncodedStringTable.LookupString(32868) : EncodedStringTable.LookupString(32895);
      ContextMenuHover(diodesButton, text, EncodedStringTable.LookupString(33689), "", "", false);
    }

    private void pulsingButton_MouseHover(object sender, System.EventArgs e)
    {
      string text = pulsingOn == 0 ? EncodedStringTable.LookupString(33703) : EncodedStringTable.LookupString(33716);
      ContextMenuHover(pulsingButton, text, EncodedStringTable.LookupString(33732), "", "", false);
    }

    private void heartBeatPictureBox_MouseHover(object sender, System.EventArgs e)
    {
      // A positive heartbeat count is formatted into the text. Zero or less gives a fixed message.
      string text = hb > 0 ? string.Format(EncodedStringTable.LookupString(33746), hb) : EncodedStringTable.LookupString(33564);
      ContextMenuHover(heartBeatPictureBox, text, EncodedStringTable.LookupString(33617), "", "", false);
    }

    private void repRateUpDown_MouseHover(object sender, System.EventArgs e)
    {
      // The last argument is true for the value-entry controls and false for the buttons and
      // status displays in this group of handlers.
      ContextMenuHover(repRateUpDown, EncodedStringTable.LookupString(33634), EncodedStringTable.LookupString(33413), "", "", true);
    }

    private void currentPercentUpDown_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(currentPercentUpDown, EncodedStringTable.LookupString(33427), EncodedStringTable.LookupString(33450), "", "", true);
    }

    private void externalPowerText_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(externalPowerText, EncodedStringTable.LookupString(33466), EncodedStringTable.LookupString(33298), "", "", false);
    }

    private void tmComboBox_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(tmComboBox, EncodedStringTable.LookupString(33310), EncodedStringTable.LookupString(33340), "", "", true);
    }

    private void pmComboBox_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(pmComboBox, EncodedStringTable.LookupString(33354), EncodedStringTable.LookupString(33382), "", "", true);
    }

    private void pdComboBox_MouseHover(object sender, System.EventArgs e)
    {
      // Only the pulse-delete and IPOF combos pass the two extra strings; every other hover passes
      // empty strings.
      ContextMenuHover(pdComboBox, EncodedStringTable.LookupString(33394), EncodedStringTable.LookupString(36233), EncodedStringTable.LookupString(36252), EncodedStringTable.LookupString(36276), true);
    }

    private void ipofModeComboBox_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(ipofModeComboBox, EncodedStringTable.LookupString(36300), EncodedStringTable.LookupString(36330), EncodedStringTable.LookupString(36343), EncodedStringTable.LookupString(36117), true);
    }

    private void ndepUpDown_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(ndepUpDown, EncodedStringTable.LookupString(36134), EncodedStringTable.LookupString(36175), "", "", true);
    }

    private void bpUpDown_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(bpUpDown, EncodedStringTable.LookupString(36198), EncodedStringTable.LookupString(35991), "", "", true);
    }

    private void crystalListView_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(crystalListView, EncodedStringTable.LookupString(36000), EncodedStringTable.LookupString(36024), "", "", true);
    }

    private void shiftDownButton_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(shiftDownButton, EncodedStringTable.LookupString(36043), EncodedStringTable.LookupString(36080), "", "", false);
    }

    private void shiftSpecificButton_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(shiftSpecificButton, EncodedStringTable.LookupString(35843), EncodedStringTable.LookupString(35880), "", "", false);
    }

    private void shiftUpButton_MouseHover(object sender, System.EventArgs e)
    {
      ContextMenuHover(shiftUpButton, EncodedStringTable.LookupString(35899), EncodedStringTable.LookupString(35932), "", "", false);
    }

    /// <summary>
    /// Disposes the designer container when disposing is true, then always passes the call on to
    /// the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenriRelForm));
      this.chillerGroupBox = new System.Windows.Forms.GroupBox();
      this.chillerTempGraphButton = new System.Windows.Forms.Button();
      this.chillerStatusLabel = new System.Windows.Forms.Label();
      this.chillerTempStatText = new System.Windows.Forms.Label();
      this.chillerTempStaLed = new DraveLia.Led();
      this.serviceValueUpDown = new BaseGui.GuiUpDownControl();
      this.rfNormUpDown = new BaseGui.GuiUpDownControl();
      this.serviceValueUnitLabel = new System.Windows.Forms.Label();
      this.serviceValueLabel = new System.Windows.Forms.Label();
      this.rfNormUnitLabel = new System.Windows.Forms.Label();
      this.rfNormLabel = new System.Windows.Forms.Label();
      this.auxModuleGroupBox = new System.Windows.Forms.GroupBox();
      this.auxModuleText3 = new System.Windows.Forms.Label();
      this.auxModuleText2 = new System.Windows.Forms.Label();
      this.auxModuleText1 = new System.Windows.Forms.Label();
      this.auxModuleGraphButton = new System.Windows.Forms.Button();
      this.auxModuleSetUpDown = new BaseGui.GuiUpDownControl();
      this.auxModuleSetLabel = new System.Windows.Forms.Label();
      this.auxModuleStatusLabel = new System.Windows.Forms.Label();
      this.auxModuleLed = new DraveLia.Led();
      this.ndepUpDown = new BaseGui.GuiUpDownControl();
      this.ndepUnitLabel = new System.Windows.Forms.Label();
      this.ndepLabel = new System.Windows.Forms.Label();
      this.spareLabel = new System.Windows.Forms.Label();
      this.ipofModeComboBox = new System.Windows.Forms.ComboBox();
      this.ipofModeLabel = new System.Windows.Forms.Label();
      this.ipofModeUnitLabel = new System.Windows.Forms.Label();
      this.externalModeUpDown = new BaseGui.GuiUpDownControl();
      this.externalModeUnitLabel = new System.Windows.Forms.Label();
      this.externalModeLabel = new System.Windows.Forms.Label();
      this.tabControl.SuspendLayout();
      this.temperatureTabPage.SuspendLayout();
      this.triggeringTabPage.SuspendLayout();
      this.crystalTabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.currentPercentUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.processorLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.diode1CurrentPercentUpDown)).BeginInit();
      this.triggerServiceGroupBox.SuspendLayout();
      this.groupBox29.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tepioffmaxUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tepirdmaxUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tepirdUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bpUpDown)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.diodesGroupBox.SuspendLayout();
      this.groupBox18.SuspendLayout();
      this.groupBox8.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.systemFaultsGroup.SuspendLayout();
      this.laserOutputGroup.SuspendLayout();
      this.triggerCustomerGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tepioffUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thtUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rfatUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pepUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtoUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thmtUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rtoUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rsUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tomaxUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tominUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rlUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pddtUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pditUpDown)).BeginInit();
      this.baseplateTemperatureGroupBox.SuspendLayout();
      this.thgFhgGroupBox.SuspendLayout();
      this.shgTempGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.thgFhgSetUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thgFhgLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.baseplateTempLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repRateUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.connectionLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.shutterLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.faultsLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.heartBeatPictureBox)).BeginInit();
      this.chillerGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chillerTempStaLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.serviceValueUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rfNormUpDown)).BeginInit();
      this.auxModuleGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.auxModuleSetUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.auxModuleLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ndepUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.externalModeUpDown)).BeginInit();
      this.SuspendLayout();
      // 
      // chillerTemperatureGroupBox
      // 
      this.chillerTemperatureGroupBox.Visible = false;
      // 
      // temperatureTabPage
      // 
      this.temperatureTabPage.Controls.Add(this.chillerGroupBox);
      this.temperatureTabPage.Controls.Add(this.auxModuleGroupBox);
      this.temperatureTabPage.Controls.SetChildIndex(this.baseplateTemperatureGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex(this.rodTempGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex(this.humidityGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex(this.shgTempGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex(this.thgFhgGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex(this.chillerTemperatureGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex(this.auxModuleGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex(this.chillerGroupBox, 0);
      // 
      // aboutTabTitleLabel
      // 
      this.aboutTabTitleLabel.Size = new System.Drawing.Size(158, 29);
      this.aboutTabTitleLabel.Text = EncodedStringTable.LookupString(35951);
      // 
      // currentPercentUpDown
      // 
      this.currentPercentUpDown.Maximum = new decimal(new int[] {
            110,
            0,
            0,
            0});
      // 
      // crystalMapButton
      // 
      this.crystalMapButton.Location = new System.Drawing.Point(192, 245);
      // 
      // diode1CurrentPercentUpDown
      // 
      this.diode1CurrentPercentUpDown.Maximum = new decimal(new int[] {
            110,
            0,
            0,
            0});
      // 
      // triggerServiceGroupBox
      // 
      this.triggerServiceGroupBox.Controls.Add(this.rfNormUpDown);
      this.triggerServiceGroupBox.Controls.Add(this.externalModeUpDown);
      this.triggerServiceGroupBox.Controls.Add(this.serviceValueUpDown);
      this.triggerServiceGroupBox.Controls.Add(this.externalModeUnitLabel);
      this.triggerServiceGroupBox.Controls.Add(this.serviceValueUnitLabel);
      this.triggerServiceGroupBox.Controls.Add(this.externalModeLabel);
      this.triggerServiceGroupBox.Controls.Add(this.serviceValueLabel);
      this.triggerServiceGroupBox.Controls.Add(this.rfNormUnitLabel);
      this.triggerServiceGroupBox.Controls.Add(this.rfNormLabel);
      this.triggerServiceGroupBox.Location = new System.Drawing.Point(6, 257);
      this.triggerServiceGroupBox.Size = new System.Drawing.Size(337, 303);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.rfNormLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.rfNormUnitLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.serviceValueLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.externalModeLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.serviceValueUnitLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.externalModeUnitLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.serviceValueUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.externalModeUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.rfNormUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label17, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.pditUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label18, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.pddtUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label20, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.tomaxUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label21, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.tominUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label43, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label46, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label47, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label49, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label65, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label51, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label62, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label63, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label64, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label22, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.rlUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label23, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.rsUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label24, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.rtoUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.label26, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.thmtUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.rfCheckBox, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.tepioffmaxLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.tepirdmaxLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.tepioffmaxDescLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.tepirdmaxDescLabel, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.tepioffmaxUpDown, 0);
      this.triggerServiceGroupBox.Controls.SetChildIndex(this.tepirdmaxUpDown, 0);
      // 
      // diode2GroupBox
      // 
      this.diode2GroupBox.Visible = false;
      // 
      // diode12CurrentGraphButton
      // 
      this.diode12CurrentGraphButton.Visible = false;
      // 
      // diode12CurrentGraphLabel
      // 
      this.diode12CurrentGraphLabel.Visible = false;
      // 
      // groupBox29
      // 
      this.groupBox29.Text = EncodedStringTable.LookupString(35963);
      // 
      // thermaTrackToolButton
      // 
      this.thermaTrackToolButton.TabIndex = 6;
      // 
      // pdComboBox
      // 
      this.pdComboBox.Location = new System.Drawing.Point(231, 73);
      // 
      // tepioffmaxUpDown
      // 
      this.tepioffmaxUpDown.Location = new System.Drawing.Point(231, 250);
      this.tepioffmaxUpDown.Visible = false;
      // 
      // tepirdmaxUpDown
      // 
      this.tepirdmaxUpDown.Location = new System.Drawing.Point(231, 276);
      this.tepirdmaxUpDown.Visible = false;
      // 
      // tepirdUpDown
      // 
      this.tepirdUpDown.Location = new System.Drawing.Point(231, 218);
      this.tepirdUpDown.TabIndex = 7;
      this.tepirdUpDown.Visible = false;
      // 
      // bpUpDown
      // 
      this.bpUpDown.Location = new System.Drawing.Point(231, 153);
      this.bpUpDown.TabIndex = 5;
      // 
      // tepioffmaxLabel
      // 
      this.tepioffmaxLabel.Location = new System.Drawing.Point(141, 252);
      this.tepioffmaxLabel.Visible = false;
      // 
      // tepirdmaxLabel
      // 
      this.tepirdmaxLabel.Location = new System.Drawing.Point(141, 278);
      this.tepirdmaxLabel.Visible = false;
      // 
      // tepioffmaxDescLabel
      // 
      this.tepioffmaxDescLabel.Visible = false;
      // 
      // tepirdmaxDescLabel
      // 
      this.tepirdmaxDescLabel.Visible = false;
      // 
      // configurationToolButton
      // 
      this.configurationToolButton.TabIndex = 8;
      // 
      // lookupTableButton
      // 
      this.lookupTableButton.TabIndex = 7;
      // 
      // diodesGroupBox
      // 
      this.diodesGroupBox.Location = new System.Drawing.Point(6, 68);
      // 
      // groupBox18
      // 
      this.groupBox18.Location = new System.Drawing.Point(186, 68);
      // 
      // groupBox8
      // 
      this.groupBox8.Location = new System.Drawing.Point(15, 68);
      this.groupBox8.Size = new System.Drawing.Size(10, 10);
      this.groupBox8.Visible = false;
      // 
      // groupBox3
      // 
      this.groupBox3.Location = new System.Drawing.Point(334, 220);
      this.groupBox3.Size = new System.Drawing.Size(20, 17);
      this.groupBox3.Visible = false;
      this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
      // 
      // systemFaultsGroup
      // 
      this.systemFaultsGroup.Location = new System.Drawing.Point(6, 130);
      this.systemFaultsGroup.Size = new System.Drawing.Size(354, 118);
      // 
      // laserOutputGroup
      // 
      this.laserOutputGroup.Location = new System.Drawing.Point(6, 254);
      // 
      // triggerCustomerGroupBox
      // 
      this.triggerCustomerGroupBox.Controls.Add(this.ipofModeComboBox);
      this.triggerCustomerGroupBox.Controls.Add(this.ndepUpDown);
      this.triggerCustomerGroupBox.Controls.Add(this.ipofModeUnitLabel);
      this.triggerCustomerGroupBox.Controls.Add(this.ndepUnitLabel);
      this.triggerCustomerGroupBox.Controls.Add(this.ipofModeLabel);
      this.triggerCustomerGroupBox.Controls.Add(this.ndepLabel);
      this.triggerCustomerGroupBox.Size = new System.Drawing.Size(337, 245);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label11, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.pmComboBox, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label10, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.pdComboBox, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label9, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tmComboBox, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.bpLabel1, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.bpUpDown, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label13, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.dtoUpDown, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label15, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.rfatUpDown, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label16, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.pepUpDown, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tepioffDescLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label25, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tepirdDescLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tepioffUpDown, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tepirdUpDown, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label29, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.bpLabel2, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label30, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label31, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tepioffLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tepirdLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label42, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tepenLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label32, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label33, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label36, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.label39, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.thtUpDown, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.peonCheckBox, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.ndepLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.ipofModeLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.tepenCheckBox, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.ndepUnitLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.ipofModeUnitLabel, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.ndepUpDown, 0);
      this.triggerCustomerGroupBox.Controls.SetChildIndex(this.ipofModeComboBox, 0);
      // 
      // tepioffDescLabel
      // 
      this.tepioffDescLabel.Location = new System.Drawing.Point(11, 194);
      this.tepioffDescLabel.TabIndex = 17;
      this.tepioffDescLabel.Visible = false;
      // 
      // tepirdDescLabel
      // 
      this.tepirdDescLabel.Location = new System.Drawing.Point(11, 220);
      this.tepirdDescLabel.TabIndex = 20;
      this.tepirdDescLabel.Visible = false;
      // 
      // tepioffUpDown
      // 
      this.tepioffUpDown.Location = new System.Drawing.Point(231, 192);
      this.tepioffUpDown.TabIndex = 6;
      this.tepioffUpDown.Visible = false;
      // 
      // tepioffLabel
      // 
      this.tepioffLabel.Location = new System.Drawing.Point(141, 194);
      this.tepioffLabel.TabIndex = 18;
      this.tepioffLabel.Visible = false;
      // 
      // tepirdLabel
      // 
      this.tepirdLabel.Location = new System.Drawing.Point(141, 220);
      this.tepirdLabel.TabIndex = 21;
      this.tepirdLabel.Visible = false;
      // 
      // tepenLabel
      // 
      this.tepenLabel.Location = new System.Drawing.Point(141, 175);
      this.tepenLabel.TabIndex = 16;
      this.tepenLabel.Visible = false;
      // 
      // tepenCheckBox
      // 
      this.tepenCheckBox.Location = new System.Drawing.Point(14, 174);
      this.tepenCheckBox.TabIndex = 15;
      this.tepenCheckBox.Visible = false;
      // 
      // label42
      // 
      this.label42.Location = new System.Drawing.Point(-183, 154);
      this.label42.Visible = false;
      // 
      // bpLabel2
      // 
      this.bpLabel2.Location = new System.Drawing.Point(141, 155);
      this.bpLabel2.TabIndex = 13;
      // 
      // label30
      // 
      this.label30.Location = new System.Drawing.Point(-183, 177);
      this.label30.Visible = false;
      // 
      // label31
      // 
      this.label31.Location = new System.Drawing.Point(-186, 124);
      // 
      // label32
      // 
      this.label32.Location = new System.Drawing.Point(-183, 98);
      this.label32.Visible = false;
      // 
      // label33
      // 
      this.label33.TabIndex = 7;
      // 
      // label36
      // 
      this.label36.TabIndex = 4;
      // 
      // label39
      // 
      this.label39.TabIndex = 1;
      // 
      // label29
      // 
      this.label29.Location = new System.Drawing.Point(-9, 203);
      this.label29.Size = new System.Drawing.Size(0, 13);
      this.label29.Text = "";
      this.label29.Visible = false;
      // 
      // label25
      // 
      this.label25.Location = new System.Drawing.Point(6, 203);
      this.label25.Size = new System.Drawing.Size(0, 13);
      this.label25.Text = "";
      this.label25.Visible = false;
      // 
      // thtUpDown
      // 
      this.thtUpDown.Location = new System.Drawing.Point(-5, 201);
      this.thtUpDown.Size = new System.Drawing.Size(11, 20);
      this.thtUpDown.Visible = false;
      // 
      // label15
      // 
      this.label15.Location = new System.Drawing.Point(-316, 124);
      this.label15.Visible = false;
      // 
      // rfatUpDown
      // 
      this.rfatUpDown.Location = new System.Drawing.Point(-96, 122);
      this.rfatUpDown.Visible = false;
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(-313, 177);
      this.label16.Visible = false;
      // 
      // pepUpDown
      // 
      this.pepUpDown.Location = new System.Drawing.Point(-93, 175);
      this.pepUpDown.Visible = false;
      // 
      // peonCheckBox
      // 
      this.peonCheckBox.Location = new System.Drawing.Point(-310, 153);
      this.peonCheckBox.Visible = false;
      // 
      // label10
      // 
      this.label10.TabIndex = 6;
      // 
      // tmComboBox
      // 
      this.tmComboBox.Location = new System.Drawing.Point(231, 19);
      // 
      // label13
      // 
      this.label13.Location = new System.Drawing.Point(-313, 98);
      this.label13.Visible = false;
      // 
      // dtoUpDown
      // 
      this.dtoUpDown.Location = new System.Drawing.Point(-93, 96);
      this.dtoUpDown.Visible = false;
      // 
      // label11
      // 
      this.label11.TabIndex = 3;
      // 
      // pmComboBox
      // 
      this.pmComboBox.Location = new System.Drawing.Point(231, 46);
      // 
      // bpLabel1
      // 
      this.bpLabel1.Location = new System.Drawing.Point(11, 155);
      this.bpLabel1.TabIndex = 12;
      // 
      // thmtUpDown
      // 
      this.thmtUpDown.Location = new System.Drawing.Point(-5, 224);
      this.thmtUpDown.Size = new System.Drawing.Size(10, 20);
      this.thmtUpDown.Visible = false;
      // 
      // label62
      // 
      this.label62.Location = new System.Drawing.Point(-184, 174);
      this.label62.Visible = false;
      // 
      // label63
      // 
      this.label63.Location = new System.Drawing.Point(-184, 200);
      this.label63.Visible = false;
      // 
      // label64
      // 
      this.label64.Location = new System.Drawing.Point(11, 231);
      this.label64.Size = new System.Drawing.Size(0, 13);
      this.label64.Text = "";
      this.label64.Visible = false;
      // 
      // label26
      // 
      this.label26.Size = new System.Drawing.Size(0, 13);
      this.label26.Text = "";
      this.label26.Visible = false;
      // 
      // label24
      // 
      this.label24.Location = new System.Drawing.Point(-314, 200);
      this.label24.Visible = false;
      // 
      // rtoUpDown
      // 
      this.rtoUpDown.Location = new System.Drawing.Point(-94, 198);
      this.rtoUpDown.Visible = false;
      // 
      // label23
      // 
      this.label23.Location = new System.Drawing.Point(-314, 174);
      this.label23.Visible = false;
      // 
      // rsUpDown
      // 
      this.rsUpDown.Location = new System.Drawing.Point(-94, 172);
      this.rsUpDown.Visible = false;
      // 
      // tomaxUpDown
      // 
      this.tomaxUpDown.Location = new System.Drawing.Point(231, 72);
      // 
      // tominUpDown
      // 
      this.tominUpDown.DecimalPlaces = 2;
      this.tominUpDown.Increment = new decimal(new int[] {
            2,
            0,
            0,
            131072});
      this.tominUpDown.Location = new System.Drawing.Point(231, 98);
      // 
      // rlUpDown
      // 
      this.rlUpDown.Location = new System.Drawing.Point(231, 146);
      // 
      // pddtUpDown
      // 
      this.pddtUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.pddtUpDown.Location = new System.Drawing.Point(231, 46);
      // 
      // pditUpDown
      // 
      this.pditUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.pditUpDown.Location = new System.Drawing.Point(231, 20);
      // 
      // rodTempGroupBox
      // 
      this.rodTempGroupBox.Location = new System.Drawing.Point(6, 378);
      // 
      // changeSerialNumberButton
      // 
      this.changeSerialNumberButton.Location = new System.Drawing.Point(2, 301);
      this.changeSerialNumberButton.TabIndex = 5;
      // 
      // pulsingButton
      // 
      this.pulsingButton.MouseHover += new System.EventHandler(this.pulsingButton_MouseHover);
      // 
      // diodesButton
      // 
      this.diodesButton.MouseHover += new System.EventHandler(this.diodesButton_MouseHover);
      // 
      // shiftUpButton
      // 
      this.shiftUpButton.MouseHover += new System.EventHandler(this.shiftUpButton_MouseHover);
      // 
      // shiftSpecificButton
      // 
      this.shiftSpecificButton.MouseHover += new System.EventHandler(this.shiftSpecificButton_MouseHover);
      // 
      // shiftDownButton
      // 
      this.shiftDownButton.MouseHover += new System.EventHandler(this.shiftDownButton_MouseHover);
      // 
      // crystalListView
      // 
      this.crystalListView.MouseHover += new System.EventHandler(this.crystalListView_MouseHover);
      // 
      // connectionButton
      // 
      this.connectionButton.MouseHover += new System.EventHandler(this.connectionButton_MouseHover);
      // 
      // connectionText1
      // 
      this.connectionText1.Location = new System.Drawing.Point(43, 19);
      this.connectionText1.Size = new System.Drawing.Size(206, 13);
      this.connectionText1.Text = EncodedStringTable.LookupString(36737);
      // 
      // shutterButton
      // 
      this.shutterButton.Location = new System.Drawing.Point(-78, 19);
      this.shutterButton.Size = new System.Drawing.Size(10, 10);
      this.shutterButton.Visible = false;
      this.shutterButton.Click += new System.EventHandler(this.shutterButton_Click);
      // 
      // faultsText
      // 
      this.faultsText.Size = new System.Drawing.Size(221, 93);
      // 
      // epromToolButton
      // 
      this.epromToolButton.TabIndex = 12;
      // 
      // webPageButton
      // 
      this.webPageButton.Text = EncodedStringTable.LookupString(36778);
      // 
      // externalPowerText
      // 
      this.externalPowerText.MouseHover += new System.EventHandler(this.externalPowerText_MouseHover);
      // 
      // blogButton
      // 
      this.blogButton.TabIndex = 9;
      // 
      // softwareUpgradeButton
      // 
      this.softwareUpgradeButton.Location = new System.Drawing.Point(2, 245);
      this.softwareUpgradeButton.TabIndex = 4;
      // 
      // wrikeButton
      // 
      this.wrikeButton.Location = new System.Drawing.Point(192, 301);
      this.wrikeButton.TabIndex = 11;
      // 
      // heartBeatPictureBox
      // 
      this.heartBeatPictureBox.MouseHover += new System.EventHandler(this.heartBeatPictureBox_MouseHover);
      // 
      // chillerGroupBox
      // 
      this.chillerGroupBox.Controls.Add(this.chillerTempGraphButton);
      this.chillerGroupBox.Controls.Add(this.chillerStatusLabel);
      this.chillerGroupBox.Controls.Add(this.chillerTempStatText);
      this.chillerGroupBox.Controls.Add(this.chillerTempStaLed);
      this.chillerGroupBox.Location = new System.Drawing.Point(4, 6);
      this.chillerGroupBox.Name = EncodedStringTable.LookupString(36800);
      this.chillerGroupBox.Size = new System.Drawing.Size(343, 56);
      this.chillerGroupBox.TabIndex = 5;
      this.chillerGroupBox.TabStop = false;
      this.chillerGroupBox.Text = EncodedStringTable.LookupString(36827);
      // 
      // chillerTempGraphButton
      // 
      this.chillerTempGraphButton.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStringTable.LookupString(36845))));
      this.chillerTempGraphButton.Location = new System.Drawing.Point(220, 14);
      this.chillerTempGraphButton.Name = EncodedStringTable.LookupString(36614);
      this.chillerTempGraphButton.Size = new System.Drawing.Size(46, 36);
      this.chillerTempGraphButton.TabIndex = 3;
      this.chillerTempGraphButton.UseVisualStyleBackColor = true;
      this.chillerTempGraphButton.Click += new System.EventHandler(this.bodTempGraphButton_Click);
      // 
      // chillerStatusLabel
      // 
      this.chillerStatusLabel.AutoSize = true;
      this.chillerStatusLabel.Location = new System.Drawing.Point(45, 28);
      this.chillerStatusLabel.Name = EncodedStringTable.LookupString(36637);
      this.chillerStatusLabel.Size = new System.Drawing.Size(37, 13);
      this.chillerStatusLabel.TabIndex = 2;
      this.chillerStatusLabel.Text = EncodedStringTable.LookupString(36645);
      // 
      // chillerTempStatText
      // 
      this.chillerTempStatText.AutoSize = true;
      this.chillerTempStatText.Location = new System.Drawing.Point(98, 28);
      this.chillerTempStatText.Name = EncodedStringTable.LookupString(36651);
      this.chillerTempStatText.Size = new System.Drawing.Size(34, 13);
      this.chillerTempStatText.TabIndex = 1;
      this.chillerTempStatText.Text = EncodedStringTable.LookupString(36668);
      // 
      // chillerTempStaLed
      // 
      this.chillerTempStaLed.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStringTable.LookupString(36675))));
      this.chillerTempStaLed.Location = new System.Drawing.Point(8, 20);
      this.chillerTempStaLed.Name = EncodedStringTable.LookupString(36699);
      this.chillerTempStaLed.Size = new System.Drawing.Size(30, 30);
      this.chillerTempStaLed.State = Led.LedState.Off;
      this.chillerTempStaLed.TabIndex = 0;
      this.chillerTempStaLed.TabStop = false;
      // 
      // serviceValueUpDown
      // 
      this.serviceValueUpDown.DecimalPlaces = 1;
      this.serviceValueUpDown.Location = new System.Drawing.Point(231, 198);
      this.serviceValueUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.serviceValueUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.serviceValueUpDown.Name = EncodedStringTable.LookupString(36717);
      this.serviceValueUpDown.Size = new System.Drawing.Size(100, 20);
      this.serviceValueUpDown.TabIndex = 22;
      this.serviceValueUpDown.ThousandsSeparator = true;
      this.serviceValueUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // rfNormUpDown
      // 
      this.rfNormUpDown.DecimalPlaces = 1;
      this.rfNormUpDown.Location = new System.Drawing.Point(231, 172);
      this.rfNormUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.rfNormUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.rfNormUpDown.Name = EncodedStringTable.LookupString(36729);
      this.rfNormUpDown.Size = new System.Drawing.Size(100, 20);
      this.rfNormUpDown.TabIndex = 21;
      this.rfNormUpDown.ThousandsSeparator = true;
      this.rfNormUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // serviceValueUnitLabel
      // 
      this.serviceValueUnitLabel.AutoSize = true;
      this.serviceValueUnitLabel.Location = new System.Drawing.Point(141, 200);
      this.serviceValueUnitLabel.Name = EncodedStringTable.LookupString(36484);
      this.serviceValueUnitLabel.Size = new System.Drawing.Size(47, 13);
      this.serviceValueUnitLabel.TabIndex = 20;
      this.serviceValueUnitLabel.Text = EncodedStringTable.LookupString(36497);
      // 
      // serviceValueLabel
      // 
      this.serviceValueLabel.AutoSize = true;
      this.serviceValueLabel.Location = new System.Drawing.Point(11, 200);
      this.serviceValueLabel.Name = EncodedStringTable.LookupString(36505);
      this.serviceValueLabel.Size = new System.Drawing.Size(61, 13);
      this.serviceValueLabel.TabIndex = 19;
      this.serviceValueLabel.Text = EncodedStringTable.LookupString(36519);
      // 
      // rfNormUnitLabel
      // 
      this.rfNormUnitLabel.AutoSize = true;
      this.rfNormUnitLabel.Location = new System.Drawing.Point(141, 174);
      this.rfNormUnitLabel.Name = EncodedStringTable.LookupString(36531);
      this.rfNormUnitLabel.Size = new System.Drawing.Size(60, 13);
      this.rfNormUnitLabel.TabIndex = 18;
      this.rfNormUnitLabel.Text = EncodedStringTable.LookupString(36543);
      // 
      // rfNormLabel
      // 
      this.rfNormLabel.AutoSize = true;
      this.rfNormLabel.Location = new System.Drawing.Point(11, 174);
      this.rfNormLabel.Name = EncodedStringTable.LookupString(36550);
      this.rfNormLabel.Size = new System.Drawing.Size(66, 13);
      this.rfNormLabel.TabIndex = 17;
      this.rfNormLabel.Text = EncodedStringTable.LookupString(36566);
      // 
      // auxModuleGroupBox
      // 
      this.auxModuleGroupBox.Controls.Add(this.auxModuleText3);
      this.auxModuleGroupBox.Controls.Add(this.auxModuleText2);
      this.auxModuleGroupBox.Controls.Add(this.auxModuleText1);
      this.auxModuleGroupBox.Controls.Add(this.auxModuleGraphButton);
      this.auxModuleGroupBox.Controls.Add(this.auxModuleSetUpDown);
      this.auxModuleGroupBox.Controls.Add(this.auxModuleSetLabel);
      this.auxModuleGroupBox.Controls.Add(this.auxModuleStatusLabel);
      this.auxModuleGroupBox.Controls.Add(this.auxModuleLed);
      this.auxModuleGroupBox.Location = new System.Drawing.Point(6, 316);
      this.auxModuleGroupBox.Name = EncodedStringTable.LookupString(36578);
      this.auxModuleGroupBox.Size = new System.Drawing.Size(341, 56);
      this.auxModuleGroupBox.TabIndex = 6;
      this.auxModuleGroupBox.TabStop = false;
      this.auxModuleGroupBox.Text = EncodedStringTable.LookupString(36597);
      // 
      // auxModuleText3
      // 
      this.auxModuleText3.AutoSize = true;
      this.auxModuleText3.Location = new System.Drawing.Point(153, 19);
      this.auxModuleText3.Name = EncodedStringTable.LookupString(36362);
      this.auxModuleText3.Size = new System.Drawing.Size(41, 13);
      this.auxModuleText3.TabIndex = 7;
      this.auxModuleText3.Text = EncodedStringTable.LookupString(36372);
      // 
      // auxModuleText2
      // 
      this.auxModuleText2.AutoSize = true;
      this.auxModuleText2.Location = new System.Drawing.Point(153, 36);
      this.auxModuleText2.Name = EncodedStringTable.LookupString(36380);
      this.auxModuleText2.Size = new System.Drawing.Size(41, 13);
      this.auxModuleText2.TabIndex = 6;
      this.auxModuleText2.Text = EncodedStringTable.LookupString(36390);
      // 
      // auxModuleText1
      // 
      this.auxModuleText1.AutoSize = true;
      this.auxModuleText1.Location = new System.Drawing.Point(87, 19);
      this.auxModuleText1.Name = EncodedStringTable.LookupString(36398);
      this.auxModuleText1.Size = new System.Drawing.Size(41, 13);
      this.auxModuleText1.TabIndex = 5;
      this.auxModuleText1.Text = EncodedStringTable.LookupString(36408);
      // 
      // auxModuleGraphButton
      // 
      this.auxModuleGraphButton.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStringTable.LookupString(36416))));
      this.auxModuleGraphButton.Location = new System.Drawing.Point(220, 14);
      this.auxModuleGraphButton.Name = EncodedStringTable.LookupString(36438);
      this.auxModuleGraphButton.Size = new System.Drawing.Size(46, 36);
      this.auxModuleGraphButton.TabIndex = 4;
      this.auxModuleGraphButton.UseVisualStyleBackColor = true;
      this.auxModuleGraphButton.Click += new System.EventHandler(this.auxModuleGraphButton_Click);
      // 
      // auxModuleSetUpDown
      // 
      this.auxModuleSetUpDown.DecimalPlaces = 2;
      this.auxModuleSetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
      this.auxModuleSetUpDown.Location = new System.Drawing.Point(87, 33);
      this.auxModuleSetUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
      this.auxModuleSetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.auxModuleSetUpDown.Name = EncodedStringTable.LookupString(36454);
      this.auxModuleSetUpDown.Size = new System.Drawing.Size(59, 20);
      this.auxModuleSetUpDown.TabIndex = 3;
      this.auxModuleSetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // auxModuleSetLabel
      // 
      this.auxModuleSetLabel.AutoSize = true;
      this.auxModuleSetLabel.Location = new System.Drawing.Point(43, 36);
      this.auxModuleSetLabel.Name = EncodedStringTable.LookupString(36468);
      this.auxModuleSetLabel.Size = new System.Drawing.Size(23, 13);
      this.auxModuleSetLabel.TabIndex = 2;
      this.auxModuleSetLabel.Text = EncodedStringTable.LookupString(36478);
      // 
      // auxModuleStatusLabel
      // 
      this.auxModuleStatusLabel.AutoSize = true;
      this.auxModuleStatusLabel.Location = new System.Drawing.Point(43, 19);
      this.auxModuleStatusLabel.Name = EncodedStringTable.LookupString(35202);
      this.auxModuleStatusLabel.Size = new System.Drawing.Size(37, 13);
      this.auxModuleStatusLabel.TabIndex = 1;
      this.auxModuleStatusLabel.Text = EncodedStringTable.LookupString(36645);
      // 
      // auxModuleLed
      // 
      this.auxModuleLed.Image = ((System.Drawing.Image)(resources.GetObject(EncodedStringTable.LookupString(35210))));
      this.auxModuleLed.Location = new System.Drawing.Point(6, 17);
      this.auxModuleLed.Name = EncodedStringTable.LookupString(35224);
      this.auxModuleLed.Size = new System.Drawing.Size(30, 30);
      this.auxModuleLed.State = Led.LedState.Off;
      this.auxModuleLed.TabIndex = 0;
      this.auxModuleLed.TabStop = false;
      this.auxModuleLed.Click += new System.EventHandler(this.auxModuleLed_Click);
      // 
      // ndepUpDown
      // 
      this.ndepUpDown.DecimalPlaces = 1;
      this.ndepUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.ndepUpDown.Location = new System.Drawing.Point(231, 127);
      this.ndepUpDown.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
      this.ndepUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ndepUpDown.Name = EncodedStringTable.LookupString(35232);
      this.ndepUpDown.Size = new System.Drawing.Size(100, 20);
      this.ndepUpDown.TabIndex = 4;
      this.ndepUpDown.ThousandsSeparator = true;
      this.ndepUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // ndepUnitLabel
      // 
      this.ndepUnitLabel.AutoSize = true;
      this.ndepUnitLabel.Location = new System.Drawing.Point(141, 129);
      this.ndepUnitLabel.Name = EncodedStringTable.LookupString(35245);
      this.ndepUnitLabel.Size = new System.Drawing.Size(40, 13);
      this.ndepUnitLabel.TabIndex = 10;
      this.ndepUnitLabel.Text = EncodedStringTable.LookupString(35254);
      // 
      // ndepLabel
      // 
      this.ndepLabel.AutoSize = true;
      this.ndepLabel.Location = new System.Drawing.Point(11, 129);
      this.ndepLabel.Name = EncodedStringTable.LookupString(35263);
      this.ndepLabel.Size = new System.Drawing.Size(73, 13);
      this.ndepLabel.TabIndex = 9;
      this.ndepLabel.Text = EncodedStringTable.LookupString(35272);
      // 
      // spareLabel
      // 
      this.spareLabel.AutoSize = true;
      this.spareLabel.Location = new System.Drawing.Point(20, 20);
      this.spareLabel.Name = EncodedStringTable.LookupString(36372);
      this.spareLabel.Size = new System.Drawing.Size(41, 13);
      this.spareLabel.TabIndex = 12;
      this.spareLabel.Text = EncodedStringTable.LookupString(36372);
      // 
      // ipofModeComboBox
      // 
      this.ipofModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ipofModeComboBox.FormattingEnabled = true;
      this.ipofModeComboBox.Items.AddRange(new object[] {
            EncodedStringTable.LookupString(35286),
            EncodedStringTable.LookupString(35290)});
      this.ipofModeComboBox.Location = new System.Drawing.Point(231, 100);
      this.ipofModeComboBox.Name = EncodedStringTable.LookupString(35297);
      this.ipofModeComboBox.Size = new System.Drawing.Size(100, 21);
      this.ipofModeComboBox.TabIndex = 3;
      this.ipofModeComboBox.SelectedIndexChanged += new System.EventHandler(this.ipofModeComboBox_SelectedIndexChanged);
      // 
      // ipofModeLabel
      // 
      this.ipofModeLabel.AutoSize = true;
      this.ipofModeLabel.Location = new System.Drawing.Point(11, 103);
      this.ipofModeLabel.Name = EncodedStringTable.LookupString(35315);
      this.ipofModeLabel.Size = new System.Drawing.Size(67, 13);
      this.ipofModeLabel.TabIndex = 9;
      this.ipofModeLabel.Text = EncodedStringTable.LookupString(35075);
      // 
      // ipofModeUnitLabel
      // 
      this.ipofModeUnitLabel.AutoSize = true;
      this.ipofModeUnitLabel.Location = new System.Drawing.Point(141, 103);
      this.ipofModeUnitLabel.Name = EncodedStringTable.LookupString(35089);
      this.ipofModeUnitLabel.Size = new System.Drawing.Size(23, 13);
      this.ipofModeUnitLabel.TabIndex = 10;
      this.ipofModeUnitLabel.Text = EncodedStringTable.LookupString(35105);
      // 
      // externalModeUpDown
      // 
      this.externalModeUpDown.DecimalPlaces = 1;
      this.externalModeUpDown.Location = new System.Drawing.Point(231, 224);
      this.externalModeUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.externalModeUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.externalModeUpDown.Name = EncodedStringTable.LookupString(35108);
      this.externalModeUpDown.Size = new System.Drawing.Size(100, 20);
      this.externalModeUpDown.TabIndex = 22;
      this.externalModeUpDown.ThousandsSeparator = true;
      this.externalModeUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // externalModeUnitLabel
      // 
      this.externalModeUnitLabel.AutoSize = true;
      this.externalModeUnitLabel.Location = new System.Drawing.Point(141, 226);
      this.externalModeUnitLabel.Name = EncodedStringTable.LookupString(35122);
      this.externalModeUnitLabel.Size = new System.Drawing.Size(67, 13);
      this.externalModeUnitLabel.TabIndex = 20;
      this.externalModeUnitLabel.Text = EncodedStringTable.LookupString(35131);
      // 
      // externalModeLabel
      // 
      this.externalModeLabel.AutoSize = true;
      this.externalModeLabel.Location = new System.Drawing.Point(11, 226);
      this.externalModeLabel.Name = EncodedStringTable.LookupString(35140);
      this.externalModeLabel.Size = new System.Drawing.Size(78, 13);
      this.externalModeLabel.TabIndex = 19;
      this.externalModeLabel.Text = EncodedStringTable.LookupString(35149);
      // 
      // RenriRelForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(398, 513);
      this.Name = EncodedStringTable.LookupString(35162);
      this.Text = EncodedStringTable.LookupString(35951);
      this.Load += new System.EventHandler(this.OnFormLoad);
      this.Shown += new System.EventHandler(this.OnFormShown);
      this.Controls.SetChildIndex(this.tileFormsButton, 0);
      this.Controls.SetChildIndex(this.tabControl, 0);
      this.Controls.SetChildIndex(this.settingsButton, 0);
      this.Controls.SetChildIndex(this.scriptButton, 0);
      this.Controls.SetChildIndex(this.lockoutButton, 0);
      this.Controls.SetChildIndex(this.excelExportButton, 0);
      this.Controls.SetChildIndex(this.commandPromptButton, 0);
      this.Controls.SetChildIndex(this.graphButton, 0);
      this.tabControl.ResumeLayout(false);
      this.temperatureTabPage.ResumeLayout(false);
      this.triggeringTabPage.ResumeLayout(false);
      this.crystalTabPage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.currentPercentUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.processorLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.diode1CurrentPercentUpDown)).EndInit();
      this.triggerServiceGroupBox.ResumeLayout(false);
      this.triggerServiceGroupBox.PerformLayout();
      this.groupBox29.ResumeLayout(false);
      this.groupBox29.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tepioffmaxUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tepirdmaxUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tepirdUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bpUpDown)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.diodesGroupBox.ResumeLayout(false);
      this.diodesGroupBox.PerformLayout();
      this.groupBox18.ResumeLayout(false);
      this.groupBox18.PerformLayout();
      this.groupBox8.ResumeLayout(false);
      this.groupBox8.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.systemFaultsGroup.ResumeLayout(false);
      this.systemFaultsGroup.PerformLayout();
      this.laserOutputGroup.ResumeLayout(false);
      this.laserOutputGroup.PerformLayout();
      this.triggerCustomerGroupBox.ResumeLayout(false);
      this.triggerCustomerGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tepioffUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thtUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rfatUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pepUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtoUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thmtUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rtoUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rsUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tomaxUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tominUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rlUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pddtUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pditUpDown)).EndInit();
      this.baseplateTemperatureGroupBox.ResumeLayout(false);
      this.baseplateTemperatureGroupBox.PerformLayout();
      this.thgFhgGroupBox.ResumeLayout(false);
      this.thgFhgGroupBox.PerformLayout();
      this.shgTempGroupBox.ResumeLayout(false);
      this.shgTempGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.thgFhgSetUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thgFhgLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.baseplateTempLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repRateUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.connectionLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.shutterLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.faultsLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.heartBeatPictureBox)).EndInit();
      this.chillerGroupBox.ResumeLayout(false);
      this.chillerGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chillerTempStaLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.serviceValueUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rfNormUpDown)).EndInit();
      this.auxModuleGroupBox.ResumeLayout(false);
      this.auxModuleGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.auxModuleSetUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.auxModuleLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ndepUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.externalModeUpDown)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
