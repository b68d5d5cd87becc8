/*
 * Tests BaseGui windows that do a job of their own: lookup-table export, serial-number change and
 * crystal-map apply. Each window is built on a VerdiGuiForm connected over TCP to a
 * LaserSimProcess. Private loaders, handlers and fields are reached by reflection, so a test can
 * load, export or apply without going through file dialogs. Results are checked in the exported
 * workbook or by reading parameters back from the laser.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseGui;
using ClosedXML.Excel;
using Xunit;

namespace SytaZo.Tests
{
	/// <summary>
	/// The BaseGui windows that do a job of their own, each opened from a gui connected to the laser stand-in.
	/// </summary>
	public class BaseGuiWindowTests
	{
		/// <summary>
		/// Flags for private instance members, used with GetMethod and GetField below.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		static VerdiGui.VerdiGuiForm Connect(LaserSimProcess sim)
		{
			VerdiGui.VerdiGuiForm form = new VerdiGui.VerdiGuiForm();
			form.Show();
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
			return form;
		}

		[Fact]
		public void LookupTableExportWritesTheRows()
		{
			string table = Path.GetTempFileName();
			// Two header lines, a tab-separated column line and one data row, whose third
			// coefficient is left empty.
			File.WriteAllLines(table, new[] {
				"iNX Engine Coefficient or Observed Temperature File",
				"NOTE: Order independent and identifiers are unique, allowing edits for format compatibility",
				"Polynumber\tTemperature\tCount\tCoefficient One\tCoefficient Two\tCoefficient Three\tLast Update/GMT",
				"7\t25\t3\t1.5\t2.5\t\t2024-03-05 10:00:00" });
			// One second back so the export's write time passes the >= filter below.
			DateTime start = DateTime.Now.AddSeconds(-1);
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "SupportPolynomialCount=0"))
			using (VerdiGui.VerdiGuiForm gui = Connect(sim))
			{
				LookupTableForm form = new LookupTableForm(gui);
				typeof(LookupTableForm).GetMethod("LoadCoefTxtFile", Private).Invoke(form, new object[] { table });
				typeof(LookupTableForm).GetMethod("ExportToExcel", Private).Invoke(form, null);

				FileInfo file = new DirectoryInfo(Path.GetTempPath()).GetFiles("Lookup Table *.xlsx")
					.Where(f => f.LastWriteTime >= start).OrderBy(f => f.LastWriteTime).Last();
				using (XLWorkbook xlsx = new XLWorkbook(file.FullName))
				{
					IXLWorksheet sheet = xlsx.Worksheet(1);
					// Row 2 holds the file's row. A "<unknown>" column 3 is inserted before the
					// count (3), and the empty third coefficient exports as an empty string.
					Assert.Equal(new[] { "7", "25", "<unknown>", "3", "1.5", "2.5", "" }, Enumerable.Range(1, 7).Select(c => sheet.Cell(2, c).GetString()));
				}
				file.Delete();
			}
			File.Delete(table);
		}

		[Fact]
		public void SerialNumberChangeSendsTheNewSerialToTheLaser()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "SERIAL=N100", "PROD=405-349-50", "PULSF=50", "PULSE=0", "WAVEL=349"))
			using (VerdiGui.VerdiGuiForm gui = Connect(sim))
			using (Timer confirm = new Timer { Interval = 100 })
			{
				// Matches the SERIAL the process starts with.
				gui.dataLogger.serialNumber = "N100";
				SerialNumberChangeForm form = new SerialNumberChangeForm(gui);
				form.Show();
				form.Controls["newSerialTextBox"].Text = "N200";
				// Answers the confirmation (and any message after it) with OK.
				confirm.Tick += delegate
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						open.DialogResult = DialogResult.OK;
				};
				// Started before the click, because the click opens a modal confirmation and does
				// not return until the timer answers it.
				confirm.Start();
				((Button)form.Controls["okButton"]).PerformClick();
				string serial;
				Assert.True(gui.dataLogger.iSerial.GetParam("SERIAL", out serial));
				Assert.Equal("N200", serial);
			}
		}

		[Fact]
		public void CrystalMapApplyWritesTheMap()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "SpxMax=10", "SpxAct=4", "SpxSp=250", "SpyMax=3", "SpyAct=2", "CurrentSpot=3"))
			using (VerdiGui.VerdiGuiForm gui = Connect(sim))
			{
				// micronsPerStep converts steps to microns: SpxSp=250 steps shows as 500 µm, and
				// the 300 µm set below is written back as 300 / 2 = 150 steps.
				CrystalMapForm2 map = new CrystalMapForm2(gui) { micronsPerStep = 2 };
				bool changed = false;
				map.mapChangedEvent += delegate { changed = true; };
				map.Show();
				Assert.Equal(500m, map.xSpacingUpDown.Value);
				((NumericUpDown)typeof(CrystalMapForm2).GetField("columnsUpDown", Private).GetValue(map)).Value = 5;
				map.xSpacingUpDown.Value = 300;
				// The click handler is invoked directly with a null sender.
				typeof(CrystalMapForm2).GetMethod("applyButton_Click", Private).Invoke(map, new object[] { null, EventArgs.Empty });

				int columns, spacing;
				Assert.True(gui.dataLogger.iSerial.GetParam("SpxAct", out columns));
				Assert.True(gui.dataLogger.iSerial.GetParam("SpxSp", out spacing));
				Assert.Equal(5, columns);
				Assert.Equal(150, spacing);
				Assert.True(changed);
			}
		}
	}
}
