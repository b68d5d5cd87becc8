/*
 * Runs the program's static Program.Main by reflection and checks which forms it opens, using
 * registry values under the current user's key to steer its choices. RunMain starts Main on a
 * thread of its own and, from a timer on that thread, hands each new form to a callback that
 * answers or closes it. The constructor clears the program's static flags and the registry subkeys
 * before each test, and Dispose removes the subkeys again afterwards; xUnit creates a new instance
 * for every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseGui;
using Microsoft.Win32;
using Xunit;

namespace SytaZo.Tests
{
    /// <summary>
    /// The start: Program.Main's choice chain and login, and the MainForm host, run as the program runs them.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Program is found by name in the assembly that holds BaseGuiForm.
        /// </summary>
        static readonly Type program = typeof(BaseGuiForm).Assembly.GetType("Program");
        const string key = @"Software\SytaZo\";

        public ProgramTests()
        {
            // Called first to remove subkeys that an earlier run may have left behind.
            Dispose();
            // Program keeps its flags in statics, as one run of the program does.
            foreach (string flag in new[] { "GUImain", "autoConnect", "connected" })
                program.GetField(flag, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        public void Dispose()
        {
            // With false as the second argument, DeleteSubKeyTree does not throw when a subkey is
            // missing.
            foreach (string id in new[] { "36208", "35252", "36738" })
                Registry.CurrentUser.DeleteSubKeyTree(key + id, false);
        }

        /// <summary>
        /// Runs Program.Main on a thread of its own; each form that opens is handed to the answer once.
        /// </summary>
        static List<Form> RunMain(Action<Form> answer)
        {
            // Forms that were already open are never handed to the callback; seen ensures each new
            // form is handed over only once.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList(), seen = new List<Form>();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                // The timer is created on the new thread, so it ticks on the message loop that
                // Main runs there.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && !seen.Contains(f)).ToList())
                    {
                        seen.Add(form);
                        answer(form);
                    }
                };
                timer.Start();
                // Any exception is caught here and rethrown on the test thread; from Invoke it
                // arrives wrapped in a TargetInvocationException.
                try { program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }); }
                catch (Exception x) { error = x; }
                timer.Stop();
            });
            // Windows Forms needs a single-threaded apartment on the thread that runs Main.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // After 60 seconds the test fails instead of hanging on a Main that never ends.
            Assert.True(thread.Join(60000), "Program.Main did not end");
            if (error != null)
                throw error;
            return seen;
        }

        [Fact]
        public void TheRegistryChoiceOpensItsGui()
        {
            Registry.SetValue(StringDecoder.bw(36208), StringDecoder.bw(36085), StringDecoder.bw(36843));
            // Closing the one form lets Main end; Single asserts that no other form opened.
            List<Form> seen = RunMain(form => form.Close());
            Assert.IsType<PowerMeterGuiForm>(Assert.Single(seen));
        }

        [Fact]
        public void AWrongPasswordEndsTheProgramBeforeAnyGui()
        {
            Registry.SetValue(StringDecoder.bw(36208), StringDecoder.bw(36093), "secret");
            // A wrong password typed into NewPasswordForm must end Main with that form as the only
            // one seen, so no GUI opened after it.
            List<Form> seen = RunMain(form =>
            {
                if (form is NewPasswordForm)
                {
                    form.Controls["passwordTextBox"].Text = "wrong";
                    ((Button)form.Controls["okButton"]).PerformClick();
                }
                else
                    form.Close();
            });
            Assert.IsType<NewPasswordForm>(Assert.Single(seen));
        }

        [Fact]
        public void MainFormHostsTheGuiAndItsMenuOpensTheStatusWindow()
        {
            Registry.SetValue(StringDecoder.bw(36208), StringDecoder.bw(36081), 1, RegistryValueKind.DWord);
            Registry.SetValue(StringDecoder.bw(35252), StringDecoder.bw(35204), StringDecoder.bw(34938));
            Form status = null;
            RunMain(form =>
            {
                if (form is SytaZo.MainForm)
                {
                    // The menu item is a private field, so it is read by reflection.
                    ToolStripMenuItem item = (ToolStripMenuItem)typeof(SytaZo.MainForm)
                        .GetField("statusToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    item.PerformClick();
                    // Clicking the status item is expected to add a StatusForm among the MDI
                    // children.
                    status = form.MdiChildren.FirstOrDefault(f => f is StatusForm);
                    form.Close();
                }
            });
            Assert.NotNull(status);
        }

        [Fact]
        public void AProductMapsToItsGuiChoiceAndAnUnknownOneToNone()
        {
            // getGuiChoice is private and static; it is called with a product value and returns
            // the choice string.
            MethodInfo choice = program.GetMethod("getGuiChoice", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(StringDecoder.bw(36604), choice.Invoke(null, new object[] { SqlCeWrapper.Products.Monaco_HE }));
            Assert.Equal(StringDecoder.bw(36682), choice.Invoke(null, new object[] { SqlCeWrapper.Products.Unknown }));
        }
    }
}
