// Stand-in for Microsoft Excel and its interop assembly Microsoft.Office.Interop.Excel (the Office PIA):
// only the members the project calls (LIBS.md 4.6). The workbook is kept in memory in a ClosedXML
// workbook, written to an .xlsx in the temp folder when Excel is made visible (and opened with
// xdg-open when that exists); Workbooks.Open reads .xls/.xlsx through ExcelDataReader. Charts take
// their calls and are not drawn.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }
    public enum XlChartType { xlXYScatterLines = 74, xlXYScatterSmoothNoMarkers = 73 }
    public enum XlAxisType { xlCategory = 1, xlValue = 2 }
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }
    public enum XlChartLocation { xlLocationAsObject = 2 }
    public enum XlMarkerStyle { xlMarkerStyleAutomatic = -4105, xlMarkerStyleNone = -4142 }

    public class Application
    {
        private bool visible;
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>Making Excel visible shows its workbooks: each is saved as .xlsx and opened.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value && !visible)
                    foreach (Workbook workbook in Workbooks.List)
                        workbook.Show();
                visible = value;
            }
        }

        public void Quit()
        {
            foreach (Workbook workbook in Workbooks.List)
                workbook.Xl.Dispose();
            Workbooks.List.Clear();
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        internal readonly List<Workbook> List = new List<Workbook>();

        public Workbook Add(object template)
        {
            // The template argument is ignored, so every new workbook starts with one sheet named
            // Sheet1, while Excel would also take a template file name here.
            XLWorkbook xl = new XLWorkbook();
            xl.AddWorksheet("Sheet1");
            return Keep(new Workbook(xl));
        }

        public Workbook Open(string filename, object a1 = null, object a2 = null, object a3 = null, object a4 = null, object a5 = null,
            object a6 = null, object a7 = null, object a8 = null, object a9 = null, object a10 = null, object a11 = null,
            object a12 = null, object a13 = null, object a14 = null)
        {
            // Only cell values are copied and the other fourteen arguments are ignored, so formats
            // and formulas of the file are not read, unlike Excel.
            XLWorkbook xl = new XLWorkbook();
            try
            {
                using (FileStream stream = File.OpenRead(filename))
                using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                {
                    do
                    {
                        IXLWorksheet sheet = xl.AddWorksheet(reader.Name);
                        for (int row = 1; reader.Read(); row++)
                            for (int col = 0; col < reader.FieldCount; col++)
                                if (reader.GetValue(col) != null)
                                    sheet.Cell(row, col + 1).SetValue(reader.GetValue(col));
                    } while (reader.NextResult());
                }
            }
            catch (Exception e)
            {
                throw new COMException("Cannot open " + filename + ": " + e.Message);
            }
            return Keep(new Workbook(xl));
        }

        private Workbook Keep(Workbook workbook)
        {
            List.Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        internal readonly XLWorkbook Xl;
        private string path;
        public Sheets Worksheets { get; } = new Sheets();
        public Sheets Charts { get; } = new Sheets();

        internal Workbook(XLWorkbook xl)
        {
            Xl = xl;
            foreach (IXLWorksheet sheet in xl.Worksheets)
                Worksheets.List.Add(new Worksheet(sheet));
            Worksheets.Make = () => new Worksheet(xl.AddWorksheet("Sheet" + (xl.Worksheets.Count + 1)));
            Charts.Make = () => new Chart(this);
        }

        public object ActiveSheet
        {
            // This is always the first worksheet in this stub, whereas Excel returns whichever
            // sheet is active, which after Sheets.Add is the new sheet.
            get { return Worksheets[1]; }
        }

        internal void Show()
        {
            if (path == null)
                path = Path.Combine(Path.GetTempPath(), ((Worksheet)Worksheets[1]).Name + " " + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".xlsx");
            Xl.SaveAs(path);
            try
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + path + "\"") { UseShellExecute = false });
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // no desktop opener here: the file stays in the temp folder
            }
        }
    }

    public class Sheets
    {
        internal readonly List<object> List = new List<object>();
        internal Func<object> Make;

        /// <summary>A sheet by its number (from 1) or its name.</summary>
        public object this[object index]
        {
            get
            {
                if (index is string name)
                    return List.FirstOrDefault(s => (s as Worksheet)?.Name == name || (s as Chart)?.Name == name);
                return List[Convert.ToInt32(index) - 1];
            }
        }

        public object Add(object before, object after, object count, object type)
        {
            // The before, after, count and type arguments are ignored, so one sheet is always
            // appended at the end, while Excel by default inserts it before the active sheet.
            object sheet = Make();
            List.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        internal readonly IXLWorksheet Xl;
        public Shapes Shapes { get; } = new Shapes();

        internal Worksheet(IXLWorksheet xl)
        {
            Xl = xl;
        }

        public string Name
        {
            get { return Xl.Name; }
            set { Xl.Name = value; }
        }

        public Range Cells
        {
            get { return new Range(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber); }
        }

        public Range Columns
        {
            get { return Cells; }
        }

        /// <summary>The range spanning two corners, each a Range or an address such as "B5" (cell2 may be missing).</summary>
        public Range get_Range(object cell1, object cell2)
        {
            Range a = Corner(cell1), b = cell2 is Range || cell2 is string ? Corner(cell2) : a;
            return new Range(this, Math.Min(a.Row1, b.Row1), Math.Min(a.Col1, b.Col1), Math.Max(a.Row2, b.Row2), Math.Max(a.Col2, b.Col2));
        }

        private Range Corner(object cell)
        {
            if (cell is Range range)
                return range;
            IXLRangeAddress address = Xl.Range((string)cell).RangeAddress;
            return new Range(this, address.FirstAddress.RowNumber, address.FirstAddress.ColumnNumber, address.LastAddress.RowNumber, address.LastAddress.ColumnNumber);
        }

        /// <summary>Pastes the tab-separated text on the clipboard into the cells from destination on, as Excel reads typed text.</summary>
        public void Paste(object destination, object link = null)
        {
            string text = System.Windows.Forms.Clipboard.GetText();
            if (string.IsNullOrEmpty(text))
                throw new COMException("Paste method of Worksheet class failed");
            Range at = (Range)destination;
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split('\t');
                for (int j = 0; j < fields.Length; j++)
                    if (fields[j] != "")
                        Enter(Xl.Cell(at.Row1 + i, at.Col1 + j), fields[j]);
            }
        }

        private static void Enter(IXLCell cell, string s)
        {
            double d;
            DateTime t;
            if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d))
                cell.SetValue(d);
            else if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out t))
            {
                if (t.Date == DateTime.MinValue)
                    cell.SetValue(t.TimeOfDay);
                else
                {
                    cell.SetValue(t);
                    cell.Style.NumberFormat.NumberFormatId = t.TimeOfDay == TimeSpan.Zero ? 14 : 22;
                }
            }
            else
                cell.SetValue(s);
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        internal readonly int Row1, Col1, Row2, Col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            this.sheet = sheet;
            Row1 = row1;
            Col1 = col1;
            Row2 = row2;
            Col2 = col2;
        }

        private IXLCell Cell
        {
            get { return sheet.Xl.Cell(Row1, Col1); }
        }

        /// <summary>The cell at row and column, counted from 1 within this range.</summary>
        public object this[object rowIndex, object columnIndex]
        {
            get
            {
                int row = Row1 + Convert.ToInt32(rowIndex) - 1, col = Col1 + Convert.ToInt32(columnIndex) - 1;
                return new Range(sheet, row, col, row, col);
            }
        }

        /// <summary>The first cell's text as shown; dates in the current culture's pattern.</summary>
        public object Text
        {
            get
            {
                if (Cell.DataType != XLDataType.DateTime)
                    return Cell.GetFormattedString();
                DateTime t = Cell.GetDateTime();
                return t.ToString(t.TimeOfDay == TimeSpan.Zero ? "d" : "G", CultureInfo.CurrentCulture);
            }
        }

        /// <summary>The first cell's value: a double for numbers, dates and times, else the string or bool; null when empty.</summary>
        public object Value2
        {
            // Only the first cell is read, and the setter below writes only that cell, even for a
            // larger range; Excel gives and takes a two-dimensional array there.
            get
            {
                IXLCell cell = Cell;
                if (cell.IsEmpty())
                    return null;
                switch (cell.DataType)
                {
                    case XLDataType.Number: return cell.GetDouble();
                    case XLDataType.DateTime: return cell.GetDateTime().ToOADate();
                    case XLDataType.TimeSpan: return cell.GetTimeSpan().TotalDays;
                    case XLDataType.Boolean: return cell.GetBoolean();
                    default: return cell.GetString();
                }
            }
            set { Cell.SetValue(value); }
        }

        // Positions in points: a row is its height, a column 48 points per 8.43 characters of width.
        public double Top
        {
            get { return Enumerable.Range(1, Row1 - 1).Sum(r => sheet.Xl.Row(r).Height); }
        }

        public double Left
        {
            get { return ColumnsWidth(1, Col1 - 1); }
        }

        public double Width
        {
            get { return ColumnsWidth(Col1, Col2); }
        }

        private double ColumnsWidth(int first, int last)
        {
            return Enumerable.Range(first, Math.Max(0, last - first + 1)).Sum(c => sheet.Xl.Column(c).Width) * 48 / 8.43;
        }

        /// <summary>Fits the widths of the used columns in this range to their contents.</summary>
        public object AutoFit()
        {
            IXLColumn last = sheet.Xl.LastColumnUsed();
            if (last != null && Col1 <= last.ColumnNumber())
                sheet.Xl.Columns(Col1, Math.Min(Col2, last.ColumnNumber())).AdjustToContents();
            return true;
        }
    }

    public class Shapes
    {
        internal readonly List<Shape> List = new List<Shape>();

        public int Count
        {
            get { return List.Count; }
        }

        public Shape Item(object index)
        {
            return List[Convert.ToInt32(index) - 1];
        }
    }

    public class Shape
    {
        public float Top { get; set; }
        public float Left { get; set; }
        public float Height { get; set; } = 216;
    }

    public class Chart
    {
        private static int made;
        private readonly Workbook workbook;
        private readonly SeriesCollection series = new SeriesCollection();
        public XlChartType ChartType { get; set; }
        public bool HasLegend { get; set; }
        public bool HasTitle { get; set; }
        public string Name { get; set; } = "Chart" + ++made;

        internal Chart(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>The series collection when index is missing, else the series numbered index (from 1).</summary>
        public object SeriesCollection(object index)
        {
            if (index == null || index is System.Reflection.Missing)
                return series;
            // An index past the end adds empty series until that one exists, whereas Excel throws
            // instead.
            while (series.Count < Convert.ToInt32(index))
                series.NewSeries();
            return series.List[Convert.ToInt32(index) - 1];
        }

        public object Axes(object type, XlAxisGroup axisGroup)
        {
            // Each call gives a new Axis, so titles, gridlines and number formats set on it are
            // dropped, unlike Excel, which returns the chart's own axis.
            return new Axis();
        }

        public object get_Axes(object type, XlAxisGroup axisGroup)
        {
            return Axes(type, axisGroup);
        }

        /// <summary>Moves the chart from its chart sheet onto the named worksheet, as its last shape.</summary>
        public Chart Location(XlChartLocation where, object name)
        {
            workbook.Charts.List.Remove(this);
            ((Worksheet)workbook.Worksheets[name]).Shapes.List.Add(new Shape());
            return this;
        }
    }

    public class SeriesCollection
    {
        internal readonly List<Series> List = new List<Series>();

        public int Count
        {
            get { return List.Count; }
        }

        public Series NewSeries()
        {
            Series series = new Series(this);
            List.Add(series);
            return series;
        }
    }

    public class Series
    {
        private readonly SeriesCollection collection;
        public object XValues { get; set; }
        public object Values { get; set; }
        public string Name { get; set; }
        public XlMarkerStyle MarkerStyle { get; set; }
        public XlAxisGroup AxisGroup { get; set; }

        internal Series(SeriesCollection collection)
        {
            this.collection = collection;
        }

        public object Delete()
        {
            return collection.List.Remove(this);
        }
    }

    public class Axis
    {
        public bool HasTitle { get; set; }
        public AxisTitle AxisTitle { get; } = new AxisTitle();
        public bool HasMajorGridlines { get; set; }
        public TickLabels TickLabels { get; } = new TickLabels();
    }

    public class AxisTitle
    {
        public string Text { get; set; }
    }

    public class TickLabels
    {
        public object NumberFormat { get; set; }
    }
}
