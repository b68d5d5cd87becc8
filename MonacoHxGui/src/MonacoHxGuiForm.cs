/*
 * Shows live readings from a connected unit, reported through a shared data logger. It extends a
 * base GUI form with four temperature channels, two diode current groups, photodiodes 5 and 6, and
 * extra photodiode 3 controls. The constructor builds the controls, configures the up-down editors
 * and subscribes three logger handlers, which FormClosing later detaches. Logger callbacks can
 * arrive on another thread, so each one re-enters itself on the UI thread through Invoke.
 * OnNewData walks each list and matches every entry's name against resource strings, stores the
 * value in a field and updates the labels, LEDs and graph buttons. A reset flag shared by
 * ConnectionHandler, ClearForm and OnNewData makes the next list repaint every field; access-level
 * changes show or hide groups and lock editing, and the graph buttons open time-graph windows for
 * the matching params.
 */
using CommsLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseGui;
using DraveLia;
using MonacoGui;

namespace MonacoHxGui
{
  public class MonacoHxGuiForm : MonacoBaseGuiForm 
  {
    /// <summary>
    /// Latest diode A readings from the logger. Only the actual value is shown as label text; the
    /// limit and set-point values are written into their up-down controls.
    /// </summary>
    private double diodeAActual;
    private double diodeAAux;
    private double diodeALimit;
    private double diodeASetpoint;
    /// <summary>
    /// Diode B fields mirror the diode A set and are filled by their own entries in OnNewData.
    /// </summary>
    private double diodeBActual;
    private double diodeBAux;
    private double diodeBLimit;
    private double diodeBSetpoint;
    /// <summary>
    /// Set only from the diodes-on entry. It decides whether both diode LEDs show green or gray.
    /// </summary>
    private bool diodesOn;
    /// <summary>
    /// Photodiode 5 voltage is tested against photodiode5Threshold after every list. Photodiode 6
    /// voltage is tested against a fixed 0.1 as soon as its entry arrives.
    /// </summary>
    private double photodiode5Voltage;
    private double photodiode6Voltage;
    /// <summary>
    /// Holds the last photodiode 3 threshold received, which is then pushed into
    /// photodiode3ThresholdUpDown. Nothing else in this form reads it.
    /// </summary>
    private double photodiode3Threshold;
    /// <summary>
    /// Temperature readings start at 0 and return to 0 in ClearForm. Each one is compared with its
    /// channel's min and max limit fields whenever the reading or either limit arrives.
    /// </summary>
    private double temp1Value;
    private double temp2Value;
    private double temp3Value;
    private double temp4Value;
    /// <summary>
    /// The three handler fields are set in the constructor and nulled in FormClosing. OnNewData
    /// checks newDataEventHandler, and AccessLevelChange checks dataLoggerConnectionDelegate, to
    /// decide whether a cross-thread call is still marshalled.
    /// </summary>
    private DataLogger.ConnectionDelegate dataLoggerConnectionDelegate = null;
    private DataLogger.NewDataDelegate newDataEventHandler = null;
    private DataLogger.AccessLevelChangeDelegate accessLevelChangeHandler = null;
    /// <summary>
    /// Designer component container, disposed in Dispose when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private GroupBox diodeAGroupBox;
    /// <summary>
    /// Configured in the constructor and filled from logger entries. AccessLevelChange makes it
    /// read-only below access level 4 or during local-file replay.
    /// </summary>
    private GuiUpDownControl diodeASetpointUpDown;
    private Label diodeASetpointCaptionLabel;
    private GuiUpDownControl diodeALimitUpDown;
    private Label diodeAActualCaptionLabel;
    private Label diodeALimitCaptionLabel;
    private Label diodeAActualLabel;
    private Button diodeAGraphButton;
    /// <summary>
    /// LED states used by this form are Off after a clear, Green or Red for in-range tests, and
    /// Green or Gray for on/off style readings.
    /// </summary>
    private Led diodeALed;
    private GroupBox spareGroupBox;
    private GroupBox diodeBGroupBox;
    private GuiUpDownControl diodeBSetpointUpDown;
    private Label diodeBSetpointCaptionLabel;
    private GuiUpDownControl diodeBLimitUpDown;
    private Label diodeBActualCaptionLabel;
    private Label diodeBLimitCaptionLabel;
    private Label diodeBActualLabel;
    private Button diodeBGraphButton;
    private Led diodeBLed;
    private GroupBox photodiode5GroupBox;
    /// <summary>
    /// The photodiode 5 and 6 controls and the pd3 LEDs are protected, so derived forms can reach
    /// them.
    /// </summary>
    protected Button photodiode5Button;
    protected Label label95;
    protected Label photodiode5VoltageLabel;
    protected Led photodiode5Led;
    protected GuiUpDownControl photodiode5ThresholdUpDown;
    protected Label label97;
    private GroupBox photodiode6GroupBox;
    protected Button photodiode6Button;
    protected Label label98;
    protected Label photodiode6VoltageLabel;
    protected Led photodiode6Led;
    /// <summary>
    /// Added in InitializeComponent to the base class's photodiode 3 group box, not to a group box
    /// owned by this form.
    /// </summary>
    protected GuiUpDownControl photodiode3ThresholdUpDown;
    protected Label label96;
    /// <summary>
    /// The three pd3 LEDs go into the base class's safety enable, signal and latch group boxes. The
    /// enable LED also handles clicks.
    /// </summary>
    protected Led pd3EnableLed;
    protected Label label13;
    protected Led pd3LatchLed;
    protected Led pd3ConditionLed;
    /// <summary>
    /// Each temperature group holds a reading label, min and max labels, an LED and a graph button.
    /// AccessLevelChange controls the group's visibility.
    /// </summary>
    private GroupBox temp1GroupBox;
    private Led temp1Led;
    private Label temp1MinCaptionLabel;
    private Label temp1MaxCaptionLabel;
    private Label temp1Label;
    private Label temp1CaptionLabel;
    private Label temp1MinLabel;
    private Label temp1MaxLabel;
    private Button temp1GraphButton;
    private GroupBox temp2GroupBox;
    private Button temp2GraphButton;
    private Label temp2MinLabel;
    private Label temp2MaxLabel;
    private Label temp2MinCaptionLabel;
    private Label temp2MaxCaptionLabel;
    private Label temp2Label;
    private Label temp2CaptionLabel;
    private Led temp2Led;
    private GroupBox temp4GroupBox;
    private Button temp4GraphButton;
    private Label temp4MinLabel;
    private Label temp4MaxLabel;
    private Label temp4MinCaptionLabel;
    private Label temp4MaxCaptionLabel;
    private Label temp4Label;
    private Label temp4CaptionLabel;
    private Led temp4Led;
    private GroupBox temp3GroupBox;
    private Button temp3GraphButton;
    private Label temp3MinLabel;
    private Label temp3MaxLabel;
    private Label temp3MinCaptionLabel;
    private Label temp3MaxCaptionLabel;
    private Label temp3Label;
    private Label temp3CaptionLabel;
    private Led temp3Led;

    /// <summary>
    /// Creates the form with no parent GUI form and then attaches it to the given MDI container.
    /// </summary>
    public MonacoHxGuiForm(Form mdiParent)
      : this((BaseGuiForm)null)
    {
      // Runs after the chained constructor has finished, so controls and logger handlers already
      // exist when the form joins the MDI container.
      this.MdiParent = mdiParent;
    }

    /// <summary>
    /// Leaves MdiParent unset, so the form has no MDI container unless the caller assigns one.
    /// </summary>
    public MonacoHxGuiForm()
      : this((BaseGuiForm)null)
    {
    }

    /// <summary>
    /// The default threshold applies until the logger sends one, so the photodiode 5 LED is already
    /// meaningful on the first list.
    /// </summary>
    private double photodiode5Threshold = 5.0;
    /// <summary>
    /// The wide default limits make any temperature in range until real limits arrive. ClearForm
    /// restores these same values.
    /// </summary>
    private double temp1MinLimit = -1000;
    /// <summary>
    /// Each min and max limit arrives as a separate entry. A channel can therefore run with one
    /// real limit and one default, for example min 10 from the logger and max still 1000.
    /// </summary>
    private double temp1MaxLimit = 1000;
    private double temp2MinLimit = -1000;
    private double temp2MaxLimit = 1000;
    private double temp3MinLimit = -1000;
    private double temp3MaxLimit = 1000;
    private double temp4MinLimit = -1000;
    private double temp4MaxLimit = 1000;
    /// <summary>
    /// Starts true so the very first list after construction is applied in full.
    /// </summary>
    private bool openAllCheckboxCheckedChangedHandlers = true;

    /// <summary>
    /// InitializeComponent works on base-class controls such as the tab pages and base group boxes,
    /// so it runs here after the base constructor.
    /// </summary>
    public MonacoHxGuiForm(BaseGuiForm parentGuiForm)
      : base(parentGuiForm)
    {
      // The controls must exist before the up-down controls are configured and the handlers are
      // attached.
      this.InitializeComponent();
      // Adds one more entry to the target-state combo. GetTargetState later compares the combo
      // text against resource strings to map the selection to a state number.
      this.targetStateComboBox.Items.Add((object)ResourceLookup.GetString(13124));
      this.modelockWindowToolButton.Text = ResourceLookup.GetString(13129);
      // Sets a base-class field that the base form reads; this form only assigns it.
      this.jenkinsReleaseNotesPrefix = ResourceLookup.GetString(13147);
      // Set-point and threshold up-downs get two strings, and the limit up-downs get three. Each
      // call passes this form as the owning GUI form.
      this.diodeASetpointUpDown.Configure(ResourceLookup.GetString(13154), ResourceLookup.GetString(13179), (BaseGuiForm)this);
      this.diodeALimitUpDown.Configure(ResourceLookup.GetString(13181), ResourceLookup.GetString(13196), ResourceLookup.GetString(13207), (BaseGuiForm)this);
      this.diodeBSetpointUpDown.Configure(ResourceLookup.GetString(13209), ResourceLookup.GetString(13234), (BaseGuiForm)this);
      this.diodeBLimitUpDown.Configure(ResourceLookup.GetString(13236), ResourceLookup.GetString(13259), ResourceLookup.GetString(13262), (BaseGuiForm)this);
      this.photodiode3ThresholdUpDown.Configure(ResourceLookup.GetString(13264), ResourceLookup.GetString(13281), (BaseGuiForm)this);
      this.photodiode5ThresholdUpDown.Configure(ResourceLookup.GetString(13290), ResourceLookup.GetString(13307), (BaseGuiForm)this);
      // The delegate is built once and stored, not created inline, so FormClosing can remove the
      // same instance.
      this.dataLoggerConnectionDelegate = new DataLogger.ConnectionDelegate(this.ConnectionHandler);
      // Each handler is kept in a field so closing can detach the same delegate instance.
      this.dataLogger.connectionEvent += this.dataLoggerConnectionDelegate;
      this.newDataEventHandler = new DataLogger.NewDataDelegate(this.OnNewData);
      this.dataLogger.newDataEvent += this.newDataEventHandler;
      this.accessLevelChangeHandler = new DataLogger.AccessLevelChangeDelegate(this.AccessLevelChange);
      // This event is static on DataLogger, unlike the two above, so it outlives the form unless
      // it is removed in FormClosing.
      DataLogger.accessLevelChangeEvent += this.accessLevelChangeHandler;
    }

    /// <summary>
    /// Overrides the base factory, so a window opened from the base UI is this form type rather
    /// than the base type.
    /// </summary>
    protected override BaseGuiForm CreateNewGuiWindow()
    {
      // A new window takes this form as its parent GUI form, so it shares this form's logger and
      // context.
      return (BaseGuiForm)new MonacoHxGuiForm((BaseGuiForm)this);
    }

    /// <summary>
    /// Clears on load so every field starts blank until the first list arrives.
    /// </summary>
    private void MonacoHxGuiForm_Load(object sender, EventArgs e)
    {
      this.ClearForm();
      // The combo text is set after ClearForm has run.
      this.targetStateComboBox.Text = ResourceLookup.GetString(13308);
    }

    /// <summary>
    /// Receives logger connect and disconnect notices. On connect it retitles the window with the
    /// unit's serial number and picks a default branch. On disconnect it restores the disconnected
    /// title, drops the branch and blanks the form.
    /// </summary>
    private void ConnectionHandler(bool isConnected, string portName, int baudRate)
    {
      // Returns early so an event raised during or after disposal does not Invoke on a dead
      // handle.
      if (this.IsDisposed)
        return;
      // Logger events can come from another thread. This re-enters itself on the UI thread through
      // a blocking Invoke before any control is touched.
      if (this.InvokeRequired)
      {
        DataLogger.ConnectionDelegate connectionDelegate = new DataLogger.ConnectionDelegate(this.ConnectionHandler);
        // Invoke blocks the logger thread until the UI thread has run the handler. The boxed
        // arguments must follow the delegate's parameter order.
        this.Invoke((Delegate)connectionDelegate, new object[3]{ (object) isConnected, (object) portName, (object) baudRate });
        return;
      }
      if (isConnected)
      {
        // Setting the flag makes the first list after a connect repaint every field, including
        // ones that have not changed.
        this.openAllCheckboxCheckedChangedHandlers = true;
        // The window title is a resource prefix followed by the serial number the logger reports
        // for the connected unit.
        this.Text = ResourceLookup.GetString(12801) + this.dataLogger.serialNumber;
        // Only a matching product description sets the branch; any other unit clears it, so a
        // value left over from an earlier connection never carries over.
        if (this.dataLogger.productDescription.Contains(ResourceLookup.GetString(12827)))
          this.jenkinsDefaultBranch = ResourceLookup.GetString(12831);
        else
          this.jenkinsDefaultBranch = (string) null;
        return;
      }
      this.Text = ResourceLookup.GetString(12841);
      this.jenkinsDefaultBranch = (string) null;
      // A disconnect blanks the form so readings from the lost unit are not shown as current.
      this.ClearForm();
    }

    /// <summary>
    /// Declared with new rather than override, so a call made through a base-class reference runs
    /// only base.ClearForm. Load and the disconnect path in this form call this version.
    /// </summary>
    protected new void ClearForm()
    {
      // Set before blanking so the next list repopulates everything, even entries older than its
      // stamp.
      this.openAllCheckboxCheckedChangedHandlers = true;
      // The base class clears its own controls first, then this form resets its temperature, diode
      // and photodiode state.
      base.ClearForm();
      // Resetting the reading to 0 matters when a limit arrives before the next reading. With a
      // min limit of 10, the reading 0 fails the test and the LED shows red until a real reading
      // comes.
      this.temp1Value = 0.0;
      this.temp1MinLimit = -1000;
      this.temp1MaxLimit = 1000;
      // The LED stays Off and the graph button stays disabled until OnNewData applies a fresh
      // reading for this channel.
      this.temp1Led.State = Led.LedState.Off;
      this.temp1Label.Text = "";
      this.temp1MaxLabel.Text = "";
      this.temp1MinLabel.Text = "";
      this.temp1GraphButton.Enabled = false;
      this.temp2Value = 0.0;
      this.temp2MinLimit = -1000;
      this.temp2MaxLimit = 1000;
      this.temp2Led.State = Led.LedState.Off;
      this.temp2Label.Text = "";
      this.temp2MaxLabel.Text = "";
      this.temp2MinLabel.Text = "";
      this.temp2GraphButton.Enabled = false;
      this.temp3Value = 0.0;
      this.temp3MinLimit = -1000;
      this.temp3MaxLimit = 1000;
      this.temp3Led.State = Led.LedState.Off;
      this.temp3Label.Text = "";
      this.temp3MaxLabel.Text = "";
      this.temp3MinLabel.Text = "";
      this.temp3GraphButton.Enabled = false;
      this.temp4Value = 0.0;
      this.temp4MinLimit = -1000;
      this.temp4MaxLimit = 1000;
      this.temp4Led.State = Led.LedState.Off;
      this.temp4Label.Text = "";
      this.temp4MaxLabel.Text = "";
      this.temp4MinLabel.Text = "";
      this.temp4GraphButton.Enabled = false;
      // Restored together with the other fields each time the form is cleared.
      this.lmPower = 100f;
      // Stops here when the diode label does not exist yet, so the diode and photodiode controls
      // below are touched only once they have been created.
      if (this.diodeAActualLabel == null)
        return;
      // The diode labels and LEDs are blanked, but the diode fields and the photodiode 5 threshold
      // keep their last values.
      this.diodeAActualLabel.Text = "";
      this.diodeAGraphButton.Enabled = false;
      this.diodeALed.State = Led.LedState.Off;
      this.diodeBActualLabel.Text = "";
      this.diodeBGraphButton.Enabled = false;
      this.diodeBLed.State = Led.LedState.Off;
      this.photodiode5Led.State = Led.LedState.Off;
      this.photodiode5Button.Enabled = false;
      this.photodiode6Led.State = Led.LedState.Off;
      this.photodiode6Button.Enabled = false;
    }

    /// <summary>
    /// Tells the base class whether a firmware upgrade may go ahead, based on one parameter read
    /// from the unit through the serial interface.
    /// </summary>
    protected override bool OkToUpgradeFirmware()
    {
      string param;
      // The firmware upgrade is allowed when the parameter equals either of two accepted values.
      // If GetParam fails, whatever it left in param is still compared against the second value.
      if (this.dataLogger.iSerial.GetParam(ResourceLookup.GetString(12875), out param) && param == ResourceLookup.GetString(12877))
        return true;
      return param == ResourceLookup.GetString(12883);
    }

    /// <summary>
    /// The cancel test matters because another closing handler may set Cancel. The form then stays
    /// open and keeps receiving logger events.
    /// </summary>
    protected override void SytaZoForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Unsubscribes only when no other handler has cancelled the close. The access event is
      // static and would otherwise keep this form alive and receiving calls.
      if (!e.Cancel)
      {
        // Each handler is detached and nulled exactly once; the null checks make a repeated close
        // a no-op.
        if (this.dataLoggerConnectionDelegate != null)
        {
          // Removing the stored instance matters: a newly created delegate for the same method
          // would also match, but the stored one is what was added.
          this.dataLogger.connectionEvent -= this.dataLoggerConnectionDelegate;
          this.dataLoggerConnectionDelegate = (DataLogger.ConnectionDelegate) null;
        }
        if (this.newDataEventHandler != null)
        {
          this.dataLogger.newDataEvent -= this.newDataEventHandler;
          this.newDataEventHandler = (DataLogger.NewDataDelegate) null;
        }
        if (this.accessLevelChangeHandler != null)
        {
          DataLogger.accessLevelChangeEvent -= this.accessLevelChangeHandler;
          this.accessLevelChangeHandler = (DataLogger.AccessLevelChangeDelegate) null;
        }
        // The base closing logic runs only on the non-cancelled path too.
        base.SytaZoForm_FormClosing(sender, e);
      }
    }

    /// <summary>
    /// Applies one list of logged values to the controls on the UI thread. Each entry's name goes
    /// through a fixed chain of comparisons, so the first matching resource name wins and an
    /// unmatched name has no effect.
    /// </summary>
    public void OnNewData(LogDataList paramsList)
    {
      // Same disposal guard as ConnectionHandler, so a list that arrives after the form is gone is
      // dropped before any Invoke.
      if (this.IsDisposed)
        return;
      if (this.InvokeRequired)
      {
        // Once closing has cleared the handler, a late event from another thread is dropped
        // instead of being marshalled onto a closing form.
        if (this.newDataEventHandler != null)
        {
          DataLogger.NewDataDelegate method = new DataLogger.NewDataDelegate(this.OnNewData);
          // The blocking Invoke re-enters this method on the UI thread, where InvokeRequired is
          // false and the list is applied.
          this.Invoke((Delegate)method, new object[1] { (object)paramsList });
        }
        return;
      }
      // A null list is ignored after marshalling, so the counter and the reset flag are left
      // untouched.
      if (paramsList == null)
        return;
      // Stays raised while the list is applied and drops only after the catch, so an exception in
      // one entry still leaves the count balanced.
      ++this.onNewDataRunning;
      // One try covers the whole loop, so a failure in any entry ends processing of the remaining
      // entries in this list.
      try
      {
        // Walks the linked list from First through Next until null. For an empty list the loop
        // body never runs, but the flag reset and the photodiode 5 LED update below still happen.
        for (System.Collections.Generic.LinkedListNode<LogData> node = paramsList.First; node != null; node = node.Next)
        {
          LogData value = node.Value;
          // Applies an entry only if it is valid and has a name, and one of these holds. It is not
          // newer than the list stamp and not prefixed, but it is a real reading rather than an
          // assumed one. Or the logger is replaying a local file. Or this is the first list after
          // a connect or clear, which repaints everything.
          if (value.param != null && ((value.timeStamp >= paramsList.timeStamp || value.param.StartsWith(ResourceLookup.GetString(12896))) && !value.assumedValue || this.dataLogger.connectionMode == DataLogger.ConnectionModes.LocalFile || this.openAllCheckboxCheckedChangedHandlers) && value.dataValid)
          {
            // Every branch below compares with == against a fresh resource lookup, so names match
            // exactly and are case-sensitive.
            string param = value.param;
            if (param == ResourceLookup.GetString(12900))
            {
              this.temp1Value = value.data;
              // Readings use format resource 12577 and limits use 12585, and both get the same
              // suffix resource, so readings and limits can show different precision.
              this.temp1Label.Text = this.temp1Value.ToString(ResourceLookup.GetString(12577)) + ResourceLookup.GetString(12582);
              // The range test is inclusive at both ends. Until the logger sends limits, the
              // defaults of -1000 and 1000 make any reading, for example 25.0, show green.
              this.temp1Led.State = this.temp1Value >= this.temp1MinLimit && this.temp1Value <= this.temp1MaxLimit ? Led.LedState.Green : Led.LedState.Red;
              // Enabled on the first accepted reading and disabled again only by ClearForm.
              this.temp1GraphButton.Enabled = true;
            }
            else if (param == ResourceLookup.GetString(12913))
            {
              // The LED is re-tested when a limit arrives because the value and its limits can
              // come in either order within one list or across lists.
              this.temp1MinLimit = value.data;
              this.temp1MinLabel.Text = this.temp1MinLimit.ToString(ResourceLookup.GetString(12585)) + ResourceLookup.GetString(12582);
              this.temp1Led.State = this.temp1Value >= this.temp1MinLimit && this.temp1Value <= this.temp1MaxLimit ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(12930))
            {
              this.temp1MaxLimit = value.data;
              this.temp1MaxLabel.Text = this.temp1MaxLimit.ToString(ResourceLookup.GetString(12585)) + ResourceLookup.GetString(12582);
              this.temp1Led.State = this.temp1Value >= this.temp1MinLimit && this.temp1Value <= this.temp1MaxLimit ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(12947))
            {
              // Temperature channels 2, 3 and 4 repeat the temperature 1 pattern with their own
              // value, limit, label, LED and graph-button fields.
              this.temp2Value = value.data;
              this.temp2Label.Text = this.temp2Value.ToString(ResourceLookup.GetString(12577)) + ResourceLookup.GetString(12582);
              this.temp2Led.State = this.temp2Value >= this.temp2MinLimit && this.temp2Value <= this.temp2MaxLimit ? Led.LedState.Green : Led.LedState.Red;
              this.temp2GraphButton.Enabled = true;
            }
            else if (param == ResourceLookup.GetString(12944))
            {
              this.temp2MinLimit = value.data;
              this.temp2MinLabel.Text = this.temp2MinLimit.ToString(ResourceLookup.GetString(12585)) + ResourceLookup.GetString(12582);
              this.temp2Led.State = this.temp2Value >= this.temp2MinLimit && this.temp2Value <= this.temp2MaxLimit ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(12954))
            {
              this.temp2MaxLimit = value.data;
              this.temp2MaxLabel.Text = this.temp2MaxLimit.ToString(ResourceLookup.GetString(12585)) + ResourceLookup.GetString(12582);
              this.temp2Led.State = this.temp2Value >= this.temp2MinLimit && this.temp2Value <= this.temp2MaxLimit ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(12956))
            {
              this.temp3Value = value.data;
              this.temp3Label.Text = this.temp3Value.ToString(ResourceLookup.GetString(12577)) + ResourceLookup.GetString(12582);
              this.temp3Led.State = this.temp3Value >= this.temp3MinLimit && this.temp3Value <= this.temp3MaxLimit ? Led.LedState.Green : Led.LedState.Red;
              this.temp3GraphButton.Enabled = true;
            }
            else if (param == ResourceLookup.GetString(12967))
            {
              this.temp3MinLimit = value.data;
              this.temp3MinLabel.Text = this.temp3MinLimit.ToString(ResourceLookup.GetString(12585)) + ResourceLookup.GetString(12582);
              this.temp3Led.State = this.temp3Value >= this.temp3MinLimit && this.temp3Value <= this.temp3MaxLimit ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(12975))
            {
              this.temp3MaxLimit = value.data;
              this.temp3MaxLabel.Text = this.temp3MaxLimit.ToString(ResourceLookup.GetString(12585)) + ResourceLookup.GetString(12582);
              this.temp3Led.State = this.temp3Value >= this.temp3MinLimit && this.temp3Value <= this.temp3MaxLimit ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(12983))
            {
              this.temp4Value = value.data;
              this.temp4Label.Text = this.temp4Value.ToString(ResourceLookup.GetString(12577)) + ResourceLookup.GetString(12582);
              this.temp4Led.State = this.temp4Value >= this.temp4MinLimit && this.temp4Value <= this.temp4MaxLimit ? Led.LedState.Green : Led.LedState.Red;
              this.temp4GraphButton.Enabled = true;
            }
            else if (param == ResourceLookup.GetString(12986))
            {
              this.temp4MinLimit = value.data;
              this.temp4MinLabel.Text = this.temp4MinLimit.ToString(ResourceLookup.GetString(12585)) + ResourceLookup.GetString(12582);
              this.temp4Led.State = this.temp4Value >= this.temp4MinLimit && this.temp4Value <= this.temp4MaxLimit ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(12994))
            {
              this.temp4MaxLimit = value.data;
              this.temp4MaxLabel.Text = this.temp4MaxLimit.ToString(ResourceLookup.GetString(12585)) + ResourceLookup.GetString(12582);
              this.temp4Led.State = this.temp4Value >= this.temp4MinLimit && this.temp4Value <= this.temp4MaxLimit ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(13002))
            {
              // Only an exact 1 counts as on; any other value, including 0.5 or 2, shows both
              // diode LEDs gray.
              this.diodesOn = value.data == 1f;
              if (this.diodesOn)
              {
                this.diodeALed.State = Led.LedState.Green;
                this.diodeBLed.State = Led.LedState.Green;
              }
              else
              {
                this.diodeALed.State = Led.LedState.Gray;
                this.diodeBLed.State = Led.LedState.Gray;
              }
            }
            else if (param == ResourceLookup.GetString(13005))
            {
              // Only the actual current is shown as text, with the diode units suffix. The limit
              // and set-point entries go to the up-downs instead.
              this.diodeAActual = value.data;
              this.diodeAActualLabel.Text = this.diodeAActual.ToString(ResourceLookup.GetString(12577)) + ResourceLookup.GetString(12590);
              this.diodeAGraphButton.Enabled = true;
              // Either diode's reading enables the shared all-currents graph, so it comes on as
              // soon as one diode reports.
              this.diodeAllCurrentGraphButton.Enabled = true;
            }
            else if (param == ResourceLookup.GetString(13008))
            {
              this.diodeALimit = value.data;
              // The double is cast to decimal before it is assigned. The up-down is set up in
              // InitializeComponent with two decimals, a 0.01 step and a maximum of 20, and any
              // exception from this setter is caught below.
              this.diodeALimitUpDown.Value = (decimal) this.diodeALimit;
            }
            else if (param == ResourceLookup.GetString(13018))
            {
              this.diodeASetpoint = value.data;
              // The set-point takes the same path as the limit: it is stored in the field, then
              // written to the editable up-down.
              this.diodeASetpointUpDown.Value = (decimal) this.diodeASetpoint;
            }
            else if (param == ResourceLookup.GetString(13020))
            {
              this.diodeAAux = value.data;
            }
            else if (param == ResourceLookup.GetString(13030))
            {
              // The diode B reading enables its own graph button and the shared all-currents
              // button, just like diode A.
              this.diodeBActual = value.data;
              this.diodeBActualLabel.Text = this.diodeBActual.ToString(ResourceLookup.GetString(12577)) + ResourceLookup.GetString(12590);
              this.diodeBGraphButton.Enabled = true;
              this.diodeAllCurrentGraphButton.Enabled = true;
            }
            else if (param == ResourceLookup.GetString(13033))
            {
              this.diodeBLimit = value.data;
              this.diodeBLimitUpDown.Value = (decimal) this.diodeBLimit;
            }
            else if (param == ResourceLookup.GetString(13043))
            {
              this.diodeBSetpoint = value.data;
              this.diodeBSetpointUpDown.Value = (decimal) this.diodeBSetpoint;
            }
            else if (param == ResourceLookup.GetString(13045))
            {
              this.diodeBAux = value.data;
            }
            else if (param == ResourceLookup.GetString(13055))
            {
              // pd3v and the photodiode 3 label and button belong to the base class; this form
              // fills them from its own entry.
              this.pd3v = value.data;
              this.photodiode3VoltageLabel.Text = this.pd3v.ToString(ResourceLookup.GetString(12588)) + ResourceLookup.GetString(12593);
              // The servo label copies the text just formatted, so both always show the same
              // reading and units.
              this.diode3ServoPhotodiodeLabel.Text = this.photodiode3VoltageLabel.Text;
              this.photodiode3Button.Enabled = true;
              // Enabled by the photodiode 3 reading only; no other photodiode entry here enables
              // the all-photodiodes button.
              this.photodiodeAllButton.Enabled = true;
            }
            else if (param == ResourceLookup.GetString(12546))
            {
              this.photodiode3Threshold = value.data;
              // The photodiode 3 threshold is only shown here. Nothing in this form colours an LED
              // from it.
              this.photodiode3ThresholdUpDown.Value = (decimal) this.photodiode3Threshold;
            }
            else if (param == ResourceLookup.GetString(12555))
            {
              this.photodiode5Voltage = value.data;
              this.photodiode5VoltageLabel.Text = this.photodiode5Voltage.ToString(ResourceLookup.GetString(12599)) + ResourceLookup.GetString(12593);
              // The photodiode 5 LED is not set here. It is recomputed once the whole list has
              // been applied.
              this.photodiode5Button.Enabled = true;
            }
            else if (param == ResourceLookup.GetString(12558))
            {
              this.photodiode5Threshold = value.data;
              // A threshold in this list takes effect in the LED test after the loop, whatever
              // order the threshold and the voltage arrived in.
              this.photodiode5ThresholdUpDown.Value = (decimal) this.photodiode5Threshold;
            }
            else if (param == ResourceLookup.GetString(12567))
            {
              this.photodiode6Voltage = value.data;
              // Photodiodes 5 and 6 share the same format resource, 12599, which differs from the
              // one photodiode 3 uses.
              this.photodiode6VoltageLabel.Text = this.photodiode6Voltage.ToString(ResourceLookup.GetString(12599)) + ResourceLookup.GetString(12593);
              this.photodiode6Button.Enabled = true;
              // Lights green strictly above 0.1, so 0.1 itself shows gray. Unlike photodiode 5
              // there is no user threshold.
              this.photodiode6Led.State = this.photodiode6Voltage > 0.1 ? Led.LedState.Green : Led.LedState.Gray;
            }
            else if (param == ResourceLookup.GetString(12570))
            {
              // Only bit 128 of the truncated integer is tested. For example, 130.0 becomes 130
              // and shows green, and 127.9 becomes 127 and shows red.
              this.pd3EnableLed.State = ((int) value.data & 128) != 0 ? Led.LedState.Green : Led.LedState.Red;
            }
            else if (param == ResourceLookup.GetString(12574))
            {
              // The photodiode 3 LED mirrors this condition LED, so both change together whenever
              // this entry arrives.
              this.pd3ConditionLed.State = ((int) value.data & 128) != 0 ? Led.LedState.Green : Led.LedState.Red;
              // The photodiode 3 LED in the base group box copies the condition LED after the
              // condition LED has been set.
              this.photodiode3Led.State = this.pd3ConditionLed.State;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception stops the rest of this list but is only logged, so the LED update and the
        // flag reset below still run.
        this.dataLogger.DebugText(NotificationDetails.Level.Error, ResourceLookup.GetString(12602) + ex?.ToString());
      }
      // Cleared after every list, so only the first list after a connect or clear takes stale and
      // assumed entries; later lists show only fresh readings.
      this.openAllCheckboxCheckedChangedHandlers = false;
      // Decremented after the flag is cleared. The increment above is matched whether or not the
      // loop threw.
      --this.onNewDataRunning;
      // Recomputed after every list, even one with no photodiode 5 entry, so a threshold or
      // voltage change always shows. The test is inclusive: with the default threshold 5.0, a
      // reading of exactly 5.0 turns it red and 4.99 leaves it green.
      if (this.photodiode5Voltage >= this.photodiode5Threshold)
        this.photodiode5Led.State = Led.LedState.Red;
      else
        this.photodiode5Led.State = Led.LedState.Green;
    }

    /// <summary>
    /// Extends the base latch update with one extra LED. For example, a latch word of 33 has bit 32
    /// set and shows green, and 16 does not and shows red.
    /// </summary>
    protected override void UpdateInterlockLatchLeds(int interlockLatch)
    {
      base.UpdateInterlockLatchLeds(interlockLatch);
      // Only bit 32 of the latch word drives this LED; the base class handles the other bits
      // first.
      this.pd3LatchLed.State = (interlockLatch & 32) != 0 ? Led.LedState.Green : Led.LedState.Red;
    }

    /// <summary>
    /// Reacts to the static logger access-level event by showing or hiding the temperature groups
    /// and making the up-down editors read-only or editable.
    /// </summary>
    private void AccessLevelChange()
    {
      if (this.IsDisposed)
        return;
      if (this.InvokeRequired)
      {
        // Marshals only while the connection handler is still attached; after closing clears it,
        // late changes from other threads are dropped.
        DataLogger.ConnectionDelegate connectionDelegate = this.dataLoggerConnectionDelegate;
        if (connectionDelegate != null)
        {
          DataLogger.AccessLevelChangeDelegate method = new DataLogger.AccessLevelChangeDelegate(this.AccessLevelChange);
          // Invokes without arguments, because the handler reads the current level from the logger
          // rather than from the event.
          this.Invoke((Delegate)method);
          return;
        }
        else
          return;
      }
      // Temperature groups show only above access level 1.
      this.temp1GroupBox.Visible = (int) this.dataLogger.accessLevel > 1;
      this.temp2GroupBox.Visible = (int) this.dataLogger.accessLevel > 1;
      this.temp3GroupBox.Visible = (int) this.dataLogger.accessLevel > 1;
      this.temp4GroupBox.Visible = (int) this.dataLogger.accessLevel > 1;
      // Diode limits and set-points can be edited only at level 4 or higher, and never while
      // replaying a local file.
      this.diodeALimitUpDown.ReadOnly = (int) this.dataLogger.accessLevel < 4 || this.dataLogger.connectionMode == DataLogger.ConnectionModes.LocalFile;
      this.diodeBLimitUpDown.ReadOnly = (int) this.dataLogger.accessLevel < 4 || this.dataLogger.connectionMode == DataLogger.ConnectionModes.LocalFile;
      this.diodeASetpointUpDown.ReadOnly = (int) this.dataLogger.accessLevel < 4 || this.dataLogger.connectionMode == DataLogger.ConnectionModes.LocalFile;
      this.diodeBSetpointUpDown.ReadOnly = (int) this.dataLogger.accessLevel < 4 || this.dataLogger.connectionMode == DataLogger.ConnectionModes.LocalFile;
      // Photodiode thresholds can be edited at level 2 or higher, in either connection mode.
      this.photodiode3ThresholdUpDown.ReadOnly = (int) this.dataLogger.accessLevel <= 1;
      this.photodiode5ThresholdUpDown.ReadOnly = (int) this.dataLogger.accessLevel <= 1;
    }

    /// <summary>
    /// Turns the combo selection into a state number for the base class. It returns true with the
    /// number when it is known, and false with -1 when the chosen name is missing from the table.
    /// </summary>
    protected override bool GetTargetState(out int targetState)
    {
      // Holds the state table lock so the name lookup and the read of the number see the same
      // table.
      lock (this.states)
      {
        // Below level 4 the combo text is not examined here, and the base class decides.
        if ((int) this.dataLogger.accessLevel < 4)
          return base.GetTargetState(out targetState);
        if (this.targetStateComboBox.Text == ResourceLookup.GetString(12630))
        {
          // The membership test and the indexer use the same resource key. Both run under the
          // lock, so the entry cannot disappear between them.
          if (this.stateNumbers.ContainsKey(ResourceLookup.GetString(12635)))
          {
            targetState = this.stateNumbers[ResourceLookup.GetString(12635)];
            return true;
          }
          // The selected entry has no number in the table, so -1 is returned with false.
          targetState = -1;
          return false;
        }
        if (this.targetStateComboBox.Text == ResourceLookup.GetString(12640))
        {
          // This selection maps straight to state 1 with no table lookup.
          targetState = 1;
          return true;
        }
        // Any other combo text at level 4 or above is handed to the base class unchanged.
        return base.GetTargetState(out targetState);
      }
    }

    protected override void baseplateGraphButton_Click(object sender, EventArgs e)
    {
      // Replaces the base baseplate graph with a single red trace for this form's baseplate
      // parameter.
      this.CreateTimeGraphForm().SelectParam(ResourceLookup.GetString(12645), Color.Red);
    }

    /// <summary>
    /// Reads a spot's start count from the unit. The parameter name is a resource prefix followed
    /// by the spot number, so spot 3 appends "3"; the method returns GetParam's result and passes
    /// the count back through the out value.
    /// </summary>
    protected override bool GetSpotStartCount(int spotNumber, out int startCount)
    {
      string name = ResourceLookup.GetString(12650) + spotNumber.ToString();
      return this.dataLogger.iSerial.GetParam(name, out startCount);
    }

    protected override void modelockWindowToolButton_Click(object sender, EventArgs e)
    {
      // Keeps one modelock window: an open one is brought to the front rather than duplicated.
      ModelockWindowForm openForm = (ModelockWindowForm) this.FindForm(typeof (ModelockWindowForm));
      if (openForm == null)
      {
        // The window gets this form as its parent GUI form, shares this form's MDI container and
        // icon, and its photodiode name is set before it is shown.
        ModelockWindowForm modelockWindowForm1 = new ModelockWindowForm((BaseGuiForm) this);
        ModelockWindowForm modelockWindowForm2 = modelockWindowForm1;
        Form mdiParent = this.MdiParent;
        modelockWindowForm2.MdiParent = mdiParent;
        modelockWindowForm1.Icon = this.Icon;
        modelockWindowForm1.photodiodeName = ResourceLookup.GetString(12659);
        openForm = modelockWindowForm1;
        ((Control) openForm).Show();
        // Registered after Show, ahead of this form, so it opens in front.
        this.AddForm((GuiChildForm) openForm, BaseGuiForm.FormLocation.ForwardOf);
      }
      else
        ((Control) openForm).BringToFront();
    }

    protected override void peakPowerOptimizerToolButton_Click(object sender, EventArgs e)
    {
      // Keeps one optimizer window, in the same way as the modelock window.
      PeakPowerOptimizerForm openForm = (PeakPowerOptimizerForm) this.FindForm(typeof (PeakPowerOptimizerForm));
      if (openForm == null)
      {
        // Same setup as the modelock window, with a different photodiode name resource.
        PeakPowerOptimizerForm powerOptimizerForm1 = new PeakPowerOptimizerForm((BaseGuiForm) this);
        PeakPowerOptimizerForm powerOptimizerForm2 = powerOptimizerForm1;
        Form mdiParent = this.MdiParent;
        powerOptimizerForm2.MdiParent = mdiParent;
        powerOptimizerForm1.Icon = this.Icon;
        powerOptimizerForm1.photodiodeName = ResourceLookup.GetString(12663);
        openForm = powerOptimizerForm1;
        ((Control) openForm).Show();
        this.AddForm((GuiChildForm) openForm, BaseGuiForm.FormLocation.ForwardOf);
      }
      else
        ((Control) openForm).BringToFront();
    }

    /// <summary>
    /// Handles clicks on the photodiode 3 enable LED by calling the base handler with this
    /// channel's mask.
    /// </summary>
    private void pd3EnableLed_Click(object sender, EventArgs e)
    {
      // Passes the same 128 mask that the enable LED tests when the enable entry arrives.
      this.pdEnableLed_Click(128);
    }

    /// <summary>
    /// Unlike the modelock and optimizer handlers, the graph handlers do not look for an open
    /// window first, so each click calls CreateTimeGraphForm again.
    /// </summary>
    private void temp1GraphButton_Click(object sender, EventArgs e)
    {
      this.CreateTimeGraphForm().SelectParam(ResourceLookup.GetString(12667), Color.Red);
    }

    private void temp2GraphButton_Click(object sender, EventArgs e)
    {
      this.CreateTimeGraphForm().SelectParam(ResourceLookup.GetString(12672), Color.Red);
    }

    private void temp3GraphButton_Click(object sender, EventArgs e)
    {
      this.CreateTimeGraphForm().SelectParam(ResourceLookup.GetString(12677), Color.Red);
    }

    private void temp4GraphButton_Click(object sender, EventArgs e)
    {
      this.CreateTimeGraphForm().SelectParam(ResourceLookup.GetString(12680), Color.Red);
    }

    /// <summary>
    /// Opens a graph for diode A with the selected param in red and two more params in green and
    /// blue, all on the left axis.
    /// </summary>
    private void diodeAGraphButton_Click(object sender, EventArgs e)
    {
      TimeGraphForm timeGraphForm = this.CreateTimeGraphForm();
      timeGraphForm.SelectParam(ResourceLookup.GetString(12691), Color.Red);
      timeGraphForm.AddParam(ResourceLookup.GetString(12694), Color.Green, TimeGraphControl.Axis.Left);
      timeGraphForm.AddParam(ResourceLookup.GetString(12696), Color.Blue, TimeGraphControl.Axis.Left);
    }

    private void diodeBGraphButton_Click(object sender, EventArgs e)
    {
      TimeGraphForm timeGraphForm = this.CreateTimeGraphForm();
      timeGraphForm.SelectParam(ResourceLookup.GetString(12706), Color.Red);
      timeGraphForm.AddParam(ResourceLookup.GetString(12709), Color.Green, TimeGraphControl.Axis.Left);
      timeGraphForm.AddParam(ResourceLookup.GetString(12719), Color.Blue, TimeGraphControl.Axis.Left);
    }

    /// <summary>
    /// Builds one cascaded window that graphs the diode currents of the connected unit, titled with
    /// a resource prefix and the serial number.
    /// </summary>
    protected override void diodeAllCurrentGraphButton_Click(object sender, EventArgs e)
    {
      TimeGraphForm cascadedForm = this.CreateTimeGraphForm(false);
      string text = ResourceLookup.GetString(12721) + this.dataLogger.serialNumber;
      cascadedForm.Text = text;
      TimeGraphForm timeGraphForm1 = cascadedForm;
      // The window grows by two graph heights and one graph width for the extra graphs. With a 300
      // pixel window and 100 pixel graphs, the new height is 300 + 100 * 2 = 500.
      int height = ((Control) cascadedForm).Height + ((Control) cascadedForm.timeGraphControl[0][0]).Height * 2;
      timeGraphForm1.Height = height;
      // The width grows by one graph width. For example, a 400 pixel window with 100 pixel graphs
      // becomes 500 pixels wide.
      cascadedForm.Width += ((Control) cascadedForm.timeGraphControl[0][0]).Width;
      // The form is registered before graphs and params are added; the history is read only after
      // all of them exist.
      this.AddForm((GuiChildForm) cascadedForm, BaseGuiForm.FormLocation.ForwardOf);
      // Two graphs are added to column 0 and three to column 1, which gives the three rows (0 to
      // 2) that the params below address in each column.
      cascadedForm.AddGraph(0);
      cascadedForm.AddGraph(0);
      cascadedForm.AddGraph(1);
      cascadedForm.AddGraph(1);
      cascadedForm.AddGraph(1);
      // AddParam takes the column, then the row, then the param. Each of the six graphs gets a
      // red, a green and a blue trace.
      cascadedForm.AddParam(0, 0, ResourceLookup.GetString(12747), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 0, ResourceLookup.GetString(12751), Color.Green, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 0, ResourceLookup.GetString(12754), Color.Blue, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 1, ResourceLookup.GetString(12757), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 1, ResourceLookup.GetString(12761), Color.Green, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 1, ResourceLookup.GetString(12764), Color.Blue, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 2, ResourceLookup.GetString(12775), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 2, ResourceLookup.GetString(12779), Color.Green, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 2, ResourceLookup.GetString(12782), Color.Blue, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 0, ResourceLookup.GetString(12785), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 0, ResourceLookup.GetString(12789), Color.Green, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 0, ResourceLookup.GetString(12792), Color.Blue, TimeGraphControl.Axis.Left);
      // Column 1, rows 1 and 2, use param resources from a separate range, but they are added in
      // the same way.
      cascadedForm.AddParam(1, 1, ResourceLookup.GetString(12291), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 1, ResourceLookup.GetString(12294), Color.Green, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 1, ResourceLookup.GetString(12296), Color.Blue, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 2, ResourceLookup.GetString(12306), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 2, ResourceLookup.GetString(12309), Color.Green, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 2, ResourceLookup.GetString(12319), Color.Blue, TimeGraphControl.Axis.Left);
      // History is loaded last, so every param added above is filled from the database.
      cascadedForm.ReadFromDatabase();
    }

    /// <summary>
    /// Overrides the base photodiode 3 graph with two traces, red and blue, on the left axis.
    /// </summary>
    protected override void photodiode3Button_Click(object sender, EventArgs e)
    {
      TimeGraphForm timeGraphForm = this.CreateTimeGraphForm();
      timeGraphForm.SelectParam(ResourceLookup.GetString(12321), Color.Red);
      timeGraphForm.AddParam(ResourceLookup.GetString(12324), Color.Blue, TimeGraphControl.Axis.Left);
    }

    /// <summary>
    /// Photodiode 5 gets a red trace and a blue trace. Photodiode 6, below, gets only one.
    /// </summary>
    private void photodiode5Button_Click(object sender, EventArgs e)
    {
      TimeGraphForm timeGraphForm = this.CreateTimeGraphForm();
      timeGraphForm.SelectParam(ResourceLookup.GetString(12333), Color.Red);
      timeGraphForm.AddParam(ResourceLookup.GetString(12336), Color.Blue, TimeGraphControl.Axis.Left);
    }

    private void photodiode6Button_Click(object sender, EventArgs e)
    {
      this.CreateTimeGraphForm().SelectParam(ResourceLookup.GetString(12345), Color.Red);
    }

    /// <summary>
    /// Builds the cascaded all-photodiodes window, titled with a resource prefix and the serial
    /// number of the connected unit.
    /// </summary>
    protected override void photodiodeAllButton_Click(object sender, EventArgs e)
    {
      TimeGraphForm cascadedForm = this.CreateTimeGraphForm(false);
      string text = ResourceLookup.GetString(12348) + this.dataLogger.serialNumber;
      cascadedForm.Text = text;
      TimeGraphForm timeGraphForm1 = cascadedForm;
      // This layout is one graph taller than the currents window, so the height grows by three
      // graph heights, for example 300 + 100 * 3 = 600.
      int height = ((Control) cascadedForm).Height + ((Control) cascadedForm.timeGraphControl[0][0]).Height * 3;
      timeGraphForm1.Height = height;
      // The width grows by one graph width, just as in the currents window.
      cascadedForm.Width += ((Control) cascadedForm.timeGraphControl[0][0]).Width;
      this.AddForm((GuiChildForm) cascadedForm, BaseGuiForm.FormLocation.ForwardOf);
      // Three graphs go to column 0 and three to column 1, giving rows 0 to 3 in column 0 and rows
      // 0 to 2 in column 1.
      cascadedForm.AddGraph(0);
      cascadedForm.AddGraph(0);
      cascadedForm.AddGraph(0);
      cascadedForm.AddGraph(1);
      cascadedForm.AddGraph(1);
      cascadedForm.AddGraph(1);
      // Rows differ in how many traces they hold: column 0 has one, three, three and two, and
      // column 1 has one, two and one.
      cascadedForm.AddParam(0, 0, ResourceLookup.GetString(12376), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 1, ResourceLookup.GetString(12387), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 1, ResourceLookup.GetString(12390), Color.Green, TimeGraphControl.Axis.Left);
      // This trace uses the right axis so its scale does not squash the two left-axis traces.
      cascadedForm.AddParam(0, 1, ResourceLookup.GetString(12399), Color.Blue, TimeGraphControl.Axis.Right);
      cascadedForm.AddParam(0, 2, ResourceLookup.GetString(12407), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 2, ResourceLookup.GetString(12410), Color.Green, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 2, ResourceLookup.GetString(12419), Color.Blue, TimeGraphControl.Axis.Right);
      cascadedForm.AddParam(0, 3, ResourceLookup.GetString(12427), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(0, 3, ResourceLookup.GetString(12430), Color.Green, TimeGraphControl.Axis.Left);
      // Every column 1 trace uses the left axis.
      cascadedForm.AddParam(1, 0, ResourceLookup.GetString(12439), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 1, ResourceLookup.GetString(12442), Color.Red, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 1, ResourceLookup.GetString(12445), Color.Green, TimeGraphControl.Axis.Left);
      cascadedForm.AddParam(1, 2, ResourceLookup.GetString(12454), Color.Red, TimeGraphControl.Axis.Left);
      // Loads history only after all fourteen params have been added.
      cascadedForm.ReadFromDatabase();
    }

    /// <summary>
    /// Only designer components are disposed here; the logger handlers are removed in FormClosing.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; the controls it does not hold are left to
      // the base Dispose.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout code. It creates this form's controls and suspends layout on both base and
    /// own containers. Then it adds the new group boxes to the base temperature, current and
    /// photodiode tab pages, moves and resizes several base controls, and wires the click and Load
    /// handlers before resuming layout. Each repeated SetChildIndex(..., 0) call moves a control to
    /// the front, so the last call wins the z-order. The decimal arrays carry scale in their last
    /// element: diode up-downs step 0.01 up to 20, and the photodiode threshold up-downs step 0.1
    /// up to 3.3.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (MonacoHxGuiForm));
      this.diodeAGroupBox = new System.Windows.Forms.GroupBox();
      this.diodeASetpointUpDown = new BaseGui.GuiUpDownControl();
      this.diodeASetpointCaptionLabel = new System.Windows.Forms.Label();
      this.diodeALimitUpDown = new BaseGui.GuiUpDownControl();
      this.diodeAActualCaptionLabel = new System.Windows.Forms.Label();
      this.diodeALimitCaptionLabel = new System.Windows.Forms.Label();
      this.diodeAActualLabel = new System.Windows.Forms.Label();
      this.diodeAGraphButton = new System.Windows.Forms.Button();
      this.diodeALed = new DraveLia.Led();
      this.spareGroupBox = new System.Windows.Forms.GroupBox();
      this.diodeBGroupBox = new System.Windows.Forms.GroupBox();
      this.diodeBSetpointUpDown = new BaseGui.GuiUpDownControl();
      this.diodeBSetpointCaptionLabel = new System.Windows.Forms.Label();
      this.diodeBLimitUpDown = new BaseGui.GuiUpDownControl();
      this.diodeBActualCaptionLabel = new System.Windows.Forms.Label();
      this.diodeBLimitCaptionLabel = new System.Windows.Forms.Label();
      this.diodeBActualLabel = new System.Windows.Forms.Label();
      this.diodeBGraphButton = new System.Windows.Forms.Button();
      this.diodeBLed = new DraveLia.Led();
      this.photodiode5GroupBox = new System.Windows.Forms.GroupBox();
      this.photodiode5ThresholdUpDown = new BaseGui.GuiUpDownControl();
      this.label97 = new System.Windows.Forms.Label();
      this.photodiode5Button = new System.Windows.Forms.Button();
      this.label95 = new System.Windows.Forms.Label();
      this.photodiode5VoltageLabel = new System.Windows.Forms.Label();
      this.photodiode5Led = new DraveLia.Led();
      this.photodiode6GroupBox = new System.Windows.Forms.GroupBox();
      this.photodiode6Button = new System.Windows.Forms.Button();
      this.label98 = new System.Windows.Forms.Label();
      this.photodiode6VoltageLabel = new System.Windows.Forms.Label();
      this.photodiode6Led = new DraveLia.Led();
      this.photodiode3ThresholdUpDown = new BaseGui.GuiUpDownControl();
      this.label96 = new System.Windows.Forms.Label();
      this.pd3EnableLed = new DraveLia.Led();
      this.label13 = new System.Windows.Forms.Label();
      this.pd3ConditionLed = new DraveLia.Led();
      this.pd3LatchLed = new DraveLia.Led();
      this.temp1GroupBox = new System.Windows.Forms.GroupBox();
      this.temp1GraphButton = new System.Windows.Forms.Button();
      this.temp1MinLabel = new System.Windows.Forms.Label();
      this.temp1MaxLabel = new System.Windows.Forms.Label();
      this.temp1MinCaptionLabel = new System.Windows.Forms.Label();
      this.temp1MaxCaptionLabel = new System.Windows.Forms.Label();
      this.temp1Label = new System.Windows.Forms.Label();
      this.temp1CaptionLabel = new System.Windows.Forms.Label();
      this.temp1Led = new DraveLia.Led();
      this.temp2GroupBox = new System.Windows.Forms.GroupBox();
      this.temp2GraphButton = new System.Windows.Forms.Button();
      this.temp2MinLabel = new System.Windows.Forms.Label();
      this.temp2MaxLabel = new System.Windows.Forms.Label();
      this.temp2MinCaptionLabel = new System.Windows.Forms.Label();
      this.temp2MaxCaptionLabel = new System.Windows.Forms.Label();
      this.temp2Label = new System.Windows.Forms.Label();
      this.temp2CaptionLabel = new System.Windows.Forms.Label();
      this.temp2Led = new DraveLia.Led();
      this.temp3GroupBox = new System.Windows.Forms.GroupBox();
      this.temp3GraphButton = new System.Windows.Forms.Button();
      this.temp3MinLabel = new System.Windows.Forms.Label();
      this.temp3MaxLabel = new System.Windows.Forms.Label();
      this.temp3MinCaptionLabel = new System.Windows.Forms.Label();
      this.temp3MaxCaptionLabel = new System.Windows.Forms.Label();
      this.temp3Label = new System.Windows.Forms.Label();
      this.temp3CaptionLabel = new System.Windows.Forms.Label();
      this.temp3Led = new DraveLia.Led();
      this.temp4GroupBox = new System.Windows.Forms.GroupBox();
      this.temp4GraphButton = new System.Windows.Forms.Button();
      this.temp4MinLabel = new System.Windows.Forms.Label();
      this.temp4MaxLabel = new System.Windows.Forms.Label();
      this.temp4MinCaptionLabel = new System.Windows.Forms.Label();
      this.temp4MaxCaptionLabel = new System.Windows.Forms.Label();
      this.temp4Label = new System.Windows.Forms.Label();
      this.temp4CaptionLabel = new System.Windows.Forms.Label();
      this.temp4Led = new DraveLia.Led();
      this.tabControl.SuspendLayout();
      this.temperatureTabPage.SuspendLayout();
      ((ISupportInitialize) this.processorLed).BeginInit();
      ((ISupportInitialize) this.headInterlockLed).BeginInit();
      ((ISupportInitialize) this.systemInterlockLed).BeginInit();
      ((ISupportInitialize) this.customerSoftInterlockLed).BeginInit();
      ((ISupportInitialize) this.customerHardInterlockLed).BeginInit();
      this.currentTabPage.SuspendLayout();
      this.diode3GroupBox.SuspendLayout();
      this.photodiode3GroupBox.SuspendLayout();
      ((ISupportInitialize) this.photodiode3Led).BeginInit();
      this.photodiode2GroupBox.SuspendLayout();
      ((ISupportInitialize) this.photodiode2Led).BeginInit();
      this.photodiode1GroupBox.SuspendLayout();
      ((ISupportInitialize) this.photodiode1Led).BeginInit();
      this.photodiode4GroupBox.SuspendLayout();
      ((ISupportInitialize) this.photodiode4Led).BeginInit();
      this.groupBox7.SuspendLayout();
      ((ISupportInitialize) this.photodiodeSLed).BeginInit();
      ((ISupportInitialize) this.baseplateServoLed).BeginInit();
      ((ISupportInitialize) this.seedServoLed).BeginInit();
      ((ISupportInitialize) this.diode3ServoLed).BeginInit();
      this.safetyLatchGroupBox.SuspendLayout();
      this.safetySignalGroupBox.SuspendLayout();
      this.safetyEnableGroupBox.SuspendLayout();
      this.photodiodesTabPage.SuspendLayout();
      ((ISupportInitialize) this.photodiode2GainUpDown).BeginInit();
      ((ISupportInitialize) this.photodiode2ThresholdUpDown).BeginInit();
      ((ISupportInitialize) this.photodiode1GainUpDown).BeginInit();
      ((ISupportInitialize) this.photodiode1ThresholdUpDown).BeginInit();
      this.statusGroupBox.SuspendLayout();
      this.faultsGroupBox.SuspendLayout();
      ((ISupportInitialize) this.diode3RatedCurrentSetUpDown).BeginInit();
      ((ISupportInitialize) this.diode3CurrentSetUpDown).BeginInit();
      ((ISupportInitialize) this.diode3CurrentLed).BeginInit();
      this.baseplateTemperatureGroupBox.SuspendLayout();
      ((ISupportInitialize) this.connectionLed).BeginInit();
      ((ISupportInitialize) this.keySwitchLed).BeginInit();
      ((ISupportInitialize) this.shutterLed).BeginInit();
      ((ISupportInitialize) this.faultsLed).BeginInit();
      ((ISupportInitialize) this.aboutTabPictureBox).BeginInit();
      this.diodeAGroupBox.SuspendLayout();
      ((ISupportInitialize) this.diodeASetpointUpDown).BeginInit();
      ((ISupportInitialize) this.diodeALimitUpDown).BeginInit();
      ((ISupportInitialize) this.diodeALed).BeginInit();
      this.diodeBGroupBox.SuspendLayout();
      ((ISupportInitialize) this.diodeBSetpointUpDown).BeginInit();
      ((ISupportInitialize) this.diodeBLimitUpDown).BeginInit();
      ((ISupportInitialize) this.diodeBLed).BeginInit();
      this.photodiode5GroupBox.SuspendLayout();
      ((ISupportInitialize) this.photodiode5ThresholdUpDown).BeginInit();
      ((ISupportInitialize) this.photodiode5Led).BeginInit();
      this.photodiode6GroupBox.SuspendLayout();
      ((ISupportInitialize) this.photodiode6Led).BeginInit();
      ((ISupportInitialize) this.photodiode3ThresholdUpDown).BeginInit();
      ((ISupportInitialize) this.pd3EnableLed).BeginInit();
      ((ISupportInitialize) this.pd3ConditionLed).BeginInit();
      ((ISupportInitialize) this.pd3LatchLed).BeginInit();
      this.temp1GroupBox.SuspendLayout();
      ((ISupportInitialize) this.temp1Led).BeginInit();
      this.temp2GroupBox.SuspendLayout();
      ((ISupportInitialize) this.temp2Led).BeginInit();
      this.temp3GroupBox.SuspendLayout();
      ((ISupportInitialize) this.temp3Led).BeginInit();
      this.temp4GroupBox.SuspendLayout();
      ((ISupportInitialize) this.temp4Led).BeginInit();
      this.SuspendLayout();
      this.temperatureTabPage.Controls.Add((Control) this.temp4GroupBox);
      this.temperatureTabPage.Controls.Add((Control) this.temp3GroupBox);
      this.temperatureTabPage.Controls.Add((Control) this.temp2GroupBox);
      this.temperatureTabPage.Controls.Add((Control) this.temp1GroupBox);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.temp1GroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.temp2GroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.temp3GroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.temp4GroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.baseplateTemperatureGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.shgTempGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.diodeSeedTempGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.diode1TempGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.diode2TempGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.strTempGroupBox, 0);
      this.temperatureTabPage.Controls.SetChildIndex((Control) this.str2TempGroupBox, 0);
      this.currentTabPage.Controls.Add((Control) this.diodeBGroupBox);
      this.currentTabPage.Controls.Add((Control) this.diodeAGroupBox);
      this.currentTabPage.Controls.SetChildIndex((Control) this.diode1GroupBox, 0);
      this.currentTabPage.Controls.SetChildIndex((Control) this.diode2GroupBox, 0);
      this.currentTabPage.Controls.SetChildIndex((Control) this.diodeAllCurrentGraphButton, 0);
      this.currentTabPage.Controls.SetChildIndex((Control) this.diode3GroupBox, 0);
      this.currentTabPage.Controls.SetChildIndex((Control) this.diodeAGroupBox, 0);
      this.currentTabPage.Controls.SetChildIndex((Control) this.diodeBGroupBox, 0);
      this.photodiode3GroupBox.Controls.Add((Control) this.photodiode3ThresholdUpDown);
      this.photodiode3GroupBox.Controls.Add((Control) this.label96);
      this.photodiode3GroupBox.Size = new System.Drawing.Size(341, 56);
      this.photodiode3GroupBox.Controls.SetChildIndex((Control) this.photodiode3Led, 0);
      this.photodiode3GroupBox.Controls.SetChildIndex((Control) this.photodiode3VoltageLabel, 0);
      this.photodiode3GroupBox.Controls.SetChildIndex((Control) this.label30, 0);
      this.photodiode3GroupBox.Controls.SetChildIndex((Control) this.photodiode3Button, 0);
      this.photodiode3GroupBox.Controls.SetChildIndex((Control) this.label96, 0);
      this.photodiode3GroupBox.Controls.SetChildIndex((Control) this.photodiode3ThresholdUpDown, 0);
      this.photodiode3Button.Location = new System.Drawing.Point(284, 13);
      this.label30.Size = new System.Drawing.Size(43, 13);
      this.label30.Text = ResourceLookup.GetString(12457);
      this.photodiode3VoltageLabel.Location = new System.Drawing.Point(91, 25);
      this.photodiode2GroupBox.Size = new System.Drawing.Size(341, 56);
      this.photodiode2Button.Location = new System.Drawing.Point(284, 13);
      this.label36.Location = new System.Drawing.Point(158, 34);
      this.label39.Size = new System.Drawing.Size(43, 13);
      this.label39.Text = ResourceLookup.GetString(12457);
      this.photodiode2VoltageLabel.Location = new System.Drawing.Point(91, 16);
      this.photodiode1GroupBox.Size = new System.Drawing.Size(341, 56);
      this.photodiode1Button.Location = new System.Drawing.Point(284, 13);
      this.label47.Location = new System.Drawing.Point(158, 34);
      this.label43.Size = new System.Drawing.Size(43, 13);
      this.label43.Text = ResourceLookup.GetString(12457);
      this.photodiode1VoltageLabel.Location = new System.Drawing.Point(91, 16);
      this.photodiode4GroupBox.Size = new System.Drawing.Size(341, 56);
      this.photodiode4Button.Location = new System.Drawing.Point(284, 13);
      this.label17.Size = new System.Drawing.Size(43, 13);
      this.label17.Text = ResourceLookup.GetString(12457);
      this.photodiode4VoltageLabel.Location = new System.Drawing.Point(91, 25);
      this.groupBox7.Size = new System.Drawing.Size(341, 56);
      this.photodiodeSButton.Location = new System.Drawing.Point(284, 13);
      this.label1.Size = new System.Drawing.Size(43, 13);
      this.label1.Text = ResourceLookup.GetString(12457);
      this.photodiodeSVoltageLabel.Location = new System.Drawing.Point(91, 25);
      this.photodiode2Label.Location = new System.Drawing.Point(9, 503);
      this.photodiode1Label.Location = new System.Drawing.Point(10, 467);
      this.safetyLatchGroupBox.Controls.Add((Control) this.pd3LatchLed);
      this.safetyLatchGroupBox.Location = new System.Drawing.Point(220, 437);
      this.safetyLatchGroupBox.Size = new System.Drawing.Size(60, 133);
      this.safetyLatchGroupBox.Controls.SetChildIndex((Control) this.pd3LatchLed, 0);
      this.safetySignalGroupBox.Controls.Add((Control) this.pd3ConditionLed);
      this.safetySignalGroupBox.Location = new System.Drawing.Point(154, 437);
      this.safetySignalGroupBox.Size = new System.Drawing.Size(60, 133);
      this.safetySignalGroupBox.Controls.SetChildIndex((Control) this.pd3ConditionLed, 0);
      this.safetyEnableGroupBox.Controls.Add((Control) this.pd3EnableLed);
      this.safetyEnableGroupBox.Location = new System.Drawing.Point(87, 437);
      this.safetyEnableGroupBox.Size = new System.Drawing.Size(60, 133);
      this.safetyEnableGroupBox.Controls.SetChildIndex((Control) this.pd3EnableLed, 0);
      this.photodiodeAllButton.Location = new System.Drawing.Point(290, 437);
      this.photodiodesTabPage.AutoScroll = true;
      this.photodiodesTabPage.Controls.Add((Control) this.label13);
      this.photodiodesTabPage.Controls.Add((Control) this.photodiode6GroupBox);
      this.photodiodesTabPage.Controls.Add((Control) this.photodiode5GroupBox);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiode5GroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiode6GroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiode1GroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiode2GroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiode3GroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.groupBox7, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiode4GroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiodeAllButton, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.safetyEnableGroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.safetySignalGroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.safetyLatchGroupBox, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiode1Label, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.photodiode2Label, 0);
      this.photodiodesTabPage.Controls.SetChildIndex((Control) this.label13, 0);
      this.photodiode2GainUpDown.Location = new System.Drawing.Point(92, 32);
      this.photodiode2ThresholdUpDown.Location = new System.Drawing.Point(218, 32);
      this.photodiode1GainUpDown.Location = new System.Drawing.Point(92, 32);
      this.photodiode1ThresholdUpDown.Location = new System.Drawing.Point(218, 32);
      this.shgTempGroupBox.Location = new System.Drawing.Point(6, 750);
      this.shgTempGroupBox.TabIndex = 10;
      this.strTempGroupBox.Location = new System.Drawing.Point(6, 626);
      this.strTempGroupBox.TabIndex = 8;
      this.str2TempGroupBox.Location = new System.Drawing.Point(6, 688);
      this.str2TempGroupBox.TabIndex = 9;
      this.diode2TempGroupBox.Location = new System.Drawing.Point(6, 440);
      this.diode2TempGroupBox.TabIndex = 7;
      this.diode1TempGroupBox.Location = new System.Drawing.Point(6, 378);
      this.diode1TempGroupBox.TabIndex = 6;
      this.label90.Location = new System.Drawing.Point(42, 28);
      this.label90.Size = new System.Drawing.Size(37, 13);
      this.label90.Text = ResourceLookup.GetString(12465);
      this.diodeSeedTempGroupBox.Location = new System.Drawing.Point(6, 316);
      this.diodeSeedTempGroupBox.TabIndex = 5;
      this.connectionText1.Size = new System.Drawing.Size(206, 13);
      this.connectionText1.Text = ResourceLookup.GetString(12475);
      this.diodeAGroupBox.Controls.Add((Control) this.diodeASetpointUpDown);
      this.diodeAGroupBox.Controls.Add((Control) this.diodeASetpointCaptionLabel);
      this.diodeAGroupBox.Controls.Add((Control) this.diodeALimitUpDown);
      this.diodeAGroupBox.Controls.Add((Control) this.diodeAActualCaptionLabel);
      this.diodeAGroupBox.Controls.Add((Control) this.diodeALimitCaptionLabel);
      this.diodeAGroupBox.Controls.Add((Control) this.diodeAActualLabel);
      this.diodeAGroupBox.Controls.Add((Control) this.diodeAGraphButton);
      this.diodeAGroupBox.Controls.Add((Control) this.diodeALed);
      this.diodeAGroupBox.Location = new System.Drawing.Point(4, 363);
      this.diodeAGroupBox.Name = ResourceLookup.GetString(12512);
      this.diodeAGroupBox.Size = new System.Drawing.Size(278, 84);
      this.diodeAGroupBox.TabIndex = 8;
      this.diodeAGroupBox.TabStop = false;
      this.diodeAGroupBox.Text = ResourceLookup.GetString(12525);
      this.diodeASetpointUpDown.DecimalPlaces = 2;
      this.diodeASetpointUpDown.Increment = new decimal(new int[4]
      {
        1,
        0,
        0,
        131072
      });
      this.diodeASetpointUpDown.Location = new System.Drawing.Point(97, 58);
      this.diodeASetpointUpDown.Maximum = new decimal(new int[4]
      {
        20,
        0,
        0,
        0
      });
      this.diodeASetpointUpDown.Name = ResourceLookup.GetString(12532);
      this.diodeASetpointUpDown.Size = new System.Drawing.Size(55, 20);
      this.diodeASetpointUpDown.TabIndex = 10;
      this.diodeASetpointCaptionLabel.AutoSize = true;
      this.diodeASetpointCaptionLabel.Location = new System.Drawing.Point(42, 60);
      this.diodeASetpointCaptionLabel.Name = ResourceLookup.GetString(14103);
      this.diodeASetpointCaptionLabel.Size = new System.Drawing.Size(36, 13);
      this.diodeASetpointCaptionLabel.TabIndex = 11;
      this.diodeASetpointCaptionLabel.Text = ResourceLookup.GetString(14111);
      this.diodeALimitUpDown.DecimalPlaces = 2;
      this.diodeALimitUpDown.Increment = new decimal(new int[4]
      {
        1,
        0,
        0,
        131072
      });
      this.diodeALimitUpDown.Location = new System.Drawing.Point(97, 32);
      this.diodeALimitUpDown.Maximum = new decimal(new int[4]
      {
        20,
        0,
        0,
        0
      });
      this.diodeALimitUpDown.Name = ResourceLookup.GetString(14113);
      this.diodeALimitUpDown.Size = new System.Drawing.Size(55, 20);
      this.diodeALimitUpDown.TabIndex = 5;
      this.diodeAActualCaptionLabel.AutoSize = true;
      this.diodeAActualCaptionLabel.Location = new System.Drawing.Point(42, 16);
      this.diodeAActualCaptionLabel.Name = ResourceLookup.GetString(14137);
      this.diodeAActualCaptionLabel.Size = new System.Drawing.Size(41, 13);
      this.diodeAActualCaptionLabel.TabIndex = 7;
      this.diodeAActualCaptionLabel.Text = ResourceLookup.GetString(14145);
      this.diodeALimitCaptionLabel.AutoSize = true;
      this.diodeALimitCaptionLabel.Location = new System.Drawing.Point(42, 34);
      this.diodeALimitCaptionLabel.Name = ResourceLookup.GetString(14153);
      this.diodeALimitCaptionLabel.Size = new System.Drawing.Size(49, 13);
      this.diodeALimitCaptionLabel.TabIndex = 6;
      this.diodeALimitCaptionLabel.Text = ResourceLookup.GetString(14161);
      this.diodeAActualLabel.AutoSize = true;
      this.diodeAActualLabel.Location = new System.Drawing.Point(96, 16);
      this.diodeAActualLabel.Name = ResourceLookup.GetString(14175);
      this.diodeAActualLabel.Size = new System.Drawing.Size(35, 13);
      this.diodeAActualLabel.TabIndex = 4;
      this.diodeAActualLabel.Text = ResourceLookup.GetString(14195);
      this.diodeAGraphButton.Image = (Image) resources.GetObject(ResourceLookup.GetString(14196));
      this.diodeAGraphButton.Location = new System.Drawing.Point(220, 24);
      this.diodeAGraphButton.Name = ResourceLookup.GetString(14228);
      this.diodeAGraphButton.Size = new System.Drawing.Size(46, 36);
      this.diodeAGraphButton.TabIndex = 0;
      this.diodeAGraphButton.UseVisualStyleBackColor = true;
      this.diodeAGraphButton.Click += new System.EventHandler(this.diodeAGraphButton_Click);
      this.diodeALed.Image = (Image) resources.GetObject(ResourceLookup.GetString(14258));
      this.diodeALed.Location = new System.Drawing.Point(6, 25);
      this.diodeALed.Name = ResourceLookup.GetString(14282);
      this.diodeALed.Size = new System.Drawing.Size(30, 30);
      this.diodeALed.State = Led.LedState.Off;
      this.diodeALed.TabIndex = 0;
      this.diodeALed.TabStop = false;
      this.spareGroupBox.Location = new System.Drawing.Point(20, 20);
      this.spareGroupBox.Name = ResourceLookup.GetString(14296);
      this.spareGroupBox.Size = new System.Drawing.Size(200, 100);
      this.spareGroupBox.TabIndex = 13;
      this.spareGroupBox.TabStop = false;
      this.spareGroupBox.Text = ResourceLookup.GetString(14296);
      this.diodeBGroupBox.Controls.Add((Control) this.diodeBSetpointUpDown);
      this.diodeBGroupBox.Controls.Add((Control) this.diodeBSetpointCaptionLabel);
      this.diodeBGroupBox.Controls.Add((Control) this.diodeBLimitUpDown);
      this.diodeBGroupBox.Controls.Add((Control) this.diodeBActualCaptionLabel);
      this.diodeBGroupBox.Controls.Add((Control) this.diodeBLimitCaptionLabel);
      this.diodeBGroupBox.Controls.Add((Control) this.diodeBActualLabel);
      this.diodeBGroupBox.Controls.Add((Control) this.diodeBGraphButton);
      this.diodeBGroupBox.Controls.Add((Control) this.diodeBLed);
      this.diodeBGroupBox.Location = new System.Drawing.Point(4, 453);
      this.diodeBGroupBox.Name = ResourceLookup.GetString(14309);
      this.diodeBGroupBox.Size = new System.Drawing.Size(278, 84);
      this.diodeBGroupBox.TabIndex = 8;
      this.diodeBGroupBox.TabStop = false;
      this.diodeBGroupBox.Text = ResourceLookup.GetString(14322);
      this.diodeBSetpointUpDown.DecimalPlaces = 2;
      this.diodeBSetpointUpDown.Increment = new decimal(new int[4]
      {
        1,
        0,
        0,
        131072
      });
      this.diodeBSetpointUpDown.Location = new System.Drawing.Point(97, 58);
      this.diodeBSetpointUpDown.Maximum = new decimal(new int[4]
      {
        20,
        0,
        0,
        0
      });
      this.diodeBSetpointUpDown.Name = ResourceLookup.GetString(14329);
      this.diodeBSetpointUpDown.Size = new System.Drawing.Size(55, 20);
      this.diodeBSetpointUpDown.TabIndex = 10;
      this.diodeBSetpointCaptionLabel.AutoSize = true;
      this.diodeBSetpointCaptionLabel.Location = new System.Drawing.Point(42, 60);
      this.diodeBSetpointCaptionLabel.Name = ResourceLookup.GetString(13844);
      this.diodeBSetpointCaptionLabel.Size = new System.Drawing.Size(36, 13);
      this.diodeBSetpointCaptionLabel.TabIndex = 11;
      this.diodeBSetpointCaptionLabel.Text = ResourceLookup.GetString(14111);
      this.diodeBLimitUpDown.DecimalPlaces = 2;
      this.diodeBLimitUpDown.Increment = new decimal(new int[4]
      {
        1,
        0,
        0,
        131072
      });
      this.diodeBLimitUpDown.Location = new System.Drawing.Point(97, 32);
      this.diodeBLimitUpDown.Maximum = new decimal(new int[4]
      {
        20,
        0,
        0,
        0
      });
      this.diodeBLimitUpDown.Name = ResourceLookup.GetString(13852);
      this.diodeBLimitUpDown.Size = new System.Drawing.Size(55, 20);
      this.diodeBLimitUpDown.TabIndex = 5;
      this.diodeBActualCaptionLabel.AutoSize = true;
      this.diodeBActualCaptionLabel.Location = new System.Drawing.Point(42, 16);
      this.diodeBActualCaptionLabel.Name = ResourceLookup.GetString(13876);
      this.diodeBActualCaptionLabel.Size = new System.Drawing.Size(41, 13);
      this.diodeBActualCaptionLabel.TabIndex = 7;
      this.diodeBActualCaptionLabel.Text = ResourceLookup.GetString(14145);
      this.diodeBLimitCaptionLabel.AutoSize = true;
      this.diodeBLimitCaptionLabel.Location = new System.Drawing.Point(42, 34);
      this.diodeBLimitCaptionLabel.Name = ResourceLookup.GetString(13884);
      this.diodeBLimitCaptionLabel.Size = new System.Drawing.Size(49, 13);
      this.diodeBLimitCaptionLabel.TabIndex = 6;
      this.diodeBLimitCaptionLabel.Text = ResourceLookup.GetString(14161);
      this.diodeBActualLabel.AutoSize = true;
      this.diodeBActualLabel.Location = new System.Drawing.Point(96, 16);
      this.diodeBActualLabel.Name = ResourceLookup.GetString(13892);
      this.diodeBActualLabel.Size = new System.Drawing.Size(35, 13);
      this.diodeBActualLabel.TabIndex = 4;
      this.diodeBActualLabel.Text = ResourceLookup.GetString(14195);
      this.diodeBGraphButton.Image = (Image) resources.GetObject(ResourceLookup.GetString(13912));
      this.diodeBGraphButton.Location = new System.Drawing.Point(220, 24);
      this.diodeBGraphButton.Name = ResourceLookup.GetString(13944);
      this.diodeBGraphButton.Size = new System.Drawing.Size(46, 36);
      this.diodeBGraphButton.TabIndex = 0;
      this.diodeBGraphButton.UseVisualStyleBackColor = true;
      this.diodeBGraphButton.Click += new System.EventHandler(this.diodeBGraphButton_Click);
      this.diodeBLed.Image = (Image) resources.GetObject(ResourceLookup.GetString(13974));
      this.diodeBLed.Location = new System.Drawing.Point(6, 25);
      this.diodeBLed.Name = ResourceLookup.GetString(13998);
      this.diodeBLed.Size = new System.Drawing.Size(30, 30);
      this.diodeBLed.State = Led.LedState.Off;
      this.diodeBLed.TabIndex = 0;
      this.diodeBLed.TabStop = false;
      this.photodiode5GroupBox.Controls.Add((Control) this.photodiode5ThresholdUpDown);
      this.photodiode5GroupBox.Controls.Add((Control) this.label97);
      this.photodiode5GroupBox.Controls.Add((Control) this.photodiode5Button);
      this.photodiode5GroupBox.Controls.Add((Control) this.label95);
      this.photodiode5GroupBox.Controls.Add((Control) this.photodiode5VoltageLabel);
      this.photodiode5GroupBox.Controls.Add((Control) this.photodiode5Led);
      this.photodiode5GroupBox.Location = new System.Drawing.Point(6, 313);
      this.photodiode5GroupBox.Name = ResourceLookup.GetString(14012);
      this.photodiode5GroupBox.Size = new System.Drawing.Size(341, 56);
      this.photodiode5GroupBox.TabIndex = 27;
      this.photodiode5GroupBox.TabStop = false;
      this.photodiode5GroupBox.Text = ResourceLookup.GetString(14025);
      this.photodiode5ThresholdUpDown.DecimalPlaces = 2;
      this.photodiode5ThresholdUpDown.Increment = new decimal(new int[4]
      {
        1,
        0,
        0,
        65536
      });
      this.photodiode5ThresholdUpDown.Location = new System.Drawing.Point(218, 23);
      this.photodiode5ThresholdUpDown.Maximum = new decimal(new int[4]
      {
        33,
        0,
        0,
        65536
      });
      this.photodiode5ThresholdUpDown.Name = ResourceLookup.GetString(14036);
      this.photodiode5ThresholdUpDown.Size = new System.Drawing.Size(60, 20);
      this.photodiode5ThresholdUpDown.TabIndex = 8;
      this.label97.AutoSize = true;
      this.label97.Location = new System.Drawing.Point(158, 25);
      this.label97.Name = ResourceLookup.GetString(14065);
      this.label97.Size = new System.Drawing.Size(54, 13);
      this.label97.TabIndex = 7;
      this.label97.Text = ResourceLookup.GetString(14073);
      this.photodiode5Button.Image = (Image) resources.GetObject(ResourceLookup.GetString(13575));
      this.photodiode5Button.Location = new System.Drawing.Point(284, 13);
      this.photodiode5Button.Name = ResourceLookup.GetString(13599);
      this.photodiode5Button.Size = new System.Drawing.Size(46, 36);
      this.photodiode5Button.TabIndex = 6;
      this.photodiode5Button.UseVisualStyleBackColor = true;
      this.photodiode5Button.Click += new System.EventHandler(this.photodiode5Button_Click);
      this.label95.AutoSize = true;
      this.label95.Location = new System.Drawing.Point(42, 25);
      this.label95.Name = ResourceLookup.GetString(13613);
      this.label95.Size = new System.Drawing.Size(43, 13);
      this.label95.TabIndex = 4;
      this.label95.Text = ResourceLookup.GetString(12457);
      this.photodiode5VoltageLabel.AutoSize = true;
      this.photodiode5VoltageLabel.Location = new System.Drawing.Point(91, 25);
      this.photodiode5VoltageLabel.Name = ResourceLookup.GetString(13621);
      this.photodiode5VoltageLabel.Size = new System.Drawing.Size(35, 13);
      this.photodiode5VoltageLabel.TabIndex = 5;
      this.photodiode5VoltageLabel.Text = ResourceLookup.GetString(13645);
      this.photodiode5Led.Image = (Image) resources.GetObject(ResourceLookup.GetString(13654));
      this.photodiode5Led.Location = new System.Drawing.Point(6, 17);
      this.photodiode5Led.Name = ResourceLookup.GetString(13673);
      this.photodiode5Led.Size = new System.Drawing.Size(30, 30);
      this.photodiode5Led.State = Led.LedState.Off;
      this.photodiode5Led.TabIndex = 3;
      this.photodiode5Led.TabStop = false;
      this.photodiode6GroupBox.Controls.Add((Control) this.photodiode6Button);
      this.photodiode6GroupBox.Controls.Add((Control) this.label98);
      this.photodiode6GroupBox.Controls.Add((Control) this.photodiode6VoltageLabel);
      this.photodiode6GroupBox.Controls.Add((Control) this.photodiode6Led);
      this.photodiode6GroupBox.Location = new System.Drawing.Point(6, 375);
      this.photodiode6GroupBox.Name = ResourceLookup.GetString(13690);
      this.photodiode6GroupBox.Size = new System.Drawing.Size(341, 56);
      this.photodiode6GroupBox.TabIndex = 27;
      this.photodiode6GroupBox.TabStop = false;
      this.photodiode6GroupBox.Text = ResourceLookup.GetString(13703);
      this.photodiode6Button.Image = (Image) resources.GetObject(ResourceLookup.GetString(13714));
      this.photodiode6Button.Location = new System.Drawing.Point(284, 13);
      this.photodiode6Button.Name = ResourceLookup.GetString(13738);
      this.photodiode6Button.Size = new System.Drawing.Size(46, 36);
      this.photodiode6Button.TabIndex = 6;
      this.photodiode6Button.UseVisualStyleBackColor = true;
      this.photodiode6Button.Click += new System.EventHandler(this.photodiode6Button_Click);
      this.label98.AutoSize = true;
      this.label98.Location = new System.Drawing.Point(42, 25);
      this.label98.Name = ResourceLookup.GetString(13752);
      this.label98.Size = new System.Drawing.Size(43, 13);
      this.label98.TabIndex = 4;
      this.label98.Text = ResourceLookup.GetString(12457);
      this.photodiode6VoltageLabel.AutoSize = true;
      this.photodiode6VoltageLabel.Location = new System.Drawing.Point(91, 25);
      this.photodiode6VoltageLabel.Name = ResourceLookup.GetString(13760);
      this.photodiode6VoltageLabel.Size = new System.Drawing.Size(35, 13);
      this.photodiode6VoltageLabel.TabIndex = 5;
      this.photodiode6VoltageLabel.Text = ResourceLookup.GetString(13645);
      this.photodiode6Led.Image = (Image) resources.GetObject(ResourceLookup.GetString(13784));
      this.photodiode6Led.Location = new System.Drawing.Point(6, 17);
      this.photodiode6Led.Name = ResourceLookup.GetString(13811);
      this.photodiode6Led.Size = new System.Drawing.Size(30, 30);
      this.photodiode6Led.State = Led.LedState.Off;
      this.photodiode6Led.TabIndex = 3;
      this.photodiode6Led.TabStop = false;
      this.photodiode3ThresholdUpDown.DecimalPlaces = 2;
      this.photodiode3ThresholdUpDown.Increment = new decimal(new int[4]
      {
        1,
        0,
        0,
        65536
      });
      this.photodiode3ThresholdUpDown.Location = new System.Drawing.Point(218, 23);
      this.photodiode3ThresholdUpDown.Maximum = new decimal(new int[4]
      {
        33,
        0,
        0,
        65536
      });
      this.photodiode3ThresholdUpDown.Name = ResourceLookup.GetString(13820);
      this.photodiode3ThresholdUpDown.Size = new System.Drawing.Size(60, 20);
      this.photodiode3ThresholdUpDown.TabIndex = 10;
      this.label96.AutoSize = true;
      this.label96.Location = new System.Drawing.Point(158, 25);
      this.label96.Name = ResourceLookup.GetString(13337);
      this.label96.Size = new System.Drawing.Size(54, 13);
      this.label96.TabIndex = 9;
      this.label96.Text = ResourceLookup.GetString(14073);
      this.pd3EnableLed.Image = (Image) resources.GetObject(ResourceLookup.GetString(13345));
      this.pd3EnableLed.Location = new System.Drawing.Point(15, 94);
      this.pd3EnableLed.Name = ResourceLookup.GetString(13366);
      this.pd3EnableLed.Size = new System.Drawing.Size(30, 30);
      this.pd3EnableLed.State = Led.LedState.Off;
      this.pd3EnableLed.TabIndex = 7;
      this.pd3EnableLed.TabStop = false;
      this.pd3EnableLed.Click += new System.EventHandler(this.pd3EnableLed_Click);
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(10, 539);
      this.label13.Name = ResourceLookup.GetString(13377);
      this.label13.Size = new System.Drawing.Size(70, 13);
      this.label13.TabIndex = 7;
      this.label13.Text = ResourceLookup.GetString(13385);
      this.pd3ConditionLed.Image = (Image) resources.GetObject(ResourceLookup.GetString(13396));
      this.pd3ConditionLed.Location = new System.Drawing.Point(15, 94);
      this.pd3ConditionLed.Name = ResourceLookup.GetString(13422);
      this.pd3ConditionLed.Size = new System.Drawing.Size(30, 30);
      this.pd3ConditionLed.State = Led.LedState.Off;
      this.pd3ConditionLed.TabIndex = 8;
      this.pd3ConditionLed.TabStop = false;
      this.pd3LatchLed.Image = (Image) resources.GetObject(ResourceLookup.GetString(13438));
      this.pd3LatchLed.Location = new System.Drawing.Point(15, 94);
      this.pd3LatchLed.Name = ResourceLookup.GetString(13452);
      this.pd3LatchLed.Size = new System.Drawing.Size(30, 30);
      this.pd3LatchLed.State = Led.LedState.Off;
      this.pd3LatchLed.TabIndex = 9;
      this.pd3LatchLed.TabStop = false;
      this.temp1GroupBox.Controls.Add((Control) this.temp1GraphButton);
      this.temp1GroupBox.Controls.Add((Control) this.temp1MinLabel);
      this.temp1GroupBox.Controls.Add((Control) this.temp1MaxLabel);
      this.temp1GroupBox.Controls.Add((Control) this.temp1MinCaptionLabel);
      this.temp1GroupBox.Controls.Add((Control) this.temp1MaxCaptionLabel);
      this.temp1GroupBox.Controls.Add((Control) this.temp1Label);
      this.temp1GroupBox.Controls.Add((Control) this.temp1CaptionLabel);
      this.temp1GroupBox.Controls.Add((Control) this.temp1Led);
      this.temp1GroupBox.Location = new System.Drawing.Point(6, 192);
      this.temp1GroupBox.Name = ResourceLookup.GetString(13464);
      this.temp1GroupBox.Size = new System.Drawing.Size(341, 56);
      this.temp1GroupBox.TabIndex = 3;
      this.temp1GroupBox.TabStop = false;
      this.temp1GroupBox.Text = ResourceLookup.GetString(13485);
      this.temp1GraphButton.Image = (Image) resources.GetObject(ResourceLookup.GetString(13510));
      this.temp1GraphButton.Location = new System.Drawing.Point(220, 14);
      this.temp1GraphButton.Name = ResourceLookup.GetString(13538);
      this.temp1GraphButton.Size = new System.Drawing.Size(46, 36);
      this.temp1GraphButton.TabIndex = 20;
      this.temp1GraphButton.UseVisualStyleBackColor = true;
      this.temp1GraphButton.Click += new System.EventHandler(this.temp1GraphButton_Click);
      this.temp1MinLabel.AutoSize = true;
      this.temp1MinLabel.Location = new System.Drawing.Point(179, 34);
      this.temp1MinLabel.Name = ResourceLookup.GetString(13556);
      this.temp1MinLabel.Size = new System.Drawing.Size(24, 13);
      this.temp1MinLabel.TabIndex = 19;
      this.temp1MinLabel.Text = ResourceLookup.GetString(15114);
      this.temp1MaxLabel.AutoSize = true;
      this.temp1MaxLabel.Location = new System.Drawing.Point(179, 16);
      this.temp1MaxLabel.Name = ResourceLookup.GetString(15118);
      this.temp1MaxLabel.Size = new System.Drawing.Size(27, 13);
      this.temp1MaxLabel.TabIndex = 18;
      this.temp1MaxLabel.Text = ResourceLookup.GetString(15132);
      this.temp1MinCaptionLabel.AutoSize = true;
      this.temp1MinCaptionLabel.Location = new System.Drawing.Point(153, 34);
      this.temp1MinCaptionLabel.Name = ResourceLookup.GetString(15136);
      this.temp1MinCaptionLabel.Size = new System.Drawing.Size(24, 13);
      this.temp1MinCaptionLabel.TabIndex = 17;
      this.temp1MinCaptionLabel.Text = ResourceLookup.GetString(15114);
      this.temp1MaxCaptionLabel.AutoSize = true;
      this.temp1MaxCaptionLabel.Location = new System.Drawing.Point(153, 16);
      this.temp1MaxCaptionLabel.Name = ResourceLookup.GetString(15144);
      this.temp1MaxCaptionLabel.Size = new System.Drawing.Size(27, 13);
      this.temp1MaxCaptionLabel.TabIndex = 17;
      this.temp1MaxCaptionLabel.Text = ResourceLookup.GetString(15132);
      this.temp1Label.AutoSize = true;
      this.temp1Label.Location = new System.Drawing.Point(95, 28);
      this.temp1Label.Name = ResourceLookup.GetString(15152);
      this.temp1Label.Size = new System.Drawing.Size(37, 13);
      this.temp1Label.TabIndex = 17;
      this.temp1Label.Text = ResourceLookup.GetString(12465);
      this.temp1CaptionLabel.AutoSize = true;
      this.temp1CaptionLabel.Location = new System.Drawing.Point(42, 28);
      this.temp1CaptionLabel.Name = ResourceLookup.GetString(15169);
      this.temp1CaptionLabel.Size = new System.Drawing.Size(37, 13);
      this.temp1CaptionLabel.TabIndex = 16;
      this.temp1CaptionLabel.Text = ResourceLookup.GetString(12465);
      this.temp1Led.Image = (Image) resources.GetObject(ResourceLookup.GetString(15177));
      this.temp1Led.Location = new System.Drawing.Point(6, 17);
      this.temp1Led.Name = ResourceLookup.GetString(15197);
      this.temp1Led.Size = new System.Drawing.Size(30, 30);
      this.temp1Led.State = Led.LedState.Off;
      this.temp1Led.TabIndex = 0;
      this.temp1Led.TabStop = false;
      this.temp2GroupBox.Controls.Add((Control) this.temp2GraphButton);
      this.temp2GroupBox.Controls.Add((Control) this.temp2MinLabel);
      this.temp2GroupBox.Controls.Add((Control) this.temp2MaxLabel);
      this.temp2GroupBox.Controls.Add((Control) this.temp2MinCaptionLabel);
      this.temp2GroupBox.Controls.Add((Control) this.temp2MaxCaptionLabel);
      this.temp2GroupBox.Controls.Add((Control) this.temp2Label);
      this.temp2GroupBox.Controls.Add((Control) this.temp2CaptionLabel);
      this.temp2GroupBox.Controls.Add((Control) this.temp2Led);
      this.temp2GroupBox.Location = new System.Drawing.Point(6, 254);
      this.temp2GroupBox.Name = ResourceLookup.GetString(15215);
      this.temp2GroupBox.Size = new System.Drawing.Size(341, 56);
      this.temp2GroupBox.TabIndex = 4;
      this.temp2GroupBox.TabStop = false;
      this.temp2GroupBox.Text = ResourceLookup.GetString(15230);
      this.temp2GraphButton.Image = (Image) resources.GetObject(ResourceLookup.GetString(15248));
      this.temp2GraphButton.Location = new System.Drawing.Point(220, 14);
      this.temp2GraphButton.Name = ResourceLookup.GetString(15278);
      this.temp2GraphButton.Size = new System.Drawing.Size(46, 36);
      this.temp2GraphButton.TabIndex = 20;
      this.temp2GraphButton.UseVisualStyleBackColor = true;
      this.temp2GraphButton.Click += new System.EventHandler(this.temp2GraphButton_Click);
      this.temp2MinLabel.AutoSize = true;
      this.temp2MinLabel.Location = new System.Drawing.Point(179, 34);
      this.temp2MinLabel.Name = ResourceLookup.GetString(15298);
      this.temp2MinLabel.Size = new System.Drawing.Size(24, 13);
      this.temp2MinLabel.TabIndex = 19;
      this.temp2MinLabel.Text = ResourceLookup.GetString(15114);
      this.temp2MaxLabel.AutoSize = true;
      this.temp2MaxLabel.Location = new System.Drawing.Point(179, 16);
      this.temp2MaxLabel.Name = ResourceLookup.GetString(15314);
      this.temp2MaxLabel.Size = new System.Drawing.Size(27, 13);
      this.temp2MaxLabel.TabIndex = 18;
      this.temp2MaxLabel.Text = ResourceLookup.GetString(15132);
      this.temp2MinCaptionLabel.AutoSize = true;
      this.temp2MinCaptionLabel.Location = new System.Drawing.Point(153, 34);
      this.temp2MinCaptionLabel.Name = ResourceLookup.GetString(15330);
      this.temp2MinCaptionLabel.Size = new System.Drawing.Size(24, 13);
      this.temp2MinCaptionLabel.TabIndex = 17;
      this.temp2MinCaptionLabel.Text = ResourceLookup.GetString(15114);
      this.temp2MaxCaptionLabel.AutoSize = true;
      this.temp2MaxCaptionLabel.Location = new System.Drawing.Point(153, 16);
      this.temp2MaxCaptionLabel.Name = ResourceLookup.GetString(15337);
      this.temp2MaxCaptionLabel.Size = new System.Drawing.Size(27, 13);
      this.temp2MaxCaptionLabel.TabIndex = 17;
      this.temp2MaxCaptionLabel.Text = ResourceLookup.GetString(15132);
      this.temp2Label.AutoSize = true;
      this.temp2Label.Location = new System.Drawing.Point(95, 28);
      this.temp2Label.Name = ResourceLookup.GetString(15344);
      this.temp2Label.Size = new System.Drawing.Size(37, 13);
      this.temp2Label.TabIndex = 17;
      this.temp2Label.Text = ResourceLookup.GetString(12465);
      this.temp2CaptionLabel.AutoSize = true;
      this.temp2CaptionLabel.Location = new System.Drawing.Point(42, 28);
      this.temp2CaptionLabel.Name = ResourceLookup.GetString(14851);
      this.temp2CaptionLabel.Size = new System.Drawing.Size(37, 13);
      this.temp2CaptionLabel.TabIndex = 16;
      this.temp2CaptionLabel.Text = ResourceLookup.GetString(12465);
      this.temp2Led.Image = (Image) resources.GetObject(ResourceLookup.GetString(14858));
      this.temp2Led.Location = new System.Drawing.Point(6, 17);
      this.temp2Led.Name = ResourceLookup.GetString(14872);
      this.temp2Led.Size = new System.Drawing.Size(30, 30);
      this.temp2Led.State = Led.LedState.Off;
      this.temp2Led.TabIndex = 0;
      this.temp2Led.TabStop = false;
      this.temp3GroupBox.Controls.Add((Control) this.temp3GraphButton);
      this.temp3GroupBox.Controls.Add((Control) this.temp3MinLabel);
      this.temp3GroupBox.Controls.Add((Control) this.temp3MaxLabel);
      this.temp3GroupBox.Controls.Add((Control) this.temp3MinCaptionLabel);
      this.temp3GroupBox.Controls.Add((Control) this.temp3MaxCaptionLabel);
      this.temp3GroupBox.Controls.Add((Control) this.temp3Label);
      this.temp3GroupBox.Controls.Add((Control) this.temp3CaptionLabel);
      this.temp3GroupBox.Controls.Add((Control) this.temp3Led);
      this.temp3GroupBox.Location = new System.Drawing.Point(6, 502);
      this.temp3GroupBox.Name = ResourceLookup.GetString(14884);
      this.temp3GroupBox.Size = new System.Drawing.Size(341, 56);
      this.temp3GroupBox.TabIndex = 4;
      this.temp3GroupBox.TabStop = false;
      this.temp3GroupBox.Text = ResourceLookup.GetString(14904);
      this.temp3GraphButton.Image = (Image) resources.GetObject(ResourceLookup.GetString(14931));
      this.temp3GraphButton.Location = new System.Drawing.Point(220, 14);
      this.temp3GraphButton.Name = ResourceLookup.GetString(14958);
      this.temp3GraphButton.Size = new System.Drawing.Size(46, 36);
      this.temp3GraphButton.TabIndex = 20;
      this.temp3GraphButton.UseVisualStyleBackColor = true;
      this.temp3GraphButton.Click += new System.EventHandler(this.temp3GraphButton_Click);
      this.temp3MinLabel.AutoSize = true;
      this.temp3MinLabel.Location = new System.Drawing.Point(179, 34);
      this.temp3MinLabel.Name = ResourceLookup.GetString(14983);
      this.temp3MinLabel.Size = new System.Drawing.Size(24, 13);
      this.temp3MinLabel.TabIndex = 19;
      this.temp3MinLabel.Text = ResourceLookup.GetString(15114);
      this.temp3MaxLabel.AutoSize = true;
      this.temp3MaxLabel.Location = new System.Drawing.Point(179, 16);
      this.temp3MaxLabel.Name = ResourceLookup.GetString(14996);
      this.temp3MaxLabel.Size = new System.Drawing.Size(27, 13);
      this.temp3MaxLabel.TabIndex = 18;
      this.temp3MaxLabel.Text = ResourceLookup.GetString(15132);
      this.temp3MinCaptionLabel.AutoSize = true;
      this.temp3MinCaptionLabel.Location = new System.Drawing.Point(153, 34);
      this.temp3MinCaptionLabel.Name = ResourceLookup.GetString(15017);
      this.temp3MinCaptionLabel.Size = new System.Drawing.Size(24, 13);
      this.temp3MinCaptionLabel.TabIndex = 17;
      this.temp3MinCaptionLabel.Text = ResourceLookup.GetString(15114);
      this.temp3MaxCaptionLabel.AutoSize = true;
      this.temp3MaxCaptionLabel.Location = new System.Drawing.Point(153, 16);
      this.temp3MaxCaptionLabel.Name = ResourceLookup.GetString(15024);
      this.temp3MaxCaptionLabel.Size = new System.Drawing.Size(27, 13);
      this.temp3MaxCaptionLabel.TabIndex = 17;
      this.temp3MaxCaptionLabel.Text = ResourceLookup.GetString(15132);
      this.temp3Label.AutoSize = true;
      this.temp3Label.Location = new System.Drawing.Point(95, 28);
      this.temp3Label.Name = ResourceLookup.GetString(15039);
      this.temp3Label.Size = new System.Drawing.Size(37, 13);
      this.temp3Label.TabIndex = 17;
      this.temp3Label.Text = ResourceLookup.GetString(12465);
      this.temp3CaptionLabel.AutoSize = true;
      this.temp3CaptionLabel.Location = new System.Drawing.Point(42, 28);
      this.temp3CaptionLabel.Name = ResourceLookup.GetString(15055);
      this.temp3CaptionLabel.Size = new System.Drawing.Size(37, 13);
      this.temp3CaptionLabel.TabIndex = 16;
      this.temp3CaptionLabel.Text = ResourceLookup.GetString(12465);
      this.temp3Led.Image = (Image) resources.GetObject(ResourceLookup.GetString(15062));
      this.temp3Led.Location = new System.Drawing.Point(6, 19);
      this.temp3Led.Name = ResourceLookup.GetString(15081);
      this.temp3Led.Size = new System.Drawing.Size(30, 30);
      this.temp3Led.State = Led.LedState.Off;
      this.temp3Led.TabIndex = 0;
      this.temp3Led.TabStop = false;
      this.temp4GroupBox.Controls.Add((Control) this.temp4GraphButton);
      this.temp4GroupBox.Controls.Add((Control) this.temp4MinLabel);
      this.temp4GroupBox.Controls.Add((Control) this.temp4MaxLabel);
      this.temp4GroupBox.Controls.Add((Control) this.temp4MinCaptionLabel);
      this.temp4GroupBox.Controls.Add((Control) this.temp4MaxCaptionLabel);
      this.temp4GroupBox.Controls.Add((Control) this.temp4Label);
      this.temp4GroupBox.Controls.Add((Control) this.temp4CaptionLabel);
      this.temp4GroupBox.Controls.Add((Control) this.temp4Led);
      this.temp4GroupBox.Location = new System.Drawing.Point(6, 564);
      this.temp4GroupBox.Name = ResourceLookup.GetString(15098);
      this.temp4GroupBox.Size = new System.Drawing.Size(341, 56);
      this.temp4GroupBox.TabIndex = 4;
      this.temp4GroupBox.TabStop = false;
      this.temp4GroupBox.Text = ResourceLookup.GetString(14606);
      this.temp4GraphButton.Image = (Image) resources.GetObject(ResourceLookup.GetString(14625));
      this.temp4GraphButton.Location = new System.Drawing.Point(220, 14);
      this.temp4GraphButton.Name = ResourceLookup.GetString(14652);
      this.temp4GraphButton.Size = new System.Drawing.Size(46, 36);
      this.temp4GraphButton.TabIndex = 20;
      this.temp4GraphButton.UseVisualStyleBackColor = true;
      this.temp4GraphButton.Click += new System.EventHandler(this.temp4GraphButton_Click);
      this.temp4MinLabel.AutoSize = true;
      this.temp4MinLabel.Location = new System.Drawing.Point(179, 34);
      this.temp4MinLabel.Name = ResourceLookup.GetString(14677);
      this.temp4MinLabel.Size = new System.Drawing.Size(24, 13);
      this.temp4MinLabel.TabIndex = 19;
      this.temp4MinLabel.Text = ResourceLookup.GetString(15114);
      this.temp4MaxLabel.AutoSize = true;
      this.temp4MaxLabel.Location = new System.Drawing.Point(179, 16);
      this.temp4MaxLabel.Name = ResourceLookup.GetString(14698);
      this.temp4MaxLabel.Size = new System.Drawing.Size(27, 13);
      this.temp4MaxLabel.TabIndex = 18;
      this.temp4MaxLabel.Text = ResourceLookup.GetString(15132);
      this.temp4MinCaptionLabel.AutoSize = true;
      this.temp4MinCaptionLabel.Location = new System.Drawing.Point(153, 34);
      this.temp4MinCaptionLabel.Name = ResourceLookup.GetString(14719);
      this.temp4MinCaptionLabel.Size = new System.Drawing.Size(24, 13);
      this.temp4MinCaptionLabel.TabIndex = 17;
      this.temp4MinCaptionLabel.Text = ResourceLookup.GetString(15114);
      this.temp4MaxCaptionLabel.AutoSize = true;
      this.temp4MaxCaptionLabel.Location = new System.Drawing.Point(153, 16);
      this.temp4MaxCaptionLabel.Name = ResourceLookup.GetString(14726);
      this.temp4MaxCaptionLabel.Size = new System.Drawing.Size(27, 13);
      this.temp4MaxCaptionLabel.TabIndex = 17;
      this.temp4MaxCaptionLabel.Text = ResourceLookup.GetString(15132);
      this.temp4Label.AutoSize = true;
      this.temp4Label.Location = new System.Drawing.Point(95, 28);
      this.temp4Label.Name = ResourceLookup.GetString(14733);
      this.temp4Label.Size = new System.Drawing.Size(37, 13);
      this.temp4Label.TabIndex = 17;
      this.temp4Label.Text = ResourceLookup.GetString(12465);
      this.temp4CaptionLabel.AutoSize = true;
      this.temp4CaptionLabel.Location = new System.Drawing.Point(42, 28);
      this.temp4CaptionLabel.Name = ResourceLookup.GetString(14749);
      this.temp4CaptionLabel.Size = new System.Drawing.Size(37, 13);
      this.temp4CaptionLabel.TabIndex = 16;
      this.temp4CaptionLabel.Text = ResourceLookup.GetString(12465);
      this.temp4Led.Image = (Image) resources.GetObject(ResourceLookup.GetString(14756));
      this.temp4Led.Location = new System.Drawing.Point(6, 19);
      this.temp4Led.Name = ResourceLookup.GetString(14783);
      this.temp4Led.Size = new System.Drawing.Size(30, 30);
      this.temp4Led.State = Led.LedState.Off;
      this.temp4Led.TabIndex = 0;
      this.temp4Led.TabStop = false;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(398, 548);
      this.Name = ResourceLookup.GetString(14792);
      this.Text = ResourceLookup.GetString(14808);
      this.Load += new System.EventHandler(this.MonacoHxGuiForm_Load);
      this.tabControl.ResumeLayout(false);
      this.temperatureTabPage.ResumeLayout(false);
      ((ISupportInitialize) this.processorLed).EndInit();
      ((ISupportInitialize) this.headInterlockLed).EndInit();
      ((ISupportInitialize) this.systemInterlockLed).EndInit();
      ((ISupportInitialize) this.customerSoftInterlockLed).EndInit();
      ((ISupportInitialize) this.customerHardInterlockLed).EndInit();
      this.currentTabPage.ResumeLayout(false);
      this.diode3GroupBox.ResumeLayout(false);
      this.diode3GroupBox.PerformLayout();
      this.photodiode3GroupBox.ResumeLayout(false);
      this.photodiode3GroupBox.PerformLayout();
      ((ISupportInitialize) this.photodiode3Led).EndInit();
      this.photodiode2GroupBox.ResumeLayout(false);
      this.photodiode2GroupBox.PerformLayout();
      ((ISupportInitialize) this.photodiode2Led).EndInit();
      this.photodiode1GroupBox.ResumeLayout(false);
      this.photodiode1GroupBox.PerformLayout();
      ((ISupportInitialize) this.photodiode1Led).EndInit();
      this.photodiode4GroupBox.ResumeLayout(false);
      this.photodiode4GroupBox.PerformLayout();
      ((ISupportInitialize) this.photodiode4Led).EndInit();
      this.groupBox7.ResumeLayout(false);
      this.groupBox7.PerformLayout();
      ((ISupportInitialize) this.photodiodeSLed).EndInit();
      ((ISupportInitialize) this.baseplateServoLed).EndInit();
      ((ISupportInitialize) this.seedServoLed).EndInit();
      ((ISupportInitialize) this.diode3ServoLed).EndInit();
      this.safetyLatchGroupBox.ResumeLayout(false);
      this.safetySignalGroupBox.ResumeLayout(false);
      this.safetyEnableGroupBox.ResumeLayout(false);
      this.photodiodesTabPage.ResumeLayout(false);
      this.photodiodesTabPage.PerformLayout();
      ((ISupportInitialize) this.photodiode2GainUpDown).EndInit();
      ((ISupportInitialize) this.photodiode2ThresholdUpDown).EndInit();
      ((ISupportInitialize) this.photodiode1GainUpDown).EndInit();
      ((ISupportInitialize) this.photodiode1ThresholdUpDown).EndInit();
      this.statusGroupBox.ResumeLayout(false);
      this.statusGroupBox.PerformLayout();
      this.faultsGroupBox.ResumeLayout(false);
      this.faultsGroupBox.PerformLayout();
      ((ISupportInitialize) this.diode3RatedCurrentSetUpDown).EndInit();
      ((ISupportInitialize) this.diode3CurrentSetUpDown).EndInit();
      ((ISupportInitialize) this.diode3CurrentLed).EndInit();
      this.baseplateTemperatureGroupBox.ResumeLayout(false);
      this.baseplateTemperatureGroupBox.PerformLayout();
      ((ISupportInitialize) this.connectionLed).EndInit();
      ((ISupportInitialize) this.keySwitchLed).EndInit();
      ((ISupportInitialize) this.shutterLed).EndInit();
      ((ISupportInitialize) this.faultsLed).EndInit();
      ((ISupportInitialize) this.aboutTabPictureBox).EndInit();
      this.diodeAGroupBox.ResumeLayout(false);
      this.diodeAGroupBox.PerformLayout();
      ((ISupportInitialize) this.diodeASetpointUpDown).EndInit();
      ((ISupportInitialize) this.diodeALimitUpDown).EndInit();
      ((ISupportInitialize) this.diodeALed).EndInit();
      this.diodeBGroupBox.ResumeLayout(false);
      this.diodeBGroupBox.PerformLayout();
      ((ISupportInitialize) this.diodeBSetpointUpDown).EndInit();
      ((ISupportInitialize) this.diodeBLimitUpDown).EndInit();
      ((ISupportInitialize) this.diodeBLed).EndInit();
      this.photodiode5GroupBox.ResumeLayout(false);
      this.photodiode5GroupBox.PerformLayout();
      ((ISupportInitialize) this.photodiode5ThresholdUpDown).EndInit();
      ((ISupportInitialize) this.photodiode5Led).EndInit();
      this.photodiode6GroupBox.ResumeLayout(false);
      this.photodiode6GroupBox.PerformLayout();
      ((ISupportInitialize) this.photodiode6Led).EndInit();
      ((ISupportInitialize) this.photodiode3ThresholdUpDown).EndInit();
      ((ISupportInitialize) this.pd3EnableLed).EndInit();
      ((ISupportInitialize) this.pd3ConditionLed).EndInit();
      ((ISupportInitialize) this.pd3LatchLed).EndInit();
      this.temp1GroupBox.ResumeLayout(false);
      this.temp1GroupBox.PerformLayout();
      ((ISupportInitialize) this.temp1Led).EndInit();
      this.temp2GroupBox.ResumeLayout(false);
      this.temp2GroupBox.PerformLayout();
      ((ISupportInitialize) this.temp2Led).EndInit();
      this.temp3GroupBox.ResumeLayout(false);
      this.temp3GroupBox.PerformLayout();
      ((ISupportInitialize) this.temp3Led).EndInit();
      this.temp4GroupBox.ResumeLayout(false);
      this.temp4GroupBox.PerformLayout();
      ((ISupportInitialize) this.temp4Led).EndInit();
      this.ResumeLayout(false);
    }
  }
}
