/*
 * Builds ZenredorGuiForm's tabbed main window: nine pages of group boxes that pair a status LED
 * with text labels and buttons, plus settings and calibration boxes, a message list, a serial
 * terminal and help buttons. The work runs in four phases. First the controls are created; then
 * every container's layout and every LED's and numeric box's initialization is frozen. Next each
 * property is set and each event is wired to a handler of the partial class. Last come z-order,
 * the end of initialization and the resumed layout. The bottom button row, several LEDs and
 * labels, the terminal box and the help-page buttons are configured here but never created, so
 * they must already exist when this runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseGui;
using CommsLibrary;
using DraveLia;

namespace VelmeRix
{
    public partial class ZenredorGuiForm : BaseGuiForm
    {


        /// <summary>
        /// Call this once per form, after the fields it does not create have been set. A second
        /// call would build a new set of boxes and pages. It would also add graphButton_Click and
        /// the form's Load, Shown and Resize handlers again, so each of those would run twice per
        /// event.
        /// </summary>
        private void InitializeTabControl()
        {
            // The resource manager is bound to ZenredorGuiForm's own type, so lookups read only that
            // form's resource file.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZenredorGuiForm));
            // Each control created here is only an object until a later Controls.Add gives it a
            // parent, and one that is never added to a container never appears.
            this.connectionGroupBox = new GroupBox();
            this.gateGroupBox = new GroupBox();
            this.gateButton = new Button();
            this.gateText = new Label();
            // gateLed and the other Led fields are cast to ISupportInitialize below. The Led type
            // therefore has to implement that interface, or the cast throws InvalidCastException
            // before any layout is set.
            this.gateLed = new Led();
            this.shutterGroupBox = new GroupBox();
            this.tecGroupBox = new GroupBox();
            this.tecButton = new Button();
            this.tecText2 = new Label();
            this.tecText1 = new Label();
            this.tecLed = new Led();
            this.ventGroupBox = new GroupBox();
            this.ventButton = new Button();
            this.ventText = new Label();
            this.ventLed = new Led();
            this.powerSupplyGroupBox = new GroupBox();
            this.powerSupplyRefreshButton = new Button();
            this.powerSupplyText2 = new Label();
            this.powerSupplyText1 = new Label();
            this.powerSupplyLed = new Led();
            this.systemGroupBox = new GroupBox();
            this.goodiesRefreshButton = new Button();
            this.goodiesPowerButton = new Button();
            this.goodiesTempText = new Label();
            this.goodiesPowerText = new Label();
            this.goodiesLed = new Led();
            this.interlockGroupBox = new GroupBox();
            this.interlockRefreshButton = new Button();
            this.interlockGroupButton = new Button();
            this.interlockText2 = new Label();
            this.interlockText1 = new Label();
            this.interlockLed = new Led();
            this.faultsGroupBox = new GroupBox();
            this.powerGroupBox = new GroupBox();
            this.ledDisableCheckBox = new CheckBox();
            // MyNumericUpDown is the project's numeric box. Below it gets Minimum, Maximum,
            // Increment, DecimalPlaces and ReadOnly, and the boxes the user can edit also get
            // MouseDown/MouseUp handlers.
            this.lecNud = new MyNumericUpDown();
            this.lecDacComboBox = new ComboBox();
            this.lecDacLabel = new Label();
            this.dacSourceLabel = new Label();
            this.laserComboBox = new ComboBox();
            this.laserLabel = new Label();
            this.powerRootComboBox = new ComboBox();
            this.powerRootLabel = new Label();
            this.lampToggleGroupBox = new GroupBox();
            this.lampRefreshButton = new Button();
            this.lampToggleButton = new Button();
            this.lampToggleText2 = new Label();
            this.lampToggleText1 = new Label();
            this.lampToggleLed = new Led();
            this.degasGroupBox = new GroupBox();
            this.degasRefreshButton = new Button();
            this.degasToggleButton = new Button();
            this.degasLabel2 = new Label();
            this.degasLabel1 = new Label();
            this.degasLed = new Led();
            this.broadbandGroupBox = new GroupBox();
            this.broadbandRefreshButton = new Button();
            this.broadbandButton = new Button();
            this.broadbandText2 = new Label();
            this.broadbandText1 = new Label();
            this.broadbandLed = new Led();
            this.filterGroupBox = new GroupBox();
            this.filterRefreshButton = new Button();
            this.filterButton = new Button();
            this.filterTimeLabel = new Label();
            this.filterLabel = new Label();
            this.filterLed = new Led();
            // tabControl is the only control this method adds to the form itself. Everything else
            // built here ends up on one of its nine pages.
            this.tabControl = new TabControl();
            this.statusTabPage = new TabPage();
            this.externalPowerGroupBox = new GroupBox();
            this.externalPowerButton = new Button();
            this.externalPowerNud = new MyNumericUpDown();
            this.externalPowerLabel = new Label();
            this.externalVoltageLabel = new Label();
            this.externalCurrentLabel = new Label();
            this.externalSetpointLabel = new Label();
            this.externalStateLabel = new Label();
            this.externalFrequencyLabel = new Label();
            this.externalFrequencyNud = new MyNumericUpDown();
            this.sensorStatusGroupBox = new GroupBox();
            this.sensorStatusButton = new Button();
            this.sensorStatusText = new Label();
            this.sensorStatusLed = new Led();
            this.keySwitchGroupBox = new GroupBox();
            this.servosTabPage = new TabPage();
            this.motorGroupBox = new GroupBox();
            this.motorSetButton = new Button();
            this.motorResetButton = new Button();
            this.motorCurrentLabel = new Label();
            this.motorCurrentText = new Label();
            this.motorCurrentLed = new Led();
            this.settingsTabPage = new TabPage();
            this.calibrationValueGroupBox = new GroupBox();
            this.timeNud = new MyNumericUpDown();
            this.timeLabel1 = new Label();
            this.rearReferenceNud = new MyNumericUpDown();
            this.rearReferenceLabel = new Label();
            this.volumeNud = new MyNumericUpDown();
            this.volumeLabel = new Label();
            this.laserWarmupNud = new MyNumericUpDown();
            this.foreBaselineValueLabel = new Label();
            this.foreReferenceValueLabel = new Label();
            this.foreNominalValueLabel = new Label();
            this.timeLabel2 = new Label();
            this.rearBaselineValueLabel = new Label();
            this.rearReferenceValueLabel = new Label();
            this.rearNominalValueLabel = new Label();
            this.volumeValueLabel = new Label();
            this.laserWarmupLabel2 = new Label();
            this.laserWarmupLabel1 = new Label();
            this.foreBaselineNud = new MyNumericUpDown();
            this.foreBaselineLabel = new Label();
            this.foreReferenceNud = new MyNumericUpDown();
            this.foreReferenceLabel = new Label();
            this.foreNominalNud = new MyNumericUpDown();
            this.foreNominalLabel = new Label();
            this.rearBaselineNud = new MyNumericUpDown();
            this.rearBaselineLabel = new Label();
            this.rearNominalNud = new MyNumericUpDown();
            this.rearNominalLabel = new Label();
            this.ledTimingGroupBox = new GroupBox();
            this.peakDarkLabel = new Label();
            this.peakSlotLabel = new Label();
            this.ledTimingDefaultsCheckBox = new CheckBox();
            this.ledDarkPerSlotNud = new MyNumericUpDown();
            this.ledTimingLabel = new Label();
            this.detailsTabPage = new TabPage();
            this.detailsSearchLabel = new Label();
            this.crystalTabPage = new TabPage();
            // crystalList and messageList are MyListView, the project list type that carries the
            // DoubleClickActivation setting used further down.
            this.crystalList = new MyListView();
            this.deselectCrystalButton = new Button();
            this.duplicateCrystalButton = new Button();
            this.editCrystalButton = new Button();
            this.calibrationTabPage = new TabPage();
            this.messageTabPage = new TabPage();
            this.totalCountLabel = new Label();
            this.eraseSelectedButton = new Button();
            this.clearListButton = new Button();
            this.messageList = new MyListView();
            // Column headers are components, not controls. They become visible columns only once
            // they are added to messageList.Columns, and their captions are set after that.
            this.timeColumn = new ColumnHeader();
            this.messageColumn = new ColumnHeader();
            this.controlsTabPage = new TabPage();
            this.factoryButton = new Button();
            this.serialPortCloseButton = new Button();
            this.clearSerialPortButton = new Button();
            this.serialPortWriteButton = new Button();
            this.aboutTabPage = new TabPage();
            this.spa3Button = new Button();
            // BeginInit on each Led and numeric box puts it in initialization mode. Property
            // values such as Value versus Minimum/Maximum are not checked until EndInit. Every
            // BeginInit needs its EndInit below.
            this.aboutTabTitleLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(connectionLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(keySwitchLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(shutterLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(faultsLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(aboutTabPictureBox)).BeginInit();
            // SuspendLayout raises a per-container suspend count and ResumeLayout lowers it. Each
            // container suspended here is resumed once near the end, which brings its count back
            // to zero so its layout runs again.
            this.connectionGroupBox.SuspendLayout();
            this.gateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gateLed)).BeginInit();
            this.shutterGroupBox.SuspendLayout();
            this.tecGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tecLed)).BeginInit();
            this.ventGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ventLed)).BeginInit();
            this.powerSupplyGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyLed)).BeginInit();
            this.systemGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.goodiesLed)).BeginInit();
            this.interlockGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interlockLed)).BeginInit();
            this.faultsGroupBox.SuspendLayout();
            this.powerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lecNud)).BeginInit();
            this.lampToggleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lampToggleLed)).BeginInit();
            this.degasGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.degasLed)).BeginInit();
            this.broadbandGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.broadbandLed)).BeginInit();
            this.filterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterLed)).BeginInit();
            // The tab control and its pages are suspended too, because each page receives a
            // Location, a Size and its group boxes while this method runs.
            this.tabControl.SuspendLayout();
            this.statusTabPage.SuspendLayout();
            this.externalPowerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.externalPowerNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalFrequencyNud)).BeginInit();
            this.sensorStatusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensorStatusLed)).BeginInit();
            this.keySwitchGroupBox.SuspendLayout();
            this.servosTabPage.SuspendLayout();
            this.motorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.motorCurrentLed)).BeginInit();
            this.settingsTabPage.SuspendLayout();
            this.calibrationValueGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rearReferenceNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserWarmupNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.foreBaselineNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.foreReferenceNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.foreNominalNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rearBaselineNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rearNominalNud)).BeginInit();
            this.ledTimingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledDarkPerSlotNud)).BeginInit();
            this.detailsTabPage.SuspendLayout();
            this.crystalTabPage.SuspendLayout();
            this.calibrationTabPage.SuspendLayout();
            this.messageTabPage.SuspendLayout();
            this.controlsTabPage.SuspendLayout();
            this.aboutTabPage.SuspendLayout();
            // Every container is suspended before its properties are set. This stops layout
            // running once per property change; the matching ResumeLayout calls at the end apply
            // it once.
            this.SuspendLayout();
            // 
            // graphButton
            // 
            this.graphButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            // graphButton is not constructed in this method, so it must already exist before this
            // runs. Otherwise this first assignment throws NullReferenceException.
            this.graphButton.Location = new Point(20, 609);
            // Of the seven bottom-row buttons, only graphButton gets a click handler in this
            // method; the other six are only anchored and placed.
            this.graphButton.Click += new EventHandler(this.graphButton_Click);
            // 
            // connectionButton
            // 
            this.connectionButton.Location = new Point(272, 14);
            // 
            // connectionText2
            // 
            this.connectionText2.Location = new Point(42, 36);
            // A zero width with empty text keeps the label invisible until runtime code assigns
            // text.
            this.connectionText2.Size = new Size(0, 13);
            this.connectionText2.Text = "";
            // 
            // connectionText1
            // 
            this.connectionText1.Location = new Point(42, 19);
            this.connectionText1.Size = new Size(138, 13);
            // This fixed caption sits on the first text line at y 19. The second line, at y 36, is
            // connectionText2.
            this.connectionText1.Text = "RS-232 Communications:";
            // 
            // connectionLed
            // 
            connectionLed.Image = ((Image)(resources.GetObject("connectionLed.Image")));
            // (6, 17) is the LED slot in every status group. Text labels start at x 42, which
            // leaves room for the 30-pixel lamp plus a 6-pixel gap: 6 + 30 + 6 = 42.
            connectionLed.Location = new Point(6, 17);
            // 
            // keySwitchText
            // 
            this.keySwitchText.Location = new Point(42, 28);
            // keySwitchText uses the single-line slot at y 28, midway between the rows at y 19 and
            // 36 that groups with two labels use.
            this.keySwitchText.Size = new Size(0, 13);
            this.keySwitchText.Text = "";
            // 
            // keySwitchLed
            // 
            keySwitchLed.Image = ((Image)(resources.GetObject("keySwitchLed.Image")));
            keySwitchLed.Location = new Point(6, 17);
            // 
            // shutterButton
            // 
            this.shutterButton.Location = new Point(272, 14);
            // 
            // shutterText
            // 
            this.shutterText.Location = new Point(42, 28);
            this.shutterText.Size = new Size(0, 13);
            this.shutterText.Text = "";
            // 
            // shutterLed
            // 
            shutterLed.Image = ((Image)(resources.GetObject("shutterLed.Image")));
            shutterLed.Location = new Point(6, 17);
            // 
            // faultsText
            // 
            this.faultsText.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
            // faultsText starts at x 45, three pixels right of the usual text column, and its 302
            // x 38 area ends at x 347, inside the 354-pixel box. It is anchored top and bottom
            // like its group box, so it grows taller along with it.
            this.faultsText.Location = new Point(45, 19);
            this.faultsText.Size = new Size(302, 38);
            // 
            // faultsLed
            // 
            faultsLed.Image = ((Image)(resources.GetObject("faultsLed.Image")));
            faultsLed.Location = new Point(6, 17);
            // 
            // tileFormsButton
            // 
            this.tileFormsButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            // The bottom button row sits at y = 609 with a 52-pixel pitch: 20, 72, 124, 176, 228,
            // 280, 332. Each button keeps its spot because it is anchored bottom-left.
            this.tileFormsButton.Location = new Point(280, 609);
            // 
            // settingsButton
            // 
            this.settingsButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.settingsButton.Location = new Point(332, 609);
            // 
            // scriptButton
            // 
            this.scriptButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.scriptButton.Location = new Point(228, 609);
            // 
            // excelExportButton
            // 
            this.excelExportButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.excelExportButton.Location = new Point(124, 609);
            // 
            // commandPromptButton
            // 
            this.commandPromptButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.commandPromptButton.Location = new Point(72, 609);
            // 
            // detailsListView
            // 
            this.detailsListView.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right);
            // The list starts at y 29, under the search box and label at the top of the page. Its
            // 533-pixel height ends at 562, three pixels above the page bottom at 565.
            this.detailsListView.Location = new Point(3, 29);
            this.detailsListView.Size = new Size(362, 533);
            // 
            // terminalTextBox
            // 
            this.terminalTextBox.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.terminalTextBox.Location = new Point(3, 3);
            // The terminal fills its page from (3, 3) to (365, 562), with the same three-pixel
            // margins as the details list. Its preset text ends with CRLF after the last line, so
            // text appended to it starts on a new line.
            this.terminalTextBox.Size = new Size(362, 559);
            // Preset terminal text shows the device's line-oriented reply format: each line starts
            // with a colon, then a name and space-separated values, ending in CRLF. Anything that
            // parses the terminal must handle the same layout.
            this.terminalTextBox.Text = ":raidev99000\r\n:RADI:morevars\r\n:devversion ZENREDOR_SW 5.40.7606\r\n:devdate Feb 26 2008\r\n:devtime 13:14:08" +
                "\r\n:adtypes not present\r\n:analogMax 819 774 819 819 819 819 819 819\r\n:gastypes v" +
                "oc sf6 co2 n2o co nh3 ch4\r\n:sampleShots 0\r\n:sampleTemperature 30.00\r\n:elapsedTime" +
                " 0000\r\n:LECs 24\r\n:doorswitch 0\r\n:dsensCount 4\r\n:ledON 0\r\n:ledDesiredON 0\r\n:ledCurrent" +
                " 219.96 \r\n:ledMax 0.00 \r\n:ledTemp 25.00\r\n:cavPress 100.0\r\n:cavityPressureSource 0" +
                "\r\n:pressureSourcePowerOn 0\r\n:cavityTemp 30.00\r\n:CavityTempSource 3\r\n:Tec0Config 1\r" +
                "\n:TecCurrent 999.0 999.0\r\n:RevE 1\r\n:PowerSource 2 0\r\n:PowerLevel 1 0\r\n:externalPowerLe" +
                "vel 2.000 2.000 0.000 0.000\r\n:externalPower 0 0\r\n:powerTemp 40.00\r\n:LaserSetpointPowe" +
                "r 4.6540 -1.0000 1.0000 -0.5000\r\n:pumpCurrent 28.70\r\n:PumpTecCurrent 0.0\r\n:PumpTecTemp -9" +
                "99.00\r\n:laserPower 0.000\r\n:finalPower 0.000\r\n:refAdChannels 7\r\n:refMax 0.000 0.000 0" +
                ".000 0.000 0.000 0.000 0.000\r\n:refMin 0.000 0.000 0.000 0.000 0.000 0.000 0.000\r\n:refA" +
                "ctual 0.000 0.000 0.000 0.000 0.000 0.000 0.000\r\n:motorCurrent 999999999.999  999.99" +
                "0\r\n:motorResetCurrent 999999999.999  999.990\r\n:moveTargets 0 0 0 0 0 0 0 0\r\n:calTempE" +
                "nable 0 0\r\n:energy 0\r\n:integratorValue 0\r\n:ratio 0.000\r\n:dynamicBaselineEnable 0\r\n:rpm" +
                " 9999\r\n";
            // 
            // epromToolButton
            // 
            this.epromToolButton.Location = new Point(89, 20);
            // The Controls-page buttons sit at y 20, 76, 132, 188, 244, 300, 356 and 412, a
            // 56-pixel pitch made of a 50-pixel button plus a 6-pixel gap. Their TabIndex values 0
            // to 7 follow that top-to-bottom order, so Tab walks down the column.
            this.epromToolButton.TabIndex = 0;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new Point(107, 72);
            // 
            // emailAuthorButton
            // 
            this.emailAuthorButton.Location = new Point(89, 250);
            // On the Help page the buttons run 56 pixels apart: webPageButton at y 194 (TabIndex
            // 0), emailAuthorButton at 250 (1) and laserManualButton at 306 (3). The title label
            // also has TabIndex 0, but labels take no focus, so Tab starts at webPageButton.
            this.emailAuthorButton.TabIndex = 1;
            // 
            // webPageButton
            // 
            this.webPageButton.Location = new Point(89, 194);
            this.webPageButton.TabIndex = 0;
            // 
            // laserManualButton
            // 
            this.laserManualButton.Location = new Point(89, 306);
            this.laserManualButton.TabIndex = 3;
            // 
            // aboutTabPictureBox
            // 
            this.aboutTabPictureBox.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right);
            // The picture covers the lower part of the page, from y 437 to 562. Anchored on all
            // sides, it grows in both directions with the page, while the buttons above it get no
            // Anchor here and stay where they are.
            this.aboutTabPictureBox.Location = new Point(3, 437);
            this.aboutTabPictureBox.Size = new Size(362, 125);
            // Zoom keeps the picture's aspect ratio while the box stretches on all four anchors.
            this.aboutTabPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // externalPowerText
            // 
            this.externalPowerText.Location = new Point(6, 39);
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Location = new Point(46, 148);
            // 
            // blogButton
            // 
            this.blogButton.Location = new Point(89, 412);
            this.blogButton.TabIndex = 7;
            // 
            // lockoutButton
            // 
            this.lockoutButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.lockoutButton.Location = new Point(176, 609);
            // 
            // detailsSearchTextBox
            // 
            this.detailsSearchTextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            // The search box is anchored top-right at (263, 3). The Search: label at (216, 6) is
            // 41 wide and ends at 257, leaving a 6-pixel gap, and both keep their distance from
            // the right edge as the page widens.
            this.detailsSearchTextBox.Location = new Point(263, 3);
            // 
            // newGuiButton
            // 
            this.newGuiButton.Location = new Point(89, 76);
            this.newGuiButton.TabIndex = 1;
            // 
            // softwareUpgradeButton
            // 
            this.softwareUpgradeButton.Location = new Point(105, 527);
            // softwareUpgradeButton sits at (105, 527) on the form itself, not on a page. It is
            // among the form-level controls reordered near the end of this method.
            this.softwareUpgradeButton.Visible = false;
            // 
            // wrikeButton
            // 
            this.wrikeButton.Location = new Point(89, 188);
            // Only this button and the buttons built in this method get their size here.
            // epromToolButton, newGuiButton and blogButton keep whatever size they already have.
            this.wrikeButton.Size = new Size(190, 50);
            this.wrikeButton.TabIndex = 3;
            // 
            // connectionGroupBox
            // 
            this.connectionGroupBox.Controls.Add(this.connectionButton);
            // Controls.Add makes the group box the parent. Every Location set on a child is then
            // measured from the box's top-left corner, caption line included, so (6, 17) falls
            // inside the frame rather than on the page.
            this.connectionGroupBox.Controls.Add(this.connectionText1);
            this.connectionGroupBox.Controls.Add(this.connectionText2);
            this.connectionGroupBox.Controls.Add(connectionLed);
            // Status-page boxes stack 62 pixels apart, a 56-pixel box plus a 6-pixel gap:
            // communications at 6, key switch 68, shutter 130, gate 192, vent 254 and faults 316.
            this.connectionGroupBox.Location = new Point(6, 6);
            this.connectionGroupBox.Name = "connectionGroupBox";
            this.connectionGroupBox.Size = new Size(354, 56);
            // Box TabIndex values on this page follow position from top to bottom: communications
            // 0, key switch 1, shutter 2, gate 3, vent 4, faults 5, sensor status 6, external
            // power 7.
            this.connectionGroupBox.TabIndex = 0;
            // TabStop false keeps the frame itself from taking focus. Tab moves into the box and
            // lands on its first focusable child by TabIndex.
            this.connectionGroupBox.TabStop = false;
            this.connectionGroupBox.Text = "Communications";
            // 
            // gateGroupBox
            // 
            this.gateGroupBox.Controls.Add(this.gateButton);
            // The group box owns its three children. Moving or hiding gateGroupBox moves or hides
            // the button, text and lamp with it, and disposing the form disposes them through this
            // parent chain.
            this.gateGroupBox.Controls.Add(this.gateText);
            this.gateGroupBox.Controls.Add(this.gateLed);
            // Gate on the status tab and filter on the servos tab share (6,192). Each tab page has
            // its own coordinate space.
            this.gateGroupBox.Location = new Point(6, 192);
            this.gateGroupBox.Name = "gateGroupBox";
            this.gateGroupBox.Size = new Size(354, 56);
            this.gateGroupBox.TabIndex = 3;
            this.gateGroupBox.TabStop = false;
            this.gateGroupBox.Text = "Gate";
            // 
            // gateButton
            // 
            this.gateButton.Image = ((Image)(Properties.Resources.yo));
            // gateButton and ventButton both take their picture from Properties.Resources.yo. With
            // the image aligned left and the text right, the picture and the caption sit at
            // opposite ends of the 75-pixel face instead of overlapping in the centre.
            this.gateButton.ImageAlign = ContentAlignment.MiddleLeft;
            // At x 273 the 75-pixel button ends at 348, six pixels inside the 354-pixel box. At y
            // 14 its 36-pixel height ends at 50.
            this.gateButton.Location = new Point(273, 14);
            this.gateButton.Name = "gateButton";
            this.gateButton.Size = new Size(75, 36);
            this.gateButton.TabIndex = 1;
            this.gateButton.Text = "Open";
            this.gateButton.TextAlign = ContentAlignment.MiddleRight;
            this.gateButton.UseVisualStyleBackColor = true;
            // The handler is bound to this button only. ventButton uses ventButton_Click, so the
            // two Open buttons share a picture but not a handler.
            this.gateButton.Click += new EventHandler(this.gateButton_Click);
            // 
            // gateText
            // 
            this.gateText.AutoSize = true;
            // With AutoSize on, the label resizes to its text, so the 35 x 13 Size below is only
            // the design size for the placeholder. Longer status text widens the label rightward
            // from x 42.
            this.gateText.Location = new Point(42, 28);
            this.gateText.Name = "gateText";
            this.gateText.Size = new Size(35, 13);
            this.gateText.TabIndex = 0;
            // "label1" and similar texts are design placeholders. They stay on screen until
            // runtime code replaces them.
            this.gateText.Text = "label1";
            // 
            // gateLed
            // 
            this.gateLed.Image = ((Image)(resources.GetObject("gateLed.Image")));
            this.gateLed.Location = new Point(6, 17);
            this.gateLed.Name = "gateLed";
            // Every LED built here is 30 x 30. Placed at (6, 17), it ends at y 47, inside the
            // 56-pixel group box.
            this.gateLed.Size = new Size(30, 30);
            // Each LED starts Off, so a lamp shows no state until a reading arrives.
            this.gateLed.State = Led.LedState.Off;
            this.gateLed.TabIndex = 0;
            // TabStop false keeps the lamp out of keyboard focus, so Tab inside a group goes
            // straight to its buttons.
            this.gateLed.TabStop = false;
            // 
            // shutterGroupBox
            // 
            this.shutterGroupBox.Controls.Add(shutterLed);
            // shutterLed, shutterText and shutterButton are all pre-built. Unlike gateButton and
            // ventButton, shutterButton gets no click handler in this method.
            this.shutterGroupBox.Controls.Add(this.shutterText);
            this.shutterGroupBox.Controls.Add(this.shutterButton);
            this.shutterGroupBox.Location = new Point(6, 130);
            this.shutterGroupBox.Name = "shutterGroupBox";
            this.shutterGroupBox.Size = new Size(354, 56);
            this.shutterGroupBox.TabIndex = 2;
            this.shutterGroupBox.TabStop = false;
            this.shutterGroupBox.Text = "Shutter";
            // 
            // tecGroupBox
            // 
            this.tecGroupBox.Controls.Add(this.tecButton);
            this.tecGroupBox.Controls.Add(this.tecText2);
            this.tecGroupBox.Controls.Add(this.tecText1);
            this.tecGroupBox.Controls.Add(this.tecLed);
            this.tecGroupBox.Location = new Point(6, 254);
            this.tecGroupBox.Name = "tecGroupBox";
            this.tecGroupBox.Size = new Size(354, 56);
            this.tecGroupBox.TabIndex = 4;
            this.tecGroupBox.TabStop = false;
            this.tecGroupBox.Text = "TEC";
            // 
            // tecButton
            // 
            this.tecButton.Image = ((Image)(resources.GetObject("tecButton.Image")));
            // The TEC box has no second button, so its icon button at x 220 stands alone. Its
            // picture comes from the form's resource file under the key tecButton.Image. Being 46
            // wide, it ends at 266, seven pixels before x 273, where other groups place a 75-pixel
            // text button.
            this.tecButton.Location = new Point(220, 14);
            this.tecButton.Name = "tecButton";
            this.tecButton.Size = new Size(46, 36);
            // Within each group the LED and the first label have TabIndex 0, the second label 1,
            // the icon button 2 and the text button 3. Tab therefore reaches the icon before the
            // text button, left to right.
            this.tecButton.TabIndex = 2;
            this.tecButton.UseVisualStyleBackColor = true;
            // tecButton gets no Text in this method, so it shows only its picture.
            this.tecButton.Click += new EventHandler(this.tecButton_Click);
            // 
            // tecText2
            // 
            this.tecText2.AutoSize = true;
            // Two-line groups put the first label at y 19 and the second at y 36. That is 17
            // pixels apart, which leaves a few pixels between two 13-pixel lines.
            this.tecText2.Location = new Point(42, 36);
            this.tecText2.Name = "tecText2";
            this.tecText2.Size = new Size(35, 13);
            this.tecText2.TabIndex = 1;
            this.tecText2.Text = "label2";
            // 
            // tecText1
            // 
            this.tecText1.AutoSize = true;
            this.tecText1.Location = new Point(42, 19);
            this.tecText1.Name = "tecText1";
            this.tecText1.Size = new Size(35, 13);
            this.tecText1.TabIndex = 0;
            this.tecText1.Text = "label1";
            // 
            // tecLed
            // 
            this.tecLed.Image = ((Image)(resources.GetObject("tecLed.Image")));
            this.tecLed.Location = new Point(6, 17);
            this.tecLed.Name = "tecLed";
            this.tecLed.Size = new Size(30, 30);
            this.tecLed.State = Led.LedState.Off;
            this.tecLed.TabIndex = 0;
            this.tecLed.TabStop = false;
            // 
            // ventGroupBox
            // 
            this.ventGroupBox.Controls.Add(this.ventButton);
            this.ventGroupBox.Controls.Add(this.ventText);
            this.ventGroupBox.Controls.Add(this.ventLed);
            // ventGroupBox and tecGroupBox share location and TabIndex 4, but they sit on
            // different tabs (status and servos), so they never overlap on screen.
            this.ventGroupBox.Location = new Point(6, 254);
            this.ventGroupBox.Name = "ventGroupBox";
            this.ventGroupBox.Size = new Size(354, 56);
            this.ventGroupBox.TabIndex = 4;
            this.ventGroupBox.TabStop = false;
            this.ventGroupBox.Text = "Vent";
            // 
            // ventButton
            // 
            this.ventButton.Image = ((Image)(Properties.Resources.yo));
            this.ventButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.ventButton.Location = new Point(273, 14);
            this.ventButton.Name = "ventButton";
            this.ventButton.Size = new Size(75, 36);
            this.ventButton.TabIndex = 1;
            this.ventButton.Text = "Open";
            this.ventButton.TextAlign = ContentAlignment.MiddleRight;
            this.ventButton.UseVisualStyleBackColor = true;
            this.ventButton.Click += new EventHandler(this.ventButton_Click);
            // 
            // ventText
            // 
            this.ventText.AutoSize = true;
            this.ventText.Location = new Point(42, 28);
            this.ventText.Name = "ventText";
            this.ventText.Size = new Size(35, 13);
            this.ventText.TabIndex = 0;
            this.ventText.Text = "label1";
            // 
            // ventLed
            // 
            this.ventLed.Image = ((Image)(resources.GetObject("ventLed.Image")));
            this.ventLed.Location = new Point(6, 17);
            this.ventLed.Name = "ventLed";
            this.ventLed.Size = new Size(30, 30);
            this.ventLed.State = Led.LedState.Off;
            this.ventLed.TabIndex = 0;
            this.ventLed.TabStop = false;
            // 
            // powerSupplyGroupBox
            // 
            this.powerSupplyGroupBox.Controls.Add(this.powerSupplyRefreshButton);
            this.powerSupplyGroupBox.Controls.Add(this.powerSupplyText2);
            this.powerSupplyGroupBox.Controls.Add(this.powerSupplyText1);
            this.powerSupplyGroupBox.Controls.Add(this.powerSupplyLed);
            // Servos-page boxes use the same 62-pixel pitch: lamp at 6, degas 68, broadband 130,
            // filter 192, TEC 254, power supply 316, system 378, interlock 440 and motor 502. The
            // last box ends at 558, seven pixels above the 565-pixel page bottom.
            this.powerSupplyGroupBox.Location = new Point(6, 316);
            this.powerSupplyGroupBox.Name = "powerSupplyGroupBox";
            this.powerSupplyGroupBox.Size = new Size(354, 56);
            // Servos-page TabIndex values match the stacking: lamp 0, degas 1, broadband 2, filter
            // 3, TEC 4, power supply 5, system 6, interlock 7, motor 8.
            this.powerSupplyGroupBox.TabIndex = 5;
            this.powerSupplyGroupBox.TabStop = false;
            this.powerSupplyGroupBox.Text = "Power Supply";
            // 
            // powerSupplyRefreshButton
            // 
            this.powerSupplyRefreshButton.Image = ((Image)(resources.GetObject("powerSupplyRefreshButton.Image")));
            this.powerSupplyRefreshButton.Location = new Point(220, 14);
            this.powerSupplyRefreshButton.Name = "powerSupplyRefreshButton";
            this.powerSupplyRefreshButton.Size = new Size(46, 36);
            this.powerSupplyRefreshButton.TabIndex = 2;
            this.powerSupplyRefreshButton.UseVisualStyleBackColor = true;
            this.powerSupplyRefreshButton.Click += new EventHandler(this.powerSupplyRefreshButton_Click);
            // 
            // powerSupplyText2
            // 
            this.powerSupplyText2.AutoSize = true;
            this.powerSupplyText2.Location = new Point(42, 36);
            this.powerSupplyText2.Name = "powerSupplyText2";
            this.powerSupplyText2.Size = new Size(35, 13);
            this.powerSupplyText2.TabIndex = 1;
            this.powerSupplyText2.Text = "label2";
            // 
            // powerSupplyText1
            // 
            this.powerSupplyText1.AutoSize = true;
            this.powerSupplyText1.Location = new Point(42, 19);
            this.powerSupplyText1.Name = "powerSupplyText1";
            this.powerSupplyText1.Size = new Size(35, 13);
            this.powerSupplyText1.TabIndex = 0;
            this.powerSupplyText1.Text = "label1";
            // 
            // powerSupplyLed
            // 
            this.powerSupplyLed.Image = ((Image)(resources.GetObject("powerSupplyLed.Image")));
            this.powerSupplyLed.Location = new Point(6, 17);
            this.powerSupplyLed.Name = "powerSupplyLed";
            this.powerSupplyLed.Size = new Size(30, 30);
            this.powerSupplyLed.State = Led.LedState.Off;
            this.powerSupplyLed.TabIndex = 0;
            this.powerSupplyLed.TabStop = false;
            // 
            // systemGroupBox
            // 
            this.systemGroupBox.Controls.Add(this.goodiesRefreshButton);
            // The System Power box holds the goodies controls. The caption and the field names
            // differ, so search for goodies when tracing what fills this group.
            this.systemGroupBox.Controls.Add(this.goodiesPowerButton);
            this.systemGroupBox.Controls.Add(this.goodiesTempText);
            this.systemGroupBox.Controls.Add(this.goodiesPowerText);
            this.systemGroupBox.Controls.Add(this.goodiesLed);
            this.systemGroupBox.Location = new Point(6, 378);
            this.systemGroupBox.Name = "systemGroupBox";
            this.systemGroupBox.Size = new Size(354, 56);
            this.systemGroupBox.TabIndex = 6;
            this.systemGroupBox.TabStop = false;
            this.systemGroupBox.Text = "System Power";
            // 
            // goodiesRefreshButton
            // 
            this.goodiesRefreshButton.Image = ((Image)(resources.GetObject("goodiesRefreshButton.Image")));
            this.goodiesRefreshButton.Location = new Point(220, 14);
            this.goodiesRefreshButton.Name = "goodiesRefreshButton";
            this.goodiesRefreshButton.Size = new Size(46, 36);
            this.goodiesRefreshButton.TabIndex = 2;
            this.goodiesRefreshButton.UseVisualStyleBackColor = true;
            this.goodiesRefreshButton.Click += new EventHandler(this.goodiesRefreshButton_Click);
            // 
            // goodiesPowerButton
            // 
            this.goodiesPowerButton.Location = new Point(273, 23);
            // Toggle buttons are 75 x 23 at (273, 23). They are shorter than the 36-pixel picture
            // buttons, so they end at y 46 rather than 50.
            this.goodiesPowerButton.Name = "goodiesPowerButton";
            this.goodiesPowerButton.Size = new Size(75, 23);
            this.goodiesPowerButton.TabIndex = 3;
            this.goodiesPowerButton.Text = "button2";
            this.goodiesPowerButton.UseVisualStyleBackColor = true;
            this.goodiesPowerButton.Click += new EventHandler(this.goodiesPowerButton_Click);
            // 
            // goodiesTempText
            // 
            this.goodiesTempText.AutoSize = true;
            this.goodiesTempText.Location = new Point(42, 36);
            this.goodiesTempText.Name = "goodiesTempText";
            this.goodiesTempText.Size = new Size(35, 13);
            this.goodiesTempText.TabIndex = 1;
            this.goodiesTempText.Text = "label2";
            // 
            // goodiesPowerText
            // 
            this.goodiesPowerText.AutoSize = true;
            this.goodiesPowerText.Location = new Point(42, 19);
            this.goodiesPowerText.Name = "goodiesPowerText";
            this.goodiesPowerText.Size = new Size(35, 13);
            this.goodiesPowerText.TabIndex = 0;
            this.goodiesPowerText.Text = "label1";
            // 
            // goodiesLed
            // 
            this.goodiesLed.Image = ((Image)(resources.GetObject("goodiesLed.Image")));
            this.goodiesLed.Location = new Point(6, 17);
            this.goodiesLed.Name = "goodiesLed";
            this.goodiesLed.Size = new Size(30, 30);
            this.goodiesLed.State = Led.LedState.Off;
            this.goodiesLed.TabIndex = 0;
            this.goodiesLed.TabStop = false;
            // 
            // interlockGroupBox
            // 
            this.interlockGroupBox.Controls.Add(this.interlockRefreshButton);
            this.interlockGroupBox.Controls.Add(this.interlockGroupButton);
            this.interlockGroupBox.Controls.Add(this.interlockText2);
            this.interlockGroupBox.Controls.Add(this.interlockText1);
            this.interlockGroupBox.Controls.Add(this.interlockLed);
            // Interlock and motor boxes sit at x 5, one pixel left of the other boxes, and their
            // icon buttons sit at x 221 instead of 220. On screen those icons still line up with
            // the rest: 5 + 221 = 226 = 6 + 220.
            this.interlockGroupBox.Location = new Point(5, 440);
            this.interlockGroupBox.Name = "interlockGroupBox";
            this.interlockGroupBox.Size = new Size(354, 56);
            this.interlockGroupBox.TabIndex = 7;
            this.interlockGroupBox.TabStop = false;
            this.interlockGroupBox.Text = "Safety Interlock";
            // 
            // interlockRefreshButton
            // 
            this.interlockRefreshButton.Image = ((Image)(resources.GetObject("interlockRefreshButton.Image")));
            this.interlockRefreshButton.Location = new Point(221, 14);
            this.interlockRefreshButton.Name = "interlockRefreshButton";
            this.interlockRefreshButton.Size = new Size(46, 36);
            this.interlockRefreshButton.TabIndex = 2;
            this.interlockRefreshButton.UseVisualStyleBackColor = true;
            this.interlockRefreshButton.Click += new EventHandler(this.interlockRefreshButton_Click);
            // 
            // interlockGroupButton
            // 
            this.interlockGroupButton.Location = new Point(273, 23);
            this.interlockGroupButton.Name = "interlockGroupButton";
            this.interlockGroupButton.Size = new Size(75, 23);
            this.interlockGroupButton.TabIndex = 3;
            this.interlockGroupButton.Text = "button2";
            this.interlockGroupButton.UseVisualStyleBackColor = true;
            this.interlockGroupButton.Click += new EventHandler(this.interlockGroupButton_Click);
            // 
            // interlockText2
            // 
            this.interlockText2.AutoSize = true;
            this.interlockText2.Location = new Point(42, 36);
            this.interlockText2.Name = "interlockText2";
            this.interlockText2.Size = new Size(35, 13);
            this.interlockText2.TabIndex = 1;
            this.interlockText2.Text = "label2";
            // 
            // interlockText1
            // 
            this.interlockText1.AutoSize = true;
            this.interlockText1.Location = new Point(42, 19);
            this.interlockText1.Name = "interlockText1";
            this.interlockText1.Size = new Size(35, 13);
            this.interlockText1.TabIndex = 0;
            this.interlockText1.Text = "label1";
            // 
            // interlockLed
            // 
            this.interlockLed.Image = ((Image)(resources.GetObject("interlockLed.Image")));
            this.interlockLed.Location = new Point(6, 17);
            this.interlockLed.Name = "interlockLed";
            this.interlockLed.Size = new Size(30, 30);
            this.interlockLed.State = Led.LedState.Off;
            this.interlockLed.TabIndex = 0;
            this.interlockLed.TabStop = false;
            // 
            // faultsGroupBox
            // 
            this.faultsGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
            // Faults is the only Status box anchored both top and bottom, so it takes any extra
            // height when the window grows. Sensor status and external power below it are anchored
            // bottom-left and ride the bottom edge.
            this.faultsGroupBox.Controls.Add(faultsLed);
            this.faultsGroupBox.Controls.Add(this.faultsText);
            // At y 316 and 63 pixels tall, the faults box ends at 379. Sensor status starts six
            // pixels lower, at 385, and external power starts at 447 and ends at 559.
            this.faultsGroupBox.Location = new Point(6, 316);
            this.faultsGroupBox.Name = "faultsGroupBox";
            this.faultsGroupBox.Size = new Size(354, 63);
            this.faultsGroupBox.TabIndex = 5;
            this.faultsGroupBox.TabStop = false;
            this.faultsGroupBox.Text = "Faults";
            // 
            // powerGroupBox
            // 
            this.powerGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            // The Settings-page boxes are anchored left and right and widen with the window. Their
            // children get no Anchor here, so the added width stays empty on the right.
            this.powerGroupBox.Controls.Add(this.ledDisableCheckBox);
            this.powerGroupBox.Controls.Add(this.lecNud);
            this.powerGroupBox.Controls.Add(this.lecDacComboBox);
            this.powerGroupBox.Controls.Add(this.lecDacLabel);
            this.powerGroupBox.Controls.Add(this.dacSourceLabel);
            this.powerGroupBox.Controls.Add(this.laserComboBox);
            this.powerGroupBox.Controls.Add(this.laserLabel);
            this.powerGroupBox.Controls.Add(this.powerRootComboBox);
            this.powerGroupBox.Controls.Add(this.powerRootLabel);
            this.powerGroupBox.Location = new Point(6, 6);
            this.powerGroupBox.Name = "powerGroupBox";
            // At 152 pixels tall from y 6, the box ends at 158. LED timing starts at 164 and ends
            // at 253, and Calibration Values starts at 259, keeping the 6-pixel gaps.
            this.powerGroupBox.Size = new Size(354, 152);
            this.powerGroupBox.TabIndex = 0;
            this.powerGroupBox.TabStop = false;
            this.powerGroupBox.Text = "Power Setpoint Mapping";
            // 
            // ledDisableCheckBox
            // 
            this.ledDisableCheckBox.AutoSize = true;
            // Power rows step 27 pixels: root combo at 19, laser combo at 46, DAC combo at 73,
            // lecNud at 100 and this check box at 127. Each caption label sits 3 pixels lower than
            // its input so the text lines up.
            this.ledDisableCheckBox.Location = new Point(14, 127);
            this.ledDisableCheckBox.Name = "ledDisableCheckBox";
            this.ledDisableCheckBox.Size = new Size(158, 17);
            // TabIndex 8 puts the check box after the root, laser and DAC combo boxes (0, 1, 2)
            // and lecNud (3). The labels' indexes don't matter, since labels take no focus.
            this.ledDisableCheckBox.TabIndex = 8;
            this.ledDisableCheckBox.Text = "Disable LED (Stealth Mode)";
            this.ledDisableCheckBox.UseVisualStyleBackColor = true;
            // CheckedChanged fires on both transitions, so the handler sees enabling and disabling
            // the LED alike.
            this.ledDisableCheckBox.CheckedChanged += new EventHandler(this.ledDisableCheckBox_CheckedChanged);
            // 
            // lecNud
            // 
            this.lecNud.Location = new Point(127, 100);
            // LEC setting is limited to 1..255, with a starting Value of 1 so it stays inside the
            // range. Minimum 1 means 0 can never be entered.
            this.lecNud.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.lecNud.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lecNud.Name = "lecNud";
            // The three combo boxes and lecNud share x 127 and width 121, so all four right edges
            // line up at 248.
            this.lecNud.Size = new Size(121, 20);
            this.lecNud.TabIndex = 3;
            this.lecNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // Several numeric boxes share smartControlValue_ValueChanged. The handler has to tell
            // them apart by sender, so renaming or re-wiring one control changes which branch
            // runs.
            this.lecNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // The MouseDown/MouseUp pair goes with ValueChanged, so the handlers can tell whether
            // a value change comes from the user holding the arrows. Keep all three wired
            // together.
            this.lecNud.MouseDown += new MouseEventHandler(this.smartControlValue_MouseDown);
            this.lecNud.MouseUp += new MouseEventHandler(this.smartControlValue_MouseUp);
            // 
            // lecDacComboBox
            // 
            this.lecDacComboBox.FormattingEnabled = true;
            // No items are added to any combo box in this method. Each starts empty with
            // SelectedIndex -1, and its handler runs only once items exist and one is selected.
            this.lecDacComboBox.Location = new Point(127, 73);
            this.lecDacComboBox.Name = "lecDacComboBox";
            this.lecDacComboBox.Size = new Size(121, 21);
            this.lecDacComboBox.TabIndex = 2;
            // Changing the DAC source fires msControlSelected_SelectedIndexChanged. The laser and
            // root combo boxes each have their own handler.
            this.lecDacComboBox.SelectedIndexChanged += new EventHandler(this.msControlSelected_SelectedIndexChanged);
            // 
            // lecDacLabel
            // 
            this.lecDacLabel.AutoSize = true;
            this.lecDacLabel.Location = new Point(11, 103);
            this.lecDacLabel.Name = "lecDacLabel";
            this.lecDacLabel.Size = new Size(90, 13);
            this.lecDacLabel.TabIndex = 6;
            // The label names LECs 1-16 and 17-24, while lecNud itself accepts 1..255.
            this.lecDacLabel.Text = "LECs 1-16, 17-24:";
            // 
            // dacSourceLabel
            // 
            this.dacSourceLabel.AutoSize = true;
            this.dacSourceLabel.Location = new Point(11, 76);
            this.dacSourceLabel.Name = "dacSourceLabel";
            this.dacSourceLabel.Size = new Size(70, 13);
            this.dacSourceLabel.TabIndex = 4;
            this.dacSourceLabel.Text = "DAC Source:";
            // 
            // laserComboBox
            // 
            this.laserComboBox.FormattingEnabled = true;
            this.laserComboBox.Location = new Point(127, 46);
            this.laserComboBox.Name = "laserComboBox";
            this.laserComboBox.Size = new Size(121, 21);
            this.laserComboBox.TabIndex = 1;
            this.laserComboBox.SelectedIndexChanged += new EventHandler(this.powerSource_SelectedIndexChanged);
            // 
            // laserLabel
            // 
            this.laserLabel.AutoSize = true;
            this.laserLabel.Location = new Point(11, 49);
            this.laserLabel.Name = "laserLabel";
            this.laserLabel.Size = new Size(70, 13);
            this.laserLabel.TabIndex = 2;
            this.laserLabel.Text = "Laser Source:";
            // 
            // powerRootComboBox
            // 
            this.powerRootComboBox.FormattingEnabled = true;
            this.powerRootComboBox.Location = new Point(127, 19);
            this.powerRootComboBox.Name = "powerRootComboBox";
            this.powerRootComboBox.Size = new Size(121, 21);
            this.powerRootComboBox.TabIndex = 0;
            this.powerRootComboBox.SelectedIndexChanged += new EventHandler(this.powerRootPath_SelectedIndexChanged);
            // 
            // powerRootLabel
            // 
            this.powerRootLabel.AutoSize = true;
            this.powerRootLabel.Location = new Point(11, 22);
            this.powerRootLabel.Name = "powerRootLabel";
            this.powerRootLabel.Size = new Size(63, 13);
            this.powerRootLabel.TabIndex = 0;
            this.powerRootLabel.Text = "Root Source:";
            // 
            // lampToggleGroupBox
            // 
            this.lampToggleGroupBox.Controls.Add(this.lampRefreshButton);
            // The Servos-page groups repeat one pattern: LED at (6, 17), two labels at y 19 and
            // 36, an icon refresh button at (220, 14) and a 75 x 23 toggle at (273, 23). Each
            // button has its own click handler.
            this.lampToggleGroupBox.Controls.Add(this.lampToggleButton);
            this.lampToggleGroupBox.Controls.Add(this.lampToggleText2);
            this.lampToggleGroupBox.Controls.Add(this.lampToggleText1);
            this.lampToggleGroupBox.Controls.Add(this.lampToggleLed);
            this.lampToggleGroupBox.Location = new Point(6, 6);
            this.lampToggleGroupBox.Name = "lampToggleGroupBox";
            this.lampToggleGroupBox.Size = new Size(354, 56);
            this.lampToggleGroupBox.TabIndex = 0;
            this.lampToggleGroupBox.TabStop = false;
            this.lampToggleGroupBox.Text = "Lamp";
            // 
            // lampRefreshButton
            // 
            this.lampRefreshButton.Image = ((Image)(resources.GetObject("lampRefreshButton.Image")));
            this.lampRefreshButton.Location = new Point(220, 14);
            this.lampRefreshButton.Name = "lampRefreshButton";
            this.lampRefreshButton.Size = new Size(46, 36);
            this.lampRefreshButton.TabIndex = 2;
            this.lampRefreshButton.UseVisualStyleBackColor = true;
            this.lampRefreshButton.Click += new EventHandler(this.lampRefreshButton_Click);
            // 
            // lampToggleButton
            // 
            this.lampToggleButton.Location = new Point(273, 23);
            this.lampToggleButton.Name = "lampToggleButton";
            this.lampToggleButton.Size = new Size(75, 23);
            this.lampToggleButton.TabIndex = 3;
            this.lampToggleButton.Text = "button2";
            this.lampToggleButton.UseVisualStyleBackColor = true;
            this.lampToggleButton.Click += new EventHandler(this.lampToggleButton_Click);
            // 
            // lampToggleText2
            // 
            this.lampToggleText2.AutoSize = true;
            this.lampToggleText2.Location = new Point(42, 36);
            this.lampToggleText2.Name = "lampToggleText2";
            this.lampToggleText2.Size = new Size(35, 13);
            this.lampToggleText2.TabIndex = 1;
            this.lampToggleText2.Text = "label2";
            // 
            // lampToggleText1
            // 
            this.lampToggleText1.AutoSize = true;
            this.lampToggleText1.Location = new Point(42, 19);
            this.lampToggleText1.Name = "lampToggleText1";
            this.lampToggleText1.Size = new Size(35, 13);
            this.lampToggleText1.TabIndex = 0;
            this.lampToggleText1.Text = "label1";
            // 
            // lampToggleLed
            // 
            this.lampToggleLed.Image = ((Image)(resources.GetObject("lampToggleLed.Image")));
            this.lampToggleLed.Location = new Point(6, 17);
            this.lampToggleLed.Name = "lampToggleLed";
            this.lampToggleLed.Size = new Size(30, 30);
            this.lampToggleLed.State = Led.LedState.Off;
            this.lampToggleLed.TabIndex = 0;
            this.lampToggleLed.TabStop = false;
            // 
            // degasGroupBox
            // 
            this.degasGroupBox.Controls.Add(this.degasRefreshButton);
            this.degasGroupBox.Controls.Add(this.degasToggleButton);
            this.degasGroupBox.Controls.Add(this.degasLabel2);
            this.degasGroupBox.Controls.Add(this.degasLabel1);
            this.degasGroupBox.Controls.Add(this.degasLed);
            this.degasGroupBox.Location = new Point(6, 68);
            this.degasGroupBox.Name = "degasGroupBox";
            this.degasGroupBox.Size = new Size(354, 56);
            this.degasGroupBox.TabIndex = 1;
            this.degasGroupBox.TabStop = false;
            this.degasGroupBox.Text = "Degas";
            // 
            // degasRefreshButton
            // 
            this.degasRefreshButton.Image = ((Image)(resources.GetObject("degasRefreshButton.Image")));
            this.degasRefreshButton.Location = new Point(220, 14);
            this.degasRefreshButton.Name = "degasRefreshButton";
            this.degasRefreshButton.Size = new Size(46, 36);
            this.degasRefreshButton.TabIndex = 2;
            this.degasRefreshButton.UseVisualStyleBackColor = true;
            this.degasRefreshButton.Click += new EventHandler(this.degasRefreshButton_Click);
            // 
            // degasToggleButton
            // 
            this.degasToggleButton.Location = new Point(273, 23);
            this.degasToggleButton.Name = "degasToggleButton";
            this.degasToggleButton.Size = new Size(75, 23);
            this.degasToggleButton.TabIndex = 3;
            this.degasToggleButton.Text = "button2";
            this.degasToggleButton.UseVisualStyleBackColor = true;
            this.degasToggleButton.Click += new EventHandler(this.degasToggleButton_Click);
            // 
            // degasLabel2
            // 
            this.degasLabel2.AutoSize = true;
            this.degasLabel2.Location = new Point(42, 36);
            this.degasLabel2.Name = "degasLabel2";
            this.degasLabel2.Size = new Size(35, 13);
            this.degasLabel2.TabIndex = 1;
            this.degasLabel2.Text = "label2";
            // 
            // degasLabel1
            // 
            this.degasLabel1.AutoSize = true;
            this.degasLabel1.Location = new Point(42, 19);
            this.degasLabel1.Name = "degasLabel1";
            this.degasLabel1.Size = new Size(35, 13);
            this.degasLabel1.TabIndex = 0;
            this.degasLabel1.Text = "label1";
            // 
            // degasLed
            // 
            this.degasLed.Image = ((Image)(resources.GetObject("degasLed.Image")));
            this.degasLed.Location = new Point(6, 17);
            this.degasLed.Name = "degasLed";
            this.degasLed.Size = new Size(30, 30);
            this.degasLed.State = Led.LedState.Off;
            this.degasLed.TabIndex = 0;
            // A clickable LED still has TabStop false, so its click handler can only be reached
            // with the mouse.
            this.degasLed.TabStop = false;
            // The degas, broadband and motor LEDs respond to clicks, unlike the other LEDs, which
            // only display state.
            this.degasLed.Click += new EventHandler(this.degasLed_Click);
            // 
            // broadbandGroupBox
            // 
            this.broadbandGroupBox.Controls.Add(this.broadbandRefreshButton);
            this.broadbandGroupBox.Controls.Add(this.broadbandButton);
            this.broadbandGroupBox.Controls.Add(this.broadbandText2);
            this.broadbandGroupBox.Controls.Add(this.broadbandText1);
            this.broadbandGroupBox.Controls.Add(this.broadbandLed);
            this.broadbandGroupBox.Location = new Point(6, 130);
            this.broadbandGroupBox.Name = "broadbandGroupBox";
            this.broadbandGroupBox.Size = new Size(354, 56);
            this.broadbandGroupBox.TabIndex = 2;
            this.broadbandGroupBox.TabStop = false;
            this.broadbandGroupBox.Text = "Broadband";
            // 
            // broadbandRefreshButton
            // 
            this.broadbandRefreshButton.Image = ((Image)(resources.GetObject("broadbandRefreshButton.Image")));
            this.broadbandRefreshButton.Location = new Point(220, 14);
            this.broadbandRefreshButton.Name = "broadbandRefreshButton";
            this.broadbandRefreshButton.Size = new Size(46, 36);
            this.broadbandRefreshButton.TabIndex = 2;
            this.broadbandRefreshButton.UseVisualStyleBackColor = true;
            this.broadbandRefreshButton.Click += new EventHandler(this.broadbandRefreshButton_Click);
            // 
            // broadbandButton
            // 
            this.broadbandButton.Location = new Point(273, 23);
            this.broadbandButton.Name = "broadbandButton";
            this.broadbandButton.Size = new Size(75, 23);
            this.broadbandButton.TabIndex = 3;
            this.broadbandButton.Text = "button2";
            this.broadbandButton.UseVisualStyleBackColor = true;
            this.broadbandButton.Click += new EventHandler(this.broadbandButton_Click);
            // 
            // broadbandText2
            // 
            this.broadbandText2.AutoSize = true;
            this.broadbandText2.Location = new Point(42, 36);
            this.broadbandText2.Name = "broadbandText2";
            this.broadbandText2.Size = new Size(35, 13);
            this.broadbandText2.TabIndex = 1;
            this.broadbandText2.Text = "label2";
            // 
            // broadbandText1
            // 
            this.broadbandText1.AutoSize = true;
            this.broadbandText1.Location = new Point(42, 19);
            this.broadbandText1.Name = "broadbandText1";
            this.broadbandText1.Size = new Size(35, 13);
            this.broadbandText1.TabIndex = 0;
            this.broadbandText1.Text = "label1";
            // 
            // broadbandLed
            // 
            this.broadbandLed.Image = ((Image)(resources.GetObject("broadbandLed.Image")));
            this.broadbandLed.Location = new Point(6, 17);
            this.broadbandLed.Name = "broadbandLed";
            this.broadbandLed.Size = new Size(30, 30);
            this.broadbandLed.State = Led.LedState.Off;
            this.broadbandLed.TabIndex = 0;
            this.broadbandLed.TabStop = false;
            this.broadbandLed.Click += new EventHandler(this.broadbandLed_Click);
            // 
            // filterGroupBox
            // 
            this.filterGroupBox.Controls.Add(this.filterRefreshButton);
            this.filterGroupBox.Controls.Add(this.filterButton);
            this.filterGroupBox.Controls.Add(this.filterTimeLabel);
            this.filterGroupBox.Controls.Add(this.filterLabel);
            this.filterGroupBox.Controls.Add(this.filterLed);
            this.filterGroupBox.Location = new Point(6, 192);
            this.filterGroupBox.Name = "filterGroupBox";
            this.filterGroupBox.Size = new Size(354, 56);
            this.filterGroupBox.TabIndex = 3;
            this.filterGroupBox.TabStop = false;
            this.filterGroupBox.Text = "Filter";
            // 
            // filterRefreshButton
            // 
            this.filterRefreshButton.Image = ((Image)(resources.GetObject("filterRefreshButton.Image")));
            this.filterRefreshButton.Location = new Point(220, 14);
            this.filterRefreshButton.Name = "filterRefreshButton";
            this.filterRefreshButton.Size = new Size(46, 36);
            this.filterRefreshButton.TabIndex = 2;
            this.filterRefreshButton.UseVisualStyleBackColor = true;
            this.filterRefreshButton.Click += new EventHandler(this.filterRefreshButton_Click);
            // 
            // filterButton
            // 
            this.filterButton.Location = new Point(273, 23);
            this.filterButton.Name = "filterButton";
            this.filterButton.Size = new Size(75, 23);
            this.filterButton.TabIndex = 3;
            this.filterButton.Text = "button2";
            this.filterButton.UseVisualStyleBackColor = true;
            this.filterButton.Click += new EventHandler(this.filterButton_Click);
            // 
            // filterTimeLabel
            // 
            this.filterTimeLabel.AutoSize = true;
            this.filterTimeLabel.Location = new Point(42, 36);
            this.filterTimeLabel.Name = "filterTimeLabel";
            this.filterTimeLabel.Size = new Size(35, 13);
            this.filterTimeLabel.TabIndex = 1;
            this.filterTimeLabel.Text = "label2";
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new Point(42, 19);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new Size(35, 13);
            this.filterLabel.TabIndex = 0;
            this.filterLabel.Text = "label1";
            // The filter caption label also has a click handler, so clicking its text does more
            // than display it.
            this.filterLabel.Click += new EventHandler(this.filterLabel_Click);
            // 
            // filterLed
            // 
            this.filterLed.Image = ((Image)(resources.GetObject("filterLed.Image")));
            this.filterLed.Location = new Point(6, 17);
            this.filterLed.Name = "filterLed";
            this.filterLed.Size = new Size(30, 30);
            this.filterLed.State = Led.LedState.Off;
            this.filterLed.TabIndex = 0;
            this.filterLed.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right);
            // Tab pages appear in the order they are added, so reordering these lines reorders the
            // tabs.
            this.tabControl.Controls.Add(this.statusTabPage);
            this.tabControl.Controls.Add(this.servosTabPage);
            this.tabControl.Controls.Add(this.settingsTabPage);
            this.tabControl.Controls.Add(this.detailsTabPage);
            this.tabControl.Controls.Add(this.crystalTabPage);
            this.tabControl.Controls.Add(this.calibrationTabPage);
            this.tabControl.Controls.Add(this.messageTabPage);
            this.tabControl.Controls.Add(this.controlsTabPage);
            // The page TabIndex values (status 0, servos 1, settings 2, details 3, serial port 4,
            // crystals 5, help 6, controls 7, messages 8) differ from this add order. The strip
            // follows the add order and reads Status, Servos, Settings, Details, Crystals, Serial
            // Port, Messages, Controls, Help.
            this.tabControl.Controls.Add(this.aboutTabPage);
            // At (12,12) and 376 x 591, the tab control ends at y = 603, just above the bottom
            // button row at 609. Anchoring on all sides lets it grow with the form while the
            // buttons follow the bottom edge.
            this.tabControl.Location = new Point(12, 12);
            this.tabControl.Name = "tabControl";
            // Tab 0, Status, is selected at startup. tabControl_SelectedIndexChanged does not fire
            // for this design-time value.
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(376, 591);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // statusTabPage
            // 
            this.statusTabPage.Controls.Add(this.externalPowerGroupBox);
            // Controls.Add appends each box, and index 0 draws in front, so externalPowerGroupBox,
            // added first, starts frontmost on the page. The boxes do not overlap, so this order
            // shows only if one box is moved onto another.
            this.statusTabPage.Controls.Add(this.sensorStatusGroupBox);
            this.statusTabPage.Controls.Add(this.keySwitchGroupBox);
            this.statusTabPage.Controls.Add(this.shutterGroupBox);
            this.statusTabPage.Controls.Add(this.connectionGroupBox);
            this.statusTabPage.Controls.Add(this.ventGroupBox);
            this.statusTabPage.Controls.Add(this.gateGroupBox);
            this.statusTabPage.Controls.Add(this.faultsGroupBox);
            // Every page sits at (4,22) at 368 x 565, the tab control's inner area below the tab
            // strip.
            this.statusTabPage.Location = new Point(4, 22);
            this.statusTabPage.Name = "statusTabPage";
            // Padding 3 affects only docked or auto-arranged children. Every child here is placed
            // by Location, so the padding does not move them.
            this.statusTabPage.Padding = new Padding(3);
            this.statusTabPage.Size = new Size(368, 565);
            this.statusTabPage.TabIndex = 0;
            this.statusTabPage.Text = "Status";
            // With visual styles on, the page paints the theme's tab background instead of its
            // BackColor. All nine pages set this.
            this.statusTabPage.UseVisualStyleBackColor = true;
            // 
            // externalPowerGroupBox
            // 
            this.externalPowerGroupBox.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            // Anchored bottom-left only, this box keeps its size and its distance from the page
            // bottom. If the window is made 100 pixels taller, the box moves from y 447 to 547.
            this.externalPowerGroupBox.Controls.Add(this.externalPowerButton);
            this.externalPowerGroupBox.Controls.Add(this.externalPowerNud);
            this.externalPowerGroupBox.Controls.Add(this.externalPowerLabel);
            this.externalPowerGroupBox.Controls.Add(this.externalVoltageLabel);
            this.externalPowerGroupBox.Controls.Add(this.externalCurrentLabel);
            this.externalPowerGroupBox.Controls.Add(this.externalSetpointLabel);
            this.externalPowerGroupBox.Controls.Add(this.externalStateLabel);
            this.externalPowerGroupBox.Controls.Add(this.externalFrequencyLabel);
            this.externalPowerGroupBox.Controls.Add(this.externalFrequencyNud);
            this.externalPowerGroupBox.Controls.Add(this.externalPowerText);
            this.externalPowerGroupBox.Location = new Point(6, 447);
            this.externalPowerGroupBox.Name = "externalPowerGroupBox";
            // The box is 112 tall, twice a normal 56-pixel box, to hold three rows of readings and
            // inputs.
            this.externalPowerGroupBox.Size = new Size(354, 112);
            this.externalPowerGroupBox.TabIndex = 7;
            this.externalPowerGroupBox.TabStop = false;
            this.externalPowerGroupBox.Text = "External Power Supply";
            // Each SetChildIndex(x, 0) moves x to the front of the z-order. Running them in this
            // order leaves externalPowerButton, the last one moved, on top and externalPowerText
            // at the back. Reordering these lines changes which overlapping control draws over the
            // others.
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalPowerText, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalFrequencyNud, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalFrequencyLabel, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalStateLabel, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalSetpointLabel, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalCurrentLabel, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalVoltageLabel, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalPowerLabel, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalPowerNud, 0);
            this.externalPowerGroupBox.Controls.SetChildIndex(this.externalPowerButton, 0);
            // 
            // externalPowerButton
            // 
            this.externalPowerButton.Image = ((Image)(Properties.Resources.yp));
            // Its picture comes from Properties.Resources.yp. At (273, 71) and 36 pixels tall, the
            // button ends at 107, five pixels inside the 112-pixel box.
            this.externalPowerButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.externalPowerButton.Location = new Point(273, 71);
            this.externalPowerButton.Name = "externalPowerButton";
            this.externalPowerButton.Size = new Size(75, 36);
            // Inside this box TabIndex runs: state label 0, voltage 1, current 2, frequency
            // caption 3, power caption 4, setpoint 5, frequency box 6, power box 7, this button 8.
            // Only the last three take focus.
            this.externalPowerButton.TabIndex = 8;
            this.externalPowerButton.Text = "button2";
            this.externalPowerButton.TextAlign = ContentAlignment.MiddleRight;
            this.externalPowerButton.UseVisualStyleBackColor = true;
            this.externalPowerButton.Click += new EventHandler(this.externalPowerButton_Click);
            // 
            // externalPowerNud
            // 
            this.externalPowerNud.DecimalPlaces = 1;
            // Flags 65536 puts 1 in the scale byte (bits 16-23), so the increment is 1 with one
            // decimal place, which is 0.1. This matches DecimalPlaces = 1.
            this.externalPowerNud.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // No range is set, so power is limited to 0.0..100.0 W by the NumericUpDown defaults.
            // Raising the supply limit means setting Maximum here.
            this.externalPowerNud.Location = new Point(273, 45);
            this.externalPowerNud.Name = "externalPowerNud";
            this.externalPowerNud.Size = new Size(74, 20);
            this.externalPowerNud.TabIndex = 7;
            // As with lecNud, ValueChanged is paired with MouseDown/MouseUp. Removing one of the
            // three breaks how the handlers tell held-arrow changes apart.
            this.externalPowerNud.ValueChanged += new EventHandler(this.externalPowerNud_ValueChanged);
            this.externalPowerNud.MouseDown += new MouseEventHandler(this.externalPowerNud_MouseDown);
            this.externalPowerNud.MouseUp += new MouseEventHandler(this.externalPowerNud_MouseUp);
            // 
            // externalPowerLabel
            // 
            this.externalPowerLabel.AutoSize = true;
            // The box has three columns. Captions sit at x 150 (frequency at y 21, power 47,
            // setpoint 83). Readings sit at x 6 (state 21, externalPowerText 39, voltage 57,
            // current 76). The inputs sit at x 273.
            this.externalPowerLabel.Location = new Point(150, 47);
            this.externalPowerLabel.Name = "externalPowerLabel";
            this.externalPowerLabel.Size = new Size(58, 13);
            this.externalPowerLabel.TabIndex = 4;
            this.externalPowerLabel.Text = "Power (W):";
            // 
            // externalVoltageLabel
            // 
            this.externalVoltageLabel.AutoSize = true;
            this.externalVoltageLabel.Location = new Point(6, 57);
            this.externalVoltageLabel.Name = "externalVoltageLabel";
            this.externalVoltageLabel.Size = new Size(57, 13);
            this.externalVoltageLabel.TabIndex = 1;
            this.externalVoltageLabel.Text = "Voltage:";
            // 
            // externalCurrentLabel
            // 
            this.externalCurrentLabel.AutoSize = true;
            this.externalCurrentLabel.Location = new Point(6, 76);
            this.externalCurrentLabel.Name = "externalCurrentLabel";
            this.externalCurrentLabel.Size = new Size(69, 13);
            this.externalCurrentLabel.TabIndex = 2;
            this.externalCurrentLabel.Text = "label3";
            // 
            // externalSetpointLabel
            // 
            this.externalSetpointLabel.AutoSize = true;
            this.externalSetpointLabel.Location = new Point(150, 83);
            this.externalSetpointLabel.Name = "externalSetpointLabel";
            this.externalSetpointLabel.Size = new Size(71, 13);
            this.externalSetpointLabel.TabIndex = 5;
            this.externalSetpointLabel.Text = "Setpoint:";
            // 
            // externalStateLabel
            // 
            this.externalStateLabel.AutoSize = true;
            this.externalStateLabel.Location = new Point(6, 21);
            this.externalStateLabel.Name = "externalStateLabel";
            this.externalStateLabel.Size = new Size(95, 13);
            this.externalStateLabel.TabIndex = 0;
            this.externalStateLabel.Text = "label2";
            // 
            // externalFrequencyLabel
            // 
            this.externalFrequencyLabel.AutoSize = true;
            this.externalFrequencyLabel.Location = new Point(150, 21);
            // This label's Name is "label1", so code that finds controls by name has to use that
            // string rather than the field name.
            this.externalFrequencyLabel.Name = "label1";
            this.externalFrequencyLabel.Size = new Size(103, 13);
            this.externalFrequencyLabel.TabIndex = 3;
            this.externalFrequencyLabel.Text = "Frequency (Hz):";
            // 
            // externalFrequencyNud
            // 
            this.externalFrequencyNud.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.externalFrequencyNud.Location = new Point(273, 19);
            // Frequency runs from the default Minimum of 0 to 400000 in steps of 1000. For
            // example, 12 arrow presses from 0 give 12,000, shown with a thousands separator.
            this.externalFrequencyNud.Maximum = new decimal(new int[] {
            400000,
            0,
            0,
            0});
            this.externalFrequencyNud.Name = "externalFrequencyNud";
            this.externalFrequencyNud.Size = new Size(74, 20);
            this.externalFrequencyNud.TabIndex = 6;
            this.externalFrequencyNud.ThousandsSeparator = true;
            this.externalFrequencyNud.ValueChanged += new EventHandler(this.externalFrequencyNud_ValueChanged);
            this.externalFrequencyNud.MouseDown += new MouseEventHandler(this.externalFrequencyNud_MouseDown);
            this.externalFrequencyNud.MouseUp += new MouseEventHandler(this.externalFrequencyNud_MouseUp);
            // 
            // sensorStatusGroupBox
            // 
            this.sensorStatusGroupBox.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            // Sensor status is anchored bottom-left as well, so it moves down together with the
            // external power box and the 6-pixel gap between them stays the same.
            this.sensorStatusGroupBox.Controls.Add(this.sensorStatusButton);
            this.sensorStatusGroupBox.Controls.Add(this.sensorStatusText);
            this.sensorStatusGroupBox.Controls.Add(this.sensorStatusLed);
            this.sensorStatusGroupBox.Location = new Point(6, 385);
            this.sensorStatusGroupBox.Name = "sensorStatusGroupBox";
            this.sensorStatusGroupBox.Size = new Size(354, 56);
            this.sensorStatusGroupBox.TabIndex = 6;
            this.sensorStatusGroupBox.TabStop = false;
            this.sensorStatusGroupBox.Text = "Sensor Status";
            // 
            // sensorStatusButton
            // 
            this.sensorStatusButton.Image = ((Image)(Properties.Resources.ym));
            this.sensorStatusButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.sensorStatusButton.Location = new Point(273, 14);
            this.sensorStatusButton.Name = "sensorStatusButton";
            this.sensorStatusButton.Size = new Size(75, 36);
            this.sensorStatusButton.TabIndex = 1;
            this.sensorStatusButton.Text = "Details";
            this.sensorStatusButton.TextAlign = ContentAlignment.MiddleRight;
            this.sensorStatusButton.UseVisualStyleBackColor = true;
            this.sensorStatusButton.Click += new EventHandler(this.sensorStatusButton_Click);
            // 
            // sensorStatusText
            // 
            this.sensorStatusText.AutoSize = true;
            // At x 41 this label is one pixel left of the x 42 text column used in the other
            // groups.
            this.sensorStatusText.Location = new Point(41, 28);
            this.sensorStatusText.Name = "sensorStatusText";
            this.sensorStatusText.Size = new Size(35, 13);
            this.sensorStatusText.TabIndex = 0;
            this.sensorStatusText.Text = "label1";
            // 
            // sensorStatusLed
            // 
            this.sensorStatusLed.Image = ((Image)(resources.GetObject("sensorStatusLed.Image")));
            this.sensorStatusLed.Location = new Point(6, 17);
            this.sensorStatusLed.Name = "sensorStatusLed";
            this.sensorStatusLed.Size = new Size(30, 30);
            this.sensorStatusLed.State = Led.LedState.Off;
            this.sensorStatusLed.TabIndex = 0;
            this.sensorStatusLed.TabStop = false;
            // 
            // keySwitchGroupBox
            // 
            this.keySwitchGroupBox.Controls.Add(keySwitchLed);
            // keySwitchLed and keySwitchText are pre-built. This box has no button, only the lamp
            // and its single-line text.
            this.keySwitchGroupBox.Controls.Add(this.keySwitchText);
            this.keySwitchGroupBox.Location = new Point(6, 68);
            this.keySwitchGroupBox.Name = "keySwitchGroupBox";
            this.keySwitchGroupBox.Size = new Size(354, 56);
            this.keySwitchGroupBox.TabIndex = 1;
            this.keySwitchGroupBox.TabStop = false;
            // The caption reads TEC Key Switch, while the TEC group with its own button is on the
            // Servos page.
            this.keySwitchGroupBox.Text = "TEC Key Switch";
            // 
            // servosTabPage
            // 
            this.servosTabPage.Controls.Add(this.lampToggleGroupBox);
            // The add order here (lamp, degas, motor, interlock, TEC, system, broadband, power
            // supply, filter) differs from the top-to-bottom positions. It only fixes the starting
            // z-order of boxes that do not overlap.
            this.servosTabPage.Controls.Add(this.degasGroupBox);
            this.servosTabPage.Controls.Add(this.motorGroupBox);
            this.servosTabPage.Controls.Add(this.interlockGroupBox);
            this.servosTabPage.Controls.Add(this.tecGroupBox);
            this.servosTabPage.Controls.Add(this.systemGroupBox);
            this.servosTabPage.Controls.Add(this.broadbandGroupBox);
            this.servosTabPage.Controls.Add(this.powerSupplyGroupBox);
            this.servosTabPage.Controls.Add(this.filterGroupBox);
            this.servosTabPage.Location = new Point(4, 22);
            this.servosTabPage.Name = "servosTabPage";
            this.servosTabPage.Padding = new Padding(3);
            this.servosTabPage.Size = new Size(368, 565);
            this.servosTabPage.TabIndex = 1;
            this.servosTabPage.Text = "Servos";
            this.servosTabPage.UseVisualStyleBackColor = true;
            // 
            // motorGroupBox
            // 
            this.motorGroupBox.Controls.Add(this.motorSetButton);
            this.motorGroupBox.Controls.Add(this.motorResetButton);
            this.motorGroupBox.Controls.Add(this.motorCurrentLabel);
            this.motorGroupBox.Controls.Add(this.motorCurrentText);
            this.motorGroupBox.Controls.Add(this.motorCurrentLed);
            this.motorGroupBox.Location = new Point(5, 502);
            this.motorGroupBox.Name = "motorGroupBox";
            this.motorGroupBox.Size = new Size(354, 56);
            this.motorGroupBox.TabIndex = 8;
            this.motorGroupBox.TabStop = false;
            this.motorGroupBox.Text = "Motor";
            // 
            // motorSetButton
            // 
            this.motorSetButton.Image = ((Image)(resources.GetObject("motorSetButton.Image")));
            this.motorSetButton.Location = new Point(221, 14);
            this.motorSetButton.Name = "motorSetButton";
            this.motorSetButton.Size = new Size(46, 36);
            this.motorSetButton.TabIndex = 2;
            this.motorSetButton.UseVisualStyleBackColor = true;
            this.motorSetButton.Click += new EventHandler(this.motorSetButton_Click);
            // 
            // motorResetButton
            // 
            this.motorResetButton.Location = new Point(273, 23);
            this.motorResetButton.Name = "motorResetButton";
            this.motorResetButton.Size = new Size(75, 23);
            this.motorResetButton.TabIndex = 3;
            this.motorResetButton.Text = "Reset HW";
            this.motorResetButton.UseVisualStyleBackColor = true;
            this.motorResetButton.Click += new EventHandler(this.motorResetButton_Click);
            // 
            // motorCurrentLabel
            // 
            this.motorCurrentLabel.AutoSize = true;
            this.motorCurrentLabel.Location = new Point(42, 36);
            this.motorCurrentLabel.Name = "motorCurrentLabel";
            this.motorCurrentLabel.Size = new Size(35, 13);
            this.motorCurrentLabel.TabIndex = 1;
            this.motorCurrentLabel.Text = "label2";
            // 
            // motorCurrentText
            // 
            this.motorCurrentText.AutoSize = true;
            this.motorCurrentText.Location = new Point(42, 19);
            this.motorCurrentText.Name = "motorCurrentText";
            this.motorCurrentText.Size = new Size(35, 13);
            this.motorCurrentText.TabIndex = 0;
            this.motorCurrentText.Text = "label1";
            // 
            // motorCurrentLed
            // 
            this.motorCurrentLed.Image = ((Image)(resources.GetObject("motorCurrentLed.Image")));
            this.motorCurrentLed.Location = new Point(6, 17);
            this.motorCurrentLed.Name = "motorCurrentLed";
            this.motorCurrentLed.Size = new Size(30, 30);
            this.motorCurrentLed.State = Led.LedState.Off;
            this.motorCurrentLed.TabIndex = 0;
            this.motorCurrentLed.TabStop = false;
            this.motorCurrentLed.Click += new EventHandler(this.motorCurrentLed_Click);
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Controls.Add(this.calibrationValueGroupBox);
            this.settingsTabPage.Controls.Add(this.ledTimingGroupBox);
            this.settingsTabPage.Controls.Add(this.powerGroupBox);
            this.settingsTabPage.Location = new Point(4, 22);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Size = new Size(368, 565);
            this.settingsTabPage.TabIndex = 2;
            this.settingsTabPage.Text = "Settings";
            this.settingsTabPage.UseVisualStyleBackColor = true;
            // 
            // calibrationValueGroupBox
            // 
            this.calibrationValueGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            // Calibration Values is anchored on all four sides, so it takes extra height and width
            // as the window grows. Its rows keep fixed positions measured from its top-left
            // corner.
            this.calibrationValueGroupBox.Controls.Add(this.timeNud);
            this.calibrationValueGroupBox.Controls.Add(this.timeLabel1);
            this.calibrationValueGroupBox.Controls.Add(this.rearReferenceNud);
            this.calibrationValueGroupBox.Controls.Add(this.rearReferenceLabel);
            this.calibrationValueGroupBox.Controls.Add(this.volumeNud);
            this.calibrationValueGroupBox.Controls.Add(this.volumeLabel);
            this.calibrationValueGroupBox.Controls.Add(this.laserWarmupNud);
            this.calibrationValueGroupBox.Controls.Add(this.foreBaselineValueLabel);
            this.calibrationValueGroupBox.Controls.Add(this.foreReferenceValueLabel);
            this.calibrationValueGroupBox.Controls.Add(this.foreNominalValueLabel);
            this.calibrationValueGroupBox.Controls.Add(this.timeLabel2);
            this.calibrationValueGroupBox.Controls.Add(this.rearBaselineValueLabel);
            this.calibrationValueGroupBox.Controls.Add(this.rearReferenceValueLabel);
            this.calibrationValueGroupBox.Controls.Add(this.rearNominalValueLabel);
            this.calibrationValueGroupBox.Controls.Add(this.volumeValueLabel);
            this.calibrationValueGroupBox.Controls.Add(this.laserWarmupLabel2);
            this.calibrationValueGroupBox.Controls.Add(this.laserWarmupLabel1);
            this.calibrationValueGroupBox.Controls.Add(this.foreBaselineNud);
            this.calibrationValueGroupBox.Controls.Add(this.foreBaselineLabel);
            this.calibrationValueGroupBox.Controls.Add(this.foreReferenceNud);
            this.calibrationValueGroupBox.Controls.Add(this.foreReferenceLabel);
            this.calibrationValueGroupBox.Controls.Add(this.foreNominalNud);
            this.calibrationValueGroupBox.Controls.Add(this.foreNominalLabel);
            this.calibrationValueGroupBox.Controls.Add(this.rearBaselineNud);
            this.calibrationValueGroupBox.Controls.Add(this.rearBaselineLabel);
            this.calibrationValueGroupBox.Controls.Add(this.rearNominalNud);
            this.calibrationValueGroupBox.Controls.Add(this.rearNominalLabel);
            this.calibrationValueGroupBox.Location = new Point(6, 259);
            this.calibrationValueGroupBox.Name = "calibrationValueGroupBox";
            // At 257 tall from y 259, the box ends at 516, leaving 49 pixels of the 565-pixel page
            // below it at design size.
            this.calibrationValueGroupBox.Size = new Size(354, 257);
            this.calibrationValueGroupBox.TabIndex = 2;
            this.calibrationValueGroupBox.TabStop = false;
            this.calibrationValueGroupBox.Text = "Calibration Values";
            // 
            // timeNud
            // 
            this.timeNud.DecimalPlaces = 2;
            // An all-zero decimal is an increment of 0, so the arrows and arrow keys never change
            // the value. With ReadOnly also set, this field changes only when code assigns Value.
            this.timeNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // Rows step 26 pixels, with boxes at x 127: rear nominal 19, rear reference 45, rear
            // baseline 71, forward nominal 97, forward reference 123, forward baseline 149, time
            // 175, laser warmup 201, volume 227. Captions sit 3 pixels lower at x 11, and value
            // labels sit at x 254.
            this.timeNud.Location = new Point(127, 175);
            // Maximum 200, and Value is 1 below. Any value code assigns outside 0..200 makes
            // NumericUpDown throw ArgumentOutOfRangeException, so device readings written here
            // must fit that range.
            this.timeNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.timeNud.Name = "timeNud";
            // All calibration value boxes are ReadOnly with zero increment, so they display values
            // rather than take input. They still raise smartControlValue_ValueChanged when code
            // sets Value.
            this.timeNud.ReadOnly = true;
            this.timeNud.Size = new Size(121, 20);
            // Tab order here does not follow the rows: laser warmup 0, volume 1, rear nominal 2,
            // rear reference 3, rear baseline 4, forward nominal 5, forward reference 6, forward
            // baseline 7, time 8. ReadOnly boxes still take focus, so Tab stops on each one.
            this.timeNud.TabIndex = 8;
            // Value 1 shows as 1.00 here, as 1.000 in the three-decimal boxes and as 1.0 in the
            // one-decimal boxes.
            this.timeNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // The handler is attached after Value is set, so the design value 1 never reaches
            // smartControlValue_ValueChanged. Every calibration box below keeps the same order.
            this.timeNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // timeLabel1
            // 
            this.timeLabel1.AutoSize = true;
            this.timeLabel1.Location = new Point(11, 178);
            this.timeLabel1.Name = "timeLabel1";
            this.timeLabel1.Size = new Size(112, 13);
            this.timeLabel1.TabIndex = 24;
            this.timeLabel1.Text = "N₃=1000";
            // 
            // rearReferenceNud
            // 
            this.rearReferenceNud.DecimalPlaces = 3;
            this.rearReferenceNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rearReferenceNud.Location = new Point(127, 45);
            this.rearReferenceNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.rearReferenceNud.Name = "rearReferenceNud";
            this.rearReferenceNud.ReadOnly = true;
            this.rearReferenceNud.Size = new Size(121, 20);
            this.rearReferenceNud.TabIndex = 3;
            this.rearReferenceNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rearReferenceNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // rearReferenceLabel
            // 
            this.rearReferenceLabel.AutoSize = true;
            this.rearReferenceLabel.Location = new Point(11, 48);
            this.rearReferenceLabel.Name = "rearReferenceLabel";
            this.rearReferenceLabel.Size = new Size(80, 13);
            this.rearReferenceLabel.TabIndex = 9;
            this.rearReferenceLabel.Text = "Rear Reference";
            // 
            // volumeNud
            // 
            this.volumeNud.DecimalPlaces = 1;
            this.volumeNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.volumeNud.Location = new Point(127, 227);
            this.volumeNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.volumeNud.Name = "volumeNud";
            this.volumeNud.ReadOnly = true;
            this.volumeNud.Size = new Size(121, 20);
            this.volumeNud.TabIndex = 1;
            this.volumeNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.volumeNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // volumeLabel
            // 
            this.volumeLabel.AutoSize = true;
            this.volumeLabel.Location = new Point(11, 230);
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.Size = new Size(62, 13);
            this.volumeLabel.TabIndex = 3;
            this.volumeLabel.Text = "Volume Constant";
            // 
            // laserWarmupNud
            // 
            this.laserWarmupNud.DecimalPlaces = 1;
            this.laserWarmupNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.laserWarmupNud.Location = new Point(127, 201);
            this.laserWarmupNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.laserWarmupNud.Name = "laserWarmupNud";
            this.laserWarmupNud.ReadOnly = true;
            this.laserWarmupNud.Size = new Size(121, 20);
            this.laserWarmupNud.TabIndex = 0;
            this.laserWarmupNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.laserWarmupNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // foreBaselineValueLabel
            // 
            this.foreBaselineValueLabel.AutoSize = true;
            // The value labels at x 254 get fixed texts here. Nothing in this method ties them to
            // the numeric box on the same row.
            this.foreBaselineValueLabel.Location = new Point(254, 152);
            this.foreBaselineValueLabel.Name = "foreBaselineValueLabel";
            this.foreBaselineValueLabel.Size = new Size(28, 13);
            this.foreBaselineValueLabel.TabIndex = 23;
            this.foreBaselineValueLabel.Text = "0.02";
            // 
            // foreReferenceValueLabel
            // 
            this.foreReferenceValueLabel.AutoSize = true;
            this.foreReferenceValueLabel.Location = new Point(254, 126);
            this.foreReferenceValueLabel.Name = "foreReferenceValueLabel";
            this.foreReferenceValueLabel.Size = new Size(28, 13);
            this.foreReferenceValueLabel.TabIndex = 20;
            this.foreReferenceValueLabel.Text = "3000";
            // 
            // foreNominalValueLabel
            // 
            this.foreNominalValueLabel.AutoSize = true;
            this.foreNominalValueLabel.Location = new Point(254, 100);
            this.foreNominalValueLabel.Name = "foreNominalValueLabel";
            this.foreNominalValueLabel.Size = new Size(36, 13);
            this.foreNominalValueLabel.TabIndex = 17;
            this.foreNominalValueLabel.Text = "5000";
            // 
            // timeLabel2
            // 
            this.timeLabel2.AutoSize = true;
            this.timeLabel2.Location = new Point(254, 178);
            this.timeLabel2.Name = "timeLabel2";
            this.timeLabel2.Size = new Size(30, 13);
            this.timeLabel2.TabIndex = 26;
            this.timeLabel2.Text = "N₄=1/28";
            // 
            // rearBaselineValueLabel
            // 
            this.rearBaselineValueLabel.AutoSize = true;
            this.rearBaselineValueLabel.Location = new Point(254, 74);
            this.rearBaselineValueLabel.Name = "rearBaselineValueLabel";
            this.rearBaselineValueLabel.Size = new Size(36, 13);
            this.rearBaselineValueLabel.TabIndex = 14;
            this.rearBaselineValueLabel.Text = "7500";
            // 
            // rearReferenceValueLabel
            // 
            this.rearReferenceValueLabel.AutoSize = true;
            this.rearReferenceValueLabel.Location = new Point(254, 48);
            this.rearReferenceValueLabel.Name = "rearReferenceValueLabel";
            this.rearReferenceValueLabel.Size = new Size(28, 13);
            this.rearReferenceValueLabel.TabIndex = 11;
            this.rearReferenceValueLabel.Text = "4000";
            // 
            // rearNominalValueLabel
            // 
            this.rearNominalValueLabel.AutoSize = true;
            this.rearNominalValueLabel.Location = new Point(254, 22);
            this.rearNominalValueLabel.Name = "rearNominalValueLabel";
            this.rearNominalValueLabel.Size = new Size(28, 13);
            this.rearNominalValueLabel.TabIndex = 8;
            this.rearNominalValueLabel.Text = "2500";
            // 
            // volumeValueLabel
            // 
            this.volumeValueLabel.AutoSize = true;
            this.volumeValueLabel.Location = new Point(254, 230);
            this.volumeValueLabel.Name = "volumeValueLabel";
            this.volumeValueLabel.Size = new Size(42, 13);
            this.volumeValueLabel.TabIndex = 5;
            this.volumeValueLabel.Text = "0.05";
            // 
            // laserWarmupLabel2
            // 
            this.laserWarmupLabel2.AutoSize = true;
            this.laserWarmupLabel2.Location = new Point(254, 204);
            this.laserWarmupLabel2.Name = "laserWarmupLabel2";
            this.laserWarmupLabel2.Size = new Size(45, 13);
            this.laserWarmupLabel2.TabIndex = 2;
            this.laserWarmupLabel2.Text = "1000";
            // 
            // laserWarmupLabel1
            // 
            this.laserWarmupLabel1.AutoSize = true;
            this.laserWarmupLabel1.Location = new Point(11, 204);
            this.laserWarmupLabel1.Name = "laserWarmupLabel1";
            this.laserWarmupLabel1.Size = new Size(65, 13);
            this.laserWarmupLabel1.TabIndex = 0;
            this.laserWarmupLabel1.Text = "Laser Warmup";
            // 
            // foreBaselineNud
            // 
            this.foreBaselineNud.DecimalPlaces = 1;
            this.foreBaselineNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.foreBaselineNud.Location = new Point(127, 149);
            this.foreBaselineNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.foreBaselineNud.Name = "foreBaselineNud";
            this.foreBaselineNud.ReadOnly = true;
            this.foreBaselineNud.Size = new Size(121, 20);
            this.foreBaselineNud.TabIndex = 7;
            this.foreBaselineNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.foreBaselineNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // foreBaselineLabel
            // 
            this.foreBaselineLabel.AutoSize = true;
            this.foreBaselineLabel.Location = new Point(11, 152);
            this.foreBaselineLabel.Name = "foreBaselineLabel";
            this.foreBaselineLabel.Size = new Size(100, 13);
            this.foreBaselineLabel.TabIndex = 21;
            this.foreBaselineLabel.Text = "Forward Baseline";
            // 
            // foreReferenceNud
            // 
            this.foreReferenceNud.DecimalPlaces = 1;
            this.foreReferenceNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.foreReferenceNud.Location = new Point(127, 123);
            this.foreReferenceNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.foreReferenceNud.Name = "foreReferenceNud";
            this.foreReferenceNud.ReadOnly = true;
            this.foreReferenceNud.Size = new Size(121, 20);
            this.foreReferenceNud.TabIndex = 6;
            this.foreReferenceNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.foreReferenceNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // foreReferenceLabel
            // 
            this.foreReferenceLabel.AutoSize = true;
            this.foreReferenceLabel.Location = new Point(11, 126);
            this.foreReferenceLabel.Name = "foreReferenceLabel";
            this.foreReferenceLabel.Size = new Size(100, 13);
            this.foreReferenceLabel.TabIndex = 18;
            this.foreReferenceLabel.Text = "Forward Reference";
            // 
            // foreNominalNud
            // 
            this.foreNominalNud.DecimalPlaces = 3;
            this.foreNominalNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.foreNominalNud.Location = new Point(127, 97);
            this.foreNominalNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // The four ints are the raw decimal bits: low, mid, high, then flags. The flags value
            // -2147483648 sets only the sign bit, so this Minimum is -200. Together with Maximum
            // 200, the range is -200 to 200.
            this.foreNominalNud.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.foreNominalNud.Name = "foreNominalNud";
            this.foreNominalNud.ReadOnly = true;
            this.foreNominalNud.Size = new Size(121, 20);
            this.foreNominalNud.TabIndex = 5;
            this.foreNominalNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.foreNominalNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // foreNominalLabel
            // 
            this.foreNominalLabel.AutoSize = true;
            this.foreNominalLabel.Location = new Point(11, 100);
            this.foreNominalLabel.Name = "foreNominalLabel";
            this.foreNominalLabel.Size = new Size(99, 13);
            this.foreNominalLabel.TabIndex = 15;
            this.foreNominalLabel.Text = "Forward Nominal";
            // 
            // rearBaselineNud
            // 
            this.rearBaselineNud.DecimalPlaces = 3;
            this.rearBaselineNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rearBaselineNud.Location = new Point(127, 71);
            this.rearBaselineNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // Same sign-bit encoding as above, so rear baseline also accepts -200 to 200. The
            // other calibration fields keep the default Minimum of 0.
            this.rearBaselineNud.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.rearBaselineNud.Name = "rearBaselineNud";
            this.rearBaselineNud.ReadOnly = true;
            this.rearBaselineNud.Size = new Size(121, 20);
            this.rearBaselineNud.TabIndex = 4;
            this.rearBaselineNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rearBaselineNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // rearBaselineLabel
            // 
            this.rearBaselineLabel.AutoSize = true;
            this.rearBaselineLabel.Location = new Point(11, 74);
            this.rearBaselineLabel.Name = "rearBaselineLabel";
            this.rearBaselineLabel.Size = new Size(99, 13);
            this.rearBaselineLabel.TabIndex = 12;
            this.rearBaselineLabel.Text = "Rear Baseline";
            // 
            // rearNominalNud
            // 
            this.rearNominalNud.DecimalPlaces = 3;
            this.rearNominalNud.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rearNominalNud.Location = new Point(127, 19);
            this.rearNominalNud.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // Rear nominal has no Minimum, so it stays at 0. Negative readings are rejected here,
            // although rear baseline and forward nominal allow down to -200.
            this.rearNominalNud.Name = "rearNominalNud";
            this.rearNominalNud.ReadOnly = true;
            this.rearNominalNud.Size = new Size(121, 20);
            this.rearNominalNud.TabIndex = 2;
            this.rearNominalNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rearNominalNud.ValueChanged += new EventHandler(this.smartControlValue_ValueChanged);
            // 
            // rearNominalLabel
            // 
            this.rearNominalLabel.AutoSize = true;
            this.rearNominalLabel.Location = new Point(11, 22);
            this.rearNominalLabel.Name = "rearNominalLabel";
            this.rearNominalLabel.Size = new Size(94, 13);
            this.rearNominalLabel.TabIndex = 6;
            this.rearNominalLabel.Text = "Rear Nominal";
            // 
            // ledTimingGroupBox
            // 
            this.ledTimingGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            // LED timing stretches left and right like the power box. Its frame caption is set to
            // label3, just like the labels inside it.
            this.ledTimingGroupBox.Controls.Add(this.peakDarkLabel);
            this.ledTimingGroupBox.Controls.Add(this.peakSlotLabel);
            this.ledTimingGroupBox.Controls.Add(this.ledTimingDefaultsCheckBox);
            this.ledTimingGroupBox.Controls.Add(this.ledDarkPerSlotNud);
            this.ledTimingGroupBox.Controls.Add(this.ledTimingLabel);
            this.ledTimingGroupBox.Location = new Point(6, 164);
            this.ledTimingGroupBox.Name = "ledTimingGroupBox";
            this.ledTimingGroupBox.Size = new Size(354, 89);
            this.ledTimingGroupBox.TabIndex = 1;
            this.ledTimingGroupBox.TabStop = false;
            this.ledTimingGroupBox.Text = "label3";
            // 
            // peakDarkLabel
            // 
            this.peakDarkLabel.AutoSize = true;
            // The bottom row holds two placeholder labels side by side at y 68: peakSlotLabel at x
            // 11 and peakDarkLabel at x 182.
            this.peakDarkLabel.Location = new Point(182, 68);
            this.peakDarkLabel.Name = "peakDarkLabel";
            this.peakDarkLabel.Size = new Size(69, 13);
            this.peakDarkLabel.TabIndex = 10;
            this.peakDarkLabel.Text = "label3";
            // 
            // peakSlotLabel
            // 
            this.peakSlotLabel.AutoSize = true;
            this.peakSlotLabel.Location = new Point(11, 68);
            this.peakSlotLabel.Name = "peakSlotLabel";
            this.peakSlotLabel.Size = new Size(95, 13);
            this.peakSlotLabel.TabIndex = 9;
            this.peakSlotLabel.Text = "label2";
            // 
            // ledTimingDefaultsCheckBox
            // 
            this.ledTimingDefaultsCheckBox.AutoSize = true;
            // The check box sits on the first row at x 14, the same x as the stealth-mode check
            // box in the power box.
            this.ledTimingDefaultsCheckBox.Location = new Point(14, 19);
            this.ledTimingDefaultsCheckBox.Name = "ledTimingDefaultsCheckBox";
            this.ledTimingDefaultsCheckBox.Size = new Size(162, 17);
            this.ledTimingDefaultsCheckBox.TabIndex = 8;
            this.ledTimingDefaultsCheckBox.Text = "<< Set to Defaults";
            this.ledTimingDefaultsCheckBox.UseVisualStyleBackColor = true;
            // This checkbox fires on both checking and unchecking. The handler has to check
            // Checked if only one direction should reset the timing.
            this.ledTimingDefaultsCheckBox.CheckedChanged += new EventHandler(this.ledTimingDefaultsCheckBox_CheckedChanged);
            // 
            // ledDarkPerSlotNud
            // 
            this.ledDarkPerSlotNud.DecimalPlaces = 1;
            // Same encoding: {1,0,0,65536} is 0.1 per arrow step. No Minimum or Maximum is set
            // here, so the control keeps the NumericUpDown defaults of 0 and 100.
            this.ledDarkPerSlotNud.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // At x 130 this box sits three pixels right of the x 127 input column on the power and
            // calibration rows. Its caption, ledTimingLabel, is at (11, 43).
            this.ledDarkPerSlotNud.Location = new Point(130, 40);
            this.ledDarkPerSlotNud.Name = "ledDarkPerSlotNud";
            this.ledDarkPerSlotNud.Size = new Size(121, 20);
            this.ledDarkPerSlotNud.TabIndex = 0;
            // Value 1 shows as 1.0. With the 0.1 step, ten presses of the down arrow bring it to
            // 0.0, the default Minimum, where it stops.
            this.ledDarkPerSlotNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // Same three-handler pairing as the other user-editable numeric boxes.
            this.ledDarkPerSlotNud.ValueChanged += new EventHandler(this.ledDarkPerSlotNud_ValueChanged);
            this.ledDarkPerSlotNud.MouseDown += new MouseEventHandler(this.ledDarkPerSlotNud_MouseDown);
            this.ledDarkPerSlotNud.MouseUp += new MouseEventHandler(this.ledDarkPerSlotNud_MouseUp);
            // 
            // ledTimingLabel
            // 
            this.ledTimingLabel.AutoSize = true;
            this.ledTimingLabel.Location = new Point(11, 43);
            this.ledTimingLabel.Name = "ledTimingLabel";
            this.ledTimingLabel.Size = new Size(86, 13);
            this.ledTimingLabel.TabIndex = 2;
            this.ledTimingLabel.Text = "Co-Sampling Dark";
            // 
            // detailsTabPage
            // 
            this.detailsTabPage.Controls.Add(this.detailsSearchLabel);
            // The details page has the search label and box along the top and the list below.
            // Their z-order is set right after.
            this.detailsTabPage.Controls.Add(this.detailsListView);
            this.detailsTabPage.Controls.Add(this.detailsSearchTextBox);
            this.detailsTabPage.Location = new Point(4, 22);
            this.detailsTabPage.Name = "detailsTabPage";
            this.detailsTabPage.Size = new Size(368, 565);
            this.detailsTabPage.TabIndex = 3;
            this.detailsTabPage.Text = "Details";
            this.detailsTabPage.UseVisualStyleBackColor = true;
            // Same front-to-back trick: after these three calls detailsSearchLabel is frontmost.
            // The list view stays under the search box and label where they meet near the
            // top-right.
            this.detailsTabPage.Controls.SetChildIndex(this.detailsSearchTextBox, 0);
            this.detailsTabPage.Controls.SetChildIndex(this.detailsListView, 0);
            this.detailsTabPage.Controls.SetChildIndex(this.detailsSearchLabel, 0);
            // 
            // detailsSearchLabel
            // 
            this.detailsSearchLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.detailsSearchLabel.AutoSize = true;
            this.detailsSearchLabel.Location = new Point(216, 6);
            this.detailsSearchLabel.Name = "detailsSearchLabel";
            this.detailsSearchLabel.Size = new Size(41, 13);
            this.detailsSearchLabel.TabIndex = 35;
            this.detailsSearchLabel.Text = "Search:";
            // 
            // crystalTabPage
            // 
            this.crystalTabPage.Controls.Add(this.crystalList);
            // The list is added first and so starts in front of the three buttons. They do not
            // overlap, since the list ends at y 520 and the buttons start at 526.
            this.crystalTabPage.Controls.Add(this.deselectCrystalButton);
            this.crystalTabPage.Controls.Add(this.duplicateCrystalButton);
            this.crystalTabPage.Controls.Add(this.editCrystalButton);
            this.crystalTabPage.Location = new Point(4, 22);
            this.crystalTabPage.Name = "crystalTabPage";
            this.crystalTabPage.Size = new Size(368, 565);
            this.crystalTabPage.TabIndex = 5;
            this.crystalTabPage.Text = "Crystals";
            this.crystalTabPage.UseVisualStyleBackColor = true;
            // 
            // crystalList
            // 
            this.crystalList.AllowColumnReorder = true;
            // AllowColumnReorder lets the user drag columns into a new display order. Only the
            // on-screen order changes, so code reading SubItems by index is unaffected.
            // crystalList gets no columns in this method.
            this.crystalList.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right);
            // DoubleClickActivation is off on both list views, so a double-click does not start
            // in-place editing. Message double-clicks go to messageList_MouseDoubleClick.
            this.crystalList.DoubleClickActivation = false;
            // FullRowSelect highlights the whole row and lets a click anywhere on it select the
            // item, not only a click on the first column.
            this.crystalList.FullRowSelect = true;
            this.crystalList.GridLines = true;
            this.crystalList.Location = new Point(3, 3);
            this.crystalList.Name = "crystalList";
            // At 517 tall from y 3, the list ends at 520. The buttons below start at 526 and end
            // at 562, keeping 6-pixel gaps.
            this.crystalList.Size = new Size(362, 517);
            this.crystalList.TabIndex = 0;
            this.crystalList.UseCompatibleStateImageBehavior = false;
            // Details view is the one that shows columns and grid lines. In the other views
            // GridLines has no effect.
            this.crystalList.View = View.Details;
            // 
            // deselectCrystalButton
            // 
            this.deselectCrystalButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            // The three buttons are anchored bottom-left and follow the list's bottom edge as it
            // grows. Left to right they are edit (x 108), duplicate (160) and deselect (212), 52
            // pixels apart, and their TabIndex values 1, 2, 3 follow the same order.
            this.deselectCrystalButton.Image = ((Image)(resources.GetObject("deselectCrystalButton.Image")));
            this.deselectCrystalButton.Location = new Point(212, 526);
            this.deselectCrystalButton.Name = "deselectCrystalButton";
            this.deselectCrystalButton.Size = new Size(46, 36);
            this.deselectCrystalButton.TabIndex = 3;
            this.deselectCrystalButton.UseVisualStyleBackColor = true;
            this.deselectCrystalButton.Click += new EventHandler(this.deselectCrystalButton_Click);
            // 
            // duplicateCrystalButton
            // 
            this.duplicateCrystalButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.duplicateCrystalButton.Image = ((Image)(resources.GetObject("duplicateCrystalButton.Image")));
            this.duplicateCrystalButton.Location = new Point(160, 526);
            this.duplicateCrystalButton.Name = "duplicateCrystalButton";
            this.duplicateCrystalButton.Size = new Size(46, 36);
            this.duplicateCrystalButton.TabIndex = 2;
            this.duplicateCrystalButton.UseVisualStyleBackColor = true;
            this.duplicateCrystalButton.Click += new EventHandler(this.duplicateCrystalButton_Click);
            // 
            // editCrystalButton
            // 
            this.editCrystalButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.editCrystalButton.Image = ((Image)(resources.GetObject("editCrystalButton.Image")));
            this.editCrystalButton.Location = new Point(108, 526);
            this.editCrystalButton.Name = "editCrystalButton";
            this.editCrystalButton.Size = new Size(46, 36);
            this.editCrystalButton.TabIndex = 1;
            this.editCrystalButton.UseVisualStyleBackColor = true;
            this.editCrystalButton.Click += new EventHandler(this.editCrystalButton_Click);
            // 
            // calibrationTabPage
            // 
            this.calibrationTabPage.Controls.Add(this.terminalTextBox);
            this.calibrationTabPage.Location = new Point(4, 22);
            this.calibrationTabPage.Name = "calibrationTabPage";
            this.calibrationTabPage.Size = new Size(368, 565);
            this.calibrationTabPage.TabIndex = 4;
            // This page holds the serial terminal, not calibration values, despite the field name.
            this.calibrationTabPage.Text = "Serial Port";
            this.calibrationTabPage.UseVisualStyleBackColor = true;
            // 
            // messageTabPage
            // 
            this.messageTabPage.Controls.Add(this.totalCountLabel);
            // The Messages page holds the list on top, a count label at bottom-left and two
            // buttons at bottom-right.
            this.messageTabPage.Controls.Add(this.eraseSelectedButton);
            this.messageTabPage.Controls.Add(this.clearListButton);
            this.messageTabPage.Controls.Add(this.messageList);
            this.messageTabPage.Location = new Point(4, 22);
            this.messageTabPage.Name = "messageTabPage";
            this.messageTabPage.Size = new Size(368, 565);
            this.messageTabPage.TabIndex = 8;
            this.messageTabPage.Text = "Messages";
            this.messageTabPage.UseVisualStyleBackColor = true;
            // 
            // totalCountLabel
            // 
            this.totalCountLabel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            // Anchored bottom-left, the count label stays under the list's bottom-left corner as
            // the page grows. The buttons on the right are anchored bottom-right instead.
            this.totalCountLabel.AutoSize = true;
            this.totalCountLabel.Location = new Point(3, 544);
            this.totalCountLabel.Name = "totalCountLabel";
            this.totalCountLabel.Size = new Size(69, 13);
            this.totalCountLabel.TabIndex = 2;
            this.totalCountLabel.Text = "label1";
            // 
            // eraseSelectedButton
            // 
            this.eraseSelectedButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            // Erase Selected at x 209 and Clear List at 290 are 75 wide with 6 pixels between
            // them. Clear List ends at 365, the list's right edge.
            this.eraseSelectedButton.Location = new Point(209, 539);
            this.eraseSelectedButton.Name = "eraseSelectedButton";
            this.eraseSelectedButton.Size = new Size(75, 23);
            // Both buttons have TabIndex 1. With equal indexes, Tab falls back to their order in
            // the page's Controls collection.
            this.eraseSelectedButton.TabIndex = 1;
            this.eraseSelectedButton.Text = "Erase Selected";
            this.eraseSelectedButton.UseVisualStyleBackColor = true;
            this.eraseSelectedButton.Click += new EventHandler(this.eraseSelectedButton_Click);
            // 
            // clearListButton
            // 
            this.clearListButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.clearListButton.Location = new Point(290, 539);
            this.clearListButton.Name = "clearListButton";
            this.clearListButton.Size = new Size(75, 23);
            this.clearListButton.TabIndex = 1;
            this.clearListButton.Text = "Clear List";
            this.clearListButton.UseVisualStyleBackColor = true;
            this.clearListButton.Click += new EventHandler(this.clearListButton_Click);
            // 
            // messageList
            // 
            this.messageList.AllowColumnReorder = true;
            this.messageList.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right);
            // Time is column 0 and Message is column 1. Code that fills sub-items must match this
            // order.
            this.messageList.Columns.AddRange(new ColumnHeader[] {
            this.timeColumn,
            this.messageColumn});
            this.messageList.DoubleClickActivation = false;
            this.messageList.FullRowSelect = true;
            this.messageList.GridLines = true;
            // From (4, 4), the 361 x 529 list ends at (365, 533). The buttons start six pixels
            // lower, at y 539.
            this.messageList.Location = new Point(4, 4);
            // MultiSelect is off, so at most one message is selected at a time for Erase Selected.
            this.messageList.MultiSelect = false;
            this.messageList.Name = "messageList";
            this.messageList.Size = new Size(361, 529);
            this.messageList.TabIndex = 0;
            this.messageList.UseCompatibleStateImageBehavior = false;
            this.messageList.View = View.Details;
            this.messageList.MouseDoubleClick += new MouseEventHandler(this.messageList_MouseDoubleClick);
            // 
            // timeColumn
            // 
            this.timeColumn.Text = "Time";
            // 
            // messageColumn
            // 
            this.messageColumn.Text = "Message";
            // 
            // controlsTabPage
            // 
            this.controlsTabPage.Controls.Add(this.wrikeButton);
            // The Controls-page buttons are 190 wide at x 89, which centres them on the 368-pixel
            // page: (368 - 190) / 2 = 89.
            this.controlsTabPage.Controls.Add(this.factoryButton);
            this.controlsTabPage.Controls.Add(this.newGuiButton);
            this.controlsTabPage.Controls.Add(this.blogButton);
            this.controlsTabPage.Controls.Add(this.serialPortCloseButton);
            this.controlsTabPage.Controls.Add(this.epromToolButton);
            this.controlsTabPage.Controls.Add(this.clearSerialPortButton);
            this.controlsTabPage.Controls.Add(this.serialPortWriteButton);
            this.controlsTabPage.Location = new Point(4, 22);
            this.controlsTabPage.Name = "controlsTabPage";
            this.controlsTabPage.Size = new Size(368, 565);
            this.controlsTabPage.TabIndex = 7;
            this.controlsTabPage.Text = "Controls";
            this.controlsTabPage.UseVisualStyleBackColor = true;
            // The controls are moved to index 0 one after another, so wrikeButton ends up
            // frontmost. The order of these lines sets the final z-order.
            this.controlsTabPage.Controls.SetChildIndex(this.serialPortWriteButton, 0);
            this.controlsTabPage.Controls.SetChildIndex(this.clearSerialPortButton, 0);
            this.controlsTabPage.Controls.SetChildIndex(this.epromToolButton, 0);
            this.controlsTabPage.Controls.SetChildIndex(this.serialPortCloseButton, 0);
            this.controlsTabPage.Controls.SetChildIndex(this.blogButton, 0);
            this.controlsTabPage.Controls.SetChildIndex(this.newGuiButton, 0);
            this.controlsTabPage.Controls.SetChildIndex(this.factoryButton, 0);
            this.controlsTabPage.Controls.SetChildIndex(this.wrikeButton, 0);
            // 
            // factoryButton
            // 
            this.factoryButton.Location = new Point(89, 356);
            this.factoryButton.Name = "factoryButton";
            this.factoryButton.Size = new Size(190, 50);
            this.factoryButton.TabIndex = 6;
            this.factoryButton.Text = "Factory";
            this.factoryButton.UseVisualStyleBackColor = true;
            // The Factory and software-upgrade buttons start hidden. They appear only if runtime
            // code sets Visible.
            this.factoryButton.Visible = false;
            this.factoryButton.Click += new EventHandler(this.factoryButton_Click);
            // 
            // serialPortCloseButton
            // 
            this.serialPortCloseButton.Location = new Point(89, 300);
            this.serialPortCloseButton.Name = "serialPortCloseButton";
            this.serialPortCloseButton.Size = new Size(190, 50);
            this.serialPortCloseButton.TabIndex = 5;
            this.serialPortCloseButton.Text = "Close Serial Port";
            this.serialPortCloseButton.UseVisualStyleBackColor = true;
            this.serialPortCloseButton.Click += new EventHandler(this.serialPortCloseButton_Click);
            // 
            // clearSerialPortButton
            // 
            this.clearSerialPortButton.Location = new Point(89, 132);
            this.clearSerialPortButton.Name = "clearSerialPortButton";
            this.clearSerialPortButton.Size = new Size(190, 50);
            this.clearSerialPortButton.TabIndex = 2;
            this.clearSerialPortButton.Text = "Erase History";
            this.clearSerialPortButton.UseVisualStyleBackColor = true;
            this.clearSerialPortButton.Click += new EventHandler(this.clearSerialPortButton_Click);
            // 
            // serialPortWriteButton
            // 
            this.serialPortWriteButton.Location = new Point(89, 244);
            this.serialPortWriteButton.Name = "serialPortWriteButton";
            this.serialPortWriteButton.Size = new Size(190, 50);
            this.serialPortWriteButton.TabIndex = 4;
            this.serialPortWriteButton.Text = "Write Serial Port";
            this.serialPortWriteButton.UseVisualStyleBackColor = true;
            this.serialPortWriteButton.Click += new EventHandler(this.serialPortWriteButton_Click);
            // 
            // aboutTabPage
            // 
            this.aboutTabPage.Controls.Add(this.spa3Button);
            this.aboutTabPage.Controls.Add(this.aboutTabTitleLabel);
            this.aboutTabPage.Controls.Add(this.versionLabel);
            this.aboutTabPage.Controls.Add(this.emailAuthorButton);
            this.aboutTabPage.Controls.Add(this.webPageButton);
            this.aboutTabPage.Controls.Add(this.laserManualButton);
            this.aboutTabPage.Controls.Add(this.aboutTabPictureBox);
            this.aboutTabPage.Controls.Add(this.copyrightLabel);
            this.aboutTabPage.Location = new Point(4, 22);
            this.aboutTabPage.Name = "aboutTabPage";
            this.aboutTabPage.Size = new Size(368, 565);
            this.aboutTabPage.TabIndex = 6;
            // The field is aboutTabPage, but the tab reads Help.
            this.aboutTabPage.Text = "Help";
            this.aboutTabPage.UseVisualStyleBackColor = true;
            // As above, spa3Button, the last one moved, ends up in front. The picture box,
            // anchored on all sides, stays behind the buttons when the page grows.
            this.aboutTabPage.Controls.SetChildIndex(this.copyrightLabel, 0);
            this.aboutTabPage.Controls.SetChildIndex(this.aboutTabPictureBox, 0);
            this.aboutTabPage.Controls.SetChildIndex(this.laserManualButton, 0);
            this.aboutTabPage.Controls.SetChildIndex(this.webPageButton, 0);
            this.aboutTabPage.Controls.SetChildIndex(this.emailAuthorButton, 0);
            this.aboutTabPage.Controls.SetChildIndex(this.versionLabel, 0);
            this.aboutTabPage.Controls.SetChildIndex(this.aboutTabTitleLabel, 0);
            this.aboutTabPage.Controls.SetChildIndex(this.spa3Button, 0);
            // 
            // spa3Button
            // 
            this.spa3Button.Image = ((Image)(Properties.Resources.yn));
            // spa3Button at y 363 continues the Help-page column below webPageButton,
            // emailAuthorButton and laserManualButton. Its picture is Properties.Resources.yn.
            this.spa3Button.ImageAlign = ContentAlignment.MiddleLeft;
            this.spa3Button.Location = new Point(89, 363);
            this.spa3Button.Name = "spa3Button";
            this.spa3Button.Size = new Size(190, 50);
            this.spa3Button.TabIndex = 4;
            this.spa3Button.Text = "SPA3 Lamp Control";
            this.spa3Button.TextAlign = ContentAlignment.MiddleRight;
            this.spa3Button.UseVisualStyleBackColor = true;
            this.spa3Button.Click += new EventHandler(this.spa3Button_Click);
            // 
            // aboutTabTitleLabel
            // 
            this.aboutTabTitleLabel.AutoSize = true;
            // 18-point bold, with GdiCharSet 0 (ANSI). AutoSize makes the label fit this text, so
            // the design Size is recalculated.
            this.aboutTabTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // With the 119-pixel design width, x 125 puts the title's centre at 184.5, the middle
            // of the 368-pixel page. AutoSize replaces that width with the text's own, while the
            // left edge stays at 125.
            this.aboutTabTitleLabel.Location = new Point(125, 13);
            this.aboutTabTitleLabel.Name = "aboutTabTitleLabel";
            this.aboutTabTitleLabel.Size = new Size(119, 29);
            this.aboutTabTitleLabel.TabIndex = 0;
            // The title text matches the window caption set on the form below.
            this.aboutTabTitleLabel.Text = "ZENREDOR GUI";
            // 
            // ZenredorGuiForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            // Font scaling compares the form font's average character size at run time with the 6
            // x 13 design size and scales positions and sizes by that ratio. A font measuring 7 x
            // 15 would widen the 376-pixel tab control to about 439 (376 x 7 / 6).
            this.AutoScaleMode = AutoScaleMode.Font;
            // 398 wide leaves 10 pixels to the right of the tab control (12 + 376 = 388). 653 tall
            // leaves 44 pixels below y 609 for the bottom button row.
            this.ClientSize = new Size(398, 653);
            // The tab control has to be added before the SetChildIndex calls below, which throw
            // ArgumentException for a control that is not in the collection.
            this.Controls.Add(this.tabControl);
            // Double buffering paints off-screen first, so frequent LED and label updates do not
            // flicker.
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            // MinimumSize exceeds ClientSize by 16 x 38, the window border and title bar. This
            // keeps the client area from shrinking below the 398 x 653 design, and MaximizeBox =
            // false blocks maximizing.
            this.MinimumSize = new Size(414, 691);
            this.Name = "ZenredorGuiForm";
            this.Text = "ZENREDOR GUI";
            // Load runs once before the form first appears, and Shown runs once after it is first
            // displayed. Resize runs on every size change.
            this.Load += new EventHandler(this.ZenredorGuiForm_Load);
            this.Shown += new EventHandler(this.Form1_Shown);
            this.Resize += new EventHandler(this.ZenredorGuiForm_Resize);
            // These form-level controls are configured above but not created in this method. The
            // sequence leaves graphButton frontmost and places tabControl behind the bottom button
            // row.
            this.Controls.SetChildIndex(this.softwareUpgradeButton, 0);
            // Every control passed to SetChildIndex here must already be a child of the form.
            // Apart from tabControl, none of them is added in this method.
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.tileFormsButton, 0);
            this.Controls.SetChildIndex(this.settingsButton, 0);
            this.Controls.SetChildIndex(this.scriptButton, 0);
            this.Controls.SetChildIndex(this.lockoutButton, 0);
            this.Controls.SetChildIndex(this.excelExportButton, 0);
            this.Controls.SetChildIndex(this.commandPromptButton, 0);
            this.Controls.SetChildIndex(this.graphButton, 0);
            ((System.ComponentModel.ISupportInitialize)(connectionLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(keySwitchLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(shutterLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(faultsLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(aboutTabPictureBox)).EndInit();
            // ResumeLayout(false) re-enables layout without forcing it, then PerformLayout runs it
            // once for the group box now that its children are in place.
            this.connectionGroupBox.ResumeLayout(false);
            this.connectionGroupBox.PerformLayout();
            this.gateGroupBox.ResumeLayout(false);
            this.gateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gateLed)).EndInit();
            this.shutterGroupBox.ResumeLayout(false);
            this.shutterGroupBox.PerformLayout();
            this.tecGroupBox.ResumeLayout(false);
            this.tecGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tecLed)).EndInit();
            this.ventGroupBox.ResumeLayout(false);
            this.ventGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ventLed)).EndInit();
            this.powerSupplyGroupBox.ResumeLayout(false);
            this.powerSupplyGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyLed)).EndInit();
            this.systemGroupBox.ResumeLayout(false);
            this.systemGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.goodiesLed)).EndInit();
            this.interlockGroupBox.ResumeLayout(false);
            this.interlockGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interlockLed)).EndInit();
            this.faultsGroupBox.ResumeLayout(false);
            this.faultsGroupBox.PerformLayout();
            this.powerGroupBox.ResumeLayout(false);
            // lecNud ends initialization after its group box resumes. Its Value of 1 lies within
            // 1..255, so the range check at EndInit passes.
            this.powerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lecNud)).EndInit();
            this.lampToggleGroupBox.ResumeLayout(false);
            this.lampToggleGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lampToggleLed)).EndInit();
            this.degasGroupBox.ResumeLayout(false);
            this.degasGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.degasLed)).EndInit();
            this.broadbandGroupBox.ResumeLayout(false);
            this.broadbandGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.broadbandLed)).EndInit();
            this.filterGroupBox.ResumeLayout(false);
            this.filterGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterLed)).EndInit();
            // The tab control and some pages resume without PerformLayout, so their pending layout
            // happens on the next natural layout pass.
            this.tabControl.ResumeLayout(false);
            this.statusTabPage.ResumeLayout(false);
            this.externalPowerGroupBox.ResumeLayout(false);
            // externalPowerNud and externalFrequencyNud get no Value above, so both end
            // initialization at the default Value of 0, which lies within each box's range.
            this.externalPowerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.externalPowerNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalFrequencyNud)).EndInit();
            this.sensorStatusGroupBox.ResumeLayout(false);
            this.sensorStatusGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensorStatusLed)).EndInit();
            this.keySwitchGroupBox.ResumeLayout(false);
            this.keySwitchGroupBox.PerformLayout();
            this.servosTabPage.ResumeLayout(false);
            this.motorGroupBox.ResumeLayout(false);
            this.motorGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.motorCurrentLed)).EndInit();
            this.settingsTabPage.ResumeLayout(false);
            this.calibrationValueGroupBox.ResumeLayout(false);
            // The nine calibration boxes end initialization after their group box. Each holds
            // Value 1, inside 0..200 or -200..200, so none of these EndInit calls throws.
            this.calibrationValueGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rearReferenceNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.laserWarmupNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.foreBaselineNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.foreReferenceNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.foreNominalNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rearBaselineNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rearNominalNud)).EndInit();
            this.ledTimingGroupBox.ResumeLayout(false);
            this.ledTimingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledDarkPerSlotNud)).EndInit();
            this.detailsTabPage.ResumeLayout(false);
            this.detailsTabPage.PerformLayout();
            this.crystalTabPage.ResumeLayout(false);
            this.calibrationTabPage.ResumeLayout(false);
            this.calibrationTabPage.PerformLayout();
            this.messageTabPage.ResumeLayout(false);
            this.messageTabPage.PerformLayout();
            this.controlsTabPage.ResumeLayout(false);
            this.aboutTabPage.ResumeLayout(false);
            this.aboutTabPage.PerformLayout();
            // The form itself is resumed last, after all children, so its single layout pass sees
            // every control already positioned.
            this.ResumeLayout(false);

        }


    }
}
