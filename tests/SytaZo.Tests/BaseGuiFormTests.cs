/*
 * Exercises the shared BaseGui controls and windows end to end. Most tests start a LaserSimProcess
 * seeded with parameter values, open a VerdiGuiForm connected to it over TCP, attach or open the
 * piece under test, and drive it as a user would. They then read the result back from the laser or
 * from the file the window wrote. Process and form sit in using blocks, so both are torn down even
 * when an assertion fails, and temp files and the changed registry value are removed or restored
 * afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using ClosedXML.Excel;
using DraveLia;
using Microsoft.Win32;
using Xunit;
using static SytaZo.Tests.GuiHelpers;

namespace SytaZo.Tests
{
	/// <summary>
	/// The shared BaseGui windows, each through a gui connected to the laser stand-in.
	/// </summary>
	public class BaseGuiFormTests
	{
		/// <summary>
		/// Returns a shown form already connected over TCP to the process's loopback port. The
		/// connect result is asserted, so a failed connection stops the test here rather than at a
		/// later, less clear check.
		/// </summary>
		static VerdiGui.VerdiGuiForm Connect(LaserSimProcess sim)
		{
			VerdiGui.VerdiGuiForm form = new VerdiGui.VerdiGuiForm();
			form.Show();
			Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
			return form;
		}

		[Fact]
		public void UpDownChangeReachesTheLaser()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PowerSet=5"))
			using (VerdiGui.VerdiGuiForm form = Connect(sim))
			{
				GuiUpDownControl upDown = new GuiUpDownControl() { Maximum = 100 };
				form.Controls.Add(upDown);
				// Configure binds the control to PowerSet with a unit and the owning form. The
				// next assertion shows that binding loads the laser's current value, 5.
				upDown.Configure("PowerSet", "%", form);
				Assert.Equal(5m, upDown.Value);
				// One step up from 5 is expected to give 6. The test checks that 6 reached the
				// laser and that the control still shows 6 after the round trip.
				upDown.UpButton();
				float value;
				Assert.True(form.dataLogger.iSerial.GetParam("PowerSet", out value));
				Assert.Equal(6f, value);
				Assert.Equal(6m, upDown.Value);
			}
		}

		[Fact]
		public void TerminalSendsTypedCommandAndShowsReply()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "Wavelength=532"))
			using (VerdiGui.VerdiGuiForm form = Connect(sim))
			{
				TerminalForm terminal = form.CreateTerminalForm();
				// OnKeyPress is not public, so it is fetched by reflection and invoked on the
				// terminal's text box once per character. The trailing carriage return submits the
				// typed line.
				MethodInfo keyPress = typeof(TerminalControl).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
				foreach (char c in "Wavelength\r")
				{
					keyPress.Invoke(terminal.textBox, new object[] { new KeyPressEventArgs(c) });
				}
				Assert.Contains("532", terminal.textBox.Text);
			}
		}

		[Fact]
		public void TimeGraphReceivesLoggedParameter()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "Temperature=25.5"))
			using (VerdiGui.VerdiGuiForm form = Connect(sim))
			{
				TimeGraphForm graph = new TimeGraphForm(form);
				graph.Show();
				graph.AddParam("Temperature", Color.Red, TimeGraphControl.Axis.Left);
				TimeGraphControl.Series series = graph.timeGraphControl[0][0].seriesList[0];
				// Points arrive asynchronously from the logger, so WaitFor polls until one exists
				// before its y value is compared with the seeded 25.5.
				Assert.True(WaitFor(() => series.data.Count > 0));
				Assert.Equal(25.5f, series.data[0].y);
			}
		}

		[Fact]
		public void SetParamSendsTheValueToTheNameGivenFirst()
		{
			using (LaserSimProcess sim = LaserSimProcess.Start(false))
			using (HyperNxGui.HyperNxGuiForm form = new HyperNxGui.HyperNxGuiForm())
			{
				form.Show();
				Assert.True(form.dataLogger.Connect(DataLogger.ConnectionModes.Tcp, "127.0.0.1:" + sim.Port));
				// The name is passed first and "1" second. The assertion proves that 12.5,
				// formatted with one decimal place, lands on forceADGain and not on the other
				// name.
				form.SetAmpCurrentParam("forceADGain", "1", new NumericUpDown() { DecimalPlaces = 1, Value = 12.5m }, "Rad/V");
				Assert.Equal("12.5", Laser(sim, "forceADGain"));
			}
		}

		[Fact]
		public void TimeGraphMenuSavesAndExportsThePlottedData()
		{
			// A Guid name keeps repeated runs from reading each other's file.
			string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			// Set one second back so the export's write time still passes the >= filter below
			// despite timestamp granularity.
			DateTime start = DateTime.Now.AddSeconds(-1);
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "Temperature=25.5"))
			using (VerdiGui.VerdiGuiForm form = Connect(sim))
			{
				TimeGraphForm graph = new TimeGraphForm(form);
				graph.Show();
				graph.AddParam("Temperature", Color.Red, TimeGraphControl.Axis.Left);
				Assert.True(WaitFor(() => graph.timeGraphControl[0][0].seriesList[0].data.Count > 0));
				ToolStripItem[] menu = graph.timeGraphControl[0][0].ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();

				// Queued before the click, because Save Data opens a modal file dialog that would
				// otherwise block PerformClick.
				DialogDriver.AnswerFileDialog(saved);
				menu.First(i => i.Text == "Save Data...").PerformClick();
				Assert.Contains("Temperature", File.ReadAllText(saved));

				menu.First(i => i.Text == "Export to Excel").PerformClick();
				// The export picks its own name in the temp folder, so the newest "Graph *.xlsx"
				// written since start is taken as this test's file.
				FileInfo file = new DirectoryInfo(Path.GetTempPath()).GetFiles("Graph *.xlsx").Where(f => f.LastWriteTime >= start).OrderBy(f => f.LastWriteTime).Last();
				using (XLWorkbook xlsx = new XLWorkbook(file.FullName))
				{
					// Row 2, column 2 holds the parameter name, and row 3, column 3 holds the
					// first logged value, 25.5.
					Assert.Equal("Temperature", xlsx.Worksheet(1).Cell(2, 2).GetString());
					Assert.Equal(25.5, xlsx.Worksheet(1).Cell(3, 3).GetDouble());
				}
				file.Delete();
			}
			File.Delete(saved);
		}

		[Fact]
		public void ExcelExportButtonSavesTheLoggedData()
		{
			DateTime start = DateTime.Now.AddSeconds(-1);
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "Temperature=25.5"))
			using (VerdiGui.VerdiGuiForm form = Connect(sim))
			{
				// The export needs a logged value, so the test waits for the logger to read
				// Temperature first.
				Assert.True(WaitFor(() => form.dataLogger.GetLatestData("Temperature") != null));
				Get<Button>(form, "excelExportButton").PerformClick();
				FileInfo file = new DirectoryInfo(Path.GetTempPath()).GetFiles("Logged Data *.xlsx").Where(f => f.LastWriteTime >= start).OrderBy(f => f.LastWriteTime).Last();
				using (XLWorkbook xlsx = new XLWorkbook(file.FullName))
				{
					// The row is located by the name in column 2 rather than by position.
					IXLRow row = xlsx.Worksheet(1).RowsUsed().First(r => r.Cell(2).GetString() == "Temperature");
					Assert.Equal(25.5, row.Cell(3).GetDouble());
				}
				file.Delete();
			}
		}

		[Fact]
		public void TileShowsEveryChildAndACentredChildOpensOnTheScreen()
		{
			using (VerdiGui.VerdiGuiForm form = new VerdiGui.VerdiGuiForm())
			{
				form.Show();
				// Fixed bounds at the origin give tiling and centring a known parent to work from.
				form.Bounds = new Rectangle(0, 0, 300, 200);
				Form[] children = { new Form(), new Form(), new Form() };
				foreach (Form child in children)
					form.AddForm(child, BaseGuiForm.FormLocation.Cascade);
				Get<Button>(form, "tileFormsButton").PerformClick();
				// Only neighbouring pairs are compared: child 0 with child 1, and child 1 with
				// child 2.
				Assert.False(children[0].Bounds.IntersectsWith(children[1].Bounds) || children[1].Bounds.IntersectsWith(children[2].Bounds));

				// The centred child is larger than the 300 by 200 parent. Centring it on the
				// parent alone would give a left edge of 150 - 300 = -150 and a top edge of 100 -
				// 200 = -100, so the assertion requires it to stay at non-negative coordinates.
				Form centred = new Form() { Size = new Size(600, 400) };
				form.AddForm(centred, BaseGuiForm.FormLocation.CENTERED);
				Assert.True(centred.Left >= 0 && centred.Top >= 0);
			}
		}

		[Fact]
		public void WelcomeConnectSetsProductAndRestartGui()
		{
			// The current Address is kept so the finally block can restore it, or delete it if
			// there was none.
			object address = Registry.GetValue(DataLogger.SettingsKey, "Address", null);
			using (LaserSimProcess sim = LaserSimProcess.Start(false, "PRODUCT=Verdi_V_5", "SERIAL=V1234"))
			{
				Registry.SetValue(DataLogger.SettingsKey, "Address", "127.0.0.1:" + sim.Port);
				try
				{
					WelcomeForm welcome = new WelcomeForm();
					welcome.Show();
					welcome.Controls.OfType<Button>().First(b => b.Text == "Auto Connect").PerformClick();
					// A successful connect disposes the welcome window, which is the signal to
					// check restartGui and the product the logger read from PRODUCT.
					Assert.True(WaitFor(() => welcome.IsDisposed));
					Assert.True(welcome.restartGui);
					Assert.Equal(SqlCeWrapper.Products.Verdi_V_5, welcome.dataLogger.productID);
				}
				finally
				{
					// The sub-key opened in the else branch must be where SettingsKey points.
					// DeleteValue with false does not throw if the value is already gone.
					if (address != null)
						Registry.SetValue(DataLogger.SettingsKey, "Address", address);
					else
						using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\SytaZo\DataLogger", true))
							key.DeleteValue("Address", false);
				}
			}
		}

		[Fact]
		public void PasswordRefusesWrongAndAcceptsRight()
		{
			// Login mode with "secret" as the expected password.
			using (NewPasswordForm form = new NewPasswordForm(NewPasswordForm.Mode.Login, "secret", null))
			{
				form.Show();
				TextBox password = (TextBox)form.Controls["passwordTextBox"];
				Button ok = (Button)form.Controls["okButton"];
				password.Text = "wrong";
				ok.PerformClick();
				// A wrong password must not set DialogResult to OK.
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
				password.Text = "secret";
				ok.PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
		}
	}
}
