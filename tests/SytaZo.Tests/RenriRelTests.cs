using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using DraveLia;
using RenriRel;
using Xunit;
using static SytaZo.Tests.GuiHelpers;
using static SytaZo.Tests.BravoVelTests;

namespace SytaZo.Tests
{
	/// <summary>
	/// RenriRel: RenriRelForm, made as Program makes it, connected to the laser stand-in. Hidden names
	/// are the RenriRel.EncodedStringTable placeholders, E(id); the inherited BravoVel ones are B(id).
	/// </summary>
	public class RenriRelTests
	{
		static readonly string[] Laser = { "PRODUCT=Nx349_50", "SERIAL=R100", "SOFTWARE_VERSION=1.2", "ACCESS_LEVEL=5" };

		static string E(int id)
		{
			return EncodedStringTable.LookupString(id);
		}

		static string B(int id)
		{
			return BravoVel.StringTable.GetString(id);
		}

		static LaserSimProcess Sim(params string[] values)
		{
			return LaserSimProcess.Start(false, Laser.Concat(values).ToArray());
		}

		static RenriRelForm Open(LaserSimProcess sim)
		{
			return BravoVelTests.Open<RenriRelForm>(sim);
		}

		/// <summary>
		/// On the topmost modal dialog: records it once (type and title) in seen, lets fill set it up, then clicks the
		/// first button whose text is listed. The click is posted, so that a dialog it opens is answered too.
		/// </summary>
		static System.Windows.Forms.Timer Answer(List<string> seen, Action<Form> fill, params string[] texts)
		{
			HashSet<Form> known = new HashSet<Form>();
			bool posted = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (dialog == null || posted)
					return;
				if (known.Add(dialog))
				{
					seen.Add(dialog.GetType().Name + ": " + dialog.Text);
					if (fill != null)
						fill(dialog);
				}
				Button button = texts.Select(t => Find(dialog, t)).FirstOrDefault(b => b != null);
				if (button != null)
				{
					posted = true;
					dialog.BeginInvoke((Action)(() => { posted = false; button.PerformClick(); }));
				}
			};
			timer.Start();
			return timer;
		}

		static string[][] Rows(ListView list)
		{
			return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToArray();
		}

		static int RedCells(ListView list)
		{
			return list.Items.Cast<ListViewItem>().Sum(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Count(c => c.BackColor == System.Drawing.Color.Red));
		}

		/// <summary>
		/// The stand-in with a lookup table of two rows (read in one block) and its options, and the form opened from the
		/// lookup table button.
		/// </summary>
		static LaserSimProcess TableSim(params string[] values)
		{
			return Sim(new[] { E(34907) + "=50000", E(34917) + "=300000", E(34927) + "=2", E(35791) + "=1", E(35800) + "=0", E(35813) + "=1",
				E(34938) + "1" + E(35723) + "2" + E(35729) + "=0,1090000,x0000003F,x0000A03F,x0000A041" + E(35734) + "0,2000000,x00000040,x00004040" }.Concat(values).ToArray());
		}

		static ZenredorLxLookupTableForm OpenTable(RenriRelForm form)
		{
			Click(form, "lookupTableButton");
			return Application.OpenForms.OfType<ZenredorLxLookupTableForm>().Single();
		}

		[Fact]
		public void LiveStatusShowsTheAuxModuleChillerAndBaseplateLeds()
		{
			// A product of its own: the log thread reads every parameter logged for the product, and the one-second check
			// waits for a pass to end.
			using (LaserSimProcess sim = Sim("PRODUCT=Nx266_INF", E(33816) + "=1.0", E(34483) + "=1", E(34673) + "=20", E(34677) + "=15", E(34682) + "=25",
				"intbp=30", "intbpmn=10", "intbpmx=60", "deviceEnabled=0", E(34508) + "=20", E(34516) + "=25", E(34790) + "=0"))
			using (RenriRelForm form = Open(sim))
			{
				Assert.Equal(E(34017) + "R100", form.Text);
				// The window learns the connection (aux module detected) before the access level that shows the group.
				GroupBox aux = ShowPage(Get<GroupBox>(form, "auxModuleGroupBox"));
				Assert.True(WaitFor(() => aux.Visible && Get<Button>(form, "auxModuleGraphButton").Enabled));
				Click(form, "auxModuleGraphButton");
				Assert.Single(Application.OpenForms.OfType<TimeGraphForm>());
				Assert.True(WaitFor(() => Get<Led>(form, "auxModuleLed").State == Led.LedState.Green));
				Assert.Equal(E(34393), Get<Label>(form, "auxModuleText3").Text);
				Assert.True(WaitFor(() => Get<Led>(form, "chillerTempStaLed").State == Led.LedState.Green));
				// Out of its soft range with the diodes off, but in range (live value) under five minutes ago: green.
				Assert.True(WaitFor(() => !Get<bool>(form, "updateSettings") && Get<Led>(form, "baseplateTempLed").State == Led.LedState.Green));

				// Not in range now: the log database (its hidden query) and the amplifier log give no time, so yellow.
				Query(form, E(34790) + "=1");
				form.dataLogger.Disconnect();
				Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Direct, "127.0.0.1:" + sim.Port));
				Assert.True(WaitFor(() => !Get<bool>(form, "updateSettings") && Get<Led>(form, "baseplateTempLed").State == Led.LedState.Yellow));
			}
		}

		[Fact]
		public void LookupTableReadsTheUnitOffsetsAddsAndDeletes()
		{
			string delete = E(37294) + "2000" + E(37302) + E(37309);
			using (LaserSimProcess sim = TableSim(E(37445) + "=", delete + "="))
			using (RenriRelForm form = Open(sim))
			using (ZenredorLxLookupTableForm table = OpenTable(form))
			{
				MyListView list = Get<MyListView>(table, "myListView");
				Assert.Equal(new[] { new[] { "1090", "0.500000", "1.250000", "20.000000" }, new[] { "2000", "2.000000", "3.000000", "" } }, Rows(list));
				Assert.True(Get<CheckBox>(table, "wineLevel").Checked);
				Assert.False(Get<CheckBox>(table, "gpsLevel").Checked);
				Assert.Equal(300m, Get<MyNumericUpDown>(table, "TOcalBits").Value);

				List<string> seen = new List<string>();
				Action<Form> fill = dialog =>
				{
					if (dialog is LookupTableEditForm)
					{
						((NumericUpDown)dialog.Controls["AmountUpDown"]).Value = 1.5m;
						((RadioButton)dialog.Controls["RadioButton2"]).Checked = true;
					}
					if (dialog is LookUpTableAddForm)
						((NumericUpDown)dialog.Controls["rateUpDown"]).Value = 1500;
				};
				using (Answer(seen, fill, "OK"))
				{
					// Offset: the TO cell of the selected row changes locally and waits, red, for Save Changes.
					list.Items[0].Selected = true;
					Click(table, "setButton");
					Assert.Equal(System.Drawing.Color.Red, list.Items[0].SubItems[2].BackColor);
					Assert.True(Get<Button>(table, "applyButton").Enabled);
					// Add: the entry's three commands are taken (blank replies), then the table is read again.
					Click(table, "addButton");
					Assert.Equal(0, RedCells(list));
					// Delete: confirmed, then the unit takes the delete of the selected frequency.
					list.Items[1].Selected = true;
					Click(table, "subtractButton");
				}
				Assert.Equal(new[] { "LookupTableEditForm: Lookup Table Adjust", "LookUpTableAddForm: Add Lookup Table Entry", "MessageBoxForm: " + E(37282) }, seen);
			}
		}

		[Fact]
		public void OptimisationsTogglesIpofAndPulseDeleteModeReachTheLaser()
		{
			using (LaserSimProcess sim = Sim("SOFTWARE_VERSION=" + B(29872) + ":1.50.3", B(30109) + "=" + B(29829) + ":9.36", "cShgOptimization=0", "cThgFhgOpt=0", "shg.o.i=0", "thg.o.i=0",
				E(33816) + "=1.0", E(34444) + "=0", E(34483) + "=0", E(34655) + "=1"))
			using (RenriRelForm form = Open(sim))
			using (Answer(new List<string>(), null, "OK"))
			{
				// Queued optimisations start at once (level 1); the same button cancels.
				Assert.True(WaitFor(() => Get<Button>(form, "shgOptimizeButton").Enabled && Get<Button>(form, "thgFhgOptimizeButton").Enabled));
				Click(form, "shgOptimizeButton");
				Assert.Equal("1", Query(form, "dtK"));
				Click(form, "shgOptimizeButton");
				Assert.Equal("0", Query(form, "cCanShgOptimization"));
				Click(form, "thgFhgOptimizeButton");
				Assert.Equal("1", Query(form, "dfK"));

				// THG/FHG and aux-module LEDs read off (status 0): a click switches each on.
				ComboBox ipof = Get<ComboBox>(form, "ipofModeComboBox");
				Assert.True(WaitFor(() => Get<Led>(form, "auxModuleLed").State == Led.LedState.Red && ipof.Enabled));
				Call(form, "thgFhgLed_Click", null, EventArgs.Empty);
				Call(form, "auxModuleLed_Click", null, EventArgs.Empty);
				Assert.Equal("1", Query(form, E(33257)));
				Assert.Equal("1", Query(form, E(33131)));

				// IPOF mode (FPGA 9.36 shows it): the laser's mode is shown and a choice is written.
				Assert.Equal(1, ipof.SelectedIndex);
				ipof.SelectedIndex = 0;
				Assert.Equal("0", Query(form, E(32781)));

				// Advanced pulse deleting goes with the Service level: mode 2 is written in its place.
				ComboBox pd = Get<ComboBox>(form, "pdComboBox");
				Assert.Equal(E(34419), pd.Items[0]);
				pd.SelectedIndex = 0;
				form.dataLogger.accessLevel = AccessLevel.Operator;
				DataLogger.SetAccessLevelChangeEvent();
				Assert.Equal("2", Query(form, E(34431)));
				Assert.DoesNotContain(E(34419), pd.Items.Cast<object>());
			}
		}

		[Fact]
		public void CrystalMapIsOneRowOfSpotsWithTheirHours()
		{
			using (LaserSimProcess sim = Sim("SpxMax=20", "SpxAct=3", "SpxSp=2500", "SpxMins=0", "SpxMaxS=10000", "SpxOr=100", "Mx=100", "CurrentSpot=2",
				E(33189) + "1=12.5", E(33189) + "2=3", E(33189) + "3=0", "SpotPulses1=1000"))
			using (RenriRelForm form = Open(sim))
			{
				Click(form, "crystalMapButton");
				ZenredorLxCrystalMap map = Application.OpenForms.OfType<ZenredorLxCrystalMap>().Single();
				ListView spots = Get<ListView>(map, "spotStatusListView");
				Assert.Equal(new[] { "12.5", "3.0", "0.0" }, spots.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
				Assert.Equal("1000", spots.Items[0].SubItems[4].Text);
				Assert.Equal(System.Drawing.Color.LightGreen, spots.Items[1].BackColor);
				Assert.False(Get<Button>(form, "crystalMapButton").Enabled);
				// Going to spot 3 moves the crystal along X only.
				Get<TextBox>(map, "spotNumberTextBox").Text = "3";
				Get<Button>(map, "editButton").PerformClick();
				Assert.Equal("3", Query(form, "CurrentSpot"));
				Assert.Equal(System.Drawing.Color.LightGreen, spots.Items[2].BackColor);
				map.Close();
				Assert.True(Get<Button>(form, "crystalMapButton").Enabled);
			}
		}

		[Fact]
		public void GraphsFirmwareUpgradeSettingsAndSerialNumberWindows()
		{
			using (LaserSimProcess sim = Sim("PROD=405-349-50-1000", "PULSF=50", "PULSE=1000", "WAVEL=349", E(33816) + "=1.0", E(34673) + "=20"))
			using (RenriRelForm form = Open(sim))
			{
				// Graphs: THG/FHG with the aux module's parameters, the aux module (after an access re-read) and the chiller.
				Assert.True(WaitFor(() => Get<Button>(form, "chillerTempGraphButton").Enabled));
				DataLogger.SetAccessLevelChangeEvent();
				Form[] before = Application.OpenForms.Cast<Form>().ToArray();
				foreach (string button in new[] { "tghFhgGraphButton", "auxModuleGraphButton", "chillerTempGraphButton" })
					Click(form, button);
				TimeGraphForm[] graphs = Application.OpenForms.OfType<TimeGraphForm>().Where(f => !before.Contains(f)).ToArray();
				Assert.Equal(new[] { new[] { E(33152), E(33158), E(33167) }, new[] { E(33197), E(33203), E(33208) }, new[] { E(33193) } },
					graphs.Select(g => g.timeGraphControl[0][0].seriesList.Select(series => series.description).ToArray()));

				Click(form, "softwareUpgradeButton");
				ToradexUpgradeForm upgrade = Application.OpenForms.OfType<ToradexUpgradeForm>().Single(f => !before.Contains(f));
				Assert.True(upgrade.checkForMultipleFpgaFiles);
				Assert.False(upgrade.allowStaging);
				foreach (Form window in graphs.Concat(new Form[] { upgrade }))
					window.Close();

				List<string> seen = new List<string>();
				bool thermaTrackShown = true;
				Action<Form> fill = dialog =>
				{
					if (dialog is SettingsForm)
						thermaTrackShown = ((SettingsForm)dialog).confirmThermaTrackCheckBox.Visible;
					if (dialog is SerialNumberChangeForm)
					{
						Get<TextBox>(dialog, "newSerialTextBox").Text = "R200";
						Get<ComboBox>(dialog, "newWavelengthComboBox").Text = "349";
						Get<ComboBox>(dialog, "newPowerComboBox").Text = "50";
					}
				};
				using (Answer(seen, fill, "Ok", "OK"))
				{
					Click(form, "settingsButton");
					Assert.False(thermaTrackShown);
					Click(form, "changeSerialNumberButton");
					Assert.Equal("R200", Query(form, "SERIAL"));
				}
				Assert.Equal(new[] { "SettingsForm", "SerialNumberChangeForm", "MessageBoxForm" }, seen.Select(d => d.Split(':')[0]).Take(3));
			}
		}

		static string Cell(string rf, string column, string value)
		{
			return E(37757) + rf + E(37509) + column + E(37516) + value + "=";
		}

		[Fact]
		public void LookupTableImportsCsvXlsAndBinaryAndSavesTheChangedCells()
		{
			string dir = Path.Combine(Path.GetTempPath(), "renrirel-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string csv = Path.Combine(dir, "table.csv"), xls = Path.Combine(dir, "table.xls"), bin = Path.Combine(dir, "table.aiml");
			File.WriteAllLines(csv, new[] { E(35584), E(35595), "RF\tCAL\tTO\tTCXO", "1090\t0.75\t1.25\t20", "3000\t1\t2\t", "" });
			using (ClosedXML.Excel.XLWorkbook workbook = new ClosedXML.Excel.XLWorkbook())
			{
				ClosedXML.Excel.IXLWorksheet sheet = workbook.AddWorksheet("Sheet1");
				sheet.Cell(1, 1).Value = E(35519);
				sheet.Cell(2, 1).Value = E(35527);
				for (int j = 0; j < 4; j++)
					sheet.Cell(3, j + 1).Value = E(new[] { 35532, 35537, 35543, 35549 }[j]);
				sheet.Cell(4, 1).Value = 2000;
				sheet.Cell(4, 2).Value = 2;
				sheet.Cell(4, 3).Value = 3.5;
				workbook.SaveAs(xls + "x");
			}
			File.Move(xls + "x", xls);
			using (BinaryWriter writer = new BinaryWriter(File.Create(bin)))
			{
				writer.Write((short)2); writer.Write(0u); writer.Write((short)1);
				writer.Write(0u); writer.Write(4000000); writer.Write(4f); writer.Write(5f); writer.Write(-1f);
			}
			using (LaserSimProcess sim = TableSim(E(36947) + "=50000", E(37817) + "=300000", Cell("1090", "CAL", "0.750000"), Cell("3000", "CAL", "1.000000"), Cell("3000", "TO", "2.000000"),
				Cell("2000", "TO", "3.500000"), Cell("4000", "CAL", "4.000000"), Cell("4000", "TO", "5.000000")))
			using (RenriRelForm form = Open(sim))
			using (ZenredorLxLookupTableForm table = OpenTable(form))
			{
				MyListView list = Get<MyListView>(table, "myListView");
				List<string> seen = new List<string>();
				using (Answer(seen, null, "OK"))
				{
					foreach (string file in new[] { csv, xls, bin })
					{
						DialogDriver.AnswerFileDialog(file);
						Click(table, "importButton");
					}
					Assert.Equal(new[] { "1090", "0.750000", "1.250000", "20.000000" }, Rows(list)[0]);
					Assert.Equal(new[] { "2000", "2.000000", "3.500000", "" }, Rows(list)[1]);
					Assert.Equal(new[] { "3000", "1.000000", "2.000000", "" }, Rows(list)[2]);
					Assert.Equal(new[] { "4000", "4.000000", "5.000000", "" }, Rows(list)[3]);
					Assert.Equal(6, RedCells(list));
					// Save Changes writes each red cell; the unit answers each with nothing, so each is taken.
					Click(table, "applyButton");
					Assert.True(WaitFor(() => Get<Button>(table, "cancelButton").Text == E(37592)));
					Assert.Equal(0, RedCells(list));
					Assert.False(Get<Button>(table, "applyButton").Enabled);
				}
				Assert.DoesNotContain(seen, d => d.StartsWith("MessageBoxForm"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void LookupTableExportsToTextBinaryClipboardAndExcel()
		{
			string dir = Path.Combine(Path.GetTempPath(), "renrirel-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string text = Path.Combine(dir, "table.txt"), bin = Path.Combine(dir, "table." + E(38692));
			using (LaserSimProcess sim = TableSim())
			using (RenriRelForm form = Open(sim))
			using (ZenredorLxLookupTableForm table = OpenTable(form))
			{
				string choice = null;
				Action<Form> fill = dialog =>
				{
					if (dialog is DataTableExportForm)
						((RadioButton)typeof(DataTableExportForm).GetField(choice).GetValue(dialog)).Checked = true;
				};
				using (Answer(new List<string>(), fill, "OK"))
				{
					choice = "saveDataRadioButton";
					DialogDriver.AnswerFileDialog(text);
					Click(table, "exportButton");
					Assert.Equal(table.ToString(), File.ReadAllText(text));
					Assert.Contains("1090\t0.500000\t1.250000\t20.000000\t", table.ToString());

					// A name ending in the binary extension (a placeholder) saves the table itself: version 2, 2 rows.
					DialogDriver.AnswerFileDialog(bin);
					Click(table, "exportButton");
					using (BinaryReader reader = new BinaryReader(File.OpenRead(bin)))
					{
						Assert.Equal(2, reader.ReadInt16());
						reader.ReadUInt32();
						Assert.Equal(2, reader.ReadInt16());
						reader.ReadUInt32();
						Assert.Equal(1090000, reader.ReadInt32());
						Assert.Equal(0.5f, reader.ReadSingle());
					}

					choice = "copyDataRadioButton";
					Click(table, "exportButton");
					Assert.Equal(table.ToString(), Clipboard.GetText());

					choice = "excelRadioButton";
					Click(table, "exportButton");
				}
				FileInfo xlsx = new DirectoryInfo(Path.GetTempPath()).GetFiles(E(38132) + " *.xlsx").OrderBy(f => f.LastWriteTime).Last();
				using (ClosedXML.Excel.XLWorkbook workbook = new ClosedXML.Excel.XLWorkbook(xlsx.FullName))
				{
					ClosedXML.Excel.IXLWorksheet sheet = workbook.Worksheet(1);
					Assert.Equal(E(38132), sheet.Name);
					Assert.Equal("CAL", sheet.Cell(1, 2).GetString());
					Assert.Equal(0.5, sheet.Cell(1, 6).GetDouble());
				}
				xlsx.Delete();
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void LookupTableWithoutTheTcxoColumnImportsAFileThatHasIt()
		{
			string csv = Path.Combine(Path.GetTempPath(), "renrirel-" + Guid.NewGuid().ToString("N") + ".csv");
			File.WriteAllLines(csv, new[] { E(35584), E(35595), "RF\tCAL\tTO\tTCXO", "3000\t1\t2\t5", "" });
			// A unit whose 20 Hz query gets no number back shows no TCXO column.
			using (LaserSimProcess sim = TableSim(E(35813) + "=error"))
			using (RenriRelForm form = Open(sim))
			using (ZenredorLxLookupTableForm table = OpenTable(form))
			using (Answer(new List<string>(), null, "OK"))
			{
				MyListView list = Get<MyListView>(table, "myListView");
				Assert.Equal(3, list.Columns.Count);
				DialogDriver.AnswerFileDialog(csv);
				Click(table, "importButton");
				Assert.Equal(new[] { "3000", "1.000000", "2.000000" }, Rows(list)[2]);
				Assert.Equal(2, RedCells(list));
			}
			File.Delete(csv);
		}
	}
}
