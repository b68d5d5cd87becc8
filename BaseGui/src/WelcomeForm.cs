/*
 * Builds a small start screen from the base form's connection controls plus an Auto Connect
 * button. When the data logger reports a successful connection, the form sets restartGui and
 * closes itself, and it drops that subscription on closing.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// The first screen. It offers Connect (asks for the laser's address) and Auto Connect (uses
    /// the saved address). Once connected it closes with restartGui set, so that Program opens the
    /// gui of the product found.
    /// </summary>
    [ComVisible(false)]
    public class WelcomeForm : BaseGuiForm
    {
        private Button autoConnectButton;

        public WelcomeForm() : base()
        {
            InitializeComponent();
        }

        public WelcomeForm(Form mdiParent) : base(mdiParent)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Text = "Welcome";
            ClientSize = new Size(360, 170);
            Label welcomeLabel = new Label() { Text = "Connect to a laser to open its control window.", Location = new Point(12, 12), AutoSize = true };
            connectionButton.Location = new Point(12, 44);
            connectionButton.Size = new Size(110, 28);
            autoConnectButton = new Button() { Text = "Auto Connect", Location = new Point(132, 44), Size = new Size(110, 28) };
            autoConnectButton.Click += autoConnectButton_Click;
            connectionLed.Location = new Point(12, 86);
            connectionLed.Size = new Size(16, 16);
            connectionText1.Location = new Point(36, 86);
            connectionText1.AutoSize = true;
            connectionText2.Location = new Point(36, 106);
            connectionText2.AutoSize = true;
            versionLabel.Location = new Point(12, 140);
            versionLabel.AutoSize = true;
            Controls.AddRange(new Control[] { welcomeLabel, connectionButton, autoConnectButton, connectionLed, connectionText1, connectionText2, versionLabel });
            dataLogger.connectionEvent += OnConnection;
        }

        private void autoConnectButton_Click(object sender, EventArgs e)
        {
            autoConnect = true;
            Connect(LaserAddress);
        }

        private void OnConnection(bool connected, string message, int code)
        {
            // A failed connection, or an event that arrives while closing or after disposal,
            // leaves the form open.
            if (!connected || closing || IsDisposed)
                return;
            restartGui = true;
            // Close is queued through BeginInvoke so it runs on the form's UI thread; disposal is
            // checked again because the form can be disposed before the queued call runs.
            if (IsHandleCreated)
                BeginInvoke(new Action(() => { if (!IsDisposed) Close(); }));
        }

        protected override void SytaZoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribe before the base closing logic so no later connection event reaches this
            // form.
            dataLogger.connectionEvent -= OnConnection;
            base.SytaZoForm_FormClosing(sender, e);
        }
    }
}
