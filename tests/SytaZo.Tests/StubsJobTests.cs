/*
 * Checks two helpers against known output: LZO.Decompress on hand-built compressed strings, and
 * TimeGraphControl.ExportDataToExcel through a live Excel instance driven by COM interop. Each
 * export test builds a graph, exports it into a fresh workbook, finds the .xlsx the export leaves
 * in the temp folder, reads the cells back with ClosedXML, and deletes the file before quitting
 * Excel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using CommsLibrary;
using DraveLia;
using Excel = Microsoft.Office.Interop.Excel;
using Xunit;

namespace SytaZo.Tests
{
    public class StubsJobTests
    {
        [Fact]
        public void LzoDecompressesALiteralRunAndABackReferenceAndPassesPlainTextThrough()
        {
            // 0x01: four literals; 0xCC 0x00: copy 7 bytes from 4 back (overlapping); 0x11 0x00 0x00: end
            Assert.Equal("abc abc abc", LZO.Decompress("\x01" + "abc \xCC\x00\x11\x00\x00"));
            // Input that is not in the compressed form is returned unchanged.
            Assert.Equal("plain text", LZO.Decompress("plain text"));
        }

        [Fact]
        public void LzoDecompressesOutputLongerThan128KiBWhole()
        {
            // four literals 'a', then one M3 copy from 1 back of 33 + 520 * 255 + 1 bytes, then the end
            string source = "\x01" + "aaaa" + "\x20" + new string('\0', 520) + "\x01" + "\0\0" + "\x11\0\0";
            // Expected length: 4 literals plus 33 + 520 * 255 + 1 = 132634 copied bytes gives
            // 132638. That is more than 128 KiB (131072), so output of that size must come back
            // whole.
            Assert.Equal(new string('a', 132638), LZO.Decompress(source));
        }

        [Fact]
        public void TimeGraphExportToExcelGivesAnXlsxWithTheSeriesValues()
        {
            var graph = new TimeGraphControl { title = "Power log", xLabel = "time" };
            var t0 = new DateTime(2024, 3, 5, 10, 0, 0);
            graph.AddPoints(new[] { t0, t0.AddMinutes(1), t0.AddMinutes(2) }, new[] { 1.5f, 2.25f, 12345f },
                TimeGraphControl.LineStyle.Lines, Color.Red, "power");
            // Every export test starts its own Excel process and a one-sheet workbook. The random
            // eight-character suffix on the sheet name makes the later temp-folder search match
            // only this test's file.
            var excel = new Excel.Application();
            var workbook = excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            var sheet = (Excel.Worksheet)workbook.Worksheets[1];
            sheet.Name = "Export " + Guid.NewGuid().ToString("N").Substring(0, 8);

            graph.ExportDataToExcel(workbook, sheet);
            excel.Visible = true;

            // The export writes the file to the temp folder, named with the sheet name followed by
            // a space. Single() fails if the export wrote no file or more than one.
            string file = Directory.GetFiles(Path.GetTempPath(), sheet.Name + " *.xlsx").Single();
            using (var xlsx = new XLWorkbook(file))
            {
                var cells = xlsx.Worksheet(1);
                Assert.Equal("power", cells.Cell(2, 2).GetString());
                // The series name sits in row 2, column 2, and its three values fill column 3 from
                // row 3 down. Column 1 of row 3 holds the first point's date.
                Assert.Equal(new[] { 1.5, 2.25, 12345 }, new[] { 3, 4, 5 }.Select(r => cells.Cell(r, 3).GetDouble()));
                Assert.Equal(t0.Date, cells.Cell(3, 1).GetDateTime());
            }
            File.Delete(file);
            // Quit closes the Excel process this test started. Otherwise the process would outlive
            // the test.
            excel.Quit();
        }

        [Fact]
        public void TimeGraphExportKeepsALongerSeriesInItsColumnsAfterAShorterOneEnds()
        {
            var graph = new TimeGraphControl { title = "Power log", xLabel = "time" };
            var t0 = new DateTime(2024, 3, 5, 10, 0, 0);
            graph.AddPoints(new[] { t0 }, new[] { 1.5f }, TimeGraphControl.LineStyle.Lines, Color.Red, "power");
            graph.AddPoints(new[] { t0, t0.AddMinutes(1) }, new[] { 20f, 21f }, TimeGraphControl.LineStyle.Lines, Color.Blue, "temp");
            var excel = new Excel.Application();
            var workbook = excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            var sheet = (Excel.Worksheet)workbook.Worksheets[1];
            sheet.Name = "Export " + Guid.NewGuid().ToString("N").Substring(0, 8);

            graph.ExportDataToExcel(workbook, sheet);
            excel.Visible = true;

            string file = Directory.GetFiles(Path.GetTempPath(), sheet.Name + " *.xlsx").Single();
            using (var xlsx = new XLWorkbook(file))
                Assert.Equal(new[] { 20.0, 21.0 }, new[] { 3, 4 }.Select(r => xlsx.Worksheet(1).Cell(r, 6).GetDouble()));
            File.Delete(file);
            excel.Quit();
        }

        [Fact]
        public void TimeGraphExportOfMoreThan65000PointsKeepsTheLast65000OnceConfirmed()
        {
            var graph = new TimeGraphControl { title = "Power log", xLabel = "time" };
            var t0 = new DateTime(2024, 3, 5, 10, 0, 0);
            graph.AddPoints(Enumerable.Range(0, 65001).Select(i => t0.AddSeconds(i)).ToArray(), Enumerable.Range(0, 65001).Select(i => (float)i).ToArray(),
                TimeGraphControl.LineStyle.Lines, Color.Red, "power");
            var excel = new Excel.Application();
            var workbook = excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            var sheet = (Excel.Worksheet)workbook.Worksheets[1];
            sheet.Name = "Export " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The export stops on a modal confirmation when there are too many points. This UI
            // timer still ticks inside that dialog's message loop, so it clicks OK to let the
            // export go on.
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (var dialog in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList())
                    GuiHelpers.Find(dialog, "OK")?.PerformClick();
            };
            answer.Start();

            graph.ExportDataToExcel(workbook, sheet);
            answer.Stop();
            excel.Visible = true;

            string file = Directory.GetFiles(Path.GetTempPath(), sheet.Name + " *.xlsx").Single();
            using (var xlsx = new XLWorkbook(file))
            {
                var cells = xlsx.Worksheet(1);
                // Of 65001 points, values 0 to 65000, only the last 65000 are kept. Row 3
                // therefore holds 1 and row 65002 holds 65000, and row 65003 is empty.
                Assert.Equal(new[] { 1.0, 65000.0 }, new[] { 3, 65002 }.Select(r => cells.Cell(r, 3).GetDouble()));
                Assert.True(cells.Cell(65003, 3).IsEmpty());
            }
            File.Delete(file);
            excel.Quit();
        }
    }
}
