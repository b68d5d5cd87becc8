using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Excel = Microsoft.Office.Interop.Excel;
using BaseGui;
using DraveLia;
using VelmeRix;

namespace BravoVel
{
    public partial class ZenredorNxBaseGuiForm : BaseGuiForm
    {
        /// <summary>
        /// Designer layout; controls added to groups after Suspend/BeginInit so positions settle
        /// once at ResumeLayout/EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZenredorNxBaseGuiForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.shgTempGroupBox = new System.Windows.Forms.GroupBox();
            this.crystalOffsetUpDown = new BaseGui.GuiUpDownControl();
            this.pulsingStartButton = new System.Windows.Forms.Button();
            this.shgOptimizeButton = new System.Windows.Forms.Button();
            this.crystalTempLabel = new System.Windows.Forms.Label();
            this.crystalOffsetLabel = new System.Windows.Forms.Label();
            this.baseplateStatusLabel = new System.Windows.Forms.Label();
            this.frequencyLabel = new System.Windows.Forms.Label();
            this.pulseStatusLabel = new System.Windows.Forms.Label();
            this.baseplateStatusLed = new DraveLia.Led();
            this.thgFhgGroupBox = new System.Windows.Forms.GroupBox();
            this.thgFhgSetUpDown = new BaseGui.GuiUpDownControl();
            this.tghFhgGraphButton = new System.Windows.Forms.Button();
            this.thgFhgOptimizeButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.thgFhgText2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.thgFhgText1 = new System.Windows.Forms.Label();
            this.thgFhgText3 = new System.Windows.Forms.Label();
            this.thgFhgLed = new DraveLia.Led();
            this.systemFaultsGroup = new System.Windows.Forms.GroupBox();
            this.shgResetButton = new System.Windows.Forms.Button();
            this.triggerCustomerGroupBox = new System.Windows.Forms.GroupBox();
            this.tepenCheckBox = new System.Windows.Forms.CheckBox();
            this.peonCheckBox = new System.Windows.Forms.CheckBox();
            this.thtUpDown = new BaseGui.GuiUpDownControl();
            this.label39 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.tepenLabel = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.tepirdLabel = new System.Windows.Forms.Label();
            this.tepioffLabel = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.bpLabel2 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tepirdUpDown = new BaseGui.GuiUpDownControl();
            this.tepioffUpDown = new BaseGui.GuiUpDownControl();
            this.tepirdDescLabel = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.tepioffDescLabel = new System.Windows.Forms.Label();
            this.pepUpDown = new BaseGui.GuiUpDownControl();
            this.label16 = new System.Windows.Forms.Label();
            this.rfatUpDown = new BaseGui.GuiUpDownControl();
            this.label15 = new System.Windows.Forms.Label();
            this.dtoUpDown = new BaseGui.GuiUpDownControl();
            this.label13 = new System.Windows.Forms.Label();
            this.bpUpDown = new BaseGui.GuiUpDownControl();
            this.bpLabel1 = new System.Windows.Forms.Label();
            this.tmComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pdComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pmComboBox = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chillerTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.interlockLabel1 = new System.Windows.Forms.Label();
            this.shgValueLabel = new System.Windows.Forms.Label();
            this.photodiodeUpDown = new BaseGui.GuiUpDownControl();
            this.photodiodeLabel = new System.Windows.Forms.Label();
            this.optimizationLabel1 = new System.Windows.Forms.Label();
            this.optimizationLabel2 = new System.Windows.Forms.Label();
            this.diodesStartButton = new System.Windows.Forms.Button();
            this.pulsingLed = new DraveLia.Led();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.pulsingTabPage = new System.Windows.Forms.TabPage();
            this.diodesGroupBox = new System.Windows.Forms.GroupBox();
            this.diodesButton = new System.Windows.Forms.Button();
            this.diodesLabel = new System.Windows.Forms.Label();
            this.diodesLed = new DraveLia.Led();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.pulsingButton = new System.Windows.Forms.Button();
            this.connectionStatusLabel = new System.Windows.Forms.Label();
            this.crystalLed = new DraveLia.Led();
            this.laserOutputGroup = new System.Windows.Forms.GroupBox();
            this.mainValueLabel = new System.Windows.Forms.Label();
            this.thermaTrackOptimizeButton = new System.Windows.Forms.Button();
            this.copyrightTextLabel = new System.Windows.Forms.Label();
            this.repRateUpDown = new BaseGui.GuiUpDownControl();
            this.crystalInfoLabel = new System.Windows.Forms.Label();
            this.pulseWidthLabel = new System.Windows.Forms.Label();
            this.headerLabel = new System.Windows.Forms.Label();
            this.fhgValueLabel = new System.Windows.Forms.Label();
            this.crystalCountLabel = new System.Windows.Forms.Label();
            this.pulseEnergyLabel = new System.Windows.Forms.Label();
            this.currentPercentUpDown = new BaseGui.GuiUpDownControl();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.temperatureTabPage = new System.Windows.Forms.TabPage();
            this.humidityGroupBox = new System.Windows.Forms.GroupBox();
            this.thgLabel2 = new System.Windows.Forms.Label();
            this.thgLabel3 = new System.Windows.Forms.Label();
            this.thgStartButton = new System.Windows.Forms.Button();
            this.thgLed = new DraveLia.Led();
            this.rodTempGroupBox = new System.Windows.Forms.GroupBox();
            this.interlockLed = new DraveLia.Led();
            this.interlockLabel4 = new System.Windows.Forms.Label();
            this.interlockLabel2 = new System.Windows.Forms.Label();
            this.interlockLabel5 = new System.Windows.Forms.Label();
            this.interlockLabel3 = new System.Windows.Forms.Label();
            this.interlockResetButton = new System.Windows.Forms.Button();
            this.baseplateTemperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.optimizationLabel3 = new System.Windows.Forms.Label();
            this.optimizationStatusLabel = new System.Windows.Forms.Label();
            this.pulseResetButton = new System.Windows.Forms.Button();
            this.baseplateTempLed = new DraveLia.Led();
            this.crystalTabPage2 = new System.Windows.Forms.TabPage();
            this.diode2GroupBox = new System.Windows.Forms.GroupBox();
            this.photodiodeOffsetUpDown = new BaseGui.GuiUpDownControl();
            this.photodiodeLabel2 = new System.Windows.Forms.Label();
            this.fhgUpDown = new BaseGui.GuiUpDownControl();
            this.crystalUpDown = new BaseGui.GuiUpDownControl();
            this.fhgLabel1 = new System.Windows.Forms.Label();
            this.crystalLabel3 = new System.Windows.Forms.Label();
            this.crystalLabel4 = new System.Windows.Forms.Label();
            this.crystalLabel5 = new System.Windows.Forms.Label();
            this.crystalSetupButton = new System.Windows.Forms.Button();
            this.crystalLed2 = new DraveLia.Led();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.photodiodeCurrentUpDown = new BaseGui.GuiUpDownControl();
            this.thgLabel1 = new System.Windows.Forms.Label();
            this.diode1CurrentPercentUpDown = new BaseGui.GuiUpDownControl();
            this.shgPercentUpDown = new BaseGui.GuiUpDownControl();
            this.fhgLabel2 = new System.Windows.Forms.Label();
            this.shgLabel1 = new System.Windows.Forms.Label();
            this.shgLabel2 = new System.Windows.Forms.Label();
            this.shgStatusLabel = new System.Windows.Forms.Label();
            this.shgSetButton = new System.Windows.Forms.Button();
            this.shgLed = new DraveLia.Led();
            this.diode12CurrentGraphButton = new System.Windows.Forms.Button();
            this.diode12CurrentGraphLabel = new System.Windows.Forms.Label();
            this.triggeringTabPage = new System.Windows.Forms.TabPage();
            this.triggerServiceGroupBox = new System.Windows.Forms.GroupBox();
            this.rfCheckBox = new System.Windows.Forms.CheckBox();
            this.tepirdmaxUpDown = new BaseGui.GuiUpDownControl();
            this.tepirdmaxDescLabel = new System.Windows.Forms.Label();
            this.tepioffmaxUpDown = new BaseGui.GuiUpDownControl();
            this.tepioffmaxDescLabel = new System.Windows.Forms.Label();
            this.thmtUpDown = new BaseGui.GuiUpDownControl();
            this.label26 = new System.Windows.Forms.Label();
            this.rtoUpDown = new BaseGui.GuiUpDownControl();
            this.label24 = new System.Windows.Forms.Label();
            this.rsUpDown = new BaseGui.GuiUpDownControl();
            this.label23 = new System.Windows.Forms.Label();
            this.tepirdmaxLabel = new System.Windows.Forms.Label();
            this.rlUpDown = new BaseGui.GuiUpDownControl();
            this.tepioffmaxLabel = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.tominUpDown = new BaseGui.GuiUpDownControl();
            this.label21 = new System.Windows.Forms.Label();
            this.tomaxUpDown = new BaseGui.GuiUpDownControl();
            this.label20 = new System.Windows.Forms.Label();
            this.pddtUpDown = new BaseGui.GuiUpDownControl();
            this.label18 = new System.Windows.Forms.Label();
            this.pditUpDown = new BaseGui.GuiUpDownControl();
            this.label17 = new System.Windows.Forms.Label();
            this.diodesTabPage = new System.Windows.Forms.TabPage();
            this.outputLabel1 = new System.Windows.Forms.Label();
            this.crystalTabPage = new System.Windows.Forms.TabPage();
            this.crystalListView = new DraveLia.MyListView();
            this.shiftUpButton = new System.Windows.Forms.Button();
            this.shiftSpecificButton = new System.Windows.Forms.Button();
            this.shiftDownButton = new System.Windows.Forms.Button();
            this.serviceTabPage = new System.Windows.Forms.TabPage();
            this.statusTabPage = new System.Windows.Forms.TabPage();
            this.snapshotsButton = new System.Windows.Forms.Button();
            this.changeSerialNumberButton = new System.Windows.Forms.Button();
            this.crystalMapButton = new System.Windows.Forms.Button();
            this.powerCalibrationToolButton = new System.Windows.Forms.Button();
            this.timezoneToolButton = new System.Windows.Forms.Button();
            this.configurationToolButton = new System.Windows.Forms.Button();
            this.lookupTableButton = new System.Windows.Forms.Button();
            this.thermaTrackToolButton = new System.Windows.Forms.Button();
            this.eventLogButton = new System.Windows.Forms.Button();
            this.optimizationTabPage = new System.Windows.Forms.TabPage();
            this.calibrationButton = new System.Windows.Forms.Button();
            this.versionButton = new System.Windows.Forms.Button();
            this.aboutTabTitleLabel = new System.Windows.Forms.Label();
            this.photodiode4GraphButton = new System.Windows.Forms.Button();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.photodiode3GraphButton = new System.Windows.Forms.Button();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.photodiode2GraphButton = new System.Windows.Forms.Button();
            this.label50 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.photodiode1GraphButton = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.crystalLabel1 = new System.Windows.Forms.Label();
            this.crystalLabel2 = new System.Windows.Forms.Label();
            this.processorLed = new DraveLia.Led();
            this.headInterlockLed = new DraveLia.Led();
            this.systemInterlockLed = new DraveLia.Led();
            this.customerSoftInterlockLed = new DraveLia.Led();
            this.customerHardInterlockLed = new DraveLia.Led();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faultsLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heartBeatPictureBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.shgTempGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crystalOffsetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseplateStatusLed)).BeginInit();
            this.thgFhgGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thgFhgSetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thgFhgLed)).BeginInit();
            this.systemFaultsGroup.SuspendLayout();
            this.triggerCustomerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thtUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tepirdUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tepioffUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pepUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfatUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtoUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bpUpDown)).BeginInit();
            this.chillerTemperatureGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulsingLed)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pulsingTabPage.SuspendLayout();
            this.diodesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diodesLed)).BeginInit();
            this.groupBox18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crystalLed)).BeginInit();
            this.laserOutputGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repRateUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentPercentUpDown)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.temperatureTabPage.SuspendLayout();
            this.humidityGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thgLed)).BeginInit();
            this.rodTempGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interlockLed)).BeginInit();
            this.baseplateTemperatureGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baseplateTempLed)).BeginInit();
            this.crystalTabPage2.SuspendLayout();
            this.diode2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeOffsetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fhgUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crystalUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crystalLed2)).BeginInit();
            this.groupBox29.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeCurrentUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode1CurrentPercentUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shgPercentUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shgLed)).BeginInit();
            this.triggeringTabPage.SuspendLayout();
            this.triggerServiceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tepirdmaxUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tepioffmaxUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thmtUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtoUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rlUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tominUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tomaxUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pddtUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pditUpDown)).BeginInit();
            this.diodesTabPage.SuspendLayout();
            this.crystalTabPage.SuspendLayout();
            this.serviceTabPage.SuspendLayout();
            this.statusTabPage.SuspendLayout();
            this.optimizationTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.processorLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).BeginInit();
            this.SuspendLayout();
            // 
            // graphButton
            // 
            this.graphButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.graphButton.Location = new System.Drawing.Point(20, 472);
            this.graphButton.TabIndex = 1;
            this.graphButton.Click += new System.EventHandler(this.OnDetailsGraphClick);
            // 
            // connectionButton
            // 
            this.connectionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.connectionButton.Location = new System.Drawing.Point(272, 14);
            this.connectionButton.TabIndex = 0;
            // 
            // connectionText2
            // 
            this.connectionText2.Location = new System.Drawing.Point(42, 36);
            this.connectionText2.Size = new System.Drawing.Size(0, 13);
            this.connectionText2.Text = "";
            // 
            // connectionText1
            // 
            this.connectionText1.Location = new System.Drawing.Point(42, 19);
            this.connectionText1.Size = new System.Drawing.Size(138, 13);
            this.connectionText1.Text = "Connection";
            // 
            // connectionLed
            // 
            this.connectionLed.Image = ((System.Drawing.Image)(resources.GetObject("connectionLed.Image")));
            this.connectionLed.Location = new System.Drawing.Point(6, 17);
            // 
            // keySwitchText
            // 
            this.keySwitchText.Location = new System.Drawing.Point(42, 28);
            this.keySwitchText.Size = new System.Drawing.Size(0, 13);
            this.keySwitchText.Text = "";
            // 
            // keySwitchLed
            // 
            this.keySwitchLed.Image = ((System.Drawing.Image)(resources.GetObject("keySwitchLed.Image")));
            this.keySwitchLed.Location = new System.Drawing.Point(6, 17);
            // 
            // shutterButton
            // 
            this.shutterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.shutterButton.Location = new System.Drawing.Point(93, 14);
            this.shutterButton.TabIndex = 0;
            // 
            // shutterText
            // 
            this.shutterText.Location = new System.Drawing.Point(42, 28);
            this.shutterText.Size = new System.Drawing.Size(0, 13);
            this.shutterText.Text = "";
            // 
            // shutterLed
            // 
            this.shutterLed.Image = ((System.Drawing.Image)(resources.GetObject("shutterLed.Image")));
            this.shutterLed.Location = new System.Drawing.Point(6, 17);
            // 
            // faultsText
            // 
            this.faultsText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.faultsText.Location = new System.Drawing.Point(45, 19);
            this.faultsText.Size = new System.Drawing.Size(221, 33);
            this.faultsText.TabIndex = 0;
            // 
            // faultsLed
            // 
            this.faultsLed.Image = ((System.Drawing.Image)(resources.GetObject("faultsLed.Image")));
            this.faultsLed.Location = new System.Drawing.Point(6, 17);
            // 
            // tileFormsButton
            // 
            this.tileFormsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tileFormsButton.Location = new System.Drawing.Point(280, 472);
            this.tileFormsButton.TabIndex = 7;
            // 
            // settingsButton
            // 
            this.settingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.settingsButton.Location = new System.Drawing.Point(332, 472);
            this.settingsButton.TabIndex = 6;
            // 
            // scriptButton
            // 
            this.scriptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.scriptButton.Location = new System.Drawing.Point(228, 472);
            this.scriptButton.TabIndex = 5;
            // 
            // excelExportButton
            // 
            this.excelExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.excelExportButton.Location = new System.Drawing.Point(124, 472);
            this.excelExportButton.TabIndex = 3;
            // 
            // commandPromptButton
            // 
            this.commandPromptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.commandPromptButton.Location = new System.Drawing.Point(72, 472);
            this.commandPromptButton.TabIndex = 2;
            // 
            // detailsListView
            // 
            this.detailsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detailsListView.Location = new System.Drawing.Point(3, 29);
            this.detailsListView.Size = new System.Drawing.Size(362, 380);
            // 
            // terminalTextBox
            // 
            this.terminalTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.terminalTextBox.Location = new System.Drawing.Point(3, 3);
            this.terminalTextBox.Size = new System.Drawing.Size(362, 406);
            this.terminalTextBox.Text = "";
            // 
            // epromToolButton
            // 
            this.epromToolButton.Location = new System.Drawing.Point(192, 357);
            this.epromToolButton.Size = new System.Drawing.Size(170, 50);
            this.epromToolButton.TabIndex = 13;
            this.epromToolButton.Visible = false;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(104, 50);
            // 
            // emailAuthorButton
            // 
            this.emailAuthorButton.Location = new System.Drawing.Point(182, 253);
            this.emailAuthorButton.Size = new System.Drawing.Size(179, 50);
            this.emailAuthorButton.TabIndex = 2;
            // 
            // webPageButton
            // 
            this.webPageButton.Location = new System.Drawing.Point(0, 141);
            this.webPageButton.Size = new System.Drawing.Size(180, 50);
            this.webPageButton.TabIndex = 0;
            // 
            // laserManualButton
            // 
            this.laserManualButton.Location = new System.Drawing.Point(0, 197);
            this.laserManualButton.Size = new System.Drawing.Size(180, 50);
            this.laserManualButton.TabIndex = 4;
            // 
            // aboutTabPictureBox
            // 
            this.aboutTabPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aboutTabPictureBox.Location = new System.Drawing.Point(3, 267);
            this.aboutTabPictureBox.Size = new System.Drawing.Size(362, 142);
            this.aboutTabPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // externalPowerText
            // 
            this.externalPowerText.Location = new System.Drawing.Point(6, 73);
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Location = new System.Drawing.Point(43, 115);
            // 
            // blogButton
            // 
            this.blogButton.Location = new System.Drawing.Point(192, 189);
            this.blogButton.Size = new System.Drawing.Size(171, 50);
            this.blogButton.TabIndex = 10;
            // 
            // lockoutButton
            // 
            this.lockoutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lockoutButton.Location = new System.Drawing.Point(176, 472);
            this.lockoutButton.TabIndex = 4;
            // 
            // detailsSearchTextBox
            // 
            this.detailsSearchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.detailsSearchTextBox.Location = new System.Drawing.Point(263, 3);
            // 
            // newGuiButton
            // 
            this.newGuiButton.Location = new System.Drawing.Point(3, 189);
            this.newGuiButton.Size = new System.Drawing.Size(170, 50);
            this.newGuiButton.TabIndex = 3;
            // 
            // softwareUpgradeButton
            // 
            this.softwareUpgradeButton.Location = new System.Drawing.Point(3, 245);
            this.softwareUpgradeButton.Size = new System.Drawing.Size(170, 50);
            this.softwareUpgradeButton.TabIndex = 5;
            this.softwareUpgradeButton.Text = "Software Upgrade";
            // 
            // wrikeButton
            // 
            this.wrikeButton.Location = new System.Drawing.Point(3, 301);
            this.wrikeButton.TabIndex = 4;
            // 
            // heartBeatPictureBox
            // 
            this.heartBeatPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.heartBeatPictureBox.Location = new System.Drawing.Point(293, 61);
            // 
            // laserDatasheetButton
            // 
            this.laserDatasheetButton.Location = new System.Drawing.Point(182, 197);
            this.laserDatasheetButton.Size = new System.Drawing.Size(180, 50);
            this.laserDatasheetButton.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.connectionButton);
            this.groupBox1.Controls.Add(this.connectionText1);
            this.groupBox1.Controls.Add(this.connectionText2);
            this.groupBox1.Controls.Add(this.connectionLed);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(354, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "System Controls";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.shutterLed);
            this.groupBox3.Controls.Add(this.shutterText);
            this.groupBox3.Controls.Add(this.shutterButton);
            this.groupBox3.Location = new System.Drawing.Point(186, 68);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(174, 56);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Shutter";
            // 
            // shgTempGroupBox
            // 
            this.shgTempGroupBox.Controls.Add(this.crystalOffsetUpDown);
            this.shgTempGroupBox.Controls.Add(this.pulsingStartButton);
            this.shgTempGroupBox.Controls.Add(this.shgOptimizeButton);
            this.shgTempGroupBox.Controls.Add(this.crystalTempLabel);
            this.shgTempGroupBox.Controls.Add(this.crystalOffsetLabel);
            this.shgTempGroupBox.Controls.Add(this.baseplateStatusLabel);
            this.shgTempGroupBox.Controls.Add(this.frequencyLabel);
            this.shgTempGroupBox.Controls.Add(this.pulseStatusLabel);
            this.shgTempGroupBox.Controls.Add(this.baseplateStatusLed);
            this.shgTempGroupBox.Location = new System.Drawing.Point(6, 192);
            this.shgTempGroupBox.Name = "shgTempGroupBox";
            this.shgTempGroupBox.Size = new System.Drawing.Size(341, 56);
            this.shgTempGroupBox.TabIndex = 0;
            this.shgTempGroupBox.TabStop = false;
            this.shgTempGroupBox.Text = "SHG Temperature";
            // 
            // crystalOffsetUpDown
            // 
            this.crystalOffsetUpDown.DecimalPlaces = 2;
            this.crystalOffsetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.crystalOffsetUpDown.Location = new System.Drawing.Point(87, 32);
            this.crystalOffsetUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.crystalOffsetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.crystalOffsetUpDown.Name = "shgSetUpDown";
            this.crystalOffsetUpDown.Size = new System.Drawing.Size(60, 20);
            this.crystalOffsetUpDown.TabIndex = 1;
            this.crystalOffsetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // pulsingStartButton
            // 
            this.pulsingStartButton.Image = ((System.Drawing.Image)(resources.GetObject("shgGraphButton.Image")));
            this.pulsingStartButton.Location = new System.Drawing.Point(220, 14);
            this.pulsingStartButton.Name = "shgGraphButton";
            this.pulsingStartButton.Size = new System.Drawing.Size(46, 36);
            this.pulsingStartButton.TabIndex = 4;
            this.pulsingStartButton.UseVisualStyleBackColor = true;
            this.pulsingStartButton.Click += new System.EventHandler(this.OnOpenCombinedGraphClick);
            // 
            // shgOptimizeButton
            // 
            this.shgOptimizeButton.Location = new System.Drawing.Point(273, 23);
            this.shgOptimizeButton.Name = "shgOptimizeButton";
            this.shgOptimizeButton.Size = new System.Drawing.Size(60, 23);
            this.shgOptimizeButton.TabIndex = 5;
            this.shgOptimizeButton.Text = "Optimize";
            this.shgOptimizeButton.UseVisualStyleBackColor = true;
            this.shgOptimizeButton.Click += new System.EventHandler(this.shgOptimizeButton_Click);
            // 
            // crystalTempLabel
            // 
            this.crystalTempLabel.AutoSize = true;
            this.crystalTempLabel.Location = new System.Drawing.Point(42, 16);
            this.crystalTempLabel.Name = "label5";
            this.crystalTempLabel.Size = new System.Drawing.Size(37, 13);
            this.crystalTempLabel.TabIndex = 1;
            this.crystalTempLabel.Text = "Set [C]";
            // 
            // crystalOffsetLabel
            // 
            this.crystalOffsetLabel.AutoSize = true;
            this.crystalOffsetLabel.Location = new System.Drawing.Point(42, 34);
            this.crystalOffsetLabel.Name = "label4";
            this.crystalOffsetLabel.Size = new System.Drawing.Size(23, 13);
            this.crystalOffsetLabel.TabIndex = 1;
            this.crystalOffsetLabel.Text = "Act";
            // 
            // baseplateStatusLabel
            // 
            this.baseplateStatusLabel.AutoSize = true;
            this.baseplateStatusLabel.Location = new System.Drawing.Point(153, 16);
            this.baseplateStatusLabel.Name = "label3";
            this.baseplateStatusLabel.Size = new System.Drawing.Size(35, 13);
            this.baseplateStatusLabel.TabIndex = 2;
            this.baseplateStatusLabel.Text = "Head";
            // 
            // frequencyLabel
            // 
            this.frequencyLabel.AutoSize = true;
            this.frequencyLabel.Location = new System.Drawing.Point(153, 34);
            this.frequencyLabel.Name = "label2";
            this.frequencyLabel.Size = new System.Drawing.Size(35, 13);
            this.frequencyLabel.TabIndex = 3;
            this.frequencyLabel.Text = "Amps";
            // 
            // pulseStatusLabel
            // 
            this.pulseStatusLabel.AutoSize = true;
            this.pulseStatusLabel.Location = new System.Drawing.Point(86, 16);
            this.pulseStatusLabel.Name = "label1";
            this.pulseStatusLabel.Size = new System.Drawing.Size(35, 13);
            this.pulseStatusLabel.TabIndex = 0;
            this.pulseStatusLabel.Text = "Stage";
            // 
            // baseplateStatusLed
            // 
            this.baseplateStatusLed.Image = ((System.Drawing.Image)(resources.GetObject("shgLed.Image")));
            this.baseplateStatusLed.Location = new System.Drawing.Point(6, 17);
            this.baseplateStatusLed.Name = "shgLed";
            this.baseplateStatusLed.Size = new System.Drawing.Size(30, 30);
            this.baseplateStatusLed.State = DraveLia.Led.LedState.Disabled;
            this.baseplateStatusLed.TabIndex = 0;
            this.baseplateStatusLed.TabStop = false;
            this.baseplateStatusLed.Click += new System.EventHandler(this.SetParamWithAccessCheck);
            // 
            // thgFhgGroupBox
            // 
            this.thgFhgGroupBox.Controls.Add(this.thgFhgSetUpDown);
            this.thgFhgGroupBox.Controls.Add(this.tghFhgGraphButton);
            this.thgFhgGroupBox.Controls.Add(this.thgFhgOptimizeButton);
            this.thgFhgGroupBox.Controls.Add(this.label7);
            this.thgFhgGroupBox.Controls.Add(this.thgFhgText2);
            this.thgFhgGroupBox.Controls.Add(this.label6);
            this.thgFhgGroupBox.Controls.Add(this.thgFhgText1);
            this.thgFhgGroupBox.Controls.Add(this.thgFhgText3);
            this.thgFhgGroupBox.Controls.Add(this.thgFhgLed);
            this.thgFhgGroupBox.Location = new System.Drawing.Point(6, 254);
            this.thgFhgGroupBox.Name = "thgFhgGroupBox";
            this.thgFhgGroupBox.Size = new System.Drawing.Size(341, 56);
            this.thgFhgGroupBox.TabIndex = 1;
            this.thgFhgGroupBox.TabStop = false;
            this.thgFhgGroupBox.Text = "THG/FHG Temperature";
            // 
            // thgFhgSetUpDown
            // 
            this.thgFhgSetUpDown.DecimalPlaces = 2;
            this.thgFhgSetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.thgFhgSetUpDown.Location = new System.Drawing.Point(88, 32);
            this.thgFhgSetUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.thgFhgSetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.thgFhgSetUpDown.Name = "thgFhgSetUpDown";
            this.thgFhgSetUpDown.Size = new System.Drawing.Size(60, 20);
            this.thgFhgSetUpDown.TabIndex = 1;
            this.thgFhgSetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tghFhgGraphButton
            // 
            this.tghFhgGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("tghFhgGraphButton.Image")));
            this.tghFhgGraphButton.Location = new System.Drawing.Point(220, 14);
            this.tghFhgGraphButton.Name = "tghFhgGraphButton";
            this.tghFhgGraphButton.Size = new System.Drawing.Size(46, 36);
            this.tghFhgGraphButton.TabIndex = 4;
            this.tghFhgGraphButton.UseVisualStyleBackColor = true;
            this.tghFhgGraphButton.Click += new System.EventHandler(this.thgFhgGraphButton_Click);
            // 
            // thgFhgOptimizeButton
            // 
            this.thgFhgOptimizeButton.Location = new System.Drawing.Point(273, 23);
            this.thgFhgOptimizeButton.Name = "thgFhgOptimizeButton";
            this.thgFhgOptimizeButton.Size = new System.Drawing.Size(60, 23);
            this.thgFhgOptimizeButton.TabIndex = 5;
            this.thgFhgOptimizeButton.Text = "Optimize";
            this.thgFhgOptimizeButton.UseVisualStyleBackColor = true;
            this.thgFhgOptimizeButton.Click += new System.EventHandler(this.thgFhgOptimizeButton_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(43, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Set [C]";
            // 
            // thgFhgText2
            // 
            this.thgFhgText2.AutoSize = true;
            this.thgFhgText2.Location = new System.Drawing.Point(154, 34);
            this.thgFhgText2.Name = "thgFhgText2";
            this.thgFhgText2.Size = new System.Drawing.Size(35, 13);
            this.thgFhgText2.TabIndex = 3;
            this.thgFhgText2.Text = "Amps";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(43, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Act";
            // 
            // thgFhgText1
            // 
            this.thgFhgText1.AutoSize = true;
            this.thgFhgText1.Location = new System.Drawing.Point(87, 16);
            this.thgFhgText1.Name = "thgFhgText1";
            this.thgFhgText1.Size = new System.Drawing.Size(35, 13);
            this.thgFhgText1.TabIndex = 0;
            this.thgFhgText1.Text = "Stage";
            // 
            // thgFhgText3
            // 
            this.thgFhgText3.AutoSize = true;
            this.thgFhgText3.Location = new System.Drawing.Point(154, 16);
            this.thgFhgText3.Name = "thgFhgText3";
            this.thgFhgText3.Size = new System.Drawing.Size(35, 13);
            this.thgFhgText3.TabIndex = 2;
            this.thgFhgText3.Text = "Head";
            // 
            // thgFhgLed
            // 
            this.thgFhgLed.Image = ((System.Drawing.Image)(resources.GetObject("thgFhgLed.Image")));
            this.thgFhgLed.Location = new System.Drawing.Point(6, 17);
            this.thgFhgLed.Name = "thgFhgLed";
            this.thgFhgLed.Size = new System.Drawing.Size(30, 30);
            this.thgFhgLed.State = DraveLia.Led.LedState.Disabled;
            this.thgFhgLed.TabIndex = 0;
            this.thgFhgLed.TabStop = false;
            this.thgFhgLed.Click += new System.EventHandler(this.thgFhgLed_Click);
            // 
            // systemFaultsGroup
            // 
            this.systemFaultsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.systemFaultsGroup.Controls.Add(this.heartBeatPictureBox);
            this.systemFaultsGroup.Controls.Add(this.faultsLed);
            this.systemFaultsGroup.Controls.Add(this.shgResetButton);
            this.systemFaultsGroup.Controls.Add(this.faultsText);
            this.systemFaultsGroup.Location = new System.Drawing.Point(6, 192);
            this.systemFaultsGroup.Name = "systemFaultsGroup";
            this.systemFaultsGroup.Size = new System.Drawing.Size(354, 58);
            this.systemFaultsGroup.TabIndex = 3;
            this.systemFaultsGroup.TabStop = false;
            this.systemFaultsGroup.Text = "System Faults";
            this.systemFaultsGroup.Controls.SetChildIndex(this.faultsText, 0);
            this.systemFaultsGroup.Controls.SetChildIndex(this.shgResetButton, 0);
            this.systemFaultsGroup.Controls.SetChildIndex(this.faultsLed, 0);
            this.systemFaultsGroup.Controls.SetChildIndex(this.heartBeatPictureBox, 0);
            // 
            // shgResetButton
            // 
            this.shgResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.shgResetButton.Image = global::BravoVel.Properties.Resources.vl;
            this.shgResetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.shgResetButton.Location = new System.Drawing.Point(272, 19);
            this.shgResetButton.Name = "clearButton";
            this.shgResetButton.Size = new System.Drawing.Size(75, 36);
            this.shgResetButton.TabIndex = 0;
            this.shgResetButton.Text = "Clear";
            this.shgResetButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.shgResetButton.UseVisualStyleBackColor = true;
            this.shgResetButton.Click += new System.EventHandler(this.SendResetCommand);
            // 
            // triggerCustomerGroupBox
            // 
            this.triggerCustomerGroupBox.Controls.Add(this.tepenCheckBox);
            this.triggerCustomerGroupBox.Controls.Add(this.peonCheckBox);
            this.triggerCustomerGroupBox.Controls.Add(this.thtUpDown);
            this.triggerCustomerGroupBox.Controls.Add(this.label39);
            this.triggerCustomerGroupBox.Controls.Add(this.label36);
            this.triggerCustomerGroupBox.Controls.Add(this.label33);
            this.triggerCustomerGroupBox.Controls.Add(this.label32);
            this.triggerCustomerGroupBox.Controls.Add(this.tepenLabel);
            this.triggerCustomerGroupBox.Controls.Add(this.label42);
            this.triggerCustomerGroupBox.Controls.Add(this.tepirdLabel);
            this.triggerCustomerGroupBox.Controls.Add(this.tepioffLabel);
            this.triggerCustomerGroupBox.Controls.Add(this.label31);
            this.triggerCustomerGroupBox.Controls.Add(this.label30);
            this.triggerCustomerGroupBox.Controls.Add(this.bpLabel2);
            this.triggerCustomerGroupBox.Controls.Add(this.label29);
            this.triggerCustomerGroupBox.Controls.Add(this.tepirdUpDown);
            this.triggerCustomerGroupBox.Controls.Add(this.tepioffUpDown);
            this.triggerCustomerGroupBox.Controls.Add(this.tepirdDescLabel);
            this.triggerCustomerGroupBox.Controls.Add(this.label25);
            this.triggerCustomerGroupBox.Controls.Add(this.tepioffDescLabel);
            this.triggerCustomerGroupBox.Controls.Add(this.pepUpDown);
            this.triggerCustomerGroupBox.Controls.Add(this.label16);
            this.triggerCustomerGroupBox.Controls.Add(this.rfatUpDown);
            this.triggerCustomerGroupBox.Controls.Add(this.label15);
            this.triggerCustomerGroupBox.Controls.Add(this.dtoUpDown);
            this.triggerCustomerGroupBox.Controls.Add(this.label13);
            this.triggerCustomerGroupBox.Controls.Add(this.bpUpDown);
            this.triggerCustomerGroupBox.Controls.Add(this.bpLabel1);
            this.triggerCustomerGroupBox.Controls.Add(this.tmComboBox);
            this.triggerCustomerGroupBox.Controls.Add(this.label9);
            this.triggerCustomerGroupBox.Controls.Add(this.pdComboBox);
            this.triggerCustomerGroupBox.Controls.Add(this.label10);
            this.triggerCustomerGroupBox.Controls.Add(this.pmComboBox);
            this.triggerCustomerGroupBox.Controls.Add(this.label11);
            this.triggerCustomerGroupBox.Location = new System.Drawing.Point(6, 6);
            this.triggerCustomerGroupBox.Name = "triggerCustomerGroupBox";
            this.triggerCustomerGroupBox.Size = new System.Drawing.Size(337, 330);
            this.triggerCustomerGroupBox.TabIndex = 0;
            this.triggerCustomerGroupBox.TabStop = false;
            this.triggerCustomerGroupBox.Text = "Trigger Settings: Customer Settable";
            // 
            // tepenCheckBox
            // 
            this.tepenCheckBox.AutoSize = true;
            this.tepenCheckBox.Location = new System.Drawing.Point(14, 253);
            this.tepenCheckBox.Name = "tepenCheckBox";
            this.tepenCheckBox.Size = new System.Drawing.Size(125, 17);
            this.tepenCheckBox.TabIndex = 9;
            this.tepenCheckBox.Text = "Trigger Edge (On/Off)";
            this.tepenCheckBox.UseVisualStyleBackColor = true;
            this.tepenCheckBox.CheckedChanged += new System.EventHandler(this.SetTepenParameter);
            // 
            // peonCheckBox
            // 
            this.peonCheckBox.AutoSize = true;
            this.peonCheckBox.Location = new System.Drawing.Point(14, 153);
            this.peonCheckBox.Name = "peonCheckBox";
            this.peonCheckBox.Size = new System.Drawing.Size(119, 17);
            this.peonCheckBox.TabIndex = 5;
            this.peonCheckBox.Text = "Pulse Edge (On/Off)";
            this.peonCheckBox.UseVisualStyleBackColor = true;
            this.peonCheckBox.CheckedChanged += new System.EventHandler(this.SetPeonParameter);
            // 
            // thtUpDown
            // 
            this.thtUpDown.DecimalPlaces = 1;
            this.thtUpDown.Location = new System.Drawing.Point(198, 201);
            this.thtUpDown.Maximum = new decimal(new int[] {
            1342,
            0,
            0,
            0});
            this.thtUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.thtUpDown.Name = "thtUpDown";
            this.thtUpDown.Size = new System.Drawing.Size(100, 20);
            this.thtUpDown.TabIndex = 7;
            this.thtUpDown.ThousandsSeparator = true;
            this.thtUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(141, 22);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(29, 13);
            this.label39.TabIndex = 6;
            this.label39.Text = "ms";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(141, 49);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(29, 13);
            this.label36.TabIndex = 6;
            this.label36.Text = "ms";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(141, 76);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(28, 13);
            this.label33.TabIndex = 6;
            this.label33.Text = "Hz*";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(141, 103);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(36, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "%Rep*";
            // 
            // tepenLabel
            // 
            this.tepenLabel.AutoSize = true;
            this.tepenLabel.Location = new System.Drawing.Point(141, 254);
            this.tepenLabel.Name = "tepenLabel";
            this.tepenLabel.Size = new System.Drawing.Size(49, 13);
            this.tepenLabel.TabIndex = 9;
            this.tepenLabel.Text = "1=on 0=off";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(141, 154);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(43, 13);
            this.label42.TabIndex = 5;
            this.label42.Text = "1=on 0=off";
            // 
            // tepirdLabel
            // 
            this.tepirdLabel.AutoSize = true;
            this.tepirdLabel.Location = new System.Drawing.Point(141, 303);
            this.tepirdLabel.Name = "tepirdLabel";
            this.tepirdLabel.Size = new System.Drawing.Size(53, 13);
            this.tepirdLabel.TabIndex = 6;
            this.tepirdLabel.Text = "us Default";
            // 
            // tepioffLabel
            // 
            this.tepioffLabel.AutoSize = true;
            this.tepioffLabel.Location = new System.Drawing.Point(141, 277);
            this.tepioffLabel.Name = "tepioffLabel";
            this.tepioffLabel.Size = new System.Drawing.Size(57, 13);
            this.tepioffLabel.TabIndex = 6;
            this.tepioffLabel.Text = "us Default";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(141, 129);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 13);
            this.label31.TabIndex = 6;
            this.label31.Text = "ms/div";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(141, 177);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(34, 13);
            this.label30.TabIndex = 6;
            this.label30.Text = "1=ext";
            // 
            // bpLabel2
            // 
            this.bpLabel2.AutoSize = true;
            this.bpLabel2.Location = new System.Drawing.Point(141, 229);
            this.bpLabel2.Name = "bpLabel2";
            this.bpLabel2.Size = new System.Drawing.Size(27, 13);
            this.bpLabel2.TabIndex = 6;
            this.bpLabel2.Text = ">=0";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(141, 203);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(35, 13);
            this.label29.TabIndex = 6;
            this.label29.Text = "MHz*";
            // 
            // tepirdUpDown
            // 
            this.tepirdUpDown.DecimalPlaces = 1;
            this.tepirdUpDown.Location = new System.Drawing.Point(198, 301);
            this.tepirdUpDown.Maximum = new decimal(new int[] {
            53687,
            0,
            0,
            65536});
            this.tepirdUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tepirdUpDown.Name = "tepirdUpDown";
            this.tepirdUpDown.Size = new System.Drawing.Size(100, 20);
            this.tepirdUpDown.TabIndex = 11;
            this.tepirdUpDown.ThousandsSeparator = true;
            this.tepirdUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tepioffUpDown
            // 
            this.tepioffUpDown.Location = new System.Drawing.Point(198, 275);
            this.tepioffUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.tepioffUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tepioffUpDown.Name = "tepioffUpDown";
            this.tepioffUpDown.Size = new System.Drawing.Size(100, 20);
            this.tepioffUpDown.TabIndex = 10;
            this.tepioffUpDown.ThousandsSeparator = true;
            this.tepioffUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tepirdDescLabel
            // 
            this.tepirdDescLabel.AutoSize = true;
            this.tepirdDescLabel.Location = new System.Drawing.Point(11, 303);
            this.tepirdDescLabel.Name = "tepirdDescLabel";
            this.tepirdDescLabel.Size = new System.Drawing.Size(123, 13);
            this.tepirdDescLabel.TabIndex = 6;
            this.tepirdDescLabel.Text = "Q-Switch Rise Delay [us]";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(11, 203);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(131, 13);
            this.label25.TabIndex = 6;
            this.label25.Text = "Shutter Trigger Frequency";
            // 
            // tepioffDescLabel
            // 
            this.tepioffDescLabel.AutoSize = true;
            this.tepioffDescLabel.Location = new System.Drawing.Point(11, 277);
            this.tepioffDescLabel.Name = "tepioffDescLabel";
            this.tepioffDescLabel.Size = new System.Drawing.Size(88, 13);
            this.tepioffDescLabel.TabIndex = 6;
            this.tepioffDescLabel.Text = "Q-Switch Period [us]";
            // 
            // pepUpDown
            // 
            this.pepUpDown.DecimalPlaces = 1;
            this.pepUpDown.Location = new System.Drawing.Point(198, 175);
            this.pepUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.pepUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pepUpDown.Name = "pepUpDown";
            this.pepUpDown.Size = new System.Drawing.Size(100, 20);
            this.pepUpDown.TabIndex = 6;
            this.pepUpDown.ThousandsSeparator = true;
            this.pepUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(11, 177);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(81, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "Pulse Sync Dly*";
            // 
            // rfatUpDown
            // 
            this.rfatUpDown.DecimalPlaces = 1;
            this.rfatUpDown.Location = new System.Drawing.Point(198, 127);
            this.rfatUpDown.Maximum = new decimal(new int[] {
            13107,
            0,
            0,
            65536});
            this.rfatUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rfatUpDown.Name = "rfatUpDown";
            this.rfatUpDown.Size = new System.Drawing.Size(100, 20);
            this.rfatUpDown.TabIndex = 4;
            this.rfatUpDown.ThousandsSeparator = true;
            this.rfatUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 129);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(99, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "RF Adj Time Scale";
            // 
            // dtoUpDown
            // 
            this.dtoUpDown.DecimalPlaces = 1;
            this.dtoUpDown.Location = new System.Drawing.Point(198, 101);
            this.dtoUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.dtoUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.dtoUpDown.Name = "dtoUpDown";
            this.dtoUpDown.Size = new System.Drawing.Size(100, 20);
            this.dtoUpDown.TabIndex = 3;
            this.dtoUpDown.ThousandsSeparator = true;
            this.dtoUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(11, 103);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(111, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "Delay to Open (+/-)*";
            // 
            // bpUpDown
            // 
            this.bpUpDown.Location = new System.Drawing.Point(198, 227);
            this.bpUpDown.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.bpUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.bpUpDown.Name = "bpUpDown";
            this.bpUpDown.Size = new System.Drawing.Size(100, 20);
            this.bpUpDown.TabIndex = 8;
            this.bpUpDown.ThousandsSeparator = true;
            this.bpUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // bpLabel1
            // 
            this.bpLabel1.AutoSize = true;
            this.bpLabel1.Location = new System.Drawing.Point(11, 229);
            this.bpLabel1.Name = "bpLabel1";
            this.bpLabel1.Size = new System.Drawing.Size(65, 13);
            this.bpLabel1.TabIndex = 6;
            this.bpLabel1.Text = "Pattern Index";
            // 
            // tmComboBox
            // 
            this.tmComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tmComboBox.FormattingEnabled = true;
            this.tmComboBox.Items.AddRange(new object[] {
            "0=Internal",
            "1=External",
            "2=Combination"});
            this.tmComboBox.Location = new System.Drawing.Point(198, 20);
            this.tmComboBox.Name = "tmComboBox";
            this.tmComboBox.Size = new System.Drawing.Size(100, 21);
            this.tmComboBox.TabIndex = 0;
            this.tmComboBox.SelectedIndexChanged += new System.EventHandler(this.ApplySelectedModes);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Trigger Mode";
            // 
            // pdComboBox
            // 
            this.pdComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pdComboBox.FormattingEnabled = true;
            this.pdComboBox.Items.AddRange(new object[] {
            "0=Simple",
            "1=TruBurst",
            "2=Clocked",
            "3=Differential",
            "4=HRS"});
            this.pdComboBox.Location = new System.Drawing.Point(198, 74);
            this.pdComboBox.Name = "pdComboBox";
            this.pdComboBox.Size = new System.Drawing.Size(100, 21);
            this.pdComboBox.TabIndex = 2;
            this.pdComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPulseComboChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 76);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(99, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Pulse Delay Mode*";
            // 
            // pmComboBox
            // 
            this.pmComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pmComboBox.FormattingEnabled = true;
            this.pmComboBox.Location = new System.Drawing.Point(198, 47);
            this.pmComboBox.Name = "pmComboBox";
            this.pmComboBox.Size = new System.Drawing.Size(100, 21);
            this.pmComboBox.TabIndex = 1;
            this.pmComboBox.SelectedIndexChanged += new System.EventHandler(this.SyncPmWithLatestData);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Pulse Mode";
            // 
            // chillerTemperatureGroupBox
            // 
            this.chillerTemperatureGroupBox.Controls.Add(this.interlockLabel1);
            this.chillerTemperatureGroupBox.Controls.Add(this.shgValueLabel);
            this.chillerTemperatureGroupBox.Controls.Add(this.photodiodeUpDown);
            this.chillerTemperatureGroupBox.Controls.Add(this.photodiodeLabel);
            this.chillerTemperatureGroupBox.Controls.Add(this.optimizationLabel1);
            this.chillerTemperatureGroupBox.Controls.Add(this.optimizationLabel2);
            this.chillerTemperatureGroupBox.Controls.Add(this.diodesStartButton);
            this.chillerTemperatureGroupBox.Controls.Add(this.pulsingLed);
            this.chillerTemperatureGroupBox.Location = new System.Drawing.Point(6, 6);
            this.chillerTemperatureGroupBox.Name = "chillerTemperatureGroupBox";
            this.chillerTemperatureGroupBox.Size = new System.Drawing.Size(341, 56);
            this.chillerTemperatureGroupBox.TabIndex = 2;
            this.chillerTemperatureGroupBox.TabStop = false;
            this.chillerTemperatureGroupBox.Text = "Chiller Temperature";
            // 
            // interlockLabel1
            // 
            this.interlockLabel1.AutoSize = true;
            this.interlockLabel1.Location = new System.Drawing.Point(153, 34);
            this.interlockLabel1.Name = "label_chill_setpoint_c";
            this.interlockLabel1.Size = new System.Drawing.Size(35, 13);
            this.interlockLabel1.TabIndex = 10;
            this.interlockLabel1.Text = "Amps";
            // 
            // shgValueLabel
            // 
            this.shgValueLabel.AutoSize = true;
            this.shgValueLabel.Location = new System.Drawing.Point(153, 16);
            this.shgValueLabel.Name = "label_chill_temperature_c";
            this.shgValueLabel.Size = new System.Drawing.Size(35, 13);
            this.shgValueLabel.TabIndex = 10;
            this.shgValueLabel.Text = "Amps";
            // 
            // photodiodeUpDown
            // 
            this.photodiodeUpDown.DecimalPlaces = 1;
            this.photodiodeUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.photodiodeUpDown.Location = new System.Drawing.Point(88, 32);
            this.photodiodeUpDown.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.photodiodeUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.photodiodeUpDown.Name = "chillerSetUpDown";
            this.photodiodeUpDown.Size = new System.Drawing.Size(60, 20);
            this.photodiodeUpDown.TabIndex = 8;
            this.photodiodeUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // photodiodeLabel
            // 
            this.photodiodeLabel.AutoSize = true;
            this.photodiodeLabel.Location = new System.Drawing.Point(43, 34);
            this.photodiodeLabel.Name = "chillerSet";
            this.photodiodeLabel.Size = new System.Drawing.Size(23, 13);
            this.photodiodeLabel.TabIndex = 9;
            this.photodiodeLabel.Text = "Act";
            // 
            // optimizationLabel1
            // 
            this.optimizationLabel1.AutoSize = true;
            this.optimizationLabel1.Location = new System.Drawing.Point(42, 16);
            this.optimizationLabel1.Name = "chillerTemp";
            this.optimizationLabel1.Size = new System.Drawing.Size(37, 13);
            this.optimizationLabel1.TabIndex = 7;
            this.optimizationLabel1.Text = "Set [C]";
            // 
            // optimizationLabel2
            // 
            this.optimizationLabel2.AutoSize = true;
            this.optimizationLabel2.Location = new System.Drawing.Point(86, 16);
            this.optimizationLabel2.Name = "chillerTempText";
            this.optimizationLabel2.Size = new System.Drawing.Size(35, 13);
            this.optimizationLabel2.TabIndex = 4;
            this.optimizationLabel2.Text = "Stage";
            // 
            // diodesStartButton
            // 
            this.diodesStartButton.Image = ((System.Drawing.Image)(resources.GetObject("chillGraphButton.Image")));
            this.diodesStartButton.Location = new System.Drawing.Point(220, 14);
            this.diodesStartButton.Name = "chillGraphButton";
            this.diodesStartButton.Size = new System.Drawing.Size(46, 36);
            this.diodesStartButton.TabIndex = 0;
            this.diodesStartButton.UseVisualStyleBackColor = true;
            this.diodesStartButton.Click += new System.EventHandler(this.OnOpenLinearGraphClick);
            // 
            // pulsingLed
            // 
            this.pulsingLed.Image = ((System.Drawing.Image)(resources.GetObject("chillLed.Image")));
            this.pulsingLed.Location = new System.Drawing.Point(6, 17);
            this.pulsingLed.Name = "chillLed";
            this.pulsingLed.Size = new System.Drawing.Size(30, 30);
            this.pulsingLed.State = DraveLia.Led.LedState.Disabled;
            this.pulsingLed.TabIndex = 0;
            this.pulsingLed.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.pulsingTabPage);
            this.tabControl.Controls.Add(this.temperatureTabPage);
            this.tabControl.Controls.Add(this.crystalTabPage2);
            this.tabControl.Controls.Add(this.triggeringTabPage);
            this.tabControl.Controls.Add(this.diodesTabPage);
            this.tabControl.Controls.Add(this.crystalTabPage);
            this.tabControl.Controls.Add(this.serviceTabPage);
            this.tabControl.Controls.Add(this.statusTabPage);
            this.tabControl.Controls.Add(this.optimizationTabPage);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(376, 456);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // pulsingTabPage
            // 
            this.pulsingTabPage.Controls.Add(this.diodesGroupBox);
            this.pulsingTabPage.Controls.Add(this.groupBox18);
            this.pulsingTabPage.Controls.Add(this.laserOutputGroup);
            this.pulsingTabPage.Controls.Add(this.groupBox3);
            this.pulsingTabPage.Controls.Add(this.groupBox8);
            this.pulsingTabPage.Controls.Add(this.groupBox1);
            this.pulsingTabPage.Controls.Add(this.systemFaultsGroup);
            this.pulsingTabPage.Location = new System.Drawing.Point(4, 40);
            this.pulsingTabPage.Name = "systemTabPage";
            this.pulsingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.pulsingTabPage.Size = new System.Drawing.Size(368, 412);
            this.pulsingTabPage.TabIndex = 0;
            this.pulsingTabPage.Text = "System";
            this.pulsingTabPage.UseVisualStyleBackColor = true;
            // 
            // diodesGroupBox
            // 
            this.diodesGroupBox.Controls.Add(this.diodesButton);
            this.diodesGroupBox.Controls.Add(this.diodesLabel);
            this.diodesGroupBox.Controls.Add(this.diodesLed);
            this.diodesGroupBox.Location = new System.Drawing.Point(6, 130);
            this.diodesGroupBox.Name = "diodesGroupBox";
            this.diodesGroupBox.Size = new System.Drawing.Size(174, 56);
            this.diodesGroupBox.TabIndex = 11;
            this.diodesGroupBox.TabStop = false;
            this.diodesGroupBox.Text = "Diodes (1 & 2)";
            // 
            // diodesButton
            // 
            this.diodesButton.Image = global::BravoVel.Properties.Resources.vs;
            this.diodesButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.diodesButton.Location = new System.Drawing.Point(93, 14);
            this.diodesButton.Name = "diodesButton";
            this.diodesButton.Size = new System.Drawing.Size(75, 36);
            this.diodesButton.TabIndex = 0;
            this.diodesButton.Text = "ON";
            this.diodesButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.diodesButton.UseVisualStyleBackColor = true;
            this.diodesButton.Click += new System.EventHandler(this.DiodesButton_Click);
            // 
            // diodesLabel
            // 
            this.diodesLabel.AutoSize = true;
            this.diodesLabel.Location = new System.Drawing.Point(41, 28);
            this.diodesLabel.Name = "diodesLabel";
            this.diodesLabel.Size = new System.Drawing.Size(21, 13);
            this.diodesLabel.TabIndex = 0;
            this.diodesLabel.Text = "ON";
            // 
            // diodesLed
            // 
            this.diodesLed.Image = ((System.Drawing.Image)(resources.GetObject("diodesLed.Image")));
            this.diodesLed.Location = new System.Drawing.Point(6, 17);
            this.diodesLed.Name = "diodesLed";
            this.diodesLed.Size = new System.Drawing.Size(30, 30);
            this.diodesLed.State = DraveLia.Led.LedState.Disabled;
            this.diodesLed.TabIndex = 0;
            this.diodesLed.TabStop = false;
            // 
            // groupBox18
            // 
            this.groupBox18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox18.Controls.Add(this.pulsingButton);
            this.groupBox18.Controls.Add(this.connectionStatusLabel);
            this.groupBox18.Controls.Add(this.crystalLed);
            this.groupBox18.Location = new System.Drawing.Point(186, 130);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(174, 56);
            this.groupBox18.TabIndex = 11;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Pulsing";
            // 
            // pulsingButton
            // 
            this.pulsingButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pulsingButton.Image = global::BravoVel.Properties.Resources.vs;
            this.pulsingButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pulsingButton.Location = new System.Drawing.Point(93, 14);
            this.pulsingButton.Name = "pulsingButton";
            this.pulsingButton.Size = new System.Drawing.Size(75, 36);
            this.pulsingButton.TabIndex = 0;
            this.pulsingButton.Text = "ON";
            this.pulsingButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pulsingButton.UseVisualStyleBackColor = true;
            this.pulsingButton.Click += new System.EventHandler(this.PulsingButton_Click);
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.AutoSize = true;
            this.connectionStatusLabel.Location = new System.Drawing.Point(41, 28);
            this.connectionStatusLabel.Name = "pulsingLabel";
            this.connectionStatusLabel.Size = new System.Drawing.Size(21, 13);
            this.connectionStatusLabel.TabIndex = 0;
            this.connectionStatusLabel.Text = "ON";
            // 
            // crystalLed
            // 
            this.crystalLed.Image = ((System.Drawing.Image)(resources.GetObject("pulsingLed.Image")));
            this.crystalLed.Location = new System.Drawing.Point(6, 17);
            this.crystalLed.Name = "pulsingLed";
            this.crystalLed.Size = new System.Drawing.Size(30, 30);
            this.crystalLed.State = DraveLia.Led.LedState.Disabled;
            this.crystalLed.TabIndex = 0;
            this.crystalLed.TabStop = false;
            // 
            // laserOutputGroup
            // 
            this.laserOutputGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.laserOutputGroup.Controls.Add(this.mainValueLabel);
            this.laserOutputGroup.Controls.Add(this.thermaTrackOptimizeButton);
            this.laserOutputGroup.Controls.Add(this.copyrightTextLabel);
            this.laserOutputGroup.Controls.Add(this.repRateUpDown);
            this.laserOutputGroup.Controls.Add(this.crystalInfoLabel);
            this.laserOutputGroup.Controls.Add(this.pulseWidthLabel);
            this.laserOutputGroup.Controls.Add(this.headerLabel);
            this.laserOutputGroup.Controls.Add(this.fhgValueLabel);
            this.laserOutputGroup.Controls.Add(this.crystalCountLabel);
            this.laserOutputGroup.Controls.Add(this.pulseEnergyLabel);
            this.laserOutputGroup.Controls.Add(this.currentPercentUpDown);
            this.laserOutputGroup.Controls.Add(this.externalPowerText);
            this.laserOutputGroup.Location = new System.Drawing.Point(6, 256);
            this.laserOutputGroup.Name = "laserOutputGroup";
            this.laserOutputGroup.Size = new System.Drawing.Size(354, 152);
            this.laserOutputGroup.TabIndex = 5;
            this.laserOutputGroup.TabStop = false;
            this.laserOutputGroup.Text = "Laser Output";
            this.laserOutputGroup.Controls.SetChildIndex(this.externalPowerText, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.currentPercentUpDown, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.pulseEnergyLabel, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.crystalCountLabel, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.fhgValueLabel, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.headerLabel, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.pulseWidthLabel, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.crystalInfoLabel, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.repRateUpDown, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.copyrightTextLabel, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.thermaTrackOptimizeButton, 0);
            this.laserOutputGroup.Controls.SetChildIndex(this.mainValueLabel, 0);
            // 
            // mainValueLabel
            // 
            this.mainValueLabel.AutoSize = true;
            this.mainValueLabel.Location = new System.Drawing.Point(87, 21);
            this.mainValueLabel.Name = "photodiode12CommandLabel";
            this.mainValueLabel.Size = new System.Drawing.Size(24, 13);
            this.mainValueLabel.TabIndex = 35;
            this.mainValueLabel.Text = "ON?";
            this.mainValueLabel.DoubleClick += new System.EventHandler(this.ShowTimeGraph_Click);
            // 
            // thermaTrackOptimizeButton
            // 
            this.thermaTrackOptimizeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.thermaTrackOptimizeButton.Image = global::BravoVel.Properties.Resources.vu;
            this.thermaTrackOptimizeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.thermaTrackOptimizeButton.Location = new System.Drawing.Point(272, 71);
            this.thermaTrackOptimizeButton.Name = "thermaTrackOptimizeButton";
            this.thermaTrackOptimizeButton.Size = new System.Drawing.Size(75, 36);
            this.thermaTrackOptimizeButton.TabIndex = 34;
            this.thermaTrackOptimizeButton.Text = "Optimize";
            this.thermaTrackOptimizeButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.thermaTrackOptimizeButton.UseVisualStyleBackColor = true;
            this.thermaTrackOptimizeButton.Click += new System.EventHandler(this.OnThermaTrackOptimizeClick);
            // 
            // copyrightTextLabel
            // 
            this.copyrightTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.copyrightTextLabel.AutoSize = true;
            this.copyrightTextLabel.Location = new System.Drawing.Point(167, 83);
            this.copyrightTextLabel.Name = "triggeringLabel";
            this.copyrightTextLabel.Size = new System.Drawing.Size(71, 13);
            this.copyrightTextLabel.TabIndex = 33;
            this.copyrightTextLabel.Text = "Triggering OFF";
            this.copyrightTextLabel.DoubleClick += new System.EventHandler(this.OpenThermaTrackOrGraph);
            // 
            // repRateUpDown
            // 
            this.repRateUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.repRateUpDown.DecimalPlaces = 1;
            this.repRateUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.repRateUpDown.Location = new System.Drawing.Point(273, 19);
            this.repRateUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.repRateUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.repRateUpDown.Name = "repRateUpDown";
            this.repRateUpDown.Size = new System.Drawing.Size(74, 20);
            this.repRateUpDown.TabIndex = 32;
            this.repRateUpDown.Value = new decimal(new int[] {
            130,
            0,
            0,
            0});
            // 
            // crystalInfoLabel
            // 
            this.crystalInfoLabel.AutoSize = true;
            this.crystalInfoLabel.Location = new System.Drawing.Point(6, 98);
            this.crystalInfoLabel.Name = "permissionLabel";
            this.crystalInfoLabel.Size = new System.Drawing.Size(62, 13);
            this.crystalInfoLabel.TabIndex = 2;
            this.crystalInfoLabel.Text = "Permission";
            this.crystalInfoLabel.DoubleClick += new System.EventHandler(this.ShowTimeGraphParam_Click);
            // 
            // pulseWidthLabel
            // 
            this.pulseWidthLabel.AutoSize = true;
            this.pulseWidthLabel.Location = new System.Drawing.Point(6, 48);
            this.pulseWidthLabel.Name = "laserReadyLabel";
            this.pulseWidthLabel.Size = new System.Drawing.Size(89, 13);
            this.pulseWidthLabel.TabIndex = 2;
            this.pulseWidthLabel.Text = "Laser Ready OFF";
            this.pulseWidthLabel.DoubleClick += new System.EventHandler(this.ShowTimeGraphParam_Click);
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Location = new System.Drawing.Point(6, 21);
            this.headerLabel.Name = "externalShutterLabel";
            this.headerLabel.Size = new System.Drawing.Size(84, 13);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.Text = "ExternalShutter";
            this.headerLabel.DoubleClick += new System.EventHandler(this.ShowTimeGraph_Click);
            // 
            // fhgValueLabel
            // 
            this.fhgValueLabel.AutoSize = true;
            this.fhgValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fhgValueLabel.Location = new System.Drawing.Point(6, 123);
            this.fhgValueLabel.Name = "master_oscillator_emission_label";
            this.fhgValueLabel.Size = new System.Drawing.Size(98, 17);
            this.fhgValueLabel.TabIndex = 3;
            this.fhgValueLabel.Text = "Laser Emission";
            // 
            // crystalCountLabel
            // 
            this.crystalCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.crystalCountLabel.AutoSize = true;
            this.crystalCountLabel.Location = new System.Drawing.Point(167, 47);
            this.crystalCountLabel.Name = "repRateFeedbackLabel";
            this.crystalCountLabel.Size = new System.Drawing.Size(58, 13);
            this.crystalCountLabel.TabIndex = 3;
            this.crystalCountLabel.Text = "Actual 0Hz";
            // 
            // pulseEnergyLabel
            // 
            this.pulseEnergyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pulseEnergyLabel.AutoSize = true;
            this.pulseEnergyLabel.Location = new System.Drawing.Point(167, 21);
            this.pulseEnergyLabel.Name = "repRateLabel";
            this.pulseEnergyLabel.Size = new System.Drawing.Size(84, 13);
            this.pulseEnergyLabel.TabIndex = 3;
            this.pulseEnergyLabel.Text = "Rep Rate [Hz]*";
            // 
            // currentPercentUpDown
            // 
            this.currentPercentUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.currentPercentUpDown.DecimalPlaces = 1;
            this.currentPercentUpDown.Location = new System.Drawing.Point(273, 45);
            this.currentPercentUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.currentPercentUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.currentPercentUpDown.Name = "currentPercentUpDown";
            this.currentPercentUpDown.Size = new System.Drawing.Size(74, 20);
            this.currentPercentUpDown.TabIndex = 2;
            this.currentPercentUpDown.ThousandsSeparator = true;
            this.currentPercentUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.keySwitchLed);
            this.groupBox8.Controls.Add(this.keySwitchText);
            this.groupBox8.Location = new System.Drawing.Point(6, 68);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(174, 56);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Key Switch";
            // 
            // temperatureTabPage
            // 
            this.temperatureTabPage.AutoScroll = true;
            this.temperatureTabPage.Controls.Add(this.thgFhgGroupBox);
            this.temperatureTabPage.Controls.Add(this.shgTempGroupBox);
            this.temperatureTabPage.Controls.Add(this.humidityGroupBox);
            this.temperatureTabPage.Controls.Add(this.rodTempGroupBox);
            this.temperatureTabPage.Controls.Add(this.baseplateTemperatureGroupBox);
            this.temperatureTabPage.Controls.Add(this.chillerTemperatureGroupBox);
            this.temperatureTabPage.Location = new System.Drawing.Point(4, 40);
            this.temperatureTabPage.Name = "temperatureTabPage";
            this.temperatureTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.temperatureTabPage.Size = new System.Drawing.Size(368, 412);
            this.temperatureTabPage.TabIndex = 1;
            this.temperatureTabPage.Text = "Temperature";
            this.temperatureTabPage.UseVisualStyleBackColor = true;
            // 
            // humidityGroupBox
            // 
            this.humidityGroupBox.Controls.Add(this.thgLabel2);
            this.humidityGroupBox.Controls.Add(this.thgLabel3);
            this.humidityGroupBox.Controls.Add(this.thgStartButton);
            this.humidityGroupBox.Controls.Add(this.thgLed);
            this.humidityGroupBox.Location = new System.Drawing.Point(6, 130);
            this.humidityGroupBox.Name = "humidityGroupBox";
            this.humidityGroupBox.Size = new System.Drawing.Size(341, 56);
            this.humidityGroupBox.TabIndex = 4;
            this.humidityGroupBox.TabStop = false;
            this.humidityGroupBox.Text = "Humidity";
            // 
            // thgLabel2
            // 
            this.thgLabel2.AutoSize = true;
            this.thgLabel2.Location = new System.Drawing.Point(42, 28);
            this.thgLabel2.Name = "humidityTempText";
            this.thgLabel2.Size = new System.Drawing.Size(47, 13);
            this.thgLabel2.TabIndex = 7;
            this.thgLabel2.Text = "Humidity";
            // 
            // thgLabel3
            // 
            this.thgLabel3.AutoSize = true;
            this.thgLabel3.Location = new System.Drawing.Point(96, 28);
            this.thgLabel3.Name = "humidityText";
            this.thgLabel3.Size = new System.Drawing.Size(35, 13);
            this.thgLabel3.TabIndex = 4;
            this.thgLabel3.Text = "Stage";
            // 
            // thgStartButton
            // 
            this.thgStartButton.Image = ((System.Drawing.Image)(resources.GetObject("humGraphButton.Image")));
            this.thgStartButton.Location = new System.Drawing.Point(220, 14);
            this.thgStartButton.Name = "humGraphButton";
            this.thgStartButton.Size = new System.Drawing.Size(46, 36);
            this.thgStartButton.TabIndex = 0;
            this.thgStartButton.UseVisualStyleBackColor = true;
            this.thgStartButton.Click += new System.EventHandler(this.OnOpenPressureGraphClick);
            // 
            // thgLed
            // 
            this.thgLed.Image = ((System.Drawing.Image)(resources.GetObject("humLed.Image")));
            this.thgLed.Location = new System.Drawing.Point(6, 17);
            this.thgLed.Name = "humLed";
            this.thgLed.Size = new System.Drawing.Size(30, 30);
            this.thgLed.State = DraveLia.Led.LedState.Disabled;
            this.thgLed.TabIndex = 0;
            this.thgLed.TabStop = false;
            // 
            // rodTempGroupBox
            // 
            this.rodTempGroupBox.Controls.Add(this.interlockLed);
            this.rodTempGroupBox.Controls.Add(this.interlockLabel4);
            this.rodTempGroupBox.Controls.Add(this.interlockLabel2);
            this.rodTempGroupBox.Controls.Add(this.interlockLabel5);
            this.rodTempGroupBox.Controls.Add(this.interlockLabel3);
            this.rodTempGroupBox.Controls.Add(this.interlockResetButton);
            this.rodTempGroupBox.Location = new System.Drawing.Point(6, 316);
            this.rodTempGroupBox.Name = "rodTempGroupBox";
            this.rodTempGroupBox.Size = new System.Drawing.Size(341, 56);
            this.rodTempGroupBox.TabIndex = 3;
            this.rodTempGroupBox.TabStop = false;
            this.rodTempGroupBox.Text = "Rod Temperature";
            // 
            // interlockLed
            // 
            this.interlockLed.Image = ((System.Drawing.Image)(resources.GetObject("opticsHeadTempsFooterLed.Image")));
            this.interlockLed.Location = new System.Drawing.Point(6, 17);
            this.interlockLed.Name = "opticsHeadTempsFooterLed";
            this.interlockLed.Size = new System.Drawing.Size(30, 30);
            this.interlockLed.State = DraveLia.Led.LedState.Disabled;
            this.interlockLed.TabIndex = 8;
            this.interlockLed.TabStop = false;
            // 
            // interlockLabel4
            // 
            this.interlockLabel4.AutoSize = true;
            this.interlockLabel4.Location = new System.Drawing.Point(42, 34);
            this.interlockLabel4.Name = "outputOpticsTempText";
            this.interlockLabel4.Size = new System.Drawing.Size(36, 13);
            this.interlockLabel4.TabIndex = 7;
            this.interlockLabel4.Text = "Output";
            // 
            // interlockLabel2
            // 
            this.interlockLabel2.AutoSize = true;
            this.interlockLabel2.Location = new System.Drawing.Point(42, 16);
            this.interlockLabel2.Name = "leftAmplifierRodTempText";
            this.interlockLabel2.Size = new System.Drawing.Size(36, 13);
            this.interlockLabel2.TabIndex = 7;
            this.interlockLabel2.Text = "Amp 1";
            // 
            // interlockLabel5
            // 
            this.interlockLabel5.AutoSize = true;
            this.interlockLabel5.Location = new System.Drawing.Point(96, 34);
            this.interlockLabel5.Name = "rightAmplifierRodTempText";
            this.interlockLabel5.Size = new System.Drawing.Size(35, 13);
            this.interlockLabel5.TabIndex = 4;
            this.interlockLabel5.Text = "Stage";
            // 
            // interlockLabel3
            // 
            this.interlockLabel3.AutoSize = true;
            this.interlockLabel3.Location = new System.Drawing.Point(96, 16);
            this.interlockLabel3.Name = "outputOpticsTempLabel";
            this.interlockLabel3.Size = new System.Drawing.Size(35, 13);
            this.interlockLabel3.TabIndex = 4;
            this.interlockLabel3.Text = "Stage";
            // 
            // interlockResetButton
            // 
            this.interlockResetButton.Image = ((System.Drawing.Image)(resources.GetObject("rodsGraphButton.Image")));
            this.interlockResetButton.Location = new System.Drawing.Point(220, 14);
            this.interlockResetButton.Name = "rodsGraphButton";
            this.interlockResetButton.Size = new System.Drawing.Size(46, 36);
            this.interlockResetButton.TabIndex = 0;
            this.interlockResetButton.UseVisualStyleBackColor = true;
            this.interlockResetButton.Click += new System.EventHandler(this.OnOpenLatestDataGraphClick);
            // 
            // baseplateTemperatureGroupBox
            // 
            this.baseplateTemperatureGroupBox.Controls.Add(this.optimizationLabel3);
            this.baseplateTemperatureGroupBox.Controls.Add(this.optimizationStatusLabel);
            this.baseplateTemperatureGroupBox.Controls.Add(this.pulseResetButton);
            this.baseplateTemperatureGroupBox.Controls.Add(this.baseplateTempLed);
            this.baseplateTemperatureGroupBox.Location = new System.Drawing.Point(6, 68);
            this.baseplateTemperatureGroupBox.Name = "baseplateTemperatureGroupBox";
            this.baseplateTemperatureGroupBox.Size = new System.Drawing.Size(341, 56);
            this.baseplateTemperatureGroupBox.TabIndex = 3;
            this.baseplateTemperatureGroupBox.TabStop = false;
            this.baseplateTemperatureGroupBox.Text = "Base Plate Temperature";
            // 
            // optimizationLabel3
            // 
            this.optimizationLabel3.AutoSize = true;
            this.optimizationLabel3.Location = new System.Drawing.Point(42, 28);
            this.optimizationLabel3.Name = "shgTempText";
            this.optimizationLabel3.Size = new System.Drawing.Size(37, 13);
            this.optimizationLabel3.TabIndex = 7;
            this.optimizationLabel3.Text = "Set [C]";
            // 
            // optimizationStatusLabel
            // 
            this.optimizationStatusLabel.AutoSize = true;
            this.optimizationStatusLabel.Location = new System.Drawing.Point(96, 28);
            this.optimizationStatusLabel.Name = "shgTemp";
            this.optimizationStatusLabel.Size = new System.Drawing.Size(35, 13);
            this.optimizationStatusLabel.TabIndex = 4;
            this.optimizationStatusLabel.Text = "Stage";
            // 
            // pulseResetButton
            // 
            this.pulseResetButton.Image = ((System.Drawing.Image)(resources.GetObject("baseGraphButton.Image")));
            this.pulseResetButton.Location = new System.Drawing.Point(220, 14);
            this.pulseResetButton.Name = "baseGraphButton";
            this.pulseResetButton.Size = new System.Drawing.Size(46, 36);
            this.pulseResetButton.TabIndex = 0;
            this.pulseResetButton.UseVisualStyleBackColor = true;
            this.pulseResetButton.Click += new System.EventHandler(this.OnOpenSingleParamGraphClick);
            // 
            // baseplateTempLed
            // 
            this.baseplateTempLed.Image = ((System.Drawing.Image)(resources.GetObject("baseplateTempLed.Image")));
            this.baseplateTempLed.Location = new System.Drawing.Point(6, 17);
            this.baseplateTempLed.Name = "baseplateTempLed";
            this.baseplateTempLed.Size = new System.Drawing.Size(30, 30);
            this.baseplateTempLed.State = DraveLia.Led.LedState.Disabled;
            this.baseplateTempLed.TabIndex = 0;
            this.baseplateTempLed.TabStop = false;
            // 
            // crystalTabPage2
            // 
            this.crystalTabPage2.AutoScroll = true;
            this.crystalTabPage2.Controls.Add(this.diode2GroupBox);
            this.crystalTabPage2.Controls.Add(this.groupBox29);
            this.crystalTabPage2.Controls.Add(this.diode12CurrentGraphButton);
            this.crystalTabPage2.Controls.Add(this.diode12CurrentGraphLabel);
            this.crystalTabPage2.Location = new System.Drawing.Point(4, 40);
            this.crystalTabPage2.Name = "photodiodesTabPage";
            this.crystalTabPage2.Size = new System.Drawing.Size(368, 412);
            this.crystalTabPage2.TabIndex = 11;
            this.crystalTabPage2.Text = "Diodes";
            this.crystalTabPage2.UseVisualStyleBackColor = true;
            // 
            // diode2GroupBox
            // 
            this.diode2GroupBox.Controls.Add(this.photodiodeOffsetUpDown);
            this.diode2GroupBox.Controls.Add(this.photodiodeLabel2);
            this.diode2GroupBox.Controls.Add(this.fhgUpDown);
            this.diode2GroupBox.Controls.Add(this.crystalUpDown);
            this.diode2GroupBox.Controls.Add(this.fhgLabel1);
            this.diode2GroupBox.Controls.Add(this.crystalLabel3);
            this.diode2GroupBox.Controls.Add(this.crystalLabel4);
            this.diode2GroupBox.Controls.Add(this.crystalLabel5);
            this.diode2GroupBox.Controls.Add(this.crystalSetupButton);
            this.diode2GroupBox.Controls.Add(this.crystalLed2);
            this.diode2GroupBox.Location = new System.Drawing.Point(6, 123);
            this.diode2GroupBox.Name = "diode2GroupBox";
            this.diode2GroupBox.Size = new System.Drawing.Size(278, 112);
            this.diode2GroupBox.TabIndex = 4;
            this.diode2GroupBox.TabStop = false;
            this.diode2GroupBox.Text = "Diode 2";
            // 
            // photodiodeOffsetUpDown
            // 
            this.photodiodeOffsetUpDown.DecimalPlaces = 2;
            this.photodiodeOffsetUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.photodiodeOffsetUpDown.Location = new System.Drawing.Point(97, 84);
            this.photodiodeOffsetUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.photodiodeOffsetUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.photodiodeOffsetUpDown.Name = "p2MinScanSetpoint";
            this.photodiodeOffsetUpDown.Size = new System.Drawing.Size(50, 20);
            this.photodiodeOffsetUpDown.TabIndex = 3;
            this.photodiodeOffsetUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // photodiodeLabel2
            // 
            this.photodiodeLabel2.AutoSize = true;
            this.photodiodeLabel2.Location = new System.Drawing.Point(42, 86);
            this.photodiodeLabel2.Name = "p2MinScanLabel";
            this.photodiodeLabel2.Size = new System.Drawing.Size(36, 13);
            this.photodiodeLabel2.TabIndex = 11;
            this.photodiodeLabel2.Text = "Min%*";
            // 
            // fhgUpDown
            // 
            this.fhgUpDown.DecimalPlaces = 1;
            this.fhgUpDown.Location = new System.Drawing.Point(97, 58);
            this.fhgUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.fhgUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.fhgUpDown.Name = "p2MaxScanSetUpDown";
            this.fhgUpDown.Size = new System.Drawing.Size(50, 20);
            this.fhgUpDown.TabIndex = 2;
            this.fhgUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // crystalUpDown
            // 
            this.crystalUpDown.DecimalPlaces = 2;
            this.crystalUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.crystalUpDown.Location = new System.Drawing.Point(97, 32);
            this.crystalUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.crystalUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.crystalUpDown.Name = "p2MaxScanSetpoint";
            this.crystalUpDown.Size = new System.Drawing.Size(50, 20);
            this.crystalUpDown.TabIndex = 1;
            this.crystalUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // fhgLabel1
            // 
            this.fhgLabel1.AutoSize = true;
            this.fhgLabel1.Location = new System.Drawing.Point(42, 60);
            this.fhgLabel1.Name = "p2MaxScanLabel";
            this.fhgLabel1.Size = new System.Drawing.Size(44, 13);
            this.fhgLabel1.TabIndex = 6;
            this.fhgLabel1.Text = "Max%*";
            // 
            // crystalLabel3
            // 
            this.crystalLabel3.AutoSize = true;
            this.crystalLabel3.Location = new System.Drawing.Point(42, 16);
            this.crystalLabel3.Name = "p2ScanSetLabel";
            this.crystalLabel3.Size = new System.Drawing.Size(41, 13);
            this.crystalLabel3.TabIndex = 7;
            this.crystalLabel3.Text = "Act/Set";
            // 
            // crystalLabel4
            // 
            this.crystalLabel4.AutoSize = true;
            this.crystalLabel4.Location = new System.Drawing.Point(42, 34);
            this.crystalLabel4.Name = "p2ScanLabel";
            this.crystalLabel4.Size = new System.Drawing.Size(49, 13);
            this.crystalLabel4.TabIndex = 6;
            this.crystalLabel4.Text = "Setpoint";
            // 
            // crystalLabel5
            // 
            this.crystalLabel5.AutoSize = true;
            this.crystalLabel5.Location = new System.Drawing.Point(96, 16);
            this.crystalLabel5.Name = "passesLabel2";
            this.crystalLabel5.Size = new System.Drawing.Size(35, 13);
            this.crystalLabel5.TabIndex = 0;
            this.crystalLabel5.Text = "Stage";
            // 
            // crystalSetupButton
            // 
            this.crystalSetupButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(22452))));
            this.crystalSetupButton.Location = new System.Drawing.Point(220, 24);
            this.crystalSetupButton.Name = "optimizeButtonP2";
            this.crystalSetupButton.Size = new System.Drawing.Size(46, 36);
            this.crystalSetupButton.TabIndex = 0;
            this.crystalSetupButton.UseVisualStyleBackColor = true;
            this.crystalSetupButton.Click += new System.EventHandler(this.OnOpenSecondaryGraphClick);
            // 
            // crystalLed2
            // 
            this.crystalLed2.Image = ((System.Drawing.Image)(resources.GetObject("p2ScanLed.Image")));
            this.crystalLed2.Location = new System.Drawing.Point(6, 25);
            this.crystalLed2.Name = "p2ScanLed";
            this.crystalLed2.Size = new System.Drawing.Size(30, 30);
            this.crystalLed2.State = DraveLia.Led.LedState.Disabled;
            this.crystalLed2.TabIndex = 0;
            this.crystalLed2.TabStop = false;
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.photodiodeCurrentUpDown);
            this.groupBox29.Controls.Add(this.thgLabel1);
            this.groupBox29.Controls.Add(this.diode1CurrentPercentUpDown);
            this.groupBox29.Controls.Add(this.shgPercentUpDown);
            this.groupBox29.Controls.Add(this.fhgLabel2);
            this.groupBox29.Controls.Add(this.shgLabel1);
            this.groupBox29.Controls.Add(this.shgLabel2);
            this.groupBox29.Controls.Add(this.shgStatusLabel);
            this.groupBox29.Controls.Add(this.shgSetButton);
            this.groupBox29.Controls.Add(this.shgLed);
            this.groupBox29.Location = new System.Drawing.Point(6, 5);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(278, 112);
            this.groupBox29.TabIndex = 3;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Diode 1";
            // 
            // photodiodeCurrentUpDown
            // 
            this.photodiodeCurrentUpDown.DecimalPlaces = 2;
            this.photodiodeCurrentUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.photodiodeCurrentUpDown.Location = new System.Drawing.Point(97, 84);
            this.photodiodeCurrentUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.photodiodeCurrentUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.photodiodeCurrentUpDown.Name = "p1MinScanSetpoint";
            this.photodiodeCurrentUpDown.Size = new System.Drawing.Size(50, 20);
            this.photodiodeCurrentUpDown.TabIndex = 3;
            this.photodiodeCurrentUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // thgLabel1
            // 
            this.thgLabel1.AutoSize = true;
            this.thgLabel1.Location = new System.Drawing.Point(42, 86);
            this.thgLabel1.Name = "p1MinScanLabel";
            this.thgLabel1.Size = new System.Drawing.Size(36, 13);
            this.thgLabel1.TabIndex = 11;
            this.thgLabel1.Text = "Min%*";
            // 
            // diode1CurrentPercentUpDown
            // 
            this.diode1CurrentPercentUpDown.DecimalPlaces = 1;
            this.diode1CurrentPercentUpDown.Location = new System.Drawing.Point(97, 58);
            this.diode1CurrentPercentUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.diode1CurrentPercentUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.diode1CurrentPercentUpDown.Name = "photodiode1CurrentPercentUpDown";
            this.diode1CurrentPercentUpDown.Size = new System.Drawing.Size(50, 20);
            this.diode1CurrentPercentUpDown.TabIndex = 2;
            this.diode1CurrentPercentUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // shgPercentUpDown
            // 
            this.shgPercentUpDown.DecimalPlaces = 2;
            this.shgPercentUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.shgPercentUpDown.Location = new System.Drawing.Point(97, 32);
            this.shgPercentUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.shgPercentUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.shgPercentUpDown.Name = "p1MaxScanSetUpDown";
            this.shgPercentUpDown.Size = new System.Drawing.Size(50, 20);
            this.shgPercentUpDown.TabIndex = 1;
            this.shgPercentUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // fhgLabel2
            // 
            this.fhgLabel2.AutoSize = true;
            this.fhgLabel2.Location = new System.Drawing.Point(42, 60);
            this.fhgLabel2.Name = "p1CurrentLabel";
            this.fhgLabel2.Size = new System.Drawing.Size(44, 13);
            this.fhgLabel2.TabIndex = 6;
            this.fhgLabel2.Text = "Current%*";
            // 
            // shgLabel1
            // 
            this.shgLabel1.AutoSize = true;
            this.shgLabel1.Location = new System.Drawing.Point(42, 16);
            this.shgLabel1.Name = "p1ScanLabel";
            this.shgLabel1.Size = new System.Drawing.Size(41, 13);
            this.shgLabel1.TabIndex = 7;
            this.shgLabel1.Text = "Act/Set";
            // 
            // shgLabel2
            // 
            this.shgLabel2.AutoSize = true;
            this.shgLabel2.Location = new System.Drawing.Point(42, 34);
            this.shgLabel2.Name = "p1MaxScanLabel";
            this.shgLabel2.Size = new System.Drawing.Size(49, 13);
            this.shgLabel2.TabIndex = 6;
            this.shgLabel2.Text = "Max%*";
            // 
            // shgStatusLabel
            // 
            this.shgStatusLabel.AutoSize = true;
            this.shgStatusLabel.Location = new System.Drawing.Point(96, 16);
            this.shgStatusLabel.Name = "p1ScanSetLabel";
            this.shgStatusLabel.Size = new System.Drawing.Size(35, 13);
            this.shgStatusLabel.TabIndex = 0;
            this.shgStatusLabel.Text = "Stage";
            // 
            // shgSetButton
            // 
            this.shgSetButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(22179))));
            this.shgSetButton.Location = new System.Drawing.Point(220, 24);
            this.shgSetButton.Name = "optimizeButtonP1";
            this.shgSetButton.Size = new System.Drawing.Size(46, 36);
            this.shgSetButton.TabIndex = 0;
            this.shgSetButton.UseVisualStyleBackColor = true;
            this.shgSetButton.Click += new System.EventHandler(this.OnOpenBasicGraphClick);
            // 
            // shgLed
            // 
            this.shgLed.Image = ((System.Drawing.Image)(resources.GetObject("p1ScanLed.Image")));
            this.shgLed.Location = new System.Drawing.Point(6, 25);
            this.shgLed.Name = "p1ScanLed";
            this.shgLed.Size = new System.Drawing.Size(30, 30);
            this.shgLed.State = DraveLia.Led.LedState.Disabled;
            this.shgLed.TabIndex = 0;
            this.shgLed.TabStop = false;
            // 
            // diode12CurrentGraphButton
            // 
            this.diode12CurrentGraphButton.Image = ((System.Drawing.Image)(resources.GetObject("diode12CurrentGraphButton.Image")));
            this.diode12CurrentGraphButton.Location = new System.Drawing.Point(226, 241);
            this.diode12CurrentGraphButton.Name = "diode12CurrentGraphButton";
            this.diode12CurrentGraphButton.Size = new System.Drawing.Size(46, 36);
            this.diode12CurrentGraphButton.TabIndex = 0;
            this.diode12CurrentGraphButton.UseVisualStyleBackColor = true;
            this.diode12CurrentGraphButton.Click += new System.EventHandler(this.OnOpenDatabaseGraphClick);
            // 
            // diode12CurrentGraphLabel
            // 
            this.diode12CurrentGraphLabel.AutoSize = true;
            this.diode12CurrentGraphLabel.Location = new System.Drawing.Point(79, 253);
            this.diode12CurrentGraphLabel.Name = "diode12CurrentGraphLabel";
            this.diode12CurrentGraphLabel.Size = new System.Drawing.Size(141, 13);
            this.diode12CurrentGraphLabel.TabIndex = 6;
            this.diode12CurrentGraphLabel.Text = "Diode 1 and 2 Current* Graph";
            // 
            // triggeringTabPage
            // 
            this.triggeringTabPage.AutoScroll = true;
            this.triggeringTabPage.Controls.Add(this.triggerServiceGroupBox);
            this.triggeringTabPage.Controls.Add(this.triggerCustomerGroupBox);
            this.triggeringTabPage.Location = new System.Drawing.Point(4, 40);
            this.triggeringTabPage.Name = "triggeringTabPage";
            this.triggeringTabPage.Size = new System.Drawing.Size(368, 412);
            this.triggeringTabPage.TabIndex = 2;
            this.triggeringTabPage.Text = "Triggering";
            this.triggeringTabPage.UseVisualStyleBackColor = true;
            // 
            // triggerServiceGroupBox
            // 
            this.triggerServiceGroupBox.Controls.Add(this.rfCheckBox);
            this.triggerServiceGroupBox.Controls.Add(this.tepirdmaxUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.tepirdmaxDescLabel);
            this.triggerServiceGroupBox.Controls.Add(this.tepioffmaxUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.tepioffmaxDescLabel);
            this.triggerServiceGroupBox.Controls.Add(this.thmtUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.label26);
            this.triggerServiceGroupBox.Controls.Add(this.rtoUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.label24);
            this.triggerServiceGroupBox.Controls.Add(this.rsUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.label23);
            this.triggerServiceGroupBox.Controls.Add(this.tepirdmaxLabel);
            this.triggerServiceGroupBox.Controls.Add(this.rlUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.tepioffmaxLabel);
            this.triggerServiceGroupBox.Controls.Add(this.label22);
            this.triggerServiceGroupBox.Controls.Add(this.label64);
            this.triggerServiceGroupBox.Controls.Add(this.label63);
            this.triggerServiceGroupBox.Controls.Add(this.label62);
            this.triggerServiceGroupBox.Controls.Add(this.label51);
            this.triggerServiceGroupBox.Controls.Add(this.label65);
            this.triggerServiceGroupBox.Controls.Add(this.label49);
            this.triggerServiceGroupBox.Controls.Add(this.label47);
            this.triggerServiceGroupBox.Controls.Add(this.label46);
            this.triggerServiceGroupBox.Controls.Add(this.label43);
            this.triggerServiceGroupBox.Controls.Add(this.tominUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.label21);
            this.triggerServiceGroupBox.Controls.Add(this.tomaxUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.label20);
            this.triggerServiceGroupBox.Controls.Add(this.pddtUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.label18);
            this.triggerServiceGroupBox.Controls.Add(this.pditUpDown);
            this.triggerServiceGroupBox.Controls.Add(this.label17);
            this.triggerServiceGroupBox.Location = new System.Drawing.Point(6, 342);
            this.triggerServiceGroupBox.Name = "triggerServiceGroupBox";
            this.triggerServiceGroupBox.Size = new System.Drawing.Size(337, 304);
            this.triggerServiceGroupBox.TabIndex = 1;
            this.triggerServiceGroupBox.TabStop = false;
            this.triggerServiceGroupBox.Text = "Trigger Settings: Service Only";
            // 
            // rfCheckBox
            // 
            this.rfCheckBox.AutoSize = true;
            this.rfCheckBox.Location = new System.Drawing.Point(14, 124);
            this.rfCheckBox.Name = "rfCheckBox";
            this.rfCheckBox.Size = new System.Drawing.Size(76, 17);
            this.rfCheckBox.TabIndex = 4;
            this.rfCheckBox.Text = "RF (On/Off)";
            this.rfCheckBox.UseVisualStyleBackColor = true;
            this.rfCheckBox.CheckedChanged += new System.EventHandler(this.ToggleRfMode);
            // 
            // tepirdmaxUpDown
            // 
            this.tepirdmaxUpDown.DecimalPlaces = 1;
            this.tepirdmaxUpDown.Location = new System.Drawing.Point(198, 276);
            this.tepirdmaxUpDown.Maximum = new decimal(new int[] {
            53687,
            0,
            0,
            65536});
            this.tepirdmaxUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tepirdmaxUpDown.Name = "tepirdmaxUpDown";
            this.tepirdmaxUpDown.Size = new System.Drawing.Size(100, 20);
            this.tepirdmaxUpDown.TabIndex = 10;
            this.tepirdmaxUpDown.ThousandsSeparator = true;
            this.tepirdmaxUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tepirdmaxDescLabel
            // 
            this.tepirdmaxDescLabel.AutoSize = true;
            this.tepirdmaxDescLabel.Location = new System.Drawing.Point(11, 278);
            this.tepirdmaxDescLabel.Name = "tepirdmaxDescLabel";
            this.tepirdmaxDescLabel.Size = new System.Drawing.Size(104, 13);
            this.tepirdmaxDescLabel.TabIndex = 6;
            this.tepirdmaxDescLabel.Text = "Q-Switch Max Rise*";
            // 
            // tepioffmaxUpDown
            // 
            this.tepioffmaxUpDown.Location = new System.Drawing.Point(198, 250);
            this.tepioffmaxUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.tepioffmaxUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tepioffmaxUpDown.Name = "tepioffmaxUpDown";
            this.tepioffmaxUpDown.Size = new System.Drawing.Size(100, 20);
            this.tepioffmaxUpDown.TabIndex = 9;
            this.tepioffmaxUpDown.ThousandsSeparator = true;
            this.tepioffmaxUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tepioffmaxDescLabel
            // 
            this.tepioffmaxDescLabel.AutoSize = true;
            this.tepioffmaxDescLabel.Location = new System.Drawing.Point(11, 252);
            this.tepioffmaxDescLabel.Name = "tepioffmaxDescLabel";
            this.tepioffmaxDescLabel.Size = new System.Drawing.Size(111, 13);
            this.tepioffmaxDescLabel.TabIndex = 6;
            this.tepioffmaxDescLabel.Text = "Q-Switch Max Period*";
            // 
            // thmtUpDown
            // 
            this.thmtUpDown.DecimalPlaces = 1;
            this.thmtUpDown.Location = new System.Drawing.Point(198, 224);
            this.thmtUpDown.Maximum = new decimal(new int[] {
            1342,
            0,
            0,
            0});
            this.thmtUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.thmtUpDown.Name = "thmtUpDown";
            this.thmtUpDown.Size = new System.Drawing.Size(100, 20);
            this.thmtUpDown.TabIndex = 8;
            this.thmtUpDown.ThousandsSeparator = true;
            this.thmtUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(11, 226);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(131, 13);
            this.label26.TabIndex = 6;
            this.label26.Text = "Trigger Max Frequency*";
            // 
            // rtoUpDown
            // 
            this.rtoUpDown.DecimalPlaces = 1;
            this.rtoUpDown.Location = new System.Drawing.Point(198, 198);
            this.rtoUpDown.Maximum = new decimal(new int[] {
            13107,
            0,
            0,
            65536});
            this.rtoUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.rtoUpDown.Name = "rtoUpDown";
            this.rtoUpDown.Size = new System.Drawing.Size(100, 20);
            this.rtoUpDown.TabIndex = 7;
            this.rtoUpDown.ThousandsSeparator = true;
            this.rtoUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(11, 200);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(98, 13);
            this.label24.TabIndex = 6;
            this.label24.Text = "RF Adj Time Max*";
            // 
            // rsUpDown
            // 
            this.rsUpDown.DecimalPlaces = 1;
            this.rsUpDown.Location = new System.Drawing.Point(198, 172);
            this.rsUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.rsUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rsUpDown.Name = "rsUpDown";
            this.rsUpDown.Size = new System.Drawing.Size(100, 20);
            this.rsUpDown.TabIndex = 6;
            this.rsUpDown.ThousandsSeparator = true;
            this.rsUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(11, 174);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(68, 13);
            this.label23.TabIndex = 6;
            this.label23.Text = "Pulse Sync*";
            // 
            // tepirdmaxLabel
            // 
            this.tepirdmaxLabel.AutoSize = true;
            this.tepirdmaxLabel.Location = new System.Drawing.Point(123, 278);
            this.tepirdmaxLabel.Name = "tepirdmaxLabel";
            this.tepirdmaxLabel.Size = new System.Drawing.Size(76, 13);
            this.tepirdmaxLabel.TabIndex = 6;
            this.tepirdmaxLabel.Text = "us Maximum";
            // 
            // rlUpDown
            // 
            this.rlUpDown.DecimalPlaces = 1;
            this.rlUpDown.Location = new System.Drawing.Point(198, 146);
            this.rlUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.rlUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rlUpDown.Name = "rlUpDown";
            this.rlUpDown.Size = new System.Drawing.Size(100, 20);
            this.rlUpDown.TabIndex = 5;
            this.rlUpDown.ThousandsSeparator = true;
            this.rlUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tepioffmaxLabel
            // 
            this.tepioffmaxLabel.AutoSize = true;
            this.tepioffmaxLabel.Location = new System.Drawing.Point(119, 252);
            this.tepioffmaxLabel.Name = "tepioffmaxLabel";
            this.tepioffmaxLabel.Size = new System.Drawing.Size(80, 13);
            this.tepioffmaxLabel.TabIndex = 6;
            this.tepioffmaxLabel.Text = "us Minimum=0";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 148);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(67, 13);
            this.label22.TabIndex = 6;
            this.label22.Text = "RF Level Max";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(141, 226);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(44, 13);
            this.label64.TabIndex = 6;
            this.label64.Text = "Hz Max";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(141, 200);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(36, 13);
            this.label63.TabIndex = 6;
            this.label63.Text = "ms Hi";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(141, 174);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(28, 13);
            this.label62.TabIndex = 6;
            this.label62.Text = "us*";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(141, 148);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(27, 13);
            this.label51.TabIndex = 6;
            this.label51.Text = "Lev*";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(141, 125);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(27, 13);
            this.label65.TabIndex = 4;
            this.label65.Text = "On*";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(141, 100);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(48, 13);
            this.label49.TabIndex = 6;
            this.label49.Text = "ms Max*";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(141, 74);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(51, 13);
            this.label47.TabIndex = 6;
            this.label47.Text = "Hz Hi/Lo*";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(141, 48);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(43, 13);
            this.label46.TabIndex = 6;
            this.label46.Text = "kHz Min";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(141, 22);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(38, 13);
            this.label43.TabIndex = 6;
            this.label43.Text = "kHz Hi";
            // 
            // tominUpDown
            // 
            this.tominUpDown.DecimalPlaces = 1;
            this.tominUpDown.Location = new System.Drawing.Point(198, 98);
            this.tominUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.tominUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tominUpDown.Name = "tominUpDown";
            this.tominUpDown.Size = new System.Drawing.Size(100, 20);
            this.tominUpDown.TabIndex = 3;
            this.tominUpDown.ThousandsSeparator = true;
            this.tominUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(11, 100);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(104, 13);
            this.label21.TabIndex = 6;
            this.label21.Text = "Pulse Duration Max";
            // 
            // tomaxUpDown
            // 
            this.tomaxUpDown.DecimalPlaces = 1;
            this.tomaxUpDown.Location = new System.Drawing.Point(198, 72);
            this.tomaxUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.tomaxUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tomaxUpDown.Name = "tomaxUpDown";
            this.tomaxUpDown.Size = new System.Drawing.Size(100, 20);
            this.tomaxUpDown.TabIndex = 2;
            this.tomaxUpDown.ThousandsSeparator = true;
            this.tomaxUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(11, 74);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(107, 13);
            this.label20.TabIndex = 6;
            this.label20.Text = "Trigger Frequency**";
            // 
            // pddtUpDown
            // 
            this.pddtUpDown.DecimalPlaces = 1;
            this.pddtUpDown.Location = new System.Drawing.Point(198, 46);
            this.pddtUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.pddtUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pddtUpDown.Name = "pddtUpDown";
            this.pddtUpDown.Size = new System.Drawing.Size(100, 20);
            this.pddtUpDown.TabIndex = 1;
            this.pddtUpDown.ThousandsSeparator = true;
            this.pddtUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 48);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 13);
            this.label18.TabIndex = 6;
            this.label18.Text = "Pulse Duration* *";
            // 
            // pditUpDown
            // 
            this.pditUpDown.DecimalPlaces = 1;
            this.pditUpDown.Location = new System.Drawing.Point(198, 20);
            this.pditUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.pditUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pditUpDown.Name = "pditUpDown";
            this.pditUpDown.Size = new System.Drawing.Size(100, 20);
            this.pditUpDown.TabIndex = 0;
            this.pditUpDown.ThousandsSeparator = true;
            this.pditUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(121, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "Pulse Interval Min* *";
            // 
            // diodesTabPage
            // 
            this.diodesTabPage.Controls.Add(this.detailsListView);
            this.diodesTabPage.Controls.Add(this.detailsSearchTextBox);
            this.diodesTabPage.Controls.Add(this.outputLabel1);
            this.diodesTabPage.Location = new System.Drawing.Point(4, 40);
            this.diodesTabPage.Name = "logTabPage";
            this.diodesTabPage.Size = new System.Drawing.Size(368, 412);
            this.diodesTabPage.TabIndex = 3;
            this.diodesTabPage.Text = "Log";
            this.diodesTabPage.UseVisualStyleBackColor = true;
            this.diodesTabPage.Controls.SetChildIndex(this.outputLabel1, 0);
            this.diodesTabPage.Controls.SetChildIndex(this.detailsSearchTextBox, 0);
            this.diodesTabPage.Controls.SetChildIndex(this.detailsListView, 0);
            // 
            // outputLabel1
            // 
            this.outputLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.outputLabel1.AutoSize = true;
            this.outputLabel1.Location = new System.Drawing.Point(216, 6);
            this.outputLabel1.Name = "logLabel";
            this.outputLabel1.Size = new System.Drawing.Size(41, 13);
            this.outputLabel1.TabIndex = 34;
            this.outputLabel1.Text = "Logs";
            // 
            // crystalTabPage
            // 
            this.crystalTabPage.Controls.Add(this.crystalListView);
            this.crystalTabPage.Controls.Add(this.shiftUpButton);
            this.crystalTabPage.Controls.Add(this.shiftSpecificButton);
            this.crystalTabPage.Controls.Add(this.shiftDownButton);
            this.crystalTabPage.Location = new System.Drawing.Point(4, 40);
            this.crystalTabPage.Name = "crystalTabPage";
            this.crystalTabPage.Size = new System.Drawing.Size(368, 412);
            this.crystalTabPage.TabIndex = 5;
            this.crystalTabPage.Text = "Crystal";
            this.crystalTabPage.UseVisualStyleBackColor = true;
            // 
            // crystalListView
            // 
            this.crystalListView.AllowColumnReorder = true;
            this.crystalListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crystalListView.DoubleClickActivation = false;
            this.crystalListView.FullRowSelect = true;
            this.crystalListView.GridLines = true;
            this.crystalListView.HideSelection = false;
            this.crystalListView.Location = new System.Drawing.Point(3, 3);
            this.crystalListView.Name = "crystalListView";
            this.crystalListView.Size = new System.Drawing.Size(362, 364);
            this.crystalListView.TabIndex = 0;
            this.crystalListView.UseCompatibleStateImageBehavior = false;
            this.crystalListView.View = System.Windows.Forms.View.Details;
            this.crystalListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CrystalListView_MouseDown);
            // 
            // shiftUpButton
            // 
            this.shiftUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.shiftUpButton.Image = ((System.Drawing.Image)(resources.GetObject("shiftUpButton.Image")));
            this.shiftUpButton.Location = new System.Drawing.Point(212, 373);
            this.shiftUpButton.Name = "shiftUpButton";
            this.shiftUpButton.Size = new System.Drawing.Size(46, 36);
            this.shiftUpButton.TabIndex = 3;
            this.shiftUpButton.UseVisualStyleBackColor = true;
            this.shiftUpButton.Click += new System.EventHandler(this.IncreaseIndex_Click);
            // 
            // shiftSpecificButton
            // 
            this.shiftSpecificButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.shiftSpecificButton.Image = ((System.Drawing.Image)(resources.GetObject("shiftSpecificButton.Image")));
            this.shiftSpecificButton.Location = new System.Drawing.Point(160, 373);
            this.shiftSpecificButton.Name = "shiftSpecificButton";
            this.shiftSpecificButton.Size = new System.Drawing.Size(46, 36);
            this.shiftSpecificButton.TabIndex = 2;
            this.shiftSpecificButton.UseVisualStyleBackColor = true;
            this.shiftSpecificButton.Click += new System.EventHandler(this.SelectCrystal);
            // 
            // shiftDownButton
            // 
            this.shiftDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.shiftDownButton.Image = ((System.Drawing.Image)(resources.GetObject("shiftDownButton.Image")));
            this.shiftDownButton.Location = new System.Drawing.Point(108, 373);
            this.shiftDownButton.Name = "shiftDownButton";
            this.shiftDownButton.Size = new System.Drawing.Size(46, 36);
            this.shiftDownButton.TabIndex = 1;
            this.shiftDownButton.UseVisualStyleBackColor = true;
            this.shiftDownButton.Click += new System.EventHandler(this.DecreaseIndex_Click);
            // 
            // serviceTabPage
            // 
            this.serviceTabPage.Controls.Add(this.terminalTextBox);
            this.serviceTabPage.Location = new System.Drawing.Point(4, 40);
            this.serviceTabPage.Name = "terminalTabPage";
            this.serviceTabPage.Size = new System.Drawing.Size(368, 412);
            this.serviceTabPage.TabIndex = 4;
            this.serviceTabPage.Text = "Terminal";
            this.serviceTabPage.UseVisualStyleBackColor = true;
            // 
            // statusTabPage
            // 
            this.statusTabPage.Controls.Add(this.newGuiButton);
            this.statusTabPage.Controls.Add(this.softwareUpgradeButton);
            this.statusTabPage.Controls.Add(this.wrikeButton);
            this.statusTabPage.Controls.Add(this.epromToolButton);
            this.statusTabPage.Controls.Add(this.snapshotsButton);
            this.statusTabPage.Controls.Add(this.changeSerialNumberButton);
            this.statusTabPage.Controls.Add(this.crystalMapButton);
            this.statusTabPage.Controls.Add(this.powerCalibrationToolButton);
            this.statusTabPage.Controls.Add(this.timezoneToolButton);
            this.statusTabPage.Controls.Add(this.configurationToolButton);
            this.statusTabPage.Controls.Add(this.lookupTableButton);
            this.statusTabPage.Controls.Add(this.thermaTrackToolButton);
            this.statusTabPage.Controls.Add(this.eventLogButton);
            this.statusTabPage.Controls.Add(this.blogButton);
            this.statusTabPage.Location = new System.Drawing.Point(4, 40);
            this.statusTabPage.Name = "commandsTabPage";
            this.statusTabPage.Size = new System.Drawing.Size(368, 412);
            this.statusTabPage.TabIndex = 7;
            this.statusTabPage.Text = "Commands";
            this.statusTabPage.UseVisualStyleBackColor = true;
            this.statusTabPage.Controls.SetChildIndex(this.blogButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.eventLogButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.thermaTrackToolButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.lookupTableButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.configurationToolButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.timezoneToolButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.powerCalibrationToolButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.crystalMapButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.changeSerialNumberButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.snapshotsButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.epromToolButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.wrikeButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.softwareUpgradeButton, 0);
            this.statusTabPage.Controls.SetChildIndex(this.newGuiButton, 0);
            // 
            // snapshotsButton
            // 
            this.snapshotsButton.Image = global::BravoVel.Properties.Resources.vx;
            this.snapshotsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.snapshotsButton.Location = new System.Drawing.Point(3, 133);
            this.snapshotsButton.Name = "snapshotsButton";
            this.snapshotsButton.Size = new System.Drawing.Size(170, 50);
            this.snapshotsButton.TabIndex = 2;
            this.snapshotsButton.Text = "Snapshots";
            this.snapshotsButton.UseVisualStyleBackColor = true;
            this.snapshotsButton.Click += new System.EventHandler(this.OpenSnapshotForm);
            // 
            // changeSerialNumberButton
            // 
            this.changeSerialNumberButton.Image = global::BravoVel.Properties.Resources.vw;
            this.changeSerialNumberButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.changeSerialNumberButton.Location = new System.Drawing.Point(3, 357);
            this.changeSerialNumberButton.Name = "changeSerialNumberButton";
            this.changeSerialNumberButton.Size = new System.Drawing.Size(170, 50);
            this.changeSerialNumberButton.TabIndex = 6;
            this.changeSerialNumberButton.Text = "Change Serial Number";
            this.changeSerialNumberButton.UseVisualStyleBackColor = true;
            this.changeSerialNumberButton.Click += new System.EventHandler(this.changeSerialNumberButton_Click);
            // 
            // crystalMapButton
            // 
            this.crystalMapButton.Image = global::BravoVel.Properties.Resources.vr;
            this.crystalMapButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.crystalMapButton.Location = new System.Drawing.Point(192, 301);
            this.crystalMapButton.Name = "crystalMapButton";
            this.crystalMapButton.Size = new System.Drawing.Size(170, 50);
            this.crystalMapButton.TabIndex = 12;
            this.crystalMapButton.Text = "Load Crystal Map";
            this.crystalMapButton.UseVisualStyleBackColor = true;
            this.crystalMapButton.Click += new System.EventHandler(this.crystalMapButton_Click);
            // 
            // powerCalibrationToolButton
            // 
            this.powerCalibrationToolButton.Image = global::BravoVel.Properties.Resources.vv;
            this.powerCalibrationToolButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.powerCalibrationToolButton.Location = new System.Drawing.Point(3, 77);
            this.powerCalibrationToolButton.Name = "powerCalibrationToolButton";
            this.powerCalibrationToolButton.Size = new System.Drawing.Size(170, 50);
            this.powerCalibrationToolButton.TabIndex = 1;
            this.powerCalibrationToolButton.Text = "Power Calibration";
            this.powerCalibrationToolButton.UseVisualStyleBackColor = true;
            this.powerCalibrationToolButton.Click += new System.EventHandler(this.ShowPowerCalibrationDialog);
            // 
            // timezoneToolButton
            // 
            this.timezoneToolButton.Image = global::BravoVel.Properties.Resources.vy;
            this.timezoneToolButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.timezoneToolButton.Location = new System.Drawing.Point(3, 21);
            this.timezoneToolButton.Name = "timezoneToolButton";
            this.timezoneToolButton.Size = new System.Drawing.Size(170, 50);
            this.timezoneToolButton.TabIndex = 0;
            this.timezoneToolButton.Text = "Set System Time";
            this.timezoneToolButton.UseVisualStyleBackColor = true;
            this.timezoneToolButton.Click += new System.EventHandler(this.ShowTimeZoneDialog);
            // 
            // configurationToolButton
            // 
            this.configurationToolButton.Image = global::BravoVel.Properties.Resources.vm;
            this.configurationToolButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.configurationToolButton.Location = new System.Drawing.Point(192, 133);
            this.configurationToolButton.Name = "configurationToolButton";
            this.configurationToolButton.Size = new System.Drawing.Size(170, 50);
            this.configurationToolButton.TabIndex = 9;
            this.configurationToolButton.Text = "Configuration";
            this.configurationToolButton.UseVisualStyleBackColor = true;
            this.configurationToolButton.Click += new System.EventHandler(this.OpenConfigurationToolForm);
            // 
            // lookupTableButton
            // 
            this.lookupTableButton.Image = global::BravoVel.Properties.Resources.vq;
            this.lookupTableButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lookupTableButton.Location = new System.Drawing.Point(192, 77);
            this.lookupTableButton.Name = "lookupTableButton";
            this.lookupTableButton.Size = new System.Drawing.Size(170, 50);
            this.lookupTableButton.TabIndex = 8;
            this.lookupTableButton.Text = "Lookup Tables";
            this.lookupTableButton.UseVisualStyleBackColor = true;
            this.lookupTableButton.Click += new System.EventHandler(this.OpenLookupTableForm);
            // 
            // thermaTrackToolButton
            // 
            this.thermaTrackToolButton.Image = global::BravoVel.Properties.Resources.vt;
            this.thermaTrackToolButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.thermaTrackToolButton.Location = new System.Drawing.Point(192, 21);
            this.thermaTrackToolButton.Name = "thermaTrackToolButton";
            this.thermaTrackToolButton.Size = new System.Drawing.Size(170, 50);
            this.thermaTrackToolButton.TabIndex = 7;
            this.thermaTrackToolButton.Text = "ThermaTrack";
            this.thermaTrackToolButton.UseVisualStyleBackColor = true;
            this.thermaTrackToolButton.Click += new System.EventHandler(this.OpenThermaTrackForm);
            // 
            // eventLogButton
            // 
            this.eventLogButton.Image = global::BravoVel.Properties.Resources.vo;
            this.eventLogButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.eventLogButton.Location = new System.Drawing.Point(192, 245);
            this.eventLogButton.Name = "eventLogButton";
            this.eventLogButton.Size = new System.Drawing.Size(170, 50);
            this.eventLogButton.TabIndex = 11;
            this.eventLogButton.Text = "Read Event Log";
            this.eventLogButton.UseVisualStyleBackColor = true;
            this.eventLogButton.Click += new System.EventHandler(this.OpenEventViewerForm);
            // 
            // optimizationTabPage
            // 
            this.optimizationTabPage.Controls.Add(this.calibrationButton);
            this.optimizationTabPage.Controls.Add(this.versionButton);
            this.optimizationTabPage.Controls.Add(this.aboutTabTitleLabel);
            this.optimizationTabPage.Controls.Add(this.versionLabel);
            this.optimizationTabPage.Controls.Add(this.emailAuthorButton);
            this.optimizationTabPage.Controls.Add(this.webPageButton);
            this.optimizationTabPage.Controls.Add(this.laserDatasheetButton);
            this.optimizationTabPage.Controls.Add(this.laserManualButton);
            this.optimizationTabPage.Controls.Add(this.aboutTabPictureBox);
            this.optimizationTabPage.Controls.Add(this.copyrightLabel);
            this.optimizationTabPage.Location = new System.Drawing.Point(4, 40);
            this.optimizationTabPage.Name = "aboutTabPage";
            this.optimizationTabPage.Size = new System.Drawing.Size(368, 412);
            this.optimizationTabPage.TabIndex = 6;
            this.optimizationTabPage.Text = "About";
            this.optimizationTabPage.UseVisualStyleBackColor = true;
            this.optimizationTabPage.Controls.SetChildIndex(this.copyrightLabel, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.aboutTabPictureBox, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.laserManualButton, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.laserDatasheetButton, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.webPageButton, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.emailAuthorButton, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.versionLabel, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.aboutTabTitleLabel, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.versionButton, 0);
            this.optimizationTabPage.Controls.SetChildIndex(this.calibrationButton, 0);
            // 
            // calibrationButton
            // 
            this.calibrationButton.Image = ((System.Drawing.Image)(resources.GetObject("debugButton.Image")));
            this.calibrationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.calibrationButton.Location = new System.Drawing.Point(182, 141);
            this.calibrationButton.Name = "debugButton";
            this.calibrationButton.Size = new System.Drawing.Size(180, 50);
            this.calibrationButton.TabIndex = 1;
            this.calibrationButton.Text = "Debug";
            this.calibrationButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.calibrationButton.UseVisualStyleBackColor = true;
            this.calibrationButton.Click += new System.EventHandler(this.OpenDeviceWebPage);
            // 
            // versionButton
            // 
            this.versionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.versionButton.Location = new System.Drawing.Point(89, 450);
            this.versionButton.Name = "versionButton";
            this.versionButton.Size = new System.Drawing.Size(190, 50);
            this.versionButton.TabIndex = 4;
            this.versionButton.Text = "Version Force";
            this.versionButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.versionButton.UseVisualStyleBackColor = true;
            this.versionButton.Visible = false;
            // 
            // aboutTabTitleLabel
            // 
            this.aboutTabTitleLabel.AutoSize = true;
            this.aboutTabTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aboutTabTitleLabel.Location = new System.Drawing.Point(100, 8);
            this.aboutTabTitleLabel.Name = "aboutTabTitleLabel";
            this.aboutTabTitleLabel.Size = new System.Drawing.Size(163, 29);
            this.aboutTabTitleLabel.TabIndex = 0;
            this.aboutTabTitleLabel.Text = "Aurora-NX";
            // 
            // photodiode4GraphButton
            // 
            this.photodiode4GraphButton.Image = ((System.Drawing.Image)(resources.GetObject("hg12CurrentsGraphButton.Image")));
            this.photodiode4GraphButton.Location = new System.Drawing.Point(302, 13);
            this.photodiode4GraphButton.Name = "hg12CurrentsGraphButton";
            this.photodiode4GraphButton.Size = new System.Drawing.Size(46, 36);
            this.photodiode4GraphButton.TabIndex = 2;
            this.photodiode4GraphButton.UseVisualStyleBackColor = true;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(176, 25);
            this.label55.Name = "passesPhotodiode4ScanLabel";
            this.label55.Size = new System.Drawing.Size(54, 13);
            this.label55.TabIndex = 1;
            this.label55.Text = "Setpoint";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(42, 36);
            this.label54.Name = "label55";
            this.label54.Size = new System.Drawing.Size(79, 13);
            this.label54.TabIndex = 1;
            this.label54.Text = "Input Voltage";
            this.label54.Visible = false;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(42, 19);
            this.label45.Name = "scanLabelP4";
            this.label45.Size = new System.Drawing.Size(61, 13);
            this.label45.TabIndex = 1;
            this.label45.Text = "PD 4 Scan*";
            // 
            // photodiode3GraphButton
            // 
            this.photodiode3GraphButton.Image = ((System.Drawing.Image)(resources.GetObject("hg3CurrentsGraphButton.Image")));
            this.photodiode3GraphButton.Location = new System.Drawing.Point(302, 13);
            this.photodiode3GraphButton.Name = "hg3CurrentsGraphButton";
            this.photodiode3GraphButton.Size = new System.Drawing.Size(46, 36);
            this.photodiode3GraphButton.TabIndex = 2;
            this.photodiode3GraphButton.UseVisualStyleBackColor = true;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(176, 25);
            this.label53.Name = "passesPhotodiode3ScanLabel";
            this.label53.Size = new System.Drawing.Size(54, 13);
            this.label53.TabIndex = 1;
            this.label53.Text = "Setpoint";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(42, 36);
            this.label52.Name = "label53";
            this.label52.Size = new System.Drawing.Size(79, 13);
            this.label52.TabIndex = 1;
            this.label52.Text = "Input Voltage";
            this.label52.Visible = false;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(42, 19);
            this.label41.Name = "scanLabelP3";
            this.label41.Size = new System.Drawing.Size(61, 13);
            this.label41.TabIndex = 1;
            this.label41.Text = "PD 3 Scan*";
            // 
            // photodiode2GraphButton
            // 
            this.photodiode2GraphButton.Image = ((System.Drawing.Image)(resources.GetObject("hg2CurrentsGraphButton.Image")));
            this.photodiode2GraphButton.Location = new System.Drawing.Point(302, 13);
            this.photodiode2GraphButton.Name = "hg2CurrentsGraphButton";
            this.photodiode2GraphButton.Size = new System.Drawing.Size(46, 36);
            this.photodiode2GraphButton.TabIndex = 2;
            this.photodiode2GraphButton.UseVisualStyleBackColor = true;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(176, 25);
            this.label50.Name = "passesPhotodiode2ScanLabel";
            this.label50.Size = new System.Drawing.Size(54, 13);
            this.label50.TabIndex = 1;
            this.label50.Text = "Setpoint";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(42, 36);
            this.label48.Name = StringTable.GetString(24463);
            this.label48.Size = new System.Drawing.Size(79, 13);
            this.label48.TabIndex = 1;
            this.label48.Text = "Input Voltage";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(42, 19);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(61, 13);
            this.label34.TabIndex = 1;
            this.label34.Text = "PD 2 Scan*";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(133, 27);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(35, 13);
            this.label56.TabIndex = 1;
            this.label56.Text = "Stage";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(42, 27);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(54, 13);
            this.label58.TabIndex = 1;
            this.label58.Text = "Input VDC";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(315, 27);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(33, 13);
            this.label59.TabIndex = 1;
            this.label59.Text = "Scan";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(224, 27);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(41, 13);
            this.label57.TabIndex = 1;
            this.label57.Text = "Passes";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(133, 27);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(43, 13);
            this.label61.TabIndex = 1;
            this.label61.Text = "Current";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(42, 27);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(44, 13);
            this.label60.TabIndex = 1;
            this.label60.Text = "Percent";
            // 
            // photodiode1GraphButton
            // 
            this.photodiode1GraphButton.Image = ((System.Drawing.Image)(resources.GetObject("hg1CurrentsGraphButton.Image")));
            this.photodiode1GraphButton.Location = new System.Drawing.Point(302, 13);
            this.photodiode1GraphButton.Name = "hg1CurrentsGraphButton";
            this.photodiode1GraphButton.Size = new System.Drawing.Size(46, 36);
            this.photodiode1GraphButton.TabIndex = 2;
            this.photodiode1GraphButton.UseVisualStyleBackColor = true;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(176, 25);
            this.label38.Name = "passesPhotodiode1ScanLabel";
            this.label38.Size = new System.Drawing.Size(54, 13);
            this.label38.TabIndex = 1;
            this.label38.Text = "Setpoint";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(42, 36);
            this.label44.Name = "label38";
            this.label44.Size = new System.Drawing.Size(79, 13);
            this.label44.TabIndex = 1;
            this.label44.Text = "Input Voltage";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(42, 19);
            this.label37.Name = "scanLabelP1";
            this.label37.Size = new System.Drawing.Size(61, 13);
            this.label37.TabIndex = 1;
            this.label37.Text = "PD 1 Scan*";
            // 
            // crystalLabel1
            // 
            this.crystalLabel1.AutoSize = true;
            this.crystalLabel1.Location = new System.Drawing.Point(42, 16);
            this.crystalLabel1.Name = "label2_32";
            this.crystalLabel1.Size = new System.Drawing.Size(37, 13);
            this.crystalLabel1.TabIndex = 7;
            this.crystalLabel1.Text = "Set [C]";
            // 
            // crystalLabel2
            // 
            this.crystalLabel2.AutoSize = true;
            this.crystalLabel2.Location = new System.Drawing.Point(42, 34);
            this.crystalLabel2.Name = "label37";
            this.crystalLabel2.Size = new System.Drawing.Size(49, 13);
            this.crystalLabel2.TabIndex = 6;
            this.crystalLabel2.Text = "Setpoint";
            // 
            // processorLed
            // 
            this.processorLed.Image = ((System.Drawing.Image)(resources.GetObject("processorText.Image")));
            this.processorLed.Location = new System.Drawing.Point(6, 19);
            this.processorLed.Name = "processorText";
            this.processorLed.Size = new System.Drawing.Size(30, 30);
            this.processorLed.State = DraveLia.Led.LedState.Disabled;
            this.processorLed.TabIndex = 0;
            this.processorLed.TabStop = false;
            // 
            // headInterlockLed
            // 
            this.headInterlockLed.Image = ((System.Drawing.Image)(resources.GetObject("headInterlockLed.Image")));
            this.headInterlockLed.Location = new System.Drawing.Point(279, 19);
            this.headInterlockLed.Name = "headInterlockLed";
            this.headInterlockLed.Size = new System.Drawing.Size(30, 30);
            this.headInterlockLed.State = DraveLia.Led.LedState.Disabled;
            this.headInterlockLed.TabIndex = 0;
            this.headInterlockLed.TabStop = false;
            // 
            // systemInterlockLed
            // 
            this.systemInterlockLed.Image = ((System.Drawing.Image)(resources.GetObject("systemInterlockLed.Image")));
            this.systemInterlockLed.Location = new System.Drawing.Point(188, 19);
            this.systemInterlockLed.Name = "systemInterlockLed";
            this.systemInterlockLed.Size = new System.Drawing.Size(30, 30);
            this.systemInterlockLed.State = DraveLia.Led.LedState.Disabled;
            this.systemInterlockLed.TabIndex = 0;
            this.systemInterlockLed.TabStop = false;
            // 
            // customerSoftInterlockLed
            // 
            this.customerSoftInterlockLed.Image = ((System.Drawing.Image)(resources.GetObject("customerSoftInterlockLed.Image")));
            this.customerSoftInterlockLed.Location = new System.Drawing.Point(97, 19);
            this.customerSoftInterlockLed.Name = "customerSoftInterlockLed";
            this.customerSoftInterlockLed.Size = new System.Drawing.Size(30, 30);
            this.customerSoftInterlockLed.State = DraveLia.Led.LedState.Disabled;
            this.customerSoftInterlockLed.TabIndex = 0;
            this.customerSoftInterlockLed.TabStop = false;
            // 
            // customerHardInterlockLed
            // 
            this.customerHardInterlockLed.Image = ((System.Drawing.Image)(resources.GetObject("customerHardInterlockLed.Image")));
            this.customerHardInterlockLed.Location = new System.Drawing.Point(6, 19);
            this.customerHardInterlockLed.Name = "customerHardInterlockLed";
            this.customerHardInterlockLed.Size = new System.Drawing.Size(30, 30);
            this.customerHardInterlockLed.State = DraveLia.Led.LedState.Disabled;
            this.customerHardInterlockLed.TabIndex = 0;
            this.customerHardInterlockLed.TabStop = false;
            // 
            // ZenredorNxBaseGUI
            // 
            this.ClientSize = new System.Drawing.Size(398, 513);
            this.Controls.Add(this.tabControl);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(414, 552);
            this.Name = "ZenredorNxBaseGUI";
            this.Text = "Aurora-NX";
            this.Load += new System.EventHandler(this.InitCrystalColumns);
            this.Shown += new System.EventHandler(this.InitLayoutAndTooltips);
            this.Resize += new System.EventHandler(this.OnAboutTabLayout);
            // The base form's own buttons along the bottom edge: BaseGuiForm creates them, they sit on this form.
            this.Controls.AddRange(new Control[] { this.tileFormsButton, this.settingsButton, this.scriptButton, this.lockoutButton, this.excelExportButton, this.commandPromptButton, this.graphButton });
            this.Controls.SetChildIndex(this.tileFormsButton, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.settingsButton, 0);
            this.Controls.SetChildIndex(this.scriptButton, 0);
            this.Controls.SetChildIndex(this.lockoutButton, 0);
            this.Controls.SetChildIndex(this.excelExportButton, 0);
            this.Controls.SetChildIndex(this.commandPromptButton, 0);
            this.Controls.SetChildIndex(this.graphButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.connectionLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keySwitchLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shutterLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faultsLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aboutTabPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heartBeatPictureBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.shgTempGroupBox.ResumeLayout(false);
            this.shgTempGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crystalOffsetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseplateStatusLed)).EndInit();
            this.thgFhgGroupBox.ResumeLayout(false);
            this.thgFhgGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thgFhgSetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thgFhgLed)).EndInit();
            this.systemFaultsGroup.ResumeLayout(false);
            this.systemFaultsGroup.PerformLayout();
            this.triggerCustomerGroupBox.ResumeLayout(false);
            this.triggerCustomerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thtUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tepirdUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tepioffUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pepUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfatUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtoUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bpUpDown)).EndInit();
            this.chillerTemperatureGroupBox.ResumeLayout(false);
            this.chillerTemperatureGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulsingLed)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pulsingTabPage.ResumeLayout(false);
            this.diodesGroupBox.ResumeLayout(false);
            this.diodesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diodesLed)).EndInit();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crystalLed)).EndInit();
            this.laserOutputGroup.ResumeLayout(false);
            this.laserOutputGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repRateUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentPercentUpDown)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.temperatureTabPage.ResumeLayout(false);
            this.humidityGroupBox.ResumeLayout(false);
            this.humidityGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thgLed)).EndInit();
            this.rodTempGroupBox.ResumeLayout(false);
            this.rodTempGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interlockLed)).EndInit();
            this.baseplateTemperatureGroupBox.ResumeLayout(false);
            this.baseplateTemperatureGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baseplateTempLed)).EndInit();
            this.crystalTabPage2.ResumeLayout(false);
            this.crystalTabPage2.PerformLayout();
            this.diode2GroupBox.ResumeLayout(false);
            this.diode2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeOffsetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fhgUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crystalUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crystalLed2)).EndInit();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photodiodeCurrentUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diode1CurrentPercentUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shgPercentUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shgLed)).EndInit();
            this.triggeringTabPage.ResumeLayout(false);
            this.triggerServiceGroupBox.ResumeLayout(false);
            this.triggerServiceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tepirdmaxUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tepioffmaxUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thmtUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtoUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rlUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tominUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tomaxUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pddtUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pditUpDown)).EndInit();
            this.diodesTabPage.ResumeLayout(false);
            this.diodesTabPage.PerformLayout();
            this.crystalTabPage.ResumeLayout(false);
            this.serviceTabPage.ResumeLayout(false);
            this.serviceTabPage.PerformLayout();
            this.statusTabPage.ResumeLayout(false);
            this.optimizationTabPage.ResumeLayout(false);
            this.optimizationTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.processorLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerSoftInterlockLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerHardInterlockLed)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
