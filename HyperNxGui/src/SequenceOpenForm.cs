/*
 * Lets the user pick an XML sequence file from a control system and download its text. The
 * constructor builds an FTP credential cache from the app settings, Shown fills the list box from
 * a directory listing, and the download button or a double click calls Http.Get for the selected
 * name. Success stores fileName and xml and closes with OK; any failure closes with Cancel, so
 * callers should read both fields only after OK.
 */
using DraveLia;
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace HyperNxGui
{
    public partial class SequenceOpenForm : Form
    {
        public string fileName = "";
        public string xml = "";
        private string server;
        private CredentialCache cache = new CredentialCache();

        public SequenceOpenForm(string url)
        {
            InitializeComponent();
            server = url;

            KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location).AppSettings.Settings;
            NetworkCredential credential = new NetworkCredential(settings["SequenceFtpUser"].Value, settings["SequenceFtpPassword"].Value);

            cache.Add(new Uri($"ftp://{url}"), "ftp", credential);
        }

        private void SequenceOpenForm_Shown(object sender, EventArgs e)
        {
            if (!Http.GetDirectory($"{server}/RecipeDownloads/", cache, out string[] list, true))
            {
                MessageBox.Show(this, "Control system not found! Please verify the connection or device address.", "No Control System", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            foreach (string s in list)
            {
                string t = s.ToLower();
                // Names are lowercased first, so .XML files are listed and c.xml is excluded in
                // any casing.
                if (t.EndsWith(".xml") && t != "c.xml")
                {
                    listBox.Items.Add(s);
                }
            }

            // An empty filtered list is treated like an unreachable system and closes the dialog
            // with Cancel.
            if (listBox.Items.Count > 0)
            {
                listBox.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show(this, "Error reading from control system, check device address", "No Control System", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                Close();
            }

        }

        private void download_Click(object sender, EventArgs e)
        {
            if (Http.Get($"{server}/downloaded/{listBox.Text}", cache, out xml, true))
            {
                fileName = listBox.Text;
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "File not found on control system. Please check device address.", "File Download Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
            }

            // Close runs on both paths, so the dialog ends after a single download attempt.
            Close();
        }

        private void listBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            download_Click(sender, e);
        }
    }
}
