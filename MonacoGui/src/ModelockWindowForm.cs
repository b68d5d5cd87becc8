/*
 * Shows a live scan as four graphs, plotting the chosen level against the diode reading and
 * against the long reading, and both over time, with marker lines and span labels beside them.
 * Load reads the starting scan values through iSerial, builds the shared lists that the graphs
 * draw from, and then subscribes to the data logger's newDataEvent. Each batch is moved onto the
 * GUI thread, filtered, and while collection is on it is appended as one sample, after which
 * MinAndMax refreshes the spans and markers. The Start/Stop button and UpdateScanState decide when
 * collection runs, and the watchdog timer shows the one warning that UpdateScanState defers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BaseGui;
using DraveLia;

namespace MonacoGui
{
	/// <summary>
	/// A child window that is built around the BaseGuiForm passed in, and reaches the instrument
	/// only through that form's dataLogger and its iSerial link.
	/// </summary>
	public class ModelockWindowForm : GuiChildForm
	{
		/// <summary>
		/// Picks which item gives the plotted level (WND_LEVEL or PWR_LEVEL), which item drives
		/// UpdateScanState, and the prefix of every command and query. Load reads it for the
		/// captions, so it must be set before the form loads.
		/// </summary>
		public string photodiodeName = "WND_LEVEL";
		/// <summary>
		/// -1 means the base sizes have not been captured yet. Shown fills these in, and every
		/// resize is measured from these fixed values, not from the size before it.
		/// </summary>
		private int previousFormHeight = -1;
		private int previousFormWidth = -1;
		private int previousGraphAreaHeight = -1;
		private int previousGraphAreaWidth = -1;
		private int previousGraphAreaTop = -1;
		private int previousGraphAreaLeft = -1;
		/// <summary>
		/// Nonzero means a scan is running. It is set from the instrument in Load and
		/// UpdateScanState, and locally by the button.
		/// </summary>
		private int triggerCount;
		/// <summary>
		/// True only between a successful Start and the next stop or close-out. When false, points
		/// still move the current marker but nothing is appended.
		/// </summary>
		private bool collectPlotData = false;
		/// <summary>
		/// Set only from REFRACTIVITY items when photodiodeName is PWR_LEVEL, so otherwise it stays
		/// 0. The SCAN REFRACTIVITY read in Load fills the label but not this field.
		/// </summary>
		private float windowThreshold;
		/// <summary>
		/// wndLevel, photoDiodeLevel, longDimGasDisc and timeOfDay are appended and cleared
		/// together, so one index is one sample across all four.
		/// </summary>
		private List<float> wndLevel;
		private List<float> photoDiodeLevel;
		private List<float> longDimGasDisc;
		/// <summary>
		/// Each of these holds exactly one element, the latest accepted point, drawn as the larger
		/// blue dot.
		/// </summary>
		private List<float> currentWndLevel;
		private List<float> currentDiodeLevel;
		private List<float> currentLongDim;
		private List<DateTime> timeOfDay;
		/// <summary>
		/// Each marker list holds two elements. MinAndMax overwrites them in place and never
		/// resizes them.
		/// </summary>
		private List<float> longMinLineX;
		private List<float> longMinLineY;
		private List<float> longEndLineX;
		private List<float> longEndLineY;
		private List<float> diodeMinLineX;
		private List<float> diodeMinLineY;
		private List<float> diodeEndLineX;
		private List<float> diodeEndLineY;
		/// <summary>
		/// Running extremes of the current scan. Each pair is reset by the first sample after the
		/// lists are cleared.
		/// </summary>
		private float wndMinLevel;
		private float wndMaxLevel;
		private float diodeMinLevel;
		private float diodeMaxLevel;
		/// <summary>
		/// Extremes of the scaled long reading. They feed the max, lowest and offset labels.
		/// </summary>
		private float monMinLevel;
		private float monMaxLevel;
		/// <summary>
		/// False after a Start and true after a 24 or 25 status clears the data mid-scan. MinAndMax
		/// uses it to choose between two end-point searches.
		/// </summary>
		private bool dataLaserChange = false;
		/// <summary>
		/// Starts at form creation, so zero states in the first 5 seconds of the form's life are
		/// also ignored by UpdateScanState.
		/// </summary>
		private DateTime scanStartTime = DateTime.Now;

		/// <summary>
		/// Non-null while the form is subscribed. The receiver also reads it as a flag that the
		/// form is still listening.
		/// </summary>
		private BaseGui.DataLogger.NewDataDelegate newDataDelegateDeclaration = null;
		/// <summary>
		/// Set by UpdateScanState on the GUI thread and cleared by the watchdog tick, so at most
		/// one box shows for each close-out.
		/// </summary>
		private bool environmentWarningPending = false;

		/// <summary>
		/// Owns the tooltip and the watchdog timer, so disposing it in Dispose releases both.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DraveLia.GraphControl diodePlotGraphControl;
		private DraveLia.GraphControl longPlotGraphControl;
		private DraveLia.TimeGraphControl wndTimeGraphControl;
		private DraveLia.TimeGraphControl longTimeGraphControl;
		private System.Windows.Forms.Label wndValueLabel;
		private System.Windows.Forms.Button triggerSourceButton;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label maxWndCaptionLabel;
		private System.Windows.Forms.Label minWndCaptionLabel;
		private System.Windows.Forms.Label endPdCaptionLabel;
		private System.Windows.Forms.Label minPdCaptionLabel;
		private System.Windows.Forms.Label endLongCaptionLabel;
		private System.Windows.Forms.Label minLongCaptionLabel;
		private System.Windows.Forms.Label maxWndLevelLabel;
		private System.Windows.Forms.Label minWndLevelLabel;
		private System.Windows.Forms.Label endPdLevelLabel;
		private System.Windows.Forms.Label minPdLevelLabel;
		private System.Windows.Forms.Label endLongDimGasCmLabel;
		private System.Windows.Forms.Label minLongDimGasCmLabel;
		private System.Windows.Forms.Label pdSpanLabel;
		private System.Windows.Forms.Label pdSpanPercentLabel;
		private System.Windows.Forms.Label pdSpanCaptionLabel;
		private System.Windows.Forms.Label pdSpanPercentCaptionLabel;
		private System.Windows.Forms.Label longSpanLabel;
		private System.Windows.Forms.Label longSpanPercentLabel;
		private System.Windows.Forms.Label longSpanCaptionLabel;
		private System.Windows.Forms.Label longSpanPercentCaptionLabel;
		private System.Windows.Forms.Label startTimeCaptionLabel;
		private System.Windows.Forms.Label startTimeLabel;
		private System.Windows.Forms.Label dateCaptionLabel;
		private System.Windows.Forms.Label iodineDateLabel;
		private System.Windows.Forms.Label longGainCaptionLabel;
		private System.Windows.Forms.Label longGainLabel;
		private System.Windows.Forms.Label scanDateCaptionLabel;
		private System.Windows.Forms.Label scanDateLabel;
		private System.Windows.Forms.Label scanTimeCaptionLabel;
		private System.Windows.Forms.Label scanTimeLabel;
		private System.Windows.Forms.CheckBox goldPlottedCheckBox;
		private System.Windows.Forms.Label firstReadbackLabel;
		private System.Windows.Forms.Label firstReadbackCaptionLabel;
		private System.Windows.Forms.Label secondReadbackLabel;
		private System.Windows.Forms.Label secondReadbackCaptionLabel;
		private System.Windows.Forms.Label gainCaptionLabel;
		private System.Windows.Forms.Label gainValueLabel;
		private System.Windows.Forms.Label thresholdValueLabel;
		private System.Windows.Forms.Label thresholdCaptionLabel;
		private System.Windows.Forms.Label maxLongDimGasCmLabel;
		/// <summary>
		/// Ticks once a second. It is enabled at the end of Load and disabled in FormClosing.
		/// </summary>
		private System.Windows.Forms.Timer watchdogTimer;
		private System.Windows.Forms.Label lowestLongDimGasCmLabel;
		private System.Windows.Forms.Label maxLongCaptionLabel;
		private System.Windows.Forms.Label lowestLongCaptionLabel;
		private System.Windows.Forms.Label offsetLongDimGasCmLabel;
		private System.Windows.Forms.Label offsetLongCaptionLabel;

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose. The base class is
			// disposed in both cases.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.wndValueLabel = new System.Windows.Forms.Label();
			this.triggerSourceButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.okButton = new System.Windows.Forms.Button();
			this.maxWndCaptionLabel = new System.Windows.Forms.Label();
			this.minWndCaptionLabel = new System.Windows.Forms.Label();
			this.endPdCaptionLabel = new System.Windows.Forms.Label();
			this.minPdCaptionLabel = new System.Windows.Forms.Label();
			this.endLongCaptionLabel = new System.Windows.Forms.Label();
			this.minLongCaptionLabel = new System.Windows.Forms.Label();
			this.maxWndLevelLabel = new System.Windows.Forms.Label();
			this.minWndLevelLabel = new System.Windows.Forms.Label();
			this.endPdLevelLabel = new System.Windows.Forms.Label();
			this.minPdLevelLabel = new System.Windows.Forms.Label();
			this.endLongDimGasCmLabel = new System.Windows.Forms.Label();
			this.minLongDimGasCmLabel = new System.Windows.Forms.Label();
			this.longPlotGraphControl = new DraveLia.GraphControl();
			this.longTimeGraphControl = new DraveLia.TimeGraphControl();
			this.wndTimeGraphControl = new DraveLia.TimeGraphControl();
			this.diodePlotGraphControl = new DraveLia.GraphControl();
			this.pdSpanLabel = new System.Windows.Forms.Label();
			this.pdSpanPercentLabel = new System.Windows.Forms.Label();
			this.pdSpanCaptionLabel = new System.Windows.Forms.Label();
			this.pdSpanPercentCaptionLabel = new System.Windows.Forms.Label();
			this.longSpanLabel = new System.Windows.Forms.Label();
			this.longSpanPercentLabel = new System.Windows.Forms.Label();
			this.longSpanCaptionLabel = new System.Windows.Forms.Label();
			this.longSpanPercentCaptionLabel = new System.Windows.Forms.Label();
			this.startTimeCaptionLabel = new System.Windows.Forms.Label();
			this.startTimeLabel = new System.Windows.Forms.Label();
			this.dateCaptionLabel = new System.Windows.Forms.Label();
			this.iodineDateLabel = new System.Windows.Forms.Label();
			this.longGainCaptionLabel = new System.Windows.Forms.Label();
			this.longGainLabel = new System.Windows.Forms.Label();
			this.scanDateCaptionLabel = new System.Windows.Forms.Label();
			this.scanDateLabel = new System.Windows.Forms.Label();
			this.scanTimeCaptionLabel = new System.Windows.Forms.Label();
			this.scanTimeLabel = new System.Windows.Forms.Label();
			this.goldPlottedCheckBox = new System.Windows.Forms.CheckBox();
			this.firstReadbackLabel = new System.Windows.Forms.Label();
			this.firstReadbackCaptionLabel = new System.Windows.Forms.Label();
			this.secondReadbackLabel = new System.Windows.Forms.Label();
			this.secondReadbackCaptionLabel = new System.Windows.Forms.Label();
			this.gainCaptionLabel = new System.Windows.Forms.Label();
			this.gainValueLabel = new System.Windows.Forms.Label();
			this.thresholdValueLabel = new System.Windows.Forms.Label();
			this.thresholdCaptionLabel = new System.Windows.Forms.Label();
			this.maxLongDimGasCmLabel = new System.Windows.Forms.Label();
			this.watchdogTimer = new System.Windows.Forms.Timer(this.components);
			this.lowestLongDimGasCmLabel = new System.Windows.Forms.Label();
			this.maxLongCaptionLabel = new System.Windows.Forms.Label();
			this.lowestLongCaptionLabel = new System.Windows.Forms.Label();
			this.offsetLongDimGasCmLabel = new System.Windows.Forms.Label();
			this.offsetLongCaptionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// wndValueLabel
			// 
			this.wndValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.wndValueLabel.AutoSize = true;
			this.wndValueLabel.Location = new System.Drawing.Point(263, 467);
			this.wndValueLabel.Name = "wndValueLabel";
			this.wndValueLabel.Size = new System.Drawing.Size(37, 13);
			this.wndValueLabel.TabIndex = 3;
			this.wndValueLabel.Text = "rrrrr";
			// 
			// triggerSourceButton
			// 
			this.triggerSourceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.triggerSourceButton.Location = new System.Drawing.Point(12, 462);
			this.triggerSourceButton.Name = "triggerSourceButton";
			this.triggerSourceButton.Size = new System.Drawing.Size(75, 23);
			this.triggerSourceButton.TabIndex = 1;
			this.triggerSourceButton.Text = "Trigger Source";
			this.toolTip.SetToolTip(this.triggerSourceButton, "HST Wnd, HST Diode, LTE Diode, REF Diode, IO2 Data, IO2 Synthetic, Watch syn Gold dat  Set crystal refractivity to 13.4 for iodine or 9.3 for gold laser transition Values: >0 for Internal trigger or <0 for external trigger");
			this.triggerSourceButton.UseVisualStyleBackColor = true;
			this.triggerSourceButton.Click += new System.EventHandler(this.triggerSourceButton_Click);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.okButton.Location = new System.Drawing.Point(724, 462);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "Close";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// maxWndCaptionLabel
			// 
			this.maxWndCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.maxWndCaptionLabel.AutoSize = true;
			this.maxWndCaptionLabel.Location = new System.Drawing.Point(598, 129);
			this.maxWndCaptionLabel.Name = "maxWndCaptionLabel";
			this.maxWndCaptionLabel.Size = new System.Drawing.Size(51, 13);
			this.maxWndCaptionLabel.TabIndex = 9;
			this.maxWndCaptionLabel.Text = "WandLines";
			// 
			// minWndCaptionLabel
			// 
			this.minWndCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.minWndCaptionLabel.AutoSize = true;
			this.minWndCaptionLabel.Location = new System.Drawing.Point(598, 147);
			this.minWndCaptionLabel.Name = "minWndCaptionLabel";
			this.minWndCaptionLabel.Size = new System.Drawing.Size(48, 13);
			this.minWndCaptionLabel.TabIndex = 9;
			this.minWndCaptionLabel.Text = "PDiodeLines";
			// 
			// endPdCaptionLabel
			// 
			this.endPdCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.endPdCaptionLabel.AutoSize = true;
			this.endPdCaptionLabel.Location = new System.Drawing.Point(598, 194);
			this.endPdCaptionLabel.Name = "endPdCaptionLabel";
			this.endPdCaptionLabel.Size = new System.Drawing.Size(94, 13);
			this.endPdCaptionLabel.TabIndex = 9;
			this.endPdCaptionLabel.Text = "Min/Max Ham Level";
			// 
			// minPdCaptionLabel
			// 
			this.minPdCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.minPdCaptionLabel.AutoSize = true;
			this.minPdCaptionLabel.Location = new System.Drawing.Point(598, 212);
			this.minPdCaptionLabel.Name = "minPdCaptionLabel";
			this.minPdCaptionLabel.Size = new System.Drawing.Size(91, 13);
			this.minPdCaptionLabel.TabIndex = 9;
			this.minPdCaptionLabel.Text = "AmpMinMax";
			// 
			// endLongCaptionLabel
			// 
			this.endLongCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.endLongCaptionLabel.AutoSize = true;
			this.endLongCaptionLabel.Location = new System.Drawing.Point(598, 340);
			this.endLongCaptionLabel.Name = "endLongCaptionLabel";
			this.endLongCaptionLabel.Size = new System.Drawing.Size(94, 13);
			this.endLongCaptionLabel.TabIndex = 9;
			this.endLongCaptionLabel.Text = "MonLines";
			// 
			// minLongCaptionLabel
			// 
			this.minLongCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.minLongCaptionLabel.AutoSize = true;
			this.minLongCaptionLabel.Location = new System.Drawing.Point(598, 358);
			this.minLongCaptionLabel.Name = "minLongCaptionLabel";
			this.minLongCaptionLabel.Size = new System.Drawing.Size(91, 13);
			this.minLongCaptionLabel.TabIndex = 9;
			this.minLongCaptionLabel.Text = "EncoderLines";
			// 
			// maxWndLevelLabel
			// 
			this.maxWndLevelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.maxWndLevelLabel.AutoSize = true;
			this.maxWndLevelLabel.Location = new System.Drawing.Point(706, 129);
			this.maxWndLevelLabel.Name = "maxWndLevelLabel";
			this.maxWndLevelLabel.Size = new System.Drawing.Size(22, 13);
			this.maxWndLevelLabel.TabIndex = 9;
			this.maxWndLevelLabel.Text = "----";
			// 
			// minWndLevelLabel
			// 
			this.minWndLevelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.minWndLevelLabel.AutoSize = true;
			this.minWndLevelLabel.Location = new System.Drawing.Point(706, 147);
			this.minWndLevelLabel.Name = "minWndLevelLabel";
			this.minWndLevelLabel.Size = new System.Drawing.Size(22, 13);
			this.minWndLevelLabel.TabIndex = 9;
			this.minWndLevelLabel.Text = "----";
			// 
			// endPdLevelLabel
			// 
			this.endPdLevelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.endPdLevelLabel.AutoSize = true;
			this.endPdLevelLabel.Location = new System.Drawing.Point(706, 194);
			this.endPdLevelLabel.Name = "endPdLevelLabel";
			this.endPdLevelLabel.Size = new System.Drawing.Size(22, 13);
			this.endPdLevelLabel.TabIndex = 9;
			this.endPdLevelLabel.Text = "----";
			// 
			// minPdLevelLabel
			// 
			this.minPdLevelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.minPdLevelLabel.AutoSize = true;
			this.minPdLevelLabel.Location = new System.Drawing.Point(706, 212);
			this.minPdLevelLabel.Name = "minPdLevelLabel";
			this.minPdLevelLabel.Size = new System.Drawing.Size(22, 13);
			this.minPdLevelLabel.TabIndex = 9;
			this.minPdLevelLabel.Text = "----";
			// 
			// endLongDimGasCmLabel
			// 
			this.endLongDimGasCmLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.endLongDimGasCmLabel.AutoSize = true;
			this.endLongDimGasCmLabel.Location = new System.Drawing.Point(706, 340);
			this.endLongDimGasCmLabel.Name = "endLongDimGasCmLabel";
			this.endLongDimGasCmLabel.Size = new System.Drawing.Size(22, 13);
			this.endLongDimGasCmLabel.TabIndex = 9;
			this.endLongDimGasCmLabel.Text = "----";
			// 
			// minLongDimGasCmLabel
			// 
			this.minLongDimGasCmLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.minLongDimGasCmLabel.AutoSize = true;
			this.minLongDimGasCmLabel.Location = new System.Drawing.Point(706, 358);
			this.minLongDimGasCmLabel.Name = "minLongDimGasCmLabel";
			this.minLongDimGasCmLabel.Size = new System.Drawing.Size(22, 13);
			this.minLongDimGasCmLabel.TabIndex = 9;
			this.minLongDimGasCmLabel.Text = "----";
			// 
			// longPlotGraphControl
			// 
			this.longPlotGraphControl.BlackBackground = false;
			this.longPlotGraphControl.Location = new System.Drawing.Point(306, 12);
			this.longPlotGraphControl.Name = "longPlotGraphControl";
			this.longPlotGraphControl.ShowGrid = true;
			this.longPlotGraphControl.Size = new System.Drawing.Size(288, 219);
			this.longPlotGraphControl.TabIndex = 1;
			// 
			// longTimeGraphControl
			// 
			this.longTimeGraphControl.BlackBackground = false;
			this.longTimeGraphControl.Location = new System.Drawing.Point(306, 237);
			this.longTimeGraphControl.Name = "longTimeGraphControl";
			this.longTimeGraphControl.ShowGrid = true;
			this.longTimeGraphControl.Size = new System.Drawing.Size(288, 219);
			this.longTimeGraphControl.TabIndex = 8;
			// 
			// wndTimeGraphControl
			// 
			this.wndTimeGraphControl.BlackBackground = false;
			this.wndTimeGraphControl.Location = new System.Drawing.Point(12, 237);
			this.wndTimeGraphControl.Name = "wndTimeGraphControl";
			this.wndTimeGraphControl.ShowGrid = true;
			this.wndTimeGraphControl.Size = new System.Drawing.Size(288, 219);
			this.wndTimeGraphControl.TabIndex = 8;
			// 
			// diodePlotGraphControl
			// 
			this.diodePlotGraphControl.BlackBackground = false;
			this.diodePlotGraphControl.Location = new System.Drawing.Point(12, 12);
			this.diodePlotGraphControl.Name = "diodePlotGraphControl";
			this.diodePlotGraphControl.ShowGrid = true;
			this.diodePlotGraphControl.Size = new System.Drawing.Size(288, 219);
			this.diodePlotGraphControl.TabIndex = 1;
			// 
			// pdSpanLabel
			// 
			this.pdSpanLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pdSpanLabel.AutoSize = true;
			this.pdSpanLabel.Location = new System.Drawing.Point(706, 230);
			this.pdSpanLabel.Name = "pdSpanLabel";
			this.pdSpanLabel.Size = new System.Drawing.Size(22, 13);
			this.pdSpanLabel.TabIndex = 9;
			this.pdSpanLabel.Text = "----";
			// 
			// pdSpanPercentLabel
			// 
			this.pdSpanPercentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pdSpanPercentLabel.AutoSize = true;
			this.pdSpanPercentLabel.Location = new System.Drawing.Point(706, 248);
			this.pdSpanPercentLabel.Name = "pdSpanPercentLabel";
			this.pdSpanPercentLabel.Size = new System.Drawing.Size(22, 13);
			this.pdSpanPercentLabel.TabIndex = 9;
			this.pdSpanPercentLabel.Text = "----";
			// 
			// pdSpanCaptionLabel
			// 
			this.pdSpanCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pdSpanCaptionLabel.AutoSize = true;
			this.pdSpanCaptionLabel.Location = new System.Drawing.Point(598, 230);
			this.pdSpanCaptionLabel.Name = "pdSpanCaptionLabel";
			this.pdSpanCaptionLabel.Size = new System.Drawing.Size(102, 13);
			this.pdSpanCaptionLabel.TabIndex = 9;
			this.pdSpanCaptionLabel.Text = "Min/Max Diode Level";
			// 
			// pdSpanPercentCaptionLabel
			// 
			this.pdSpanPercentCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pdSpanPercentCaptionLabel.AutoSize = true;
			this.pdSpanPercentCaptionLabel.Location = new System.Drawing.Point(598, 248);
			this.pdSpanPercentCaptionLabel.Name = "pdSpanPercentCaptionLabel";
			this.pdSpanPercentCaptionLabel.Size = new System.Drawing.Size(102, 13);
			this.pdSpanPercentCaptionLabel.TabIndex = 9;
			this.pdSpanPercentCaptionLabel.Text = "Min/Max Diode Level";
			// 
			// longSpanLabel
			// 
			this.longSpanLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.longSpanLabel.AutoSize = true;
			this.longSpanLabel.Location = new System.Drawing.Point(706, 376);
			this.longSpanLabel.Name = "longSpanLabel";
			this.longSpanLabel.Size = new System.Drawing.Size(22, 13);
			this.longSpanLabel.TabIndex = 9;
			this.longSpanLabel.Text = "----";
			// 
			// longSpanPercentLabel
			// 
			this.longSpanPercentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.longSpanPercentLabel.AutoSize = true;
			this.longSpanPercentLabel.Location = new System.Drawing.Point(706, 394);
			this.longSpanPercentLabel.Name = "longSpanPercentLabel";
			this.longSpanPercentLabel.Size = new System.Drawing.Size(22, 13);
			this.longSpanPercentLabel.TabIndex = 9;
			this.longSpanPercentLabel.Text = "----";
			// 
			// longSpanCaptionLabel
			// 
			this.longSpanCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.longSpanCaptionLabel.AutoSize = true;
			this.longSpanCaptionLabel.Location = new System.Drawing.Point(598, 376);
			this.longSpanCaptionLabel.Name = "longSpanCaptionLabel";
			this.longSpanCaptionLabel.Size = new System.Drawing.Size(102, 13);
			this.longSpanCaptionLabel.TabIndex = 9;
			this.longSpanCaptionLabel.Text = "Min/Max Mon Level";
			// 
			// longSpanPercentCaptionLabel
			// 
			this.longSpanPercentCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.longSpanPercentCaptionLabel.AutoSize = true;
			this.longSpanPercentCaptionLabel.Location = new System.Drawing.Point(598, 394);
			this.longSpanPercentCaptionLabel.Name = "longSpanPercentCaptionLabel";
			this.longSpanPercentCaptionLabel.Size = new System.Drawing.Size(102, 13);
			this.longSpanPercentCaptionLabel.TabIndex = 9;
			this.longSpanPercentCaptionLabel.Text = "Min/Max Mon Level";
			// 
			// startTimeCaptionLabel
			// 
			this.startTimeCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.startTimeCaptionLabel.AutoSize = true;
			this.startTimeCaptionLabel.Location = new System.Drawing.Point(598, 12);
			this.startTimeCaptionLabel.Name = "startTimeCaptionLabel";
			this.startTimeCaptionLabel.Size = new System.Drawing.Size(56, 13);
			this.startTimeCaptionLabel.TabIndex = 9;
			this.startTimeCaptionLabel.Text = "startTime";
			// 
			// startTimeLabel
			// 
			this.startTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.startTimeLabel.AutoSize = true;
			this.startTimeLabel.Location = new System.Drawing.Point(706, 12);
			this.startTimeLabel.Name = "startTimeLabel";
			this.startTimeLabel.Size = new System.Drawing.Size(22, 13);
			this.startTimeLabel.TabIndex = 9;
			this.startTimeLabel.Text = "----";
			// 
			// dateCaptionLabel
			// 
			this.dateCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dateCaptionLabel.AutoSize = true;
			this.dateCaptionLabel.Location = new System.Drawing.Point(598, 30);
			this.dateCaptionLabel.Name = "dateCaptionLabel";
			this.dateCaptionLabel.Size = new System.Drawing.Size(62, 13);
			this.dateCaptionLabel.TabIndex = 9;
			this.dateCaptionLabel.Text = "date";
			// 
			// iodineDateLabel
			// 
			this.iodineDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.iodineDateLabel.AutoSize = true;
			this.iodineDateLabel.Location = new System.Drawing.Point(706, 30);
			this.iodineDateLabel.Name = "iodineDateLabel";
			this.iodineDateLabel.Size = new System.Drawing.Size(22, 13);
			this.iodineDateLabel.TabIndex = 9;
			this.iodineDateLabel.Text = "----";
			// 
			// longGainCaptionLabel
			// 
			this.longGainCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.longGainCaptionLabel.AutoSize = true;
			this.longGainCaptionLabel.Location = new System.Drawing.Point(598, 48);
			this.longGainCaptionLabel.Name = "longGainCaptionLabel";
			this.longGainCaptionLabel.Size = new System.Drawing.Size(69, 13);
			this.longGainCaptionLabel.TabIndex = 9;
			this.longGainCaptionLabel.Text = "IRLines";
			// 
			// longGainLabel
			// 
			this.longGainLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.longGainLabel.AutoSize = true;
			this.longGainLabel.Location = new System.Drawing.Point(706, 48);
			this.longGainLabel.Name = "longGainLabel";
			this.longGainLabel.Size = new System.Drawing.Size(22, 13);
			this.longGainLabel.TabIndex = 9;
			this.longGainLabel.Text = "----";
			// 
			// scanDateCaptionLabel
			// 
			this.scanDateCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.scanDateCaptionLabel.AutoSize = true;
			this.scanDateCaptionLabel.Location = new System.Drawing.Point(598, 66);
			this.scanDateCaptionLabel.Name = "scanDateCaptionLabel";
			this.scanDateCaptionLabel.Size = new System.Drawing.Size(30, 13);
			this.scanDateCaptionLabel.TabIndex = 9;
			this.scanDateCaptionLabel.Text = "TIFF:";
			// 
			// scanDateLabel
			// 
			this.scanDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.scanDateLabel.AutoSize = true;
			this.scanDateLabel.Location = new System.Drawing.Point(706, 66);
			this.scanDateLabel.Name = "scanDateLabel";
			this.scanDateLabel.Size = new System.Drawing.Size(22, 13);
			this.scanDateLabel.TabIndex = 9;
			this.scanDateLabel.Text = "----";
			// 
			// scanTimeCaptionLabel
			// 
			this.scanTimeCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.scanTimeCaptionLabel.AutoSize = true;
			this.scanTimeCaptionLabel.Location = new System.Drawing.Point(598, 82);
			this.scanTimeCaptionLabel.Name = "scanTimeCaptionLabel";
			this.scanTimeCaptionLabel.Size = new System.Drawing.Size(30, 13);
			this.scanTimeCaptionLabel.TabIndex = 9;
			this.scanTimeCaptionLabel.Text = "dataLines";
			// 
			// scanTimeLabel
			// 
			this.scanTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.scanTimeLabel.AutoSize = true;
			this.scanTimeLabel.Location = new System.Drawing.Point(706, 82);
			this.scanTimeLabel.Name = "scanTimeLabel";
			this.scanTimeLabel.Size = new System.Drawing.Size(22, 13);
			this.scanTimeLabel.TabIndex = 9;
			this.scanTimeLabel.Text = "----";
			// 
			// goldPlottedCheckBox
			// 
			this.goldPlottedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.goldPlottedCheckBox.AutoSize = true;
			this.goldPlottedCheckBox.Location = new System.Drawing.Point(93, 466);
			this.goldPlottedCheckBox.Name = "goldPlottedCheckBox";
			this.goldPlottedCheckBox.Size = new System.Drawing.Size(149, 17);
			this.goldPlottedCheckBox.TabIndex = 10;
			this.goldPlottedCheckBox.Text = "GoldDataPlotted";
			this.goldPlottedCheckBox.UseVisualStyleBackColor = true;
			// 
			// firstReadbackLabel
			// 
			this.firstReadbackLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.firstReadbackLabel.AutoSize = true;
			this.firstReadbackLabel.Location = new System.Drawing.Point(706, 422);
			this.firstReadbackLabel.Name = "firstReadbackLabel";
			this.firstReadbackLabel.Size = new System.Drawing.Size(22, 13);
			this.firstReadbackLabel.TabIndex = 9;
			this.firstReadbackLabel.Text = "----";
			// 
			// firstReadbackCaptionLabel
			// 
			this.firstReadbackCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.firstReadbackCaptionLabel.AutoSize = true;
			this.firstReadbackCaptionLabel.Location = new System.Drawing.Point(598, 422);
			this.firstReadbackCaptionLabel.Name = "firstReadbackCaptionLabel";
			this.firstReadbackCaptionLabel.Size = new System.Drawing.Size(80, 13);
			this.firstReadbackCaptionLabel.TabIndex = 9;
			this.firstReadbackCaptionLabel.Text = "monitorPd:";
			// 
			// secondReadbackLabel
			// 
			this.secondReadbackLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.secondReadbackLabel.AutoSize = true;
			this.secondReadbackLabel.Location = new System.Drawing.Point(706, 440);
			this.secondReadbackLabel.Name = "secondReadbackLabel";
			this.secondReadbackLabel.Size = new System.Drawing.Size(22, 13);
			this.secondReadbackLabel.TabIndex = 9;
			this.secondReadbackLabel.Text = "----";
			// 
			// secondReadbackCaptionLabel
			// 
			this.secondReadbackCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.secondReadbackCaptionLabel.AutoSize = true;
			this.secondReadbackCaptionLabel.Location = new System.Drawing.Point(598, 440);
			this.secondReadbackCaptionLabel.Name = "secondReadbackCaptionLabel";
			this.secondReadbackCaptionLabel.Size = new System.Drawing.Size(92, 13);
			this.secondReadbackCaptionLabel.TabIndex = 9;
			this.secondReadbackCaptionLabel.Text = "iodineAtTimeStr";
			// 
			// gainCaptionLabel
			// 
			this.gainCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gainCaptionLabel.AutoSize = true;
			this.gainCaptionLabel.Location = new System.Drawing.Point(598, 110);
			this.gainCaptionLabel.Name = "gainCaptionLabel";
			this.gainCaptionLabel.Size = new System.Drawing.Size(55, 13);
			this.gainCaptionLabel.TabIndex = 9;
			this.gainCaptionLabel.Text = "LinesLayout";
			// 
			// gainValueLabel
			// 
			this.gainValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gainValueLabel.AutoSize = true;
			this.gainValueLabel.Location = new System.Drawing.Point(706, 110);
			this.gainValueLabel.Name = "gainValueLabel";
			this.gainValueLabel.Size = new System.Drawing.Size(22, 13);
			this.gainValueLabel.TabIndex = 9;
			this.gainValueLabel.Text = "----";
			// 
			// thresholdValueLabel
			// 
			this.thresholdValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.thresholdValueLabel.AutoSize = true;
			this.thresholdValueLabel.Location = new System.Drawing.Point(706, 166);
			this.thresholdValueLabel.Name = "thresholdValueLabel";
			this.thresholdValueLabel.Size = new System.Drawing.Size(22, 13);
			this.thresholdValueLabel.TabIndex = 9;
			this.thresholdValueLabel.Text = "----";
			this.thresholdValueLabel.Visible = false;
			// 
			// thresholdCaptionLabel
			// 
			this.thresholdCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.thresholdCaptionLabel.AutoSize = true;
			this.thresholdCaptionLabel.Location = new System.Drawing.Point(598, 166);
			this.thresholdCaptionLabel.Name = "thresholdCaptionLabel";
			this.thresholdCaptionLabel.Size = new System.Drawing.Size(59, 13);
			this.thresholdCaptionLabel.TabIndex = 9;
			this.thresholdCaptionLabel.Text = "MinMaxRefract";
			this.thresholdCaptionLabel.Visible = false;
			// 
			// maxLongDimGasCmLabel
			// 
			this.maxLongDimGasCmLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.maxLongDimGasCmLabel.AutoSize = true;
			this.maxLongDimGasCmLabel.Location = new System.Drawing.Point(706, 277);
			this.maxLongDimGasCmLabel.Name = "maxLongDimGasCmLabel";
			this.maxLongDimGasCmLabel.Size = new System.Drawing.Size(22, 13);
			this.maxLongDimGasCmLabel.TabIndex = 9;
			this.maxLongDimGasCmLabel.Text = "----";
			// 
			// watchdogTimer
			// 
			this.watchdogTimer.Interval = 1000;
			this.watchdogTimer.Tick += new System.EventHandler(this.watchdogTimer_Tick);
			// 
			// lowestLongDimGasCmLabel
			// 
			this.lowestLongDimGasCmLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lowestLongDimGasCmLabel.AutoSize = true;
			this.lowestLongDimGasCmLabel.Location = new System.Drawing.Point(706, 295);
			this.lowestLongDimGasCmLabel.Name = "lowestLongDimGasCmLabel";
			this.lowestLongDimGasCmLabel.Size = new System.Drawing.Size(22, 13);
			this.lowestLongDimGasCmLabel.TabIndex = 9;
			this.lowestLongDimGasCmLabel.Text = "----";
			// 
			// maxLongCaptionLabel
			// 
			this.maxLongCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.maxLongCaptionLabel.AutoSize = true;
			this.maxLongCaptionLabel.Location = new System.Drawing.Point(598, 277);
			this.maxLongCaptionLabel.Name = "maxLongCaptionLabel";
			this.maxLongCaptionLabel.Size = new System.Drawing.Size(88, 13);
			this.maxLongCaptionLabel.TabIndex = 9;
			this.maxLongCaptionLabel.Text = "Volts -- Long DimGasCM:";
			// 
			// lowestLongCaptionLabel
			// 
			this.lowestLongCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lowestLongCaptionLabel.AutoSize = true;
			this.lowestLongCaptionLabel.Location = new System.Drawing.Point(598, 295);
			this.lowestLongCaptionLabel.Name = "lowestLongCaptionLabel";
			this.lowestLongCaptionLabel.Size = new System.Drawing.Size(85, 13);
			this.lowestLongCaptionLabel.TabIndex = 9;
			this.lowestLongCaptionLabel.Text = "pdLines";
			// 
			// offsetLongDimGasCmLabel
			// 
			this.offsetLongDimGasCmLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.offsetLongDimGasCmLabel.AutoSize = true;
			this.offsetLongDimGasCmLabel.Location = new System.Drawing.Point(706, 313);
			this.offsetLongDimGasCmLabel.Name = "offsetLongDimGasCmLabel";
			this.offsetLongDimGasCmLabel.Size = new System.Drawing.Size(22, 13);
			this.offsetLongDimGasCmLabel.TabIndex = 9;
			this.offsetLongDimGasCmLabel.Text = "----";
			// 
			// offsetLongCaptionLabel
			// 
			this.offsetLongCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.offsetLongCaptionLabel.AutoSize = true;
			this.offsetLongCaptionLabel.Location = new System.Drawing.Point(598, 313);
			this.offsetLongCaptionLabel.Name = "offsetLongCaptionLabel";
			this.offsetLongCaptionLabel.Size = new System.Drawing.Size(79, 13);
			this.offsetLongCaptionLabel.TabIndex = 9;
			this.offsetLongCaptionLabel.Text = "iodineDaata";
			// 
			// ModelockWindowForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(812, 498);
			this.Controls.Add(this.goldPlottedCheckBox);
			this.Controls.Add(this.secondReadbackCaptionLabel);
			this.Controls.Add(this.firstReadbackCaptionLabel);
			this.Controls.Add(this.longSpanPercentCaptionLabel);
			this.Controls.Add(this.longSpanCaptionLabel);
			this.Controls.Add(this.pdSpanPercentCaptionLabel);
			this.Controls.Add(this.pdSpanCaptionLabel);
			this.Controls.Add(this.offsetLongCaptionLabel);
			this.Controls.Add(this.lowestLongCaptionLabel);
			this.Controls.Add(this.minLongCaptionLabel);
			this.Controls.Add(this.maxLongCaptionLabel);
			this.Controls.Add(this.endLongCaptionLabel);
			this.Controls.Add(this.secondReadbackLabel);
			this.Controls.Add(this.minPdCaptionLabel);
			this.Controls.Add(this.firstReadbackLabel);
			this.Controls.Add(this.endPdCaptionLabel);
			this.Controls.Add(this.longSpanPercentLabel);
			this.Controls.Add(this.thresholdCaptionLabel);
			this.Controls.Add(this.minWndCaptionLabel);
			this.Controls.Add(this.longSpanLabel);
			this.Controls.Add(this.offsetLongDimGasCmLabel);
			this.Controls.Add(this.pdSpanPercentLabel);
			this.Controls.Add(this.lowestLongDimGasCmLabel);
			this.Controls.Add(this.pdSpanLabel);
			this.Controls.Add(this.maxLongDimGasCmLabel);
			this.Controls.Add(this.minLongDimGasCmLabel);
			this.Controls.Add(this.endLongDimGasCmLabel);
			this.Controls.Add(this.minPdLevelLabel);
			this.Controls.Add(this.thresholdValueLabel);
			this.Controls.Add(this.endPdLevelLabel);
			this.Controls.Add(this.minWndLevelLabel);
			this.Controls.Add(this.scanTimeLabel);
			this.Controls.Add(this.scanDateLabel);
			this.Controls.Add(this.longGainLabel);
			this.Controls.Add(this.iodineDateLabel);
			this.Controls.Add(this.startTimeLabel);
			this.Controls.Add(this.scanTimeCaptionLabel);
			this.Controls.Add(this.gainValueLabel);
			this.Controls.Add(this.maxWndLevelLabel);
			this.Controls.Add(this.scanDateCaptionLabel);
			this.Controls.Add(this.longGainCaptionLabel);
			this.Controls.Add(this.dateCaptionLabel);
			this.Controls.Add(this.startTimeCaptionLabel);
			this.Controls.Add(this.gainCaptionLabel);
			this.Controls.Add(this.maxWndCaptionLabel);
			this.Controls.Add(this.longPlotGraphControl);
			this.Controls.Add(this.longTimeGraphControl);
			this.Controls.Add(this.wndTimeGraphControl);
			this.Controls.Add(this.diodePlotGraphControl);
			this.Controls.Add(this.wndValueLabel);
			this.Controls.Add(this.triggerSourceButton);
			this.Controls.Add(this.okButton);
			this.MinimumSize = new System.Drawing.Size(500, 536);
			this.Name = "ModelockWindowForm";
			this.Text = "CO2 Ring Laser";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModelockWindowForm_FormClosing);
			this.Load += new System.EventHandler(this.ModelockWindowForm_Load);
			this.Shown += new System.EventHandler(this.ModelockWindowForm_Shown);
			this.Resize += new System.EventHandler(this.ModelockWindowForm_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The base class and this class both keep the same BaseGuiForm. Every instrument call goes
		/// through its dataLogger.
		/// </summary>
		public ModelockWindowForm( BaseGuiForm baseGuiForm ) : base( baseGuiForm )
		{
			this.baseGuiForm = baseGuiForm;
			this.InitializeComponent();
			// Keeps Resize inactive until Shown has recorded the laid-out sizes.
			previousFormHeight = -1;
		}

		/// <summary>
		/// Order matters here. The lists and the graph bindings are built before the subscription
		/// at the end, so no batch can arrive while a list is still null.
		/// </summary>
		private void ModelockWindowForm_Load(object sender, EventArgs e)
		{
			// Every caption built from photodiodeName uses the value it holds at load time.
			Text = photodiodeName + " Scan Plots";

			gainCaptionLabel.Text = photodiodeName + " Button & Labels";
			maxWndCaptionLabel.Text = photodiodeName + " Level";
			minWndCaptionLabel.Text = photodiodeName + " Trig Date & UTC";

			// The button text follows the instrument: a nonzero count means a scan is already
			// running.
			baseGuiForm.dataLogger.iSerial.GetParam("SCAN " + photodiodeName + " START", out triggerCount);

			if (triggerCount == 0)
			{
				triggerSourceButton.Text = "Start";
			}
			else
			{
				triggerSourceButton.Text = "Stop";
			}

			// The return values of these three reads are not checked, so each label shows whatever
			// value the out parameter holds.
			string startTime;
			baseGuiForm.dataLogger.iSerial.GetParam("SCAN STARTTIME", out startTime);
			startTimeLabel.Text = startTime;

			string date;
			baseGuiForm.dataLogger.iSerial.GetParam("SCAN DATESTR", out date);
			iodineDateLabel.Text = date;

			int dataSize;
			baseGuiForm.dataLogger.iSerial.GetParam("SCAN YDATASIZE", out dataSize);
			longGainLabel.Text = dataSize.ToString();

			// Clears the placeholder text left by the designer until a scan fills these in.
			scanDateLabel.Text = "";
			scanTimeLabel.Text = "";
			firstReadbackLabel.Text = "";
			secondReadbackLabel.Text = "";

			float threshold;
			// The threshold labels stay hidden unless the value is read.
			if (baseGuiForm.dataLogger.iSerial.GetParam("SCAN REFRACTIVITY", out threshold))
			{
				thresholdValueLabel.Text = threshold.ToString("0.0000");
				thresholdValueLabel.Visible = true;
				thresholdCaptionLabel.Visible = true;
			}

			// These lists are created here rather than in the constructor, so the receiver and
			// MinAndMax depend on Load having run.
			wndLevel = new List<float>();
			photoDiodeLevel = new List<float>();
			longDimGasDisc = new List<float>();
			timeOfDay = new List<DateTime>();
			currentWndLevel = new List<float>();
			currentDiodeLevel = new List<float>();
			currentLongDim = new List<float>();
			// The current point and the markers are lists of fixed length, 1 and 2. Code later
			// writes to them by index and does not add items, so these placeholders must exist
			// before any data arrives.
			currentWndLevel.Add(0f);
			currentDiodeLevel.Add(0f);
			currentLongDim.Add(0f);

			longMinLineX = new List<float>();
			longMinLineY = new List<float>();
			longEndLineX = new List<float>();
			longEndLineY = new List<float>();
			longMinLineX.Add(0f);
			longMinLineX.Add(0f);
			longMinLineY.Add(0f);
			longMinLineY.Add(0f);
			longEndLineX.Add(0f);
			longEndLineX.Add(0f);
			longEndLineY.Add(0f);
			longEndLineY.Add(0f);

			diodeMinLineX = new List<float>();
			diodeMinLineY = new List<float>();
			diodeEndLineX = new List<float>();
			diodeEndLineY = new List<float>();
			diodeMinLineX.Add(0f);
			diodeMinLineX.Add(0f);
			diodeMinLineY.Add(0f);
			diodeMinLineY.Add(0f);
			diodeEndLineX.Add(0f);
			diodeEndLineX.Add(0f);
			diodeEndLineY.Add(0f);
			diodeEndLineY.Add(0f);

			// Both scatter graphs share wndLevel as their y list, so a single Add to it moves the
			// y values of both plots.
			diodePlotGraphControl.xLabel = "Diode (V)";
			diodePlotGraphControl.yLabel = photodiodeName + " (V)";
			diodePlotGraphControl.title = "";
			// The graphs are given these same list objects, so later Add and Clear calls on the
			// lists change what is drawn.
			diodePlotGraphControl.SetPoints(photoDiodeLevel, wndLevel, DraveLia.GraphControl.LineStyle.Points, System.Drawing.Color.Red, photodiodeName + " vs Diode");
			diodePlotGraphControl.AddPoints(currentDiodeLevel, currentWndLevel, DraveLia.GraphControl.LineStyle.Points, System.Drawing.Color.Blue, 3f, "Current");
			diodePlotGraphControl.AddPoints(diodeMinLineX, diodeMinLineY, DraveLia.GraphControl.LineStyle.Line, System.Drawing.Color.Blue, 2f, "Marker");
			diodePlotGraphControl.AddPoints(diodeEndLineX, diodeEndLineY, DraveLia.GraphControl.LineStyle.Line, System.Drawing.Color.Blue, 2f, "Marker");

			longPlotGraphControl.xLabel = "Long Dim Gas (cm)";
			longPlotGraphControl.yLabel = photodiodeName + " (V)";
			longPlotGraphControl.title = "";
			longPlotGraphControl.SetPoints(longDimGasDisc, wndLevel, DraveLia.GraphControl.LineStyle.Points, System.Drawing.Color.Red, photodiodeName + " vs Long");
			longPlotGraphControl.AddPoints(currentLongDim, currentWndLevel, DraveLia.GraphControl.LineStyle.Points, System.Drawing.Color.Blue, 3f, "Current");
			longPlotGraphControl.AddPoints(longMinLineX, longMinLineY, DraveLia.GraphControl.LineStyle.Line, System.Drawing.Color.Blue, 2f, "Marker");
			longPlotGraphControl.AddPoints(longEndLineX, longEndLineY, DraveLia.GraphControl.LineStyle.Line, System.Drawing.Color.Blue, 2f, "Marker");

			wndTimeGraphControl.yLabel = photodiodeName + " (V)";
			wndTimeGraphControl.title = "";
			wndTimeGraphControl.SetPoints(timeOfDay, wndLevel, DraveLia.TimeGraphControl.LineStyle.Points, System.Drawing.Color.Red, photodiodeName + " vs Time");

			longTimeGraphControl.yLabel = "Long Dim Gas (cm)";
			longTimeGraphControl.title = "";
			longTimeGraphControl.SetPoints(timeOfDay, longDimGasDisc, DraveLia.TimeGraphControl.LineStyle.Points, System.Drawing.Color.Red, "Long vs Time");

			// Both scatter graphs use one handler, and both time graphs use another. All of them
			// write to wndValueLabel.
			diodePlotGraphControl.mouseMoveEvent += new DraveLia.GraphControl.MouseMoveDelegate(GraphControl_mouseMoveEventHandler);
			longPlotGraphControl.mouseMoveEvent += new DraveLia.GraphControl.MouseMoveDelegate(GraphControl_mouseMoveEventHandler);
			wndTimeGraphControl.mouseMoveEvent += new DraveLia.TimeGraphControl.MouseMoveDelegate(TimeGraphControl_mouseMoveEventHandler);
			longTimeGraphControl.mouseMoveEvent += new DraveLia.TimeGraphControl.MouseMoveDelegate(TimeGraphControl_mouseMoveEventHandler);
			wndValueLabel.Text = "";

			// The delegate is kept so the same instance can be removed when the form closes.
			newDataDelegateDeclaration = new BaseGui.DataLogger.NewDataDelegate(ModelockedDataReceiver);
			baseGuiForm.dataLogger.newDataEvent += newDataDelegateDeclaration;

			// Starting the timer last means a warning can only be shown once the window exists.
			watchdogTimer.Enabled = true;
		}

		/// <summary>
		/// The graphs are all one size, so longPlotGraphControl stands for all four. Its Left marks
		/// the right column, and the Top of wndTimeGraphControl marks the bottom row.
		/// </summary>
		private void ModelockWindowForm_Shown(object sender, EventArgs e)
		{
			previousFormHeight = Height;
			previousFormWidth = Width;
			previousGraphAreaHeight = longPlotGraphControl.Height;
			previousGraphAreaWidth = longPlotGraphControl.Width;
			previousGraphAreaLeft = longPlotGraphControl.Left;
			previousGraphAreaTop = wndTimeGraphControl.Top;
		}

		/// <summary>
		/// Runs on the GUI thread. Any batch that has already passed the null check in the receiver
		/// can still run after this.
		/// </summary>
		private void ModelockWindowForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Leaving the event stops data handling for a closed form. The null then also stops
			// any call already waiting to invoke.
			if ( newDataDelegateDeclaration != null ) baseGuiForm.dataLogger.newDataEvent -= newDataDelegateDeclaration;
			newDataDelegateDeclaration = null;
			watchdogTimer.Enabled = false;
		}

		/// <summary>
		/// Each graph gains half of the size change, so integer division drops an odd pixel. For
		/// example, a growth of 101 px gives 50, and a shrink of 61 px gives -30. MinimumSize
		/// bounds how far the graphs can shrink.
		/// </summary>
		private void ModelockWindowForm_Resize(object sender, EventArgs e)
		{
			// Size changes before Shown are ignored, because the base sizes are not captured until
			// then.
			if (previousFormHeight == -1) return;

			int deltaHeight = Height - previousFormHeight;
			int deltaWidth = Width - previousFormWidth;
			// Each of the two rows and two columns of graphs takes half of the change. For
			// example, 100 px more width makes each graph 50 px wider.
			int graphHeight = previousGraphAreaHeight + deltaHeight / 2;
			int graphWidth = previousGraphAreaWidth + deltaWidth / 2;

			diodePlotGraphControl.Height = graphHeight;
			longPlotGraphControl.Height = graphHeight;
			wndTimeGraphControl.Height = graphHeight;
			longTimeGraphControl.Height = graphHeight;

			diodePlotGraphControl.Width = graphWidth;
			longPlotGraphControl.Width = graphWidth;
			wndTimeGraphControl.Width = graphWidth;
			longTimeGraphControl.Width = graphWidth;

			// The bottom row moves down by the same half delta that the top row grows by, so the
			// rows stay stacked without a gap opening.
			wndTimeGraphControl.Top = previousGraphAreaTop + deltaHeight / 2;
			longTimeGraphControl.Top = wndTimeGraphControl.Top;

			// The right column shifts by half the width change, matching the growth of the left
			// column.
			longPlotGraphControl.Left = previousGraphAreaLeft + deltaWidth / 2;
			longTimeGraphControl.Left = longPlotGraphControl.Left;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs every second. It shows at most one warning for each time the flag is set.
		/// </summary>
		private void watchdogTimer_Tick(object sender, EventArgs e)
		{
			if (environmentWarningPending)
			{
				environmentWarningPending = false;
				MessageBox.Show(this, "Modelock environment not running", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Handles each batch of logged data. It may be called from a worker thread, so the work is
		/// passed to the GUI thread before any control is touched.
		/// </summary>
		private void ModelockedDataReceiver(LogDataList dataList)
		{
			// This method is not invoked on the GUI thread

			if (IsDisposed)
				return;

			// Invoke blocks the worker until the GUI thread has run the call again. On that second
			// pass InvokeRequired is false, and the else branch does the work.
			if (InvokeRequired)
			{
				// A null delegate means the form is closing and has left the event, so the batch
				// is dropped rather than invoking onto a form that is closing.
				if (newDataDelegateDeclaration == null)
					return;

				BaseGui.DataLogger.NewDataDelegate dg = new BaseGui.DataLogger.NewDataDelegate(ModelockedDataReceiver);
				Invoke(dg, new object[] { dataList });
			}
			else
			{
				// A missing list, or a timestamp in year 2000 or earlier, is treated as having no
				// real data and is ignored.
				if (dataList != null && (dataList.timeStamp.Year > 2000))
				{
					// Values missing from the batch keep these defaults: 0 for readings and -1 for
					// counts and status. So a batch without NUMHAM, NUMENC, HAMDATASIZE or YPTS
					// can never be plotted.
					float amp = 0F;
					float diode = 0F;
					float longdim = 0F;
					int scanStatus = -1;
					int hamTotalCount = -1;
					int encTotalCount = -1;
					int hamDataSize = -1;

					string sampleType = "";

					foreach (LogData item in dataList)
					{
						// Items older than the batch timestamp are skipped, so only values from
						// this batch take part.
						if (item.timeStamp < dataList.timeStamp) continue;

						#region report sample type
						// SAMPLETYPE is first read from the text here. If the same item is also
						// marked valid, the switch below overwrites it with the numeric data
						// converted to a string.
						if (item.param == "SAMPLETYPE")
						{
							sampleType = item.text;
						}

						// These labels update from any batch, even one that is neither plotted nor
						// clearing.
						if (item.param == "STARTTIME")
						{
							startTimeLabel.Text = item.text;
						}

						if (item.param == "DATESTR")
						{
							iodineDateLabel.Text = item.text;
						}
						#endregion

						if (item.dataValid)
						{
							switch (item.param)
							{

							case "YDATASIZE":
								longGainLabel.Text = item.data.ToString("0");
								break;

							case "SAMPLETYPE":
								sampleType = item.data.ToString();
								break;

							case "YPTS":
								// The cast truncates toward zero, so the status test below needs
								// the data to hold a whole 21, 24 or 25.
								scanStatus = (int)item.data;
								break;

							case "NUMHAM":
								hamTotalCount = (int)item.data;
								break;

							case "NUMENC":
								encTotalCount = (int)item.data;
								break;

							// Only the level item that matches photodiodeName sets amp. The other
							// level item in the same batch is ignored.
							case "PWR_LEVEL":
								if (photodiodeName == "PWR_LEVEL")
								{
									amp = item.data;
								}
								break;

							case "REFRACTIVITY":
								if (photodiodeName == "PWR_LEVEL")
								{
									windowThreshold = item.data;
									// This shows five decimals, while Load shows four for the same
									// setting.
									thresholdValueLabel.Text = windowThreshold.ToString("0.00000");
									thresholdValueLabel.Visible = true;
									thresholdCaptionLabel.Visible = true;
								}
								break;

							case "WND_LEVEL":
								if (photodiodeName == "WND_LEVEL")
								{
									amp = item.data;
								}
								break;

							// The diode reading is taken whatever photodiodeName is.
							case "FISREF_LEVEL":
								diode = item.data;
								break;

							case "LONGDIMGAS_CM":
								// The long reading is scaled by 1000 before it is plotted and
								// shown.
								longdim = 1000f * item.data;
								break;

							// UpdateScanState runs in the middle of the loop. A close-out here
							// turns collectPlotData off before this batch's point is tested below,
							// so that point is not appended.
							case "MONITORPD_LEVEL":
								if (photodiodeName == "PWR_LEVEL")
								{
									UpdateScanState((int)item.data);
								}
								break;

							case "WND_LOCK":
								if (photodiodeName == "WND_LEVEL")
								{
									UpdateScanState((int)item.data);
								}
								break;

							case "HAMDATASIZE":
								hamDataSize = (int)item.data;
								break;
							} // end of switch
						} // end of item.dataValid
					} // end of for each loop

					// A point is used only when all of these counts are 1, the status is 21 and
					// the sample type is GAS. Any counts that are missing stay at -1 and fail this
					// test.
					if (hamTotalCount == 1 && encTotalCount == 1 && hamDataSize == 1 && scanStatus == 21 && sampleType == "GAS")
					{
						// The current marker always follows the latest point, even when plot data
						// is not being collected.
						currentWndLevel[0] = amp;
						currentDiodeLevel[0] = diode;
						currentLongDim[0] = longdim;

						if (collectPlotData)
						{
							wndLevel.Add(amp);
							photoDiodeLevel.Add(diode);
							longDimGasDisc.Add(longdim);
							// The stored time and the time series both use local time.
							DateTime sampleTime = dataList.timeStamp.ToLocalTime();
							timeOfDay.Add(sampleTime);

							// The new time point is also added straight into the first series of
							// each time graph.
							wndTimeGraphControl.seriesList[0].Add(sampleTime, amp);
							longTimeGraphControl.seriesList[0].Add(sampleTime, longdim);

							// The first sample of a scan sets both the minimum and the maximum.
							// After that they move outward.
							if (wndLevel.Count == 1)
								wndMaxLevel = wndMinLevel = amp;
							else
							{
								// else-if is enough here, because after the first sample min is at
								// most max, and no value can be above max and below min at once.
								if (amp > wndMaxLevel)
									wndMaxLevel = amp;
								else if (amp < wndMinLevel)
									wndMinLevel = amp;
							}
							if (photoDiodeLevel.Count == 1)
								diodeMaxLevel = diodeMinLevel = diode;
							else
							{
								if (diode > diodeMaxLevel)
									diodeMaxLevel = diode;
								else if (diode < diodeMinLevel)
									diodeMinLevel = diode;
							}
							if (longDimGasDisc.Count == 1)
								monMaxLevel = monMinLevel = longdim;
							else
							{
								if (longdim > monMaxLevel)
									monMaxLevel = longdim;
								else if (longdim < monMinLevel)
									monMinLevel = longdim;
							}
							maxWndLevelLabel.Text = wndMaxLevel.ToString("0.00000");
							minWndLevelLabel.Text = wndMinLevel.ToString("0.00000");

							// Called after the extremes are updated, so the 95% cut-off in
							// MinAndMax uses the newest peak.
							MinAndMax();
						}

						// Rescaling and repainting run even when collection is off, so the current
						// dot still moves on the graphs.
						diodePlotGraphControl.SetArea();
						longPlotGraphControl.SetArea();
						wndTimeGraphControl.SetArea();
						longTimeGraphControl.SetArea();

						diodePlotGraphControl.Invalidate();
						longPlotGraphControl.Invalidate();
						wndTimeGraphControl.Invalidate();
						longTimeGraphControl.Invalidate();
						return;
					}

					// A batch that is not a plotted point only clears the data when its status is
					// 24 or 25. It also sets dataLaserChange, which changes how MinAndMax finds
					// the end point.
					if (scanStatus != 24 && scanStatus != 25)
						return;

					// Only the sample lists and time series are cleared. The labels, the markers
					// and the current point keep their last values until the next sample
					// recomputes them.
					dataLaserChange = true;
					wndLevel.Clear();
					photoDiodeLevel.Clear();
					longDimGasDisc.Clear();
					timeOfDay.Clear();

					wndTimeGraphControl.seriesList[0].data.Clear();
					longTimeGraphControl.seriesList[0].data.Clear();
				}
			}
		}

		/// <summary>
		/// Takes the scan state reported by the instrument. Any nonzero state means the scan is
		/// running.
		/// </summary>
		private void UpdateScanState(int state)
		{
			// Stored even when it is zero and the close-out below is skipped, so the button's next
			// click follows the instrument's state.
			triggerCount = state;

			if (triggerCount != 0)
			{
				triggerSourceButton.Text = "Stop";
				return;
			}

			// If the button already shows Start, the scan was stopped by this form or has already
			// been closed out, so the close-out below does not run twice.
			if (triggerSourceButton.Text == "Start")
				return;

			// A zero state in the first 5 seconds after Start is ignored, so an early report does
			// not end the new scan.
			if ((DateTime.Now - scanStartTime).TotalSeconds <= 5d)
				return;

			// The button text is set first, so any later zero report returns early at the Start
			// check above.
			triggerSourceButton.Text = "Start";
			collectPlotData = false;

			string triggerSource = "";
			// The return value is not checked. If the read fails, triggerSource stays empty and
			// takes the warning path.
			baseGuiForm.dataLogger.iSerial.GetParam("TRIGSRC", out triggerSource);

			if (triggerSource == "APOS")
			{
				float peakProcessed;
				// -1 from the instrument shows as blank and a failed read shows "?". The peak
				// value is multiplied by 1000 and shown with one decimal place.
				if (baseGuiForm.dataLogger.iSerial.GetParam("?" + photodiodeName + " PEAKPROCESS", out peakProcessed))
				{
					// For example, a PEAKPROCESS of 0.0123 is shown as 12.3.
					if (peakProcessed == -1f)
						firstReadbackLabel.Text = "";
					else
						firstReadbackLabel.Text = (peakProcessed * 1000f).ToString("0.0");
				}
				else
				{
					firstReadbackLabel.Text = "?";
				}

				float ampProcessed;
				if (baseGuiForm.dataLogger.iSerial.GetParam("?" + photodiodeName + " AMPPROCESS", out ampProcessed))
				{
					if (ampProcessed == -1f)
						secondReadbackLabel.Text = "";
					else
						secondReadbackLabel.Text = ampProcessed.ToString("0.000");
				}
				else
				{
					secondReadbackLabel.Text = "?";
				}
			}
			else
			{
				// The message box is not shown here. The watchdog timer shows it later on the GUI
				// thread, once.
				environmentWarningPending = true;
			}

			// The checkbox is locked while a scan runs and is unlocked again here.
			goldPlottedCheckBox.Enabled = true;
		}

		/// <summary>
		/// Finds two points in the collected samples: the minimum point (lowest long reading among
		/// strong samples) and the end point (where the strong, rising part of the scan stops). It
		/// then shows the diode and long spans between them and moves the marker lines to match. It
		/// needs at least one sample, because index 0 is read at the end. It is only called after a
		/// sample has been added.
		/// </summary>
		private void MinAndMax()
		{
			// Worked example with threshold 0: levels are 2.0, 1.95, 1.98, 1.5 and long readings
			// are 10, 12, 14, 13, so max is 2.0 and the cut-off is 1.9. The first loop breaks at
			// i=3 because 13 < 14, so the end is 2. The minimum loop picks index 1, the first
			// strong sample, and index 2 does not beat it. The long span is 14 - 12 = 2.
			float longMin;
			float longEnd;
			float diodeMin;
			float diodeEnd;
			// A sample counts as strong when its level above windowThreshold is at least 95% of
			// the peak level above the threshold. For example, with wndMaxLevel 2.0 and
			// windowThreshold 0 the cut-off is 1.9 V.
			float minimumDiodeLevel = .95f * (wndMaxLevel - windowThreshold);
			// Both indices start at sample 0, which is the fallback when no later sample
			// qualifies.
			int minIndex = 0;
			int lastIndexofArray = 0;

			// dataLaserChange is cleared when a scan starts and set when a 24 or 25 status clears
			// the data. It picks how the end point is searched for.
			if (!dataLaserChange)
			{
				// The end is the sample just before the long reading first falls or the level
				// first drops below the cut-off.
				for (int i = 1; i < wndLevel.Count; i++)
				{
					if (longDimGasDisc[i] < longDimGasDisc[i - 1] || wndLevel[i] - windowThreshold < minimumDiodeLevel)
					{
						lastIndexofArray = i - 1;
						break;
					}
				}

				// If the first loop found no break, or broke at i = 1, the end is still 0. In that
				// case it is chosen again from the last two samples.
				if (lastIndexofArray == 0 && wndLevel.Count > 1)
				{
					// If the long reading is still rising at the last sample, the end is the last
					// sample when it is strong and the first sample when it is not.
					if (longDimGasDisc[wndLevel.Count - 1] >= longDimGasDisc[wndLevel.Count - 2])
					{
						if (wndLevel[wndLevel.Count - 1] - windowThreshold >= minimumDiodeLevel)
						{
							lastIndexofArray = wndLevel.Count - 1;
						}
						else
						{
							lastIndexofArray = 0;
						}
					}
					else
					{
						// If the long reading has fallen, the end is the first strong sample at
						// which it fell.
						for (int i = 1; i < wndLevel.Count; i++)
						{
							if (longDimGasDisc[i] < longDimGasDisc[i - 1] && wndLevel[i] - windowThreshold >= minimumDiodeLevel)
							{
								lastIndexofArray = i;
								break;
							}
						}
					}
				}
			}
			else
			{
				// After a laser change the end is the strong sample with the greatest long
				// reading. This is measured against the best one found so far, starting from
				// sample 0.
				for (int i = 1; i < wndLevel.Count; i++)
				{
					// For example, with strong samples at long readings 10, 15 and 12, the end is
					// the index of 15. Weak samples can never become the end, even if their long
					// reading is higher.
					if (wndLevel[i] - windowThreshold >= minimumDiodeLevel && longDimGasDisc[i] > longDimGasDisc[lastIndexofArray])
					{
						lastIndexofArray = i;
					}
				}
			}

			// The minimum is the strong sample with the lowest long reading. minIndex == 0 means
			// nothing has been found yet, so sample 0 is never picked here and stays only as the
			// fallback.
			for (int i = 1; i < wndLevel.Count; i++)
			{
				if (wndLevel[i] - windowThreshold >= minimumDiodeLevel)
				{
					if (longDimGasDisc[i] < longDimGasDisc[minIndex] || minIndex == 0)
					{
						minIndex = i;
					}
				}
			}

			// The diode and long lists grow together with wndLevel, so both indices are valid in
			// all of them.
			longMin = longDimGasDisc[minIndex];
			// With one sample, both indices are 0, so every span is 0.
			longEnd = longDimGasDisc[lastIndexofArray];
			diodeMin = photoDiodeLevel[minIndex];
			diodeEnd = photoDiodeLevel[lastIndexofArray];

			// A span can be negative when the end comes before the minimum in value. It is shown
			// with its sign.
			float diodeSpan = diodeEnd - diodeMin;
			float longSpan = longEnd - longMin;

			pdSpanLabel.Text = diodeSpan.ToString("0.000");
			longSpanLabel.Text = longSpan.ToString("0.00");

			float diodePercent;
			// Spans are shown as a percentage of the latest sample. A value of zero or less shows
			// 0% instead of dividing. For example, a span of 0.2 with a current diode of 4.0 shows
			// 5.0%.
			if (currentDiodeLevel[0] > 0f)
				diodePercent = 100f * diodeSpan / currentDiodeLevel[0];
			else
				diodePercent = 0f;
			pdSpanPercentLabel.Text = diodePercent.ToString("0.0") + "%";

			float longPercent;
			// The long percentage is relative to the latest scaled long reading, not to the span's
			// own range.
			if (currentLongDim[0] > 0f)
				longPercent = 100f * longSpan / currentLongDim[0];
			else
				longPercent = 0f;
			longSpanPercentLabel.Text = longPercent.ToString("0.0") + "%";

			// The markers are vertical lines. Each has two points at the same x, stretching from
			// the lowest to the highest level.
			longMinLineX[0] = longMin;
			longMinLineX[1] = longMin;
			longEndLineX[0] = longEnd;
			longEndLineX[1] = longEnd;
			// The marker lines run from the lowest to the highest level of the scan, so they span
			// the whole plotted height of the data.
			longMinLineY[0] = wndMinLevel;
			longMinLineY[1] = wndMaxLevel;
			longEndLineY[0] = wndMinLevel;
			longEndLineY[1] = wndMaxLevel;
			diodeMinLineX[0] = diodeMin;
			diodeMinLineX[1] = diodeMin;
			diodeEndLineX[0] = diodeEnd;
			diodeEndLineX[1] = diodeEnd;
			diodeMinLineY[0] = wndMinLevel;
			diodeMinLineY[1] = wndMaxLevel;
			diodeEndLineY[0] = wndMinLevel;
			diodeEndLineY[1] = wndMaxLevel;

			endPdLevelLabel.Text = diodeEnd.ToString("0.000");
			minPdLevelLabel.Text = diodeMin.ToString("0.000");
			// These use the running extremes of every sample, not only the strong samples used for
			// the spans.
			maxLongDimGasCmLabel.Text = monMaxLevel.ToString("0.00");
			lowestLongDimGasCmLabel.Text = monMinLevel.ToString("0.00");
			// The offset label shows the lowest long reading less a fixed 2.
			offsetLongDimGasCmLabel.Text = (monMinLevel - 2f).ToString("0.00");
			endLongDimGasCmLabel.Text = longEnd.ToString("0.00");
			minLongDimGasCmLabel.Text = longMin.ToString("0.00");
		}

		#region GraphMouseMoveEventHandler
		/////////////

		private void TimeGraphControl_mouseMoveEventHandler(DraveLia.TimeGraphControl.Series series, DateTime x, float y, DraveLia.TimeGraphControl graphControl)
		{
			// NaN from the graph means no value at the pointer, which blanks the label.
			if (!float.IsNaN(y))
				wndValueLabel.Text = "Time: " + x.ToShortTimeString() + "    Value: " + y.ToString("0.000") + "   V";
			else
				wndValueLabel.Text = "";
		}
		#endregion

		private void GraphControl_mouseMoveEventHandler(float x, float y)
		{
			// This handler serves both scatter graphs, so the text reads the same whichever graph
			// is under the mouse.
			if (!float.IsNaN(y))
				wndValueLabel.Text = "Long: " + x.ToString("0.000") + ",  diode:" + y.ToString("0.000") + "  V";
			else
				wndValueLabel.Text = "";
		}

		/// <summary>
		/// If a scan is running this sends a stop. If not, it starts a scan, using mode 2 when the
		/// checkbox is checked and 1 when it is not.
		/// </summary>
		private void triggerSourceButton_Click(object sender, EventArgs e)
		{
			// The stop path sets the stopped state locally right after sending, without reading a
			// reply. Because the button then shows Start, UpdateScanState skips its close-out, so
			// no readback or warning follows a manual stop.
			if (triggerCount != 0)
			{
				baseGuiForm.dataLogger.iSerial.SendCommand(photodiodeName + " START 0");
				triggerSourceButton.Text = "Start";
				triggerCount = 0;
				collectPlotData = false;
				goldPlottedCheckBox.Enabled = true;
				return;
			}

			float gain = 0f;
			// The gain read happens before the start command, and its label is updated whether or
			// not the start succeeds.
			baseGuiForm.dataLogger.iSerial.GetParam("TIFGAIN " + photodiodeName + " TIG", out gain);
			gainValueLabel.Text = gain.ToString("0.000");

			string reply;
			// For example, with the checkbox checked and the WND_LEVEL default, the command is
			// "WND_LEVEL START 2".
			string command = photodiodeName + " START";
			if (goldPlottedCheckBox.Checked)
				command += " 2";
			else
				command += " 1";

			// Only an empty reply counts as success. The plot lists are cleared and collection
			// turns on only then, so a failed start keeps the earlier data.
			if (baseGuiForm.dataLogger.iSerial.Transaction(command, out reply) && reply == "")
			{
				// The start time begins the 5-second window that UpdateScanState uses to ignore
				// early stop reports.
				scanStartTime = DateTime.Now;
				// A fresh scan uses the first end-point search in MinAndMax until a 24 or 25
				// status clears the data.
				dataLaserChange = false;
				wndLevel.Clear();
				photoDiodeLevel.Clear();
				longDimGasDisc.Clear();
				timeOfDay.Clear();
				wndTimeGraphControl.seriesList[0].data.Clear();
				longTimeGraphControl.seriesList[0].data.Clear();
				collectPlotData = true;
				triggerSourceButton.Text = "Stop";
				// Set locally so a second click sends a stop even before the instrument reports
				// its state.
				triggerCount = 1;

				DateTime now = DateTime.Now;
				scanDateLabel.Text = now.ToShortDateString();
				scanTimeLabel.Text = now.ToShortTimeString();
				// Locked for the scan's length so the mode the scan started with cannot be changed
				// while it runs.
				goldPlottedCheckBox.Enabled = false;
				return;
			}

			// A non-empty reply is shown as an instrument error. An empty reply with a failed
			// transaction is shown as a dropped link.
			if (reply != "")
				MessageBox.Show(this, "Error: " + reply, "Laser " + photodiodeName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			else
				MessageBox.Show(this, "COMM drop!", "Laser " + photodiodeName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
}
