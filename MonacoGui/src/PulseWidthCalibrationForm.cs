/*
 * Shows a table of up to 20 calibration rows (intercept, slope and F) read from the instrument as
 * numbered parameters, plots them, and lets the user edit cells, import values from Excel or
 * tab-delimited text, export them, and download changed cells back to the instrument. Any cell
 * that differs from the instrument is painted with a red background, and invalidCount counts those
 * cells; import, editing and download all keep that count in step. Downloads run on a worker
 * thread that shares the downloading and keepVisible flags with the Close button, and the worker
 * hands control back to the UI thread when it finishes. Live data-logger events move the set-point
 * control and redraw the graph. In energy mode the parameter names change, the F column is removed
 * and the set-point control is hidden.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.IO;

using Excel = Microsoft.Office.Interop.Excel;

using BaseGui;
using DraveLia;

namespace MonacoGui
{
	public class PulseWidthCalibrationForm : GuiChildForm
	{
		/// <summary>
		/// True while the mouse is held on the set-point control, so live logger values do not
		/// overwrite the value the user is choosing.
		/// </summary>
		bool axLocked = false;
		/// <summary>
		/// Number of cells currently painted red, meaning they differ from the instrument. Closing
		/// asks for confirmation while it is above zero, and a successful download of a cell
		/// decrements it.
		/// </summary>
		int invalidCount = 0;
		/// <summary>
		/// Above zero while the set-point control is being changed by code rather than by the user,
		/// so its ValueChanged handler does not send a command back to the instrument.
		/// </summary>
		int invalidParameters = 0;
		/// <summary>
		/// Set after a cell edit so the next logger event redraws the graph.
		/// </summary>
		bool graphPending;
		public bool energyCalibration;
		/// <summary>
		/// Cleared to stop the download loop, either from the Cancel button or from an error
		/// prompt.
		/// </summary>
		bool keepVisible = true;
        bool cancelling = false, downloading = false;

		MonacoBaseGuiForm monacoForm;
		DataLogger dataLogger;
		DataLogger.NewDataDelegate dataLoggerDelegate;

        /// <summary>
        /// Parameter-name prefixes for the intercept (highA), slope (highB) and F columns. Reads
        /// prepend "r" and downloads use them as they stand, each followed by the row index.
        /// </summary>
        string highBString = "w_hvpsLoadedParamG", highAString = "w_hvpsLoadedParamH", fString = "w_hvpsParamF";

		private System.ComponentModel.IContainer components;
		private MyListView listView;
		private ColumnHeader indexColumnHeader;
		private ColumnHeader interceptColumnHeader;
		private ColumnHeader slopeColumnHeader;
		private ColumnHeader fColumnHeader;
		private SpinnerControl spinner;
		private Button closeButton;
		private Button refreshButton;
		private SplitContainer splitContainer;
		private GraphControl graphControl;
		private Button exportButton;
		private Button importButton;
		private Button downloadButton;
		private TextBox textBox;
		private Label lblES;
		private MyNumericUpDown numUpDnES;
		
		/// <summary>
		/// Energy mode must be chosen before the first table read, because it switches the
		/// parameter prefixes and removes column 3, and UpdateDataTable depends on both.
		/// </summary>
		public PulseWidthCalibrationForm(MonacoBaseGuiForm monacoGuiForm, bool energyCalibration = false) : base(monacoGuiForm)
		{
			InitializeComponent();
			
			monacoForm = monacoGuiForm;
			this.energyCalibration = energyCalibration;
			dataLogger = monacoGuiForm.dataLogger;

			//Setting labels on the graphs
            graphControl.title = "";
			if (!energyCalibration)
			{
				graphControl.xLabel = "HVPS high voltage output (4096 scale)";
				graphControl.yLabel = "Scan Length (ms)";
			}
			else
			{
                Text = "Energy Calibration";
                graphControl.xLabel = "Energy Channel (volts)";
                graphControl.yLabel = "ES tank pressure (Torr)";

                highBString = "w_hvpsLoadedParamN";
                highAString = "w_hvpsLoadedParamO";
                fString = "";

                listView.Columns[1].Text = "Energy Channel Intercept";
                listView.Columns[2].Text = "Energy Channel Slope";
                listView.Columns.RemoveAt(3);

                numUpDnES.Visible = false;
                lblES.Visible = false;
			}

			// The table is filled before subscribing to logger events, so the first event already
			// has rows to plot.
			UpdateDataTable();
			
			//Attach event
			dataLoggerDelegate = new BaseGui.DataLogger.NewDataDelegate(dataLogger_NewData);
			monacoGuiForm.dataLogger.newDataEvent += dataLoggerDelegate;

		}
	
		#region Data Set Up Code
		
		/// <summary>
		/// Reads rows 1 to 20 from the instrument and stops at the first row where any read fails.
		/// Because valid stays false after a failure, the error box is shown once and the loop then
		/// exits. Row i goes into item i-1, since items are only added in order.
		/// </summary>
		private void UpdateDataTable()
		{
			float[] d = new float[3] { 0, 0, 0 };
			int i = 1;
			bool valid = true;

			spinner.Visible = true;
			listView.Items.Clear();

			//Attempt to read from the instrument
			string paramAString = "r" + highAString;
			string paramBString = "r" + highBString;
			string paramCString = "r" + fString;
			// The set point is read only when its control is visible. If the read fails or the
			// value is outside the control's range, the control is hidden.
			if (numUpDnES.Visible)
			{
				float x;
				if (dataLogger.iSerial.GetParam("w_tankPressureSetPoint", out x) && (decimal)x >= numUpDnES.Minimum && (decimal)x <= numUpDnES.Maximum)
					numUpDnES.Value = (decimal)x;
				else
				{
					numUpDnES.Visible = false;
					lblES.Visible = false;
					// Grows the split container down into the space the hidden control and label
					// used.
					splitContainer.Height += numUpDnES.Bottom - splitContainer.Bottom;
				}
			}
			for (; i <= 20 && valid; i++)
			{
				valid &= dataLogger.iSerial.GetParam(paramAString + i.ToString(), out d[0]);
				valid &= dataLogger.iSerial.GetParam(paramBString + i.ToString(), out d[1]);
				// In energy mode the F read is skipped and counts as valid.
				valid &= energyCalibration || dataLogger.iSerial.GetParam(paramCString + i.ToString(), out d[2]);
				if (valid)
				{
					//Add entry to the list
					listView.Items.Add(i.ToString());
					listView.Items[i - 1].SubItems.Add(d[0].ToString());
					listView.Items[i - 1].SubItems.Add(d[1].ToString());
					if (!energyCalibration)
						listView.Items[i - 1].SubItems.Add(d[2].ToString());
				}
				else if (!energyCalibration)	//If read fails
					MessageBox.Show(this, "Error retreiving HVPS Calibration Parameters - No data", "Calibration Settings Not Downloaded", MessageBoxButtons.OK,
							MessageBoxIcon.Hand);
				else
					MessageBox.Show(this, "Error retreiving HVPS Calibration Parameters - No data", "Energy Calibration Settings Not Downloaded", MessageBoxButtons.OK,
							MessageBoxIcon.Hand);
			}

			graphData();
			spinner.Visible = false;
		}

		/// <summary>
		/// Runs on the logger's thread and re-enters itself on the UI thread through Invoke. Events
		/// with no data, or with a timestamp in or before the year 2000, are ignored.
		/// </summary>
		private void dataLogger_NewData(LogDataList e)
		{
			if (IsDisposed)
				return;

			if (InvokeRequired)
			{
				DataLogger.NewDataDelegate method = dataLoggerDelegate;
				if (method != null)
				{
					DataLogger.NewDataDelegate a = new DataLogger.NewDataDelegate(dataLogger_NewData);
					Invoke(a, new object[] { e });
				}

				return;
			}

            if (e == null || e.timeStamp.Year <= 2000)
				return;


			foreach (LogData ld in e)
			{
				//This is the "HVPS high voltage output" value
				if (ld.param == "w_hvpsHighVoltage" && !axLocked)
				{
					// Only real, non-assumed readings inside the control's range move the set
					// point.
					if (ld.dataValid && !ld.assumedValue)
					{
						if ((decimal)ld.data >= numUpDnES.Minimum && (decimal)ld.data <= numUpDnES.Maximum)
						{
							// invalidParameters is raised around the assignment so ValueChanged
							// treats it as a code change and sends no command.
							++invalidParameters;
							numUpDnES.Value = (decimal)ld.data;
							graphData();
							--invalidParameters;
						}
					}
				}
			}

			if (graphPending)
			{
				graphPending = false;
				graphData();
			}
		}
		
		/// <summary>
		/// Plots intercept plus set point against slope. For example, intercept 100 with set point
		/// 0.05 gives the point (100.05, slope). Rows with cells that do not parse are skipped, and
		/// the first row whose intercept is 0 ends the plot.
		/// </summary>
		private void graphData()
		{
			List<float> XData = new List<float>();
			List<float> YData = new List<float>();
			List<float> C = new List<float>();
			float x = (float)numUpDnES.Value;

            // Setting up graph data
			foreach(ListViewItem li in listView.Items)	//Populate scratch data
			{
				float X1, X2, X3 = 0;
				if (float.TryParse(li.SubItems[1].Text, out X1) &&
						float.TryParse(li.SubItems[2].Text, out X2) &&
						(energyCalibration ? true : float.TryParse(li.SubItems[3].Text, out X3)))
				{
					if (X1 == 0)
						break;
					XData.Add(X1 + x);
					YData.Add(X2);
					C.Add(X3);
				}
			}

			graphControl.SetPoints(XData, YData, GraphControl.LineStyle.None, Color.Red, "");	//Real Data
			graphControl.SetArea();
			graphControl.Invalidate();
		}
        
		private void refreshButton_Click(object sender, EventArgs e)
		{
			UpdateDataTable();		//Refresh list data
		}

        // closing is blocked while downloading or confirmed when changes are pending
		private void PulseWidthCalibrationForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (downloading)
			{
				MessageBox.Show(this, "A download is in progress.  Please wait for it to finish or cancel it.", "Calibrator Window Closing!", MessageBoxButtons.OK,
							MessageBoxIcon.Hand);
				e.Cancel = true;
			}
			else if (invalidCount > 0)
			{
				if (!cancelling)
				{
					cancelling = true;
					if (MessageBox.Show(this, "Changes to the current configuration have not been downloaded.  Do you want to exit anyway?", "Calibrator Window Closing!",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
						e.Cancel = true;
					cancelling = false;
				}
				else
					e.Cancel = true;
			}
			// Unsubscribes from the logger only when the close will really go ahead.
			if (!e.Cancel && dataLoggerDelegate != null)
			{
				monacoForm.dataLogger.newDataEvent -= dataLoggerDelegate;
				dataLoggerDelegate = null;
			}
		}

        // cancels a running download, otherwise closes this form
		private void closeButton_Click(object sender, EventArgs e)
		{
			if (downloading)
			{
				keepVisible = false;
				downloadButton.Enabled = false;
			}
			else
				Close();
		}

		private void PulseWidthCalibrationForm_Load(object sender, EventArgs e)
		{
		}

        // download changed values in another thread, as the commands could take a while.
		private void downloadButton_Click(object sender, EventArgs e)
		{
			if (downloading)
				return;

			float d;
			// In energy mode, when the first row's intercept is 0, the user must confirm before
			// the download starts.
			if (energyCalibration && float.TryParse(listView.Items[0].SubItems[1].Text, out d) && d == 0)
			{
				if (MessageBox.Show(this, "It is possible to make changes that leave the MONACO in uninstalled state.  Continue?",
					"Unknown State", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return;
			}

			// Buttons are disabled and the downloading flag is set before the thread starts.
			// ChangeVariable restores them when the worker ends.
			Thread t = new Thread(Downloader);
			keepVisible = true;
			downloading = true;
			exportButton.Enabled = false;
			importButton.Enabled = false;
			downloadButton.Enabled = false;
			refreshButton.Enabled = false;
			closeButton.Text = "Cancel";
			spinner.Visible = true;
			t.Start();
		}

        // download data to the instrument (called in a separate thread)
		private void Downloader()
		{
			string highA = highAString;
			string highB = highBString;
            string f = fString;

			for (int i = 0; i < listView.Items.Count && keepVisible; i++)	//Loop through all rows of data
			{
				ListViewItem li = listView.GetItem(i);

                for (int j = 1; j < listView.Columns.Count && keepVisible; j++)
				{
					if (li.SubItems[j].BackColor != Color.Red)	//Skip if unchanged
						continue;

					string key="";
					switch (j)
				    {
					    case 1:
						    key = highA;
						    break;
					    case 2:
						    key = highB;
						    break;
					    case 3:
						    key = f;
						    break;
					}
					key += li.SubItems[0].Text + "," + li.SubItems[j].Text;

					string s;
                    dataLogger.iSerial.Transaction(key, out s);

					if (keepVisible)
					{
						// An empty reply means success. The cell takes back the index cell's
						// colors, so it is no longer red, and it leaves the count.
						if (s == "")
						{
							li.SubItems[j].ForeColor = li.SubItems[0].ForeColor;
							li.SubItems[j].BackColor = li.SubItems[0].BackColor;
							invalidCount--;
						}
						else
						{
							// Any other reply is shown as an error text. Choosing Cancel stops the
							// remaining downloads, and those cells stay red.
							if (MessageBox.Show("Error setting " + listView.Columns[j].Text + " for index " + li.SubItems[j].Text + ".\n" + s + "\n\n"
													+ "Cancel all remanining downloads?", "Calibrator Window Download!",
												MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
								keepVisible = false;
						}
					}
				}
			}
            
			downloading = false;
			ChangeVariable();
		}


        delegate void ChangeFormVariable();
		/// <summary>
		/// Marshals onto the UI thread and restores the controls. Download stays enabled only if
		/// some cells are still red, for example after a failed or cancelled transaction.
		/// </summary>
		private void ChangeVariable()
		{
			if (IsDisposed)
				return;

			if (InvokeRequired)
			{
				ChangeFormVariable a = new ChangeFormVariable(ChangeVariable);
				Invoke(a);

				return;
			}
			else
			{
				downloadButton.Enabled = (invalidCount > 0);
				exportButton.Enabled = true;
				importButton.Enabled = true;
				refreshButton.Enabled = true;
				closeButton.Text = "Close";
			}

			spinner.Visible = false;
		}
		#endregion

		#region Files Code

		private void exportButton_Click(object sender, EventArgs e)
		{
			DataTableExportForm expoForm = new DataTableExportForm(Font);
			expoForm.Text = "Exporting calibration table to...";
			expoForm.graphsCheckBox.Visible = false;

			if (expoForm.ShowDialog(this) == DialogResult.OK)
			{
				if (expoForm.excelRadioButton.Checked)
					exportToExcel();
				else if (expoForm.copyDataRadioButton.Checked)
					exportToClipboard();
				else if (expoForm.saveDataRadioButton.Checked)
					exportToFile();
			}
		}

		/// <summary>
		/// Switches the thread culture to en-US for the Excel calls and restores the original
		/// culture at the end, even after a COM error, because that error is caught inside.
		/// </summary>
		private void exportToExcel()
		{
			CultureInfo ci = null;
			if (Thread.CurrentThread.CurrentCulture.Name != "en-US")
			{
				ci = Thread.CurrentThread.CurrentCulture;
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			}
			Excel.Application xlApp = null;
			try
			{
				xlApp = new Excel.ApplicationClass();
			}
			catch (Exception) {	MessageBox.Show(this, "Unable to open Excel; Make sure it is installed properly.", "Unable to Export to Excel",
							MessageBoxButtons.OK, MessageBoxIcon.Hand); }

			if (xlApp != null)
			{
				try
				{
					Excel.Workbook workbook = xlApp.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
					Excel.Worksheet worksheet = (Excel.Worksheet)workbook.Worksheets[1];
					if (energyCalibration)
						worksheet.Name = "Energy Calibration";
					else
						worksheet.Name = "Calibration Window State";

					// The ToString table is pasted through the clipboard at A1. Its layout puts
					// the column headers in row 4 and the data from row 5, which is why rowOffset
					// is 5. The 20-row range matches the most rows UpdateDataTable reads.
					string s = this.ToString().Replace("\r\n", "\n");
					Clipboard.Clear();
					Clipboard.SetText(s);
					worksheet.Paste(worksheet.Cells[1, 1], false);
					Clipboard.Clear();

					worksheet.Columns.AutoFit();

					// Adding Excel graphs
					Excel.Chart workingChart = (Excel.Chart)workbook.Charts.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
					workingChart.ChartType = Excel.XlChartType.xlXYScatterLines;
					workingChart.HasLegend = false;
					Excel.SeriesCollection seriesCollection = (Excel.SeriesCollection)workingChart.SeriesCollection(Type.Missing);
					Excel.Series workingSeries = (Excel.Series)workingChart.SeriesCollection(1);
					int rowOffset = 5, modeCount = 20;
			
					// The first chart plots column B (intercept) against column C (slope).
					workingSeries.XValues = worksheet.get_Range(worksheet.Cells[rowOffset,2], worksheet.Cells[rowOffset + modeCount - 1, 2]);
					workingSeries.Values = worksheet.get_Range(worksheet.Cells[rowOffset,3], worksheet.Cells[rowOffset + modeCount - 1, 3]);
					workingSeries.Name = "Combined Resonance";
					workingSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleAutomatic;
					workingSeries.AxisGroup = Excel.XlAxisGroup.xlPrimary;
					Excel.Axis xAxis = (Excel.Axis)workingChart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
					xAxis.HasTitle = true;
					xAxis.AxisTitle.Text = "Coarse (V)";
					Excel.Axis yAxis = (Excel.Axis)workingChart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
					yAxis.HasTitle = true;
					yAxis.AxisTitle.Text = "Fine (V)";
					yAxis.HasMajorGridlines = true;
					workingChart.HasTitle = false;
					string cName = workingChart.Name;

					Excel.Range dataRange = worksheet.get_Range(worksheet.Cells[rowOffset,1], worksheet.Cells[rowOffset,5]);
					// Each chart is placed to the right of the A5:E5 range once it has been moved
					// onto the worksheet.
					double shapeTop = (double)dataRange.Top, shapeLeft = (double)dataRange.Left + (double)dataRange.Width;
			
					workingChart.Location(Excel.XlChartLocation.xlLocationAsObject, worksheet.Name);
					worksheet.Shapes.Item(worksheet.Shapes.Count).Top = (float)shapeTop;
					worksheet.Shapes.Item(worksheet.Shapes.Count).Left = (float)shapeLeft;
			
					workingChart = (Excel.Chart)workbook.Charts.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
					workingChart.ChartType = Excel.XlChartType.xlXYScatterLines;
					workingChart.HasLegend = false;
					// Removes any extra series Excel added, so the chart holds one series of
					// column B against column D (F).
					if(((Excel.SeriesCollection)workingChart.SeriesCollection(Type.Missing)).Count > 1)
						((Excel.Series)workingChart.SeriesCollection(2)).Delete();
					workingSeries = (Excel.Series)workingChart.SeriesCollection(1);
					rowOffset = 5;
					workingSeries.XValues = worksheet.get_Range(worksheet.Cells[rowOffset,2], worksheet.Cells[rowOffset + modeCount - 1, 2]);
					workingSeries.Values = worksheet.get_Range(worksheet.Cells[rowOffset,4], worksheet.Cells[rowOffset + modeCount - 1, 4]);
					workingSeries.Name = "Pins";
					workingSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleAutomatic;
					workingSeries.AxisGroup = Excel.XlAxisGroup.xlPrimary;
					xAxis = (Excel.Axis)workingChart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
					xAxis.HasTitle = true;
					xAxis.AxisTitle.Text = "Coarse Offset (ticks)";
					yAxis = (Excel.Axis)workingChart.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
					yAxis.HasTitle = true;
					yAxis.AxisTitle.Text = "Fine (V)";
					yAxis.HasMajorGridlines = true;
					workingChart.HasTitle = false;
					cName = workingChart.Name;

					dataRange = worksheet.get_Range(worksheet.Cells[rowOffset,1], worksheet.Cells[rowOffset,5]);
					shapeTop  = (double)dataRange.Top;
					// At this point the last shape is the first chart, so adding its height places
					// the second chart below it.
					shapeTop += worksheet.Shapes.Item(worksheet.Shapes.Count).Height;
					shapeLeft = (double)dataRange.Left + (double)dataRange.Width;
			
					workingChart.Location(Excel.XlChartLocation.xlLocationAsObject, worksheet.Name);
					worksheet.Shapes.Item(worksheet.Shapes.Count).Top = (float)shapeTop;
					worksheet.Shapes.Item(worksheet.Shapes.Count).Left = (float)shapeLeft;

					xlApp.Visible = true;
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					if (e.Message.Contains("800A03EC"))
						MessageBox.Show(this, "The Worksheet you are trying to modify is currently open.\n" +
							"Please close or save and close that worksheet before modifying it with this program.",
							"Error: Writing to Open Worksheet", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					else
						MessageBox.Show(this, "Error writing Excel file: " + e.Message, "Error: Writing to Open Worksheet",
							MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}

			if (ci != null)
				Thread.CurrentThread.CurrentCulture = ci;
		}

		/// <summary>
		/// Copies the same tab-delimited text that the file export writes.
		/// </summary>
		private void exportToClipboard()
		{
			Clipboard.Clear();
			Clipboard.SetText(this.ToString());
		}

		private void exportToFile()
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "Tab delimited text files (*.txt)|*.txt|All files (*.*)|*.*";
			sfd.FilterIndex = 1;
			sfd.RestoreDirectory = true;
			if (sfd.ShowDialog() == DialogResult.OK)
				workFile(sfd.FileName);
		}

		/// <summary>
		/// Writing and closing are in separate try blocks, so the file is still closed after a
		/// failed write.
		/// </summary>
		private void workFile(String fileName)
		{
			StreamWriter sw = null;
			try
			{
				sw = new StreamWriter(fileName);
			}
			catch (IOException e)
			{
				MessageBox.Show(this, "Error opening TAB file for output\n" + e.Message, "Laser Calibration",
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			try
			{
				sw.Write(this.ToString());
			}
			catch (IOException e)
			{
				MessageBox.Show(this, "Error opening TAB file for output\n" + e.Message, "Laser Calibration",
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			try
			{
				sw.Close();
				sw.Dispose();
			}
			catch (IOException e)
			{
				MessageBox.Show(this, "Error closing TAB file for output\n" + e.Message, "Laser Calibration",
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Layout: an instrument line, a serial-number line, a blank line, a header row, then one
		/// row per item. Every cell is followed by a tab. Both importers depend on this layout,
		/// reading the headers at row 4 and the data from row 5, or from line index 4.
		/// </summary>
		public override String ToString()
		{
            StringBuilder sb = new StringBuilder();
            sb.Append("Instrument = " + dataLogger.productDescription + '\n');
            sb.Append("Serial Number = " + dataLogger.serialNumber + "\n\n");

            foreach (ColumnHeader ch in listView.Columns)
            {
                sb.Append(ch.Text);
                sb.Append('\t');
            }
            sb.Append('\n');

            int n = listView.Items.Count;
            for (int i = 0; i < n; ++i)
            {
                sb.Append(listView.Items[i].Text);
                sb.Append('\t');
                for (int nitems = listView.Items[i].SubItems.Count, j = 1; j < nitems; ++j)
                {
                    sb.Append(listView.Items[i].SubItems[j].Text);
                    sb.Append('\t');
                }
                sb.Append('\n');
            }
                
			return sb.ToString();
		}
		
		private void importButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Excel 2007 files (*.xlsx)|*.xlsx|Excel files (*.xls)|*.xls|Tab delimited text files (*.dat, *.txt)|*.dat;*.txt";
			ofd.FilterIndex = 0;
			if (ofd.ShowDialog(this) == DialogResult.OK)
			{
				if (ofd.FileName.ToLower().EndsWith(".xls") || ofd.FileName.ToLower().EndsWith(".xlsx"))
					importExcel(ofd.FileName);
				else
					importFile(ofd.FileName);

				// The graph is redrawn whether or not the import changed anything.
				graphData();
			}
		}

		/// <summary>
		/// Only the existing rows and columns are compared. The file must start with the fixed
		/// instrument and serial lines, and its row-4 headers must match the current mode.
		/// </summary>
		private void importExcel(string fileName)
		{
			Excel.Application xlApp = null;
			int rows = listView.Items.Count;
			int columns = listView.Columns.Count;
			spinner.Visible = true;
            try
            {
                xlApp = new Excel.ApplicationClass();
            }
            catch (Exception) { MessageBox.Show(this, "Unable to open Excel; Make sure it is installed properly.", "Unable to Export to Excel",
							MessageBoxButtons.OK, MessageBoxIcon.Hand); }

			if (xlApp != null)
			{
				xlApp.Visible = false;
				try
				{
					Excel.Workbook workbook = xlApp.Workbooks.Open(fileName, Type.Missing, Type.Missing, Type.Missing,
						Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
						Type.Missing, Type.Missing, Type.Missing, Type.Missing);
					Excel.Worksheet worksheet = (Excel.Worksheet)workbook.ActiveSheet;

					if ((string)((Excel.Range)worksheet.Cells[1, 1]).Text == "Instrument = Nano-DMA" &&
						(string)((Excel.Range)worksheet.Cells[2, 1]).Text == "Serial Number = 0006-NDMAS-02")
					{
						int delta = 4;
						if ((string)((Excel.Range)worksheet.Cells[delta, 1]).Text == "Index" &&
							((string)((Excel.Range)worksheet.Cells[delta, 2]).Text == "Intercept" && !energyCalibration ||
							 (string)((Excel.Range)worksheet.Cells[delta, 2]).Text == "Energy Channel Intercept" && energyCalibration))
						{
							double d;
							for (int i = 0; i < rows; i++)
							{
								for (int j = 1; j < columns; j++)
								{
									if (!double.TryParse(listView.Items[i].SubItems[j].Text, out d))
										d = double.NaN;
									// Maps a column index to a letter, with 65 being 'A'. For
									// example, j=1 and i=0 give cell "B5".
									char c = (char)(65 + j);
									string r = c.ToString() + (delta + 1 + i).ToString();
									Excel.Range rng = worksheet.get_Range(r, Type.Missing);
									if (rng.Value2 != null)
									{
										double xlValue = (double)rng.Value2;
										// A current cell that does not parse becomes NaN, which
										// never equals any value, so the file's value always
										// replaces it. A cell is counted only once, when it first
										// turns red.
										if (d != xlValue)
										{
											listView.Items[i].SubItems[j].Text = (string)rng.Text;
											listView.Items[i].UseItemStyleForSubItems = false;
											listView.Items[i].SubItems[j].ForeColor = Color.White;
											if (listView.Items[i].SubItems[j].BackColor != Color.Red)
											{
												listView.Items[i].SubItems[j].BackColor = Color.Red;
												listView.EnsureVisible(i);
												invalidCount++;
											}
										}
									}
								}
							}
							downloadButton.Enabled = invalidCount > 0;
						}
						else
							MessageBox.Show(this, "This Excel workbook does not appear to be properly formatted.", "Error reading Excel file",
										MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
						MessageBox.Show(this, "This Excel workbook does not appear to be properly formatted.", "Error reading Excel file",
									MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				catch (System.Runtime.InteropServices.COMException e)
				{
					if (e.Message.Contains("800A03EC"))
						MessageBox.Show(this, "The Worksheet you are trying to import is currently open.\n" +
										  "Please close or save and close that worksheet before importing it with this program.",
										  "Error: Importing Open Worksheet", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					else
						MessageBox.Show(this, "Error reading Excel file: " + e.Message, "Error: Importing Open Worksheet",
						  MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				xlApp.Quit();
			}
			spinner.Visible = false;

		}

		/// <summary>
		/// Requires exactly rows + 4 lines, meaning three header lines, the column-header line and
		/// one line per table row. File cells that do not parse leave the table unchanged.
		/// </summary>
		private void importFile(string fileName)
		{
            // A tab deliminated text file.
			StreamReader sr = null;
			int rows = listView.Items.Count;
			int columns = listView.Columns.Count;
			spinner.Visible = true;

			try
			{
				sr = new StreamReader(fileName);

				List<string[]> cells = new List<string[]>();

				string line = sr.ReadLine();
				while (line != null)
				{
					cells.Add(line.Split('\t'));

					line = sr.ReadLine();
				}

				if (cells.Count == rows + 4 && cells[0][0] == "Instrument = Nano-DMA" &&
						cells[1][0] == "Serial Number = 0006-NDMAS-02")
				{
					for (int i = 0; i < rows; i++)
						for (int j = 1; j < columns; j++)
						{
							float d;
							if (!float.TryParse(listView.Items[i].SubItems[j].Text, out d))
								d = float.NaN;
							float xlCol;
							if (!float.TryParse(cells[i + 4][j], out xlCol))
								continue;	//Entry is not in the file
							if (d != xlCol)
							{
								listView.Items[i].SubItems[j].Text = cells[i + 4][j];

								listView.Items[i].UseItemStyleForSubItems = false;
								listView.Items[i].SubItems[j].ForeColor = Color.White;
								// A cell that is already red is not counted again.
								if (listView.Items[i].SubItems[j].BackColor != Color.Red)
								{
									listView.Items[i].SubItems[j].BackColor = Color.Red;
									invalidCount++;
								}
								downloadButton.Enabled = true;
							}
						}
				}
				else
					MessageBox.Show(this, "This text file does not appear to be properly formatted.", "Error reading text file",
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
			

				sr.Close();
				sr.Dispose();
			}
			catch (IOException e)
			{
				MessageBox.Show(this, "Error reading text file: " + e.Message, "Error: Reading text file",
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			
			spinner.Visible = false;
		}

		#endregion
        
		private void listView_SubItemClicked(object sender, SubItemEventArgs e)	//Listview element clicked
		{
			// Only the data columns can be edited, never the index column.
			if (e.SubItem >= 1 &&  e.SubItem <= 3 )
				listView.StartEditing(textBox, e.Item, e.SubItem);	//Start editing the value
		}

		//Exit Edit
		private void listView_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
		{
			// Text that does not parse as a float cancels the edit. An accepted edit turns the
			// cell red, counts it once, enables Download and asks for a redraw on the next logger
			// event.
			if(!e.Cancel)	//If the user hasn't cancelled the edit
			{
				int i = e.SubItem;
				float x;

				switch(i)
				{
					case 1:
						e.Cancel = !float.TryParse(e.DisplayText, out x);
						break;
					case 2:
						e.Cancel = !float.TryParse(e.DisplayText, out x);
						break;
					case 3:
						e.Cancel = !float.TryParse(e.DisplayText, out x);
						break;
				}
				if (!e.Cancel)
				{
					e.Item.UseItemStyleForSubItems = false;
					e.Item.SubItems[e.SubItem].ForeColor = Color.White;
					if (e.Item.SubItems[e.SubItem].BackColor != Color.Red)
					{
						e.Item.SubItems[e.SubItem].BackColor = Color.Red;
						invalidCount++;
					}
					downloadButton.Enabled = true;
					graphPending = true;
				}
			}
		}

		//Axis Scale
		private void numUpDnES_ValueChanged(object sender, EventArgs e)
		{
			// A command is sent only for user changes, never while the mouse is held or while code
			// is setting the value. The graph is redrawn every time, because the set point shifts
			// every x value.
			if (!axLocked && invalidParameters == 0)
			{
				monacoForm.AddCommand("w_tankPressureSetPoint", "Energy Set Point", numUpDnES, "High Voltage Setting Unknown");
			}
			graphData();
		}

		private void numUpDnES_MouseDown(object sender, MouseEventArgs e)
		{
			axLocked = true;
		}
                        
		/// <summary>
		/// On release the lock is cleared and the value is processed again, so the final set point
		/// is sent once.
		/// </summary>
		private void numUpDnES_MouseUp(object sender, MouseEventArgs e)
		{
			axLocked = false;
			numUpDnES_ValueChanged(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and their layout. Column 3 (F) is the one energy mode removes, and
		/// Download starts disabled until a cell turns red.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PulseWidthCalibrationForm));
			listView = new MyListView();
			indexColumnHeader = new ColumnHeader();
			interceptColumnHeader = new ColumnHeader();
			slopeColumnHeader = new ColumnHeader();
			fColumnHeader = new ColumnHeader();
			spinner = new SpinnerControl();
			closeButton = new Button();
			refreshButton = new Button();
			splitContainer = new SplitContainer();
			textBox = new TextBox();
			graphControl = new GraphControl();
			exportButton = new Button();
			importButton = new Button();
			downloadButton = new Button();
			numUpDnES = new MyNumericUpDown();
			lblES = new Label();
			((System.ComponentModel.ISupportInitialize)spinner).BeginInit();
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numUpDnES).BeginInit();
			SuspendLayout();
			// 
			// listView
			// 
			listView.AllowColumnReorder = true;
			listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listView.Columns.AddRange(new ColumnHeader[] { indexColumnHeader, interceptColumnHeader, slopeColumnHeader, fColumnHeader });
			listView.DoubleClickActivation = false;
			listView.FullRowSelect = true;
			listView.GridLines = true;
			listView.Location = new Point(3, 3);
			listView.Name = "listView";
			listView.Size = new Size(252, 171);
			listView.TabIndex = 0;
			listView.UseCompatibleStateImageBehavior = false;
			listView.View = View.Details;
			listView.SubItemClicked += new SubItemEventHandler(listView_SubItemClicked);
			listView.SubItemEndEditing += new SubItemEndEditingEventHandler(listView_SubItemEndEditing);
			// 
			// indexColumnHeader
			// 
			indexColumnHeader.Text = "Index";
			// 
			// interceptColumnHeader
			// 
			interceptColumnHeader.Text = "Intercept";
			// 
			// slopeColumnHeader
			// 
			slopeColumnHeader.Text = "Slope";
			slopeColumnHeader.Width = 95;
			// 
			// fColumnHeader
			// 
			fColumnHeader.Text = "F";
			// 
			// spinner
			// 
			spinner.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			spinner.Image = (Image)resources.GetObject("spinner.Image");
			spinner.Location = new Point(517, 218);
			spinner.Name = "spinner";
			spinner.Size = new Size(32, 32);
			spinner.TabIndex = 1;
			spinner.TabStop = false;
			// 
			// closeButton
			// 
			closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			closeButton.Location = new Point(436, 222);
			closeButton.Name = "closeButton";
			closeButton.Size = new Size(75, 23);
			closeButton.TabIndex = 2;
			closeButton.Text = "Close";
			closeButton.UseVisualStyleBackColor = true;
			closeButton.Click += new EventHandler(closeButton_Click);
			// 
			// refreshButton
			// 
			refreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			refreshButton.Location = new Point(355, 222);
			refreshButton.Name = "refreshButton";
			refreshButton.Size = new Size(75, 23);
			refreshButton.TabIndex = 2;
			refreshButton.Text = "Refresh";
			refreshButton.UseVisualStyleBackColor = true;
			refreshButton.Click += new EventHandler(refreshButton_Click);
			// 
			// splitContainer
			// 
			splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			splitContainer.Location = new Point(13, 13);
			splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			splitContainer.Panel1.Controls.Add(textBox);
			splitContainer.Panel1.Controls.Add(listView);
			// 
			// splitContainer.Panel2
			// 
			splitContainer.Panel2.Controls.Add(graphControl);
			splitContainer.Size = new Size(536, 177);
			splitContainer.SplitterDistance = 258;
			splitContainer.TabIndex = 3;
			// 
			// textBox
			// 
			textBox.Location = new Point(59, 96);
			textBox.Name = "textBox";
			textBox.Size = new Size(100, 20);
			textBox.TabIndex = 1;
			textBox.Visible = false;
			// 
			// graphControl
			// 
			graphControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			graphControl.BlackBackground = false;
			graphControl.Location = new Point(3, 3);
			graphControl.Name = "graphControl";
			graphControl.ShowGrid = true;
			graphControl.Size = new Size(268, 171);
			graphControl.TabIndex = 0;
			// 
			// exportButton
			// 
			exportButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			exportButton.Location = new Point(16, 222);
			exportButton.Name = "exportButton";
			exportButton.Size = new Size(75, 23);
			exportButton.TabIndex = 2;
			exportButton.Text = "Export...";
			exportButton.UseVisualStyleBackColor = true;
			exportButton.Click += new EventHandler(exportButton_Click);
			// 
			// importButton
			// 
			importButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			importButton.Location = new Point(97, 222);
			importButton.Name = "importButton";
			importButton.Size = new Size(75, 23);
			importButton.TabIndex = 2;
			importButton.Text = "Import...";
			importButton.UseVisualStyleBackColor = true;
			importButton.Click += new EventHandler(importButton_Click);
			// 
			// downloadButton
			// 
			downloadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			downloadButton.Enabled = false;
			downloadButton.Location = new Point(274, 222);
			downloadButton.Name = "downloadButton";
			downloadButton.Size = new Size(75, 23);
			downloadButton.TabIndex = 2;
			downloadButton.Text = "Download";
			downloadButton.UseVisualStyleBackColor = true;
			downloadButton.Click += new EventHandler(downloadButton_Click);
			// 
			// numUpDnES
			// 
			numUpDnES.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			numUpDnES.DecimalPlaces = 4;
			numUpDnES.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
			numUpDnES.Location = new Point(97, 196);
			numUpDnES.Maximum = new decimal(new int[] { 1, 0, 0, 65536 });
			numUpDnES.Minimum = new decimal(new int[] { 1, 0, 0, -2147418112 });
			numUpDnES.Name = "numUpDnES";
			numUpDnES.Size = new Size(75, 20);
			numUpDnES.TabIndex = 4;
			numUpDnES.ValueChanged += new EventHandler(numUpDnES_ValueChanged);
			numUpDnES.MouseDown += new MouseEventHandler(numUpDnES_MouseDown);
			numUpDnES.MouseUp += new MouseEventHandler(numUpDnES_MouseUp);
			// 
			// lblES
			// 
			lblES.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lblES.AutoSize = true;
			lblES.Location = new Point(13, 198);
			lblES.Name = "lblES";
			lblES.Size = new Size(65, 13);
			lblES.TabIndex = 5;
			lblES.Text = "Set Point:";
			// 
			// PulseWidthCalibrationForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(561, 262);
			Controls.Add(lblES);
			Controls.Add(numUpDnES);
			Controls.Add(splitContainer);
			Controls.Add(importButton);
			Controls.Add(exportButton);
			Controls.Add(downloadButton);
			Controls.Add(refreshButton);
			Controls.Add(closeButton);
			Controls.Add(spinner);
			MinimizeBox = false;
			MinimumSize = new Size(577, 300);
			Name = "PulseWidthCalibrationForm";
			Text = "Pulse Width Calibration";
			FormClosing += new FormClosingEventHandler(PulseWidthCalibrationForm_FormClosing);
			Load += new EventHandler(PulseWidthCalibrationForm_Load);
			((System.ComponentModel.ISupportInitialize)spinner).EndInit();
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel1.PerformLayout();
			splitContainer.Panel2.ResumeLayout(false);
			splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)numUpDnES).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
