/*
 * Edits a crystal's spot map through the parent form's data logger and serial link. On Load,
 * ReadMap reads the X axis values by name and the Y axis values through overridable methods,
 * converting steps to microns. ReadSpots then lists every spot and the map drawing is repainted.
 * After that, position updates come from the logger's new-data event and are moved to the UI
 * thread to refresh the motor boxes and the position cross. Apply, Set Size and Go To Spot write
 * to the laser, raise mapChangedEvent and read back, so the controls then show what the laser
 * reports rather than what was typed. The form starts locked; Unlock enables the map up-downs,
 * Apply and Set Size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// The crystal's spot map: a grid of columns (X axis) and rows (Y axis) of spots, with its origin, spacing and
    /// travel limits. It reads the map and every spot's hours (and pulses, temperature) from the laser, writes a
    /// changed map, moves the crystal to a chosen spot and homes the axes. Positions are motor steps on the laser
    /// and microns here (micronsPerStep). The X axis is read and written by name (SpxAct, SpxMax, SpxSp, SpxMins,
    /// SpxMaxS, SpxOr, Mx); the Y axis (Spy..., My) goes through virtual methods that a laser without one overrides.
    /// </summary>
    public class CrystalMapForm2 : GuiChildForm
    {
        /// <summary>
        /// Takes no arguments: listeners learn only that something changed and must read whatever
        /// they need themselves.
        /// </summary>
        public delegate void MapChangedDelegate();
        /// <summary>Raised after the map or the spot in use has been changed on the laser.</summary>
        public event MapChangedDelegate mapChangedEvent;

        /// <summary>Refuse to apply a map of more than maxMapSize spots.</summary>
        public bool checkSizeWhenApplying = true;
        /// <summary>
        /// Set Size also checks its Max columns times Max rows against this, whatever
        /// checkSizeWhenApplying says; for example 10 x 11 = 110 spots is refused at the default of
        /// 100.
        /// </summary>
        public int maxMapSize = 100;
        /// <summary>
        /// Microns per motor step, used in both directions: with 2.5, a reading of 40 steps shows
        /// as 100 µm, and 100 µm is written back as 40 steps. Must not be 0, because Steps divides
        /// by it.
        /// </summary>
        public float micronsPerStep = 1f;
        /// <summary>Spots are numbered down each column first (true) or along each row first (false).</summary>
        public bool orderByColumn;
        /// <summary>Read each spot's position from the laser (SpotX n, SpotY n) instead of working it out from the map.</summary>
        public bool readSpotMap = true;
        /// <summary>
        /// Adds a Pulses column filled from SpotPulses n, with one query per spot.
        /// </summary>
        public bool readSpotPulseCount;
        /// <summary>
        /// Adds a Temp column filled from SpotTemp n; it is protected and starts false, so only a
        /// subclass can turn it on.
        /// </summary>
        protected bool readSpotTemperature;
        /// <summary>Query of a spot's hours; the spot number is appended.</summary>
        public string spotHourCommand = "SpotHours";
        /// <summary>Y travel in steps; 0 leaves the Y limits as set.</summary>
        public int yMaxSteps;

        protected Button applyButton;
        protected Button closeButton;
        protected Button editButton;
        protected Button homeXbutton;
        protected Button homeYbutton;
        protected Button lockButton;
        protected Button scanButton;
        protected Button setSizeButton;
        protected GuiUpDownControl columnsUpDown;
        protected GuiUpDownControl columnsMaxUpDown;
        protected GuiUpDownControl rowsUpDown;
        protected GuiUpDownControl rowsMaxUpDown;
        public GuiUpDownControl xSpacingUpDown;
        public GuiUpDownControl xMinUpDown;
        public GuiUpDownControl xMaxUpDown;
        public GuiUpDownControl ySpacingUpDown;
        public GuiUpDownControl yMinUpDown;
        public GuiUpDownControl yMaxUpDown;
        protected TextBox xOriginTextBox;
        protected TextBox yOriginTextBox;
        protected TextBox motorXTextBox;
        protected TextBox motorYTextBox;
        protected TextBox spotNumberTextBox;
        protected Label currentPositionLabel;
        protected Label label1;
        protected Label label2;
        protected Label label3;
        protected Label label4;
        protected Label label5;
        protected Label label6;
        protected Label label7;
        protected Label label8;
        protected Label label9;
        protected Label label10;
        protected Label label11;
        protected Label label14;
        protected GroupBox groupBox1;
        protected GroupBox groupBox3;
        protected GroupBox mapGroupBox;
        protected GroupBox statusGroupBox;
        protected ListView spotStatusListView;

        /// <summary>
        /// Number of tries for each map value in ReadMap and for CurrentSpot; the per-spot queries
        /// in ReadSpots use one try each, so a failing spot is not retried.
        /// </summary>
        private const int Attempts = 3;
        /// <summary>
        /// Null when the form was built without a parent form; Load then skips all reading and
        /// hooks no event.
        /// </summary>
        private DataLogger dataLogger;
        /// <summary>
        /// Spot the laser reports in use, numbered from 1; 0 when it is unknown or could not be
        /// read, which leaves no list row or map cell highlighted.
        /// </summary>
        private int currentSpot;
        /// <summary>
        /// Last known motor positions in microns, kept here so mapGroupBox_Paint can place the
        /// cross without querying the laser.
        /// </summary>
        private decimal motorX, motorY;
        /// <summary>
        /// Mirrors the state set by SetLocked; it starts true, so the map cannot be applied or
        /// resized until the user unlocks it.
        /// </summary>
        private bool locked = true;

        public CrystalMapForm2(BaseGuiForm form)
            : base(form)
        {
            if (form != null)
                dataLogger = form.dataLogger;
            // The controls are built before Load is hooked, so ReadMap, which runs on Load, finds
            // them all; settings such as readSpotMap or yMaxSteps can still be changed between
            // construction and showing the form.
            CreateControls();
            Load += CrystalMapForm2_Load;
            FormClosed += CrystalMapForm2_FormClosed;
        }

        #region View
        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = text;
            label.Location = new Point(x, y);
            return label;
        }

        /// <summary>
        /// The range is fixed here because SetValue clamps to it; ReadMap later resets the maxima
        /// of columns and rows to what the laser reports.
        /// </summary>
        private static GuiUpDownControl NewUpDown(int x, int y, decimal minimum, decimal maximum)
        {
            GuiUpDownControl upDown = new GuiUpDownControl();
            upDown.Location = new Point(x, y);
            upDown.Size = new Size(70, 20);
            upDown.Minimum = minimum;
            upDown.Maximum = maximum;
            return upDown;
        }

        private static TextBox NewTextBox(int x, int y, int width, bool readOnly)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new Point(x, y);
            textBox.Size = new Size(width, 20);
            textBox.ReadOnly = readOnly;
            return textBox;
        }

        /// <summary>
        /// Buttons get a bottom-left anchor so they follow the form's lower edge; callers re-anchor
        /// the ones placed elsewhere.
        /// </summary>
        private static Button NewButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(75, 23);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Click += click;
            return button;
        }

        private void CreateControls()
        {
            Text = "Crystal Map";
            ClientSize = new Size(732, 633);

            statusGroupBox = new GroupBox();
            statusGroupBox.Text = "Spots";
            statusGroupBox.Location = new Point(12, 13);
            statusGroupBox.Size = new Size(381, 475);
            statusGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            spotStatusListView = new ListView();
            spotStatusListView.View = View.Details;
            spotStatusListView.FullRowSelect = true;
            spotStatusListView.MultiSelect = false;
            spotStatusListView.HideSelection = false;
            spotStatusListView.Location = new Point(8, 19);
            spotStatusListView.Size = new Size(364, 437);
            spotStatusListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            spotStatusListView.SelectedIndexChanged += spotStatusListView_SelectedIndexChanged;
            // Starts empty; ReadSpots writes the spot summary here, and ReadMap replaces it with a
            // message when a map value could not be read.
            label14 = NewLabel("", 24, 459);
            label14.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            statusGroupBox.Controls.Add(spotStatusListView);
            statusGroupBox.Controls.Add(label14);

            groupBox1 = new GroupBox();
            groupBox1.Text = "Position";
            groupBox1.Location = new Point(399, 13);
            groupBox1.Size = new Size(320, 120);
            Label spotLabel = NewLabel("Spot", 23, 22);
            spotNumberTextBox = NewTextBox(82, 19, 70, false);
            currentPositionLabel = NewLabel("X (µm)", 23, 49);
            motorXTextBox = NewTextBox(82, 46, 70, true);
            homeXbutton = NewButton("Home X", 158, 44, homeXbutton_Click);
            homeXbutton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            label11 = NewLabel("Y (µm)", 23, 76);
            motorYTextBox = NewTextBox(82, 73, 70, true);
            homeYbutton = NewButton("Home Y", 158, 71, homeYbutton_Click);
            homeYbutton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            groupBox1.Controls.AddRange(new Control[] { spotLabel, spotNumberTextBox, currentPositionLabel, motorXTextBox, homeXbutton, label11, motorYTextBox, homeYbutton });

            groupBox3 = new GroupBox();
            groupBox3.Text = "Map";
            groupBox3.Location = new Point(399, 139);
            groupBox3.Size = new Size(320, 349);
            label2 = NewLabel("Columns", 6, 22);
            columnsUpDown = NewUpDown(82, 20, 1, 1000);
            label9 = NewLabel("Max", 6, 48);
            columnsMaxUpDown = NewUpDown(82, 46, 1, 1000);
            label1 = NewLabel("Rows", 164, 22);
            rowsUpDown = NewUpDown(240, 20, 1, 1000);
            label8 = NewLabel("Max", 164, 48);
            rowsMaxUpDown = NewUpDown(240, 46, 1, 1000);
            label10 = NewLabel("Origin", 26, 73);
            label5 = NewLabel("Spacing", 82, 73);
            label6 = NewLabel("Min", 158, 73);
            label7 = NewLabel("Max", 240, 73);
            label3 = NewLabel("X", 6, 91);
            xOriginTextBox = NewTextBox(26, 88, 50, true);
            xSpacingUpDown = NewUpDown(82, 89, 0, 100000);
            xMinUpDown = NewUpDown(158, 89, -100000, 100000);
            xMaxUpDown = NewUpDown(240, 89, -100000, 100000);
            label4 = NewLabel("Y", 6, 117);
            yOriginTextBox = NewTextBox(26, 114, 50, true);
            ySpacingUpDown = NewUpDown(82, 115, 0, 100000);
            yMinUpDown = NewUpDown(158, 115, -100000, 100000);
            yMaxUpDown = NewUpDown(240, 115, -100000, 100000);
            groupBox3.Controls.AddRange(new Control[] { label2, columnsUpDown, label9, columnsMaxUpDown, label1, rowsUpDown, label8, rowsMaxUpDown,
                label10, label5, label6, label7, label3, xOriginTextBox, xSpacingUpDown, xMinUpDown, xMaxUpDown,
                label4, yOriginTextBox, ySpacingUpDown, yMinUpDown, yMaxUpDown });

            mapGroupBox = new GroupBox();
            mapGroupBox.Text = "Map";
            mapGroupBox.Location = new Point(12, 494);
            mapGroupBox.Size = new Size(707, 92);
            mapGroupBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The map drawing has no child controls; it is painted by this handler and redrawn
            // through Invalidate after each read or position change.
            mapGroupBox.Paint += mapGroupBox_Paint;

            lockButton = NewButton("Unlock", 12, 599, lockButton_Click);
            lockButton.Width = 46;
            editButton = NewButton("Go To Spot", 64, 599, editButton_Click);
            setSizeButton = NewButton("Set Size", 145, 599, setSizeButton_Click);
            // Scan lists the spots again from the current map controls without reading the map
            // itself, so typed values that were not applied still shape the computed positions.
            scanButton = NewButton("Scan", 226, 599, delegate { ReadSpots(); });
            applyButton = NewButton("Apply", 563, 599, applyButton_Click);
            applyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton = NewButton("Close", 644, 599, delegate { Close(); });
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { statusGroupBox, groupBox1, groupBox3, mapGroupBox, lockButton, editButton, setSizeButton, scanButton, applyButton, closeButton });
            // Runs last because SetLocked walks groupBox3's controls and touches applyButton and
            // setSizeButton, which must already exist.
            SetLocked(true);
        }

        private void SetLocked(bool locked)
        {
            this.locked = locked;
            lockButton.Text = locked ? "Unlock" : "Lock";
            // Only controls that are NumericUpDown in the Map group are switched, so the labels
            // and read-only origin boxes are unchanged; the Position group, Go To Spot, Scan and
            // the home buttons stay usable while locked.
            foreach (Control control in groupBox3.Controls)
                if (control is NumericUpDown)
                    control.Enabled = !locked;
            applyButton.Enabled = !locked;
            setSizeButton.Enabled = !locked;
        }
        #endregion

        #region Reading
        private static void SetValue(NumericUpDown upDown, decimal value)
        {
            // Clamps into the control's range before assigning, because NumericUpDown.Value throws
            // ArgumentOutOfRangeException outside Minimum..Maximum; a laser reporting 0 columns
            // shows as 1, and 5000 shows as 1000.
            upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, value));
        }

        /// <summary>
        /// Asks the laser up to attempts times and stops at the first success. With attempts of 0
        /// or less nothing is sent and value stays 0; after failed tries value is whatever the last
        /// GetParam call left, so a false result should be read as no value.
        /// </summary>
        private bool Read(string param, int attempts, out float value)
        {
            value = 0;
            for (int i = 0; i < attempts; i++)
                if (dataLogger.iSerial.GetParam(param, out value))
                    return true;
            return false;
        }

        /// <summary>
        /// Same as the float overload, for whole-number parameters such as counts and the current
        /// spot.
        /// </summary>
        private bool Read(string param, int attempts, out int value)
        {
            value = 0;
            for (int i = 0; i < attempts; i++)
                if (dataLogger.iSerial.GetParam(param, out value))
                    return true;
            return false;
        }

        private decimal Microns(float steps)
        {
            // Multiplies in float and converts the product to decimal, so the shown values carry
            // float precision; 40 steps at 2.5 µm a step give 100.
            return (decimal)(steps * micronsPerStep);
        }

        private int Steps(decimal microns)
        {
            // Inverse of Microns, rounded to the nearest step; Math.Round on a decimal rounds
            // halves to even, so 2.5 µm at 1 µm a step becomes 2 and 3.5 becomes 4. Throws
            // DivideByZeroException when micronsPerStep is 0.
            return (int)Math.Round(microns / (decimal)micronsPerStep);
        }

        /// <summary>Reads the Y motor position in microns.</summary>
        protected virtual decimal ReadMy(int attempts, ref bool OK)
        {
            float steps;
            // OK is only ever cleared here, never set, so a failure earlier in ReadMap stays
            // reported.
            OK &= Read("My", attempts, out steps);
            return Microns(steps);
        }

        /// <summary>Reads the rows in use; i is the most rows the map may have.</summary>
        protected virtual bool ReadSpyAct(bool OK, int i, int attempts)
        {
            int rows;
            // A failed read returns false whatever OK was, and ReadMap stores that result back
            // into its OK.
            if (!Read("SpyAct", attempts, out rows))
                return false;
            // The row maximum follows SpyMax, which ReadMap reads first and passes in as i; with i
            // at 0 the maximum stays as it was, and Math.Max keeps Maximum from dropping below
            // Minimum.
            if (i > 0)
                rowsUpDown.Maximum = Math.Max(rowsUpDown.Minimum, i);
            SetValue(rowsUpDown, rows);
            return OK;
        }

        /// <summary>Reads the most rows the map may have into i.</summary>
        protected virtual bool ReadSpyMax(bool OK, int attempts, ref int i)
        {
            if (!Read("SpyMax", attempts, out i))
                return false;
            // rowsMaxUpDown shows the value clamped to its range, while i keeps the raw value for
            // ReadSpyAct.
            SetValue(rowsMaxUpDown, i);
            return OK;
        }

        /// <summary>Reads the lowest Y position into s (microns).</summary>
        protected virtual bool ReadSpyMins(bool OK, int attempts, ref float s)
        {
            float steps;
            if (!Read("SpyMins", attempts, out steps))
                return false;
            // s is overwritten with the shown micron value; ReadMap passes the same s through the
            // spacing and both limit reads, so it ends up holding the last one read.
            s = (float)Microns(steps);
            SetValue(yMinUpDown, (decimal)s);
            return OK;
        }

        /// <summary>Reads the highest Y position into s (microns).</summary>
        protected virtual bool ReadSpyMaxS(bool OK, int attempts, ref float s)
        {
            float steps;
            if (!Read("SpyMaxS", attempts, out steps))
                return false;
            s = (float)Microns(steps);
            SetValue(yMaxUpDown, (decimal)s);
            return OK;
        }

        /// <summary>Reads the Y origin, shown in microns with s microns a step.</summary>
        protected virtual bool ReadSpyOr(bool OK, float s, int attempts)
        {
            float steps;
            if (!Read("SpyOr", attempts, out steps))
                return false;
            // ReadMap passes micronsPerStep as s, so steps * s is the same conversion as Microns,
            // done in float; ReadSpots later parses this text as the Y origin.
            yOriginTextBox.Text = (steps * s).ToString();
            return OK;
        }

        /// <summary>Reads the row spacing into s (microns).</summary>
        protected virtual bool ReadSpySp(bool OK, int attempts, ref float s)
        {
            float steps;
            if (!Read("SpySp", attempts, out steps))
                return false;
            s = (float)Microns(steps);
            SetValue(ySpacingUpDown, (decimal)s);
            return OK;
        }

        /// <summary>Until the laser's row spacing is read, rows are spaced as columns are.</summary>
        protected virtual void SetYSpacingUpDownInitialValue()
        {
            // Called before ReadSpySp in ReadMap, so if the row spacing cannot be read, the rows
            // take the column spacing instead of what the box held before.
            SetValue(ySpacingUpDown, xSpacingUpDown.Value);
        }

        protected virtual bool SendYAxisCommand(string command)
        {
            // Sends a Y axis command such as HomeY as it stands and returns SendCommand's result.
            return dataLogger.iSerial.SendCommand(command);
        }

        /// <summary>Sets a Y axis value given in steps (or rows).</summary>
        protected virtual bool SetYAxisValue(string commandString, decimal value)
        {
            // Callers pass steps or a row count, not microns; the decimal is rounded half to even
            // before it goes to the data logger.
            return dataLogger.SetParam(commandString, (int)Math.Round(value));
        }

        /// <summary>Shows a logged Y position; returns whether one came (else newData as it was).</summary>
        protected virtual bool UpdateMyOnNewData(LinkedListNode<LogData> param, bool newData)
        {
            // Only a valid My entry counts; any other entry returns newData as it was passed in,
            // so over a whole list the result is true once any valid My entry has been seen.
            if (param.Value.param == "My" && param.Value.dataValid)
            {
                motorY = Microns(param.Value.data);
                motorYTextBox.Text = motorY.ToString();
                return true;
            }
            return newData;
        }

        /// <summary>Moves the map's position mark after a new Y position; returns whether it moved.</summary>
        protected virtual bool UpdateYPosition(bool newData)
        {
            if (newData)
                mapGroupBox.Invalidate();
            return newData;
        }

        /// <summary>
        /// Reads the whole map and then every spot. A value that cannot be read keeps its control as it was.
        /// </summary>
        private void ReadMap()
        {
            // OK starts true and each read is and-assigned into it, so it turns false at the first
            // failure and stays false; &= on bool does not short-circuit, so every parameter is
            // still queried.
            bool OK = true;
            int count;
            float value;
            if (OK &= Read("SpxMax", Attempts, out count))
            {
                SetValue(columnsMaxUpDown, count);
                // The columns in use may not exceed the laser's column maximum; Math.Max keeps
                // Maximum from going below Minimum when SpxMax reads as 0.
                columnsUpDown.Maximum = Math.Max(columnsUpDown.Minimum, count);
            }
            // Read after SpxMax, so SetValue clamps the columns in use against the maximum that
            // was just set.
            if (OK &= Read("SpxAct", Attempts, out count))
                SetValue(columnsUpDown, count);
            if (OK &= Read("SpxSp", Attempts, out value))
                SetValue(xSpacingUpDown, Microns(value));
            if (OK &= Read("SpxMins", Attempts, out value))
                SetValue(xMinUpDown, Microns(value));
            if (OK &= Read("SpxMaxS", Attempts, out value))
                SetValue(xMaxUpDown, Microns(value));
            if (OK &= Read("SpxOr", Attempts, out value))
                xOriginTextBox.Text = Microns(value).ToString();
            if (OK &= Read("Mx", Attempts, out value))
                motorX = Microns(value);
            // Written even when Mx was not read, so the box then shows the last known position.
            motorXTextBox.Text = motorX.ToString();

            // Caps the Y limit in microns: for example, 5000 steps at 2 µm a step allow up to
            // 10000; with 0 the up-down keeps its range of ±100000.
            if (yMaxSteps > 0)
                yMaxUpDown.Maximum = (decimal)(yMaxSteps * micronsPerStep);
            // rows carries SpyMax into ReadSpyAct and s is a scratch value; SpyMax must be read
            // before SpyAct so the row maximum is set first.
            int rows = 0;
            float s = 0;
            OK = ReadSpyMax(OK, Attempts, ref rows);
            OK = ReadSpyAct(OK, rows, Attempts);
            SetYSpacingUpDownInitialValue();
            OK = ReadSpySp(OK, Attempts, ref s);
            OK = ReadSpyMins(OK, Attempts, ref s);
            OK = ReadSpyMaxS(OK, Attempts, ref s);
            OK = ReadSpyOr(OK, micronsPerStep, Attempts);
            motorY = ReadMy(Attempts, ref OK);
            motorYTextBox.Text = motorY.ToString();

            // Spots are listed only after the whole map has been read, because positions are
            // computed from it; the summary ReadSpots writes to label14 is replaced below if any
            // map read failed.
            ReadSpots();
            if (!OK)
                label14.Text = "Some map settings could not be read from the laser.";
        }

        private int SpotCount
        {
            // Columns times rows in use, taken from the controls on every call, so it follows
            // edits that have not been applied.
            get { return (int)(columnsUpDown.Value * rowsUpDown.Value); }
        }

        /// <summary>Column and row (from 0) of a spot numbered from 1.</summary>
        private void SpotCell(int spot, out int column, out int row)
        {
            // Example with 3 columns and 2 rows, spot 5: by column, column is 4 / 2 = 2 and row is
            // 4 % 2 = 0; by row, row is 4 / 3 = 1 and column is 4 % 3 = 1. Both up-downs have a
            // minimum of 1, so there is no division by zero.
            int columns = (int)columnsUpDown.Value, rows = (int)rowsUpDown.Value;
            if (orderByColumn)
            {
                column = (spot - 1) / rows;
                row = (spot - 1) % rows;
            }
            else
            {
                row = (spot - 1) / columns;
                column = (spot - 1) % columns;
            }
        }

        /// <summary>
        /// Lists every spot of the map with its position, hours and, where chosen, pulses and temperature.
        /// </summary>
        private void ReadSpots()
        {
            // The columns are rebuilt on every scan, so Pulses and Temp appear only when their
            // flags are set at that moment; BeginUpdate holds painting until EndUpdate.
            spotStatusListView.BeginUpdate();
            spotStatusListView.Items.Clear();
            spotStatusListView.Columns.Clear();
            spotStatusListView.Columns.Add("Spot", 50);
            spotStatusListView.Columns.Add("X (µm)", 70);
            spotStatusListView.Columns.Add("Y (µm)", 70);
            spotStatusListView.Columns.Add("Hours", 60);
            if (readSpotPulseCount)
                spotStatusListView.Columns.Add("Pulses", 80);
            if (readSpotTemperature)
                spotStatusListView.Columns.Add("Temp", 50);

            // When the read fails, 0 stands for no spot in use, and the number box is cleared
            // rather than showing 0.
            if (!Read("CurrentSpot", Attempts, out currentSpot))
                currentSpot = 0;
            spotNumberTextBox.Text = currentSpot > 0 ? currentSpot.ToString() : "";
            decimal xOrigin, yOrigin;
            // The origins come from the text boxes that ReadMap filled; text that does not parse
            // gives 0.
            decimal.TryParse(xOriginTextBox.Text, out xOrigin);
            decimal.TryParse(yOriginTextBox.Text, out yOrigin);
            int unread = 0;
            for (int spot = 1; spot <= SpotCount; spot++)
            {
                float value;
                decimal x, y;
                int column, row;
                SpotCell(spot, out column, out row);
                // Example: with origin 100, spacing 50 and column 2, x is 200. With readSpotMap
                // set, the laser's own SpotX n and SpotY n replace these, each one only if its
                // read succeeded.
                x = xOrigin + column * xSpacingUpDown.Value;
                y = yOrigin + row * ySpacingUpDown.Value;
                if (readSpotMap)
                {
                    if (Read("SpotX" + spot, 1, out value))
                        x = Microns(value);
                    if (Read("SpotY" + spot, 1, out value))
                        y = Microns(value);
                }
                ListViewItem item = new ListViewItem(spot.ToString());
                item.SubItems.Add(x.ToString());
                item.SubItems.Add(y.ToString());
                // A spot whose hours cannot be read gets an empty cell and is counted in the
                // summary; a missing pulse count or temperature is left empty but not counted.
                if (Read(spotHourCommand + spot, 1, out value))
                    item.SubItems.Add(value.ToString("0.0"));
                else
                {
                    item.SubItems.Add("");
                    unread++;
                }
                if (readSpotPulseCount)
                    item.SubItems.Add(Read("SpotPulses" + spot, 1, out value) ? value.ToString("0") : "");
                if (readSpotTemperature)
                    item.SubItems.Add(Read("SpotTemp" + spot, 1, out value) ? value.ToString("0.0") : "");
                if (spot == currentSpot)
                    item.BackColor = Color.LightGreen;
                spotStatusListView.Items.Add(item);
            }
            spotStatusListView.EndUpdate();
            // For example, 12 spots with spot 3 in use and 2 unread gives "12 spots, spot 3 in
            // use, 2 without hours".
            label14.Text = SpotCount + " spots" + (currentSpot > 0 ? ", spot " + currentSpot + " in use" : "") + (unread > 0 ? ", " + unread + " without hours" : "");
            // Repaints the map so the filled cell follows currentSpot.
            mapGroupBox.Invalidate();
        }
        #endregion

        #region Event handlers
        private void CrystalMapForm2_Load(object sender, EventArgs e)
        {
            // Without a logger or serial link nothing is read and no event is hooked, so the form
            // keeps its default values.
            if (dataLogger == null || dataLogger.iSerial == null)
                return;
            ReadMap();
            // Subscribed only after the first full read, so live positions never arrive before the
            // controls hold the map.
            dataLogger.newDataEvent += OnNewData;
        }

        private void CrystalMapForm2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooked so the logger stops calling into a closed form.
            if (dataLogger != null)
                dataLogger.newDataEvent -= OnNewData;
        }

        private void OnNewData(LogDataList paramsList)
        {
            // Updates can still arrive after the form is gone; both a direct call and one queued
            // by BeginInvoke stop here.
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // The event may be raised off the UI thread; BeginInvoke queues this same method
                // on the form's thread without waiting, and there InvokeRequired is false.
                BeginInvoke(new DataLogger.NewDataDelegate(OnNewData), paramsList);
                return;
            }
            bool newData = false;
            for (LinkedListNode<LogData> node = paramsList.First; node != null; node = node.Next)
            {
                // An Mx entry repaints at once; Y entries go through UpdateMyOnNewData so a
                // subclass can handle them its own way, and the Y repaint happens once after the
                // loop.
                if (node.Value.param == "Mx" && node.Value.dataValid)
                {
                    motorX = Microns(node.Value.data);
                    motorXTextBox.Text = motorX.ToString();
                    mapGroupBox.Invalidate();
                }
                newData = UpdateMyOnNewData(node, newData);
            }
            UpdateYPosition(newData);
        }

        private void spotStatusListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only fills the number box; the crystal moves when Go To Spot is pressed.
            if (spotStatusListView.SelectedItems.Count > 0)
                spotNumberTextBox.Text = spotStatusListView.SelectedItems[0].Text;
        }

        /// <summary>Draws one cell a spot, the spot in use filled, and the motor position as a cross.</summary>
        private void mapGroupBox_Paint(object sender, PaintEventArgs e)
        {
            int columns = (int)columnsUpDown.Value, rows = (int)rowsUpDown.Value;
            // Drawing area inset from the group box edges and below its caption. With the default
            // 707 x 92 box, 10 columns and 2 rows, the area is 691 x 66, so each cell is 69.1 x 33
            // before a 1 pixel margin on each side.
            Rectangle area = new Rectangle(8, 18, mapGroupBox.Width - 16, mapGroupBox.Height - 26);
            // Nothing is drawn for an empty map or a box shrunk to nothing, which also avoids
            // dividing by zero columns or rows.
            if (columns < 1 || rows < 1 || area.Width < 1 || area.Height < 1)
                return;
            float w = (float)area.Width / columns, h = (float)area.Height / rows;
            for (int spot = 1; spot <= SpotCount; spot++)
            {
                int column, row;
                SpotCell(spot, out column, out row);
                // Width and height are kept at 1 or more, so cells stay visible even when very
                // many share the area.
                RectangleF cell = new RectangleF(area.Left + column * w + 1, area.Top + row * h + 1, Math.Max(w - 2, 1), Math.Max(h - 2, 1));
                if (spot == currentSpot)
                    e.Graphics.FillRectangle(Brushes.LimeGreen, cell);
                e.Graphics.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
            }
            decimal xRange = xMaxUpDown.Value - xMinUpDown.Value, yRange = yMaxUpDown.Value - yMinUpDown.Value;
            if (xRange > 0)
            {
                // The cross is placed linearly between the min and max limits: x = 250 with limits
                // 0 to 1000 sits a quarter of the way across. With no X range no cross is drawn;
                // with no Y range the cross sits at mid height.
                float px = area.Left + (float)((motorX - xMinUpDown.Value) / xRange) * area.Width;
                float py = yRange > 0 ? area.Top + (float)((motorY - yMinUpDown.Value) / yRange) * area.Height : area.Top + area.Height / 2f;
                e.Graphics.DrawLine(Pens.Red, px - 4, py, px + 4, py);
                e.Graphics.DrawLine(Pens.Red, px, py - 4, px, py + 4);
            }
        }

        private void lockButton_Click(object sender, EventArgs e)
        {
            SetLocked(!locked);
        }

        /// <summary>Moves the crystal to the spot typed or selected.</summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            int spot;
            // The spot must lie inside the map in use, from 1 to columns times rows.
            if (!int.TryParse(spotNumberTextBox.Text, out spot) || spot < 1 || spot > SpotCount)
            {
                MessageBox.Show(this, "Enter a spot from 1 to " + SpotCount + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only the spot number is written; the laser performs the move. On failure nothing is
            // read back and no event is raised.
            if (!dataLogger.SetParam("CurrentSpot", spot))
            {
                MessageBox.Show(this, "The laser did not move to spot " + spot + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Listeners are told before ReadSpots refreshes the list and the highlight.
            if (mapChangedEvent != null)
                mapChangedEvent();
            ReadSpots();
        }

        /// <summary>Sets the largest map the crystal takes.</summary>
        private void setSizeButton_Click(object sender, EventArgs e)
        {
            // Uses the Max up-downs, not the values in use; the size limit applies here even when
            // checkSizeWhenApplying is false.
            int columns = (int)columnsMaxUpDown.Value, rows = (int)rowsMaxUpDown.Value;
            if (columns * rows > maxMapSize)
            {
                MessageBox.Show(this, "A map of " + columns + " x " + rows + " is more than " + maxMapSize + " spots.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Both writes are attempted even if the first fails, because &= does not
            // short-circuit.
            bool ok = dataLogger.SetParam("SpxMax", columns);
            ok &= SetYAxisValue("SpyMax", rows);
            if (!ok)
                MessageBox.Show(this, "The laser did not take the map size.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (mapChangedEvent != null)
                mapChangedEvent();
            // Read back in every case: the new SpxMax and SpyMax reset the column and row maxima,
            // which in turn clamp the values in use.
            ReadMap();
        }

        /// <summary>Writes the map (spots in use, spacing and limits of each axis) to the laser.</summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            int columns = (int)columnsUpDown.Value, rows = (int)rowsUpDown.Value;
            // Example: 12 columns by 9 rows is 108 spots, which is refused at the default of 100
            // unless checkSizeWhenApplying is false.
            if (checkSizeWhenApplying && columns * rows > maxMapSize)
            {
                MessageBox.Show(this, "A map of " + columns + " x " + rows + " is more than " + maxMapSize + " spots.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Both axes are checked before anything is written, so a bad pair sends nothing.
            if (xMinUpDown.Value > xMaxUpDown.Value || yMinUpDown.Value > yMaxUpDown.Value)
            {
                MessageBox.Show(this, "A minimum is above its maximum.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Counts are sent as they are; spacing and limits are converted from microns to steps.
            // Every write is attempted even after one fails, so the laser may take some values and
            // not others, and ReadMap afterwards shows what it holds.
            bool ok = dataLogger.SetParam("SpxAct", columns);
            ok &= dataLogger.SetParam("SpxSp", Steps(xSpacingUpDown.Value));
            ok &= dataLogger.SetParam("SpxMins", Steps(xMinUpDown.Value));
            ok &= dataLogger.SetParam("SpxMaxS", Steps(xMaxUpDown.Value));
            ok &= SetYAxisValue("SpyAct", rows);
            ok &= SetYAxisValue("SpySp", Steps(ySpacingUpDown.Value));
            ok &= SetYAxisValue("SpyMins", Steps(yMinUpDown.Value));
            ok &= SetYAxisValue("SpyMaxS", Steps(yMaxUpDown.Value));
            if (!ok)
                MessageBox.Show(this, "The laser did not take the whole map.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Raised even when a write failed, since part of the map may still have changed.
            if (mapChangedEvent != null)
                mapChangedEvent();
            ReadMap();
            // The form is locked again after every apply, so further edits need Unlock.
            SetLocked(true);
        }

        private void homeXbutton_Click(object sender, EventArgs e)
        {
            // Reports only whether the command was taken; the new position shows when the logger
            // next reports Mx.
            if (!dataLogger.iSerial.SendCommand("HomeX"))
                MessageBox.Show(this, "Homing X failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void homeYbutton_Click(object sender, EventArgs e)
        {
            // Goes through SendYAxisCommand so a subclass can change how the Y axis is homed.
            if (!SendYAxisCommand("HomeY"))
                MessageBox.Show(this, "Homing Y failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
    }
}
