/*
 * Picking a folder lists its files, but any file whose name starts with releaseNotesPrefix is
 * shown as text rather than listed. Upgrade then counts the FPGA images by extension and asks for
 * confirmation. Next it uploads each listed file in turn through a modal FtpForm to the laser's
 * upgrade folder, and finally sets StageUpgrade or StartUpgrade to 1. A failed upload stops the
 * sequence before the laser receives any upgrade command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DraveLia;

namespace BaseGui
{
    /// <summary>
    /// Upgrades the firmware of a laser with a Toradex module: the files of an upgrade folder are sent to the
    /// laser over FTP, then the laser is told to install them (StartUpgrade) or, where staging is allowed and
    /// chosen, to keep them for its next start (StageUpgrade). The folder's release notes are shown first.
    /// </summary>
    public class ToradexUpgradeForm : GuiChildForm
    {
        /// <summary>Offer to stage the upgrade instead of installing it at once.</summary>
        public bool allowStaging = true;
        /// <summary>Accept a folder holding several FPGA images (the laser picks its own); else exactly one is allowed.</summary>
        public bool checkForMultipleFpgaFiles;
        /// <summary>File name start of the release notes in the upgrade folder.</summary>
        public string releaseNotesPrefix = "ReleaseNotes";

        /// <summary>
        /// Extensions are compared in lower case, so a file named "Top.RBF" counts as an FPGA
        /// image.
        /// </summary>
        private static readonly string[] FpgaExtensions = { ".rbf", ".bit", ".jic" };
        private DataLogger dataLogger;
        private TextBox folderTextBox;
        private ListBox fileListBox;
        private TextBox releaseNotesTextBox;
        private CheckBox stageCheckBox;
        private Button upgradeButton;

        public ToradexUpgradeForm(BaseGuiForm form)
            : base(form)
        {
            dataLogger = form.dataLogger;
            Text = "Firmware Upgrade";
            Width = 560;
            Height = 480;

            folderTextBox = new TextBox();
            folderTextBox.ReadOnly = true;
            folderTextBox.Dock = DockStyle.Fill;
            Button browseButton = new Button();
            browseButton.Text = "Browse...";
            browseButton.Dock = DockStyle.Right;
            browseButton.Click += browseButton_Click;
            Panel folderPanel = new Panel();
            folderPanel.Dock = DockStyle.Top;
            folderPanel.Height = 26;
            folderPanel.Controls.Add(folderTextBox);
            // The fill box is added before the right-docked button, so the button is docked first
            // and the path box fills what is left.
            folderPanel.Controls.Add(browseButton);

            fileListBox = new ListBox();
            fileListBox.Dock = DockStyle.Top;
            fileListBox.Height = 120;
            releaseNotesTextBox = new TextBox();
            releaseNotesTextBox.Multiline = true;
            releaseNotesTextBox.ReadOnly = true;
            releaseNotesTextBox.ScrollBars = ScrollBars.Both;
            releaseNotesTextBox.Dock = DockStyle.Fill;

            stageCheckBox = new CheckBox();
            stageCheckBox.Text = "Stage only (installed when the laser next starts)";
            stageCheckBox.AutoSize = true;
            upgradeButton = new Button();
            upgradeButton.Text = "Upgrade";
            upgradeButton.Enabled = false;
            upgradeButton.Click += upgradeButton_Click;
            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Click += delegate { Close(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            // With right-to-left flow, Close sits at the far right, Upgrade left of it, and the
            // staging box left of that.
            buttons.Controls.AddRange(new Control[] { closeButton, upgradeButton, stageCheckBox });

            // Docking is applied to the last-added control first: the buttons take the bottom, the
            // folder row the top, the file list sits below it, and the release notes fill the
            // rest. Adding the fill control first is what keeps it from covering the others.
            Controls.Add(releaseNotesTextBox);
            Controls.Add(fileListBox);
            Controls.Add(folderPanel);
            Controls.Add(buttons);
            // The options are set by the caller after construction.
            Load += delegate { stageCheckBox.Visible = allowStaging; };
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "Folder of the upgrade files";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                SelectFolder(dialog.SelectedPath);
        }

        private void SelectFolder(string folder)
        {
            folderTextBox.Text = folder;
            // Choosing a folder clears the previous list and notes, so nothing from an earlier
            // folder is uploaded.
            fileListBox.Items.Clear();
            releaseNotesTextBox.Text = "";
            foreach (string path in Directory.GetFiles(folder))
            {
                string name = Path.GetFileName(path);
                // Release notes match the prefix in any case and are shown but never uploaded; if
                // several files match, the one read last is shown.
                if (name.StartsWith(releaseNotesPrefix, StringComparison.OrdinalIgnoreCase))
                    releaseNotesTextBox.Text = File.ReadAllText(path);
                else
                    fileListBox.Items.Add(name);
            }
            // Upgrade becomes available only when the folder holds at least one file other than
            // release notes.
            upgradeButton.Enabled = fileListBox.Items.Count > 0;
        }

        private static bool IsFpgaFile(string name)
        {
            return Array.IndexOf(FpgaExtensions, Path.GetExtension(name).ToLowerInvariant()) >= 0;
        }

        private void upgradeButton_Click(object sender, EventArgs e)
        {
            List<string> files = new List<string>();
            int fpgaFiles = 0;
            // Every listed file is sent, FPGA or not; the count only feeds the check below.
            foreach (string name in fileListBox.Items)
            {
                files.Add(name);
                if (IsFpgaFile(name))
                    fpgaFiles++;
            }
            // Unless checkForMultipleFpgaFiles is set, two or more images stop everything before
            // any upload; for example, a.rbf plus b.bit gives 2 and is refused, while zero or one
            // passes.
            if (fpgaFiles > 1 && !checkForMultipleFpgaFiles)
            {
                MessageBox.Show(this, "The folder holds " + fpgaFiles + " FPGA files; keep only the one for this laser.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show(this, "Send " + files.Count + " files to laser " + dataLogger.serialNumber + " and upgrade it?", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            foreach (string name in files)
            {
                // A new FtpForm is made for each file, and its modal dialog performs the upload.
                // Any result other than OK ends the loop, so earlier files are never followed by
                // an upgrade command.
                FtpForm ftp = new FtpForm(Font);
                ftp.direction = FtpForm.Direction.Upload;
                // The laser's IP address comes from iSerial, and each file keeps its local name in
                // the server's upgrade folder.
                ftp.server = dataLogger.iSerial.IPAddress;
                ftp.serverFolder = "upgrade";
                ftp.localFolder = folderTextBox.Text;
                ftp.serverFilename = name;
                if (ftp.ShowDialog(this) != DialogResult.OK)
                {
                    MessageBox.Show(this, "Sending " + name + " to the laser failed. " + ftp.progressDescription, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // allowStaging is checked again here, so a ticked box is ignored if staging has been
            // turned off since the form loaded.
            bool staging = allowStaging && stageCheckBox.Checked;
            // Only SetParam's result decides which message appears; the laser is not asked about
            // the outcome of the install.
            if (dataLogger.SetParam(staging ? "StageUpgrade" : "StartUpgrade", 1))
                MessageBox.Show(this, staging ? "The upgrade is staged; it is installed when the laser next starts." : "The laser is installing the upgrade and restarts when it is done.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, "The laser did not accept the upgrade.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
