/*
 * Lays out a grid of TimeGraphControl in a jagged array, where each outer entry is a row stacked
 * at equal height and each row splits the width evenly among its graphs. LayoutGraphs recomputes
 * all bounds whenever a row is added or the panel resizes. AddParam attaches a series identified
 * by its parameter name. ReadFromDatabase fills series from the log database, and OnNewData
 * appends live values. Both match a series by its description and skip points before ViewDataFrom.
 * Each control's series list is touched only under that control's mutex.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DraveLia;
using Excel = Microsoft.Office.Interop.Excel;

namespace BaseGui
{
    /// <summary>
    /// Time graphs of logged laser parameters. Graphs are stacked rows (AddGraph), a row may hold
    /// several graphs side by side, and each graph plots the parameters added to it, fed live by
    /// the DataLogger's newDataEvent.
    /// </summary>
    [ComVisible(false)]
    public class TimeGraphForm : GuiChildForm
    {
        /// <summary>
        /// The array starts empty, and the constructor adds the first row, so [0][0] exists for
        /// SelectParam and the AddParam overloads that default to graph 0.
        /// </summary>
        public TimeGraphControl[][] timeGraphControl = new TimeGraphControl[0][];

        private Panel graphPanel;
        /// <summary>
        /// Only colors[0] is used here, by SelectParam(string).
        /// </summary>
        private static readonly Color[] colors = { Color.Red, Color.Blue, Color.Green, Color.Magenta, Color.Orange, Color.Black };

        public TimeGraphForm(BaseGuiForm f) : base(f)
        {
            Text = "Graph";
            ClientSize = new Size(600, 300);
            graphPanel = new Panel();
            graphPanel.Dock = DockStyle.Fill;
            // The graphs are re-laid whenever the panel changes size.
            graphPanel.Resize += (s, e) => LayoutGraphs();
            Controls.Add(graphPanel);
            // The first row is added before subscribing, so OnNewData always has a control to
            // scan.
            AddGraph();
            baseGuiForm.dataLogger.newDataEvent += OnNewData;
            FormClosed += (s, e) => baseGuiForm.dataLogger.newDataEvent -= OnNewData;
        }

        public void AddGraph()
        {
            AddGraph(1);
        }

        /// <summary>
        /// Adds a row of count graphs below the existing ones.
        /// </summary>
        public void AddGraph(int count)
        {
            TimeGraphControl[] row = new TimeGraphControl[count];
            for (int i = 0; i < count; i++)
            {
                row[i] = new TimeGraphControl();
                row[i].title = "";
                row[i].showLegend = true;
                row[i].enableZooming = true;
                // This height is based on the row count before the new row is added. For example,
                // with one row and a 300-pixel panel, the new graph starts 300 high until
                // LayoutGraphs below sets both rows to 150.
                row[i].Height = graphPanel.ClientSize.Height / Math.Max(1, timeGraphControl.Length);
                // Each graph gets its own menu, whose actions capture that graph.
                row[i].ContextMenuStrip = GraphMenu(row[i]);
                graphPanel.Controls.Add(row[i]);
            }
            // The array grows by one, and the new row is stored at the last index, below the
            // existing rows.
            Array.Resize(ref timeGraphControl, timeGraphControl.Length + 1);
            timeGraphControl[timeGraphControl.Length - 1] = row;
            LayoutGraphs();
        }

        /// <summary>
        /// The graph's own copy, save and export jobs.
        /// </summary>
        private static ContextMenuStrip GraphMenu(TimeGraphControl graph)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Copy Graph", null, (s, e) => graph.CopyBitmapToClipboard());
            menu.Items.Add("Save Graph...", null, (s, e) => graph.SaveBitmapToFile());
            menu.Items.Add("Copy Data", null, (s, e) => graph.CopyDataToClipboard(CultureInfo.CurrentCulture.DateTimeFormat));
            menu.Items.Add("Save Data...", null, (s, e) => graph.SaveDataToFile());
            menu.Items.Add("Export to Excel", null, (s, e) =>
            {
                // Export opens a new Excel instance with a one-sheet workbook, renames the sheet
                // and lets the graph fill it. It then makes Excel visible and leaves it open for
                // the user.
                Excel.Application excel = new Excel.Application();
                Excel.Workbook workbook = excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                Excel.Worksheet sheet = (Excel.Worksheet)workbook.Worksheets[1];
                sheet.Name = "Graph";
                graph.ExportDataToExcel(workbook, sheet);
                excel.Visible = true;
            });
            return menu;
        }

        private void LayoutGraphs()
        {
            int rows = timeGraphControl.Length;
            if (rows == 0)
                return;
            // Integer division leaves any remainder unused; for example, a 301-pixel panel with 2
            // rows gives two rows of 150 and one spare pixel at the bottom.
            int height = graphPanel.ClientSize.Height / rows;
            for (int r = 0; r < rows; r++)
            {
                int columns = timeGraphControl[r].Length;
                // Each row divides the width by its own column count, so different rows can hold
                // different numbers of graphs.
                int width = graphPanel.ClientSize.Width / columns;
                for (int c = 0; c < columns; c++)
                    timeGraphControl[r][c].SetBounds(c * width, r * height, width, height);
            }
        }

        public void AddParam(string param, Color color, TimeGraphControl.Axis axis)
        {
            AddParam(0, 0, param, color, axis);
        }

        public void AddParam(int graph, string param, Color color, TimeGraphControl.Axis axis)
        {
            AddParam(graph, 0, param, color, axis);
        }

        /// <summary>
        /// Plots param on graph [graph][index]; Left names the primary axis, Right the secondary.
        /// The parameter is registered in the log database so that the log thread reads it.
        /// </summary>
        public void AddParam(int graph, int index, string param, Color color, TimeGraphControl.Axis axis)
        {
            TimeGraphControl control = timeGraphControl[graph][index];
            // Only the enum value's name is checked: a name of Secondary or Right, in any case,
            // selects the secondary axis, and every other name selects the primary one.
            string name = axis.ToString().ToLowerInvariant();
            bool secondary = name == "secondary" || name == "right";
            TimeGraphControl.Series series = new TimeGraphControl.Series(color);
            series.description = param;
            series.axis = secondary ? TimeGraphControl.Axis.Secondary : TimeGraphControl.Axis.Primary;
            DataLogger dataLogger = baseGuiForm.dataLogger;
            // The returned ID is not used, and the call is skipped when there is no log database.
            if (dataLogger.sqlCe != null)
                dataLogger.sqlCe.GetParamID(dataLogger.productID, param);
            // The latest valid value seeds the series, so the graph shows a point before the next
            // new-data event arrives.
            LogData latest = dataLogger.GetLatestData(param);
            if (latest != null && latest.dataValid)
                series.Add(latest.timeStamp.ToLocalTime(), latest.data);
            // seriesList is changed only under control.mutex, the same lock that ReadFromDatabase
            // and OnNewData take while walking it.
            lock (control.mutex)
                control.seriesList.Add(series);
            // ySecondary is only ever switched on here; SelectParam is the one place that turns it
            // off.
            if (secondary)
                control.ySecondary = true;
            control.SetArea();
            control.Invalidate();
        }

        public void SelectParam(string param)
        {
            SelectParam(param, colors[0]);
        }

        /// <summary>
        /// Makes param the one parameter of the first graph.
        /// </summary>
        public void SelectParam(string param, Color color)
        {
            // ySecondary is cleared before the new parameter is added on the primary axis, so a
            // previous secondary series does not leave the second axis enabled.
            timeGraphControl[0][0].ClearPoints();
            timeGraphControl[0][0].ySecondary = false;
            AddParam(0, 0, param, color, TimeGraphControl.Axis.Primary);
            Text = "Graph: " + param;
        }

        /// <summary>
        /// Loads the logged history of every plotted parameter from the log database.
        /// </summary>
        public void ReadFromDatabase()
        {
            DataLogger dataLogger = baseGuiForm.dataLogger;
            if (dataLogger.sqlCe == null)
                return;
            foreach (TimeGraphControl[] row in timeGraphControl)
                foreach (TimeGraphControl control in row)
                {
                    lock (control.mutex)
                        foreach (TimeGraphControl.Series series in control.seriesList)
                        {
                            int paramID = dataLogger.sqlCe.GetParamID(dataLogger.productID, series.description);
                            // A null result set skips that series and keeps its current points.
                            SqlCeResultSet rs = dataLogger.sqlCe.ReadData(dataLogger.systemID, paramID, "", null);
                            if (rs == null)
                                continue;
                            // Points are cleared only once a result set exists, so the stored
                            // history replaces any live points gathered so far.
                            series.data.Clear();
                            while (rs.Read())
                            {
                                // Column 0 holds the timestamp and column 1 the value. Times are
                                // made local before the ViewDataFrom check, and rows with a null
                                // value are skipped.
                                DateTime time = rs.GetDateTime(0).ToLocalTime();
                                if (!rs.IsDBNull(1) && time >= baseGuiForm.ViewDataFrom)
                                    series.Add(time, rs.GetFloat(1));
                            }
                            rs.Close();
                        }
                    // The area is recomputed and the graph repainted for every control, whether or
                    // not any series changed.
                    control.SetArea();
                    control.Invalidate();
                }
        }

        private void OnNewData(LogDataList paramsList)
        {
            // Events can arrive after the form closes or before its handle exists, when
            // BeginInvoke would not work.
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new DataLogger.NewDataDelegate(OnNewData), paramsList);
                return;
            }
            foreach (TimeGraphControl[] row in timeGraphControl)
                foreach (TimeGraphControl control in row)
                {
                    // The added flag limits recomputing and repainting to controls that actually
                    // received a point.
                    bool added = false;
                    lock (control.mutex)
                        foreach (LogData logData in paramsList)
                        {
                            // Invalid values and points before ViewDataFrom are dropped before
                            // matching, and a single entry feeds every series with the same
                            // parameter name.
                            if (!logData.dataValid || logData.timeStamp.ToLocalTime() < baseGuiForm.ViewDataFrom)
                                continue;
                            foreach (TimeGraphControl.Series series in control.seriesList)
                                if (series.description == logData.param)
                                {
                                    series.Add(logData.timeStamp.ToLocalTime(), logData.data);
                                    added = true;
                                }
                        }
                    if (added)
                    {
                        control.SetArea();
                        control.Invalidate();
                    }
                }
        }
    }
}
