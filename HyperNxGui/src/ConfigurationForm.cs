/*
 * Shows the modem's installed modules as a checkbox tree and moves that selection between the
 * modem, local .hnc files and the modem again. A selection arrives as XML, either fetched over
 * HTTP with Digest credentials from the app settings or read from a file, and LoadConfiguration
 * ticks each tree node whose Name matches a module name. SaveConfiguration writes the ticked nodes
 * back as a modules document, keeping any top-level XML comment captured by the last load. Sending
 * saves that document to a temp folder, prepares the modem over telnet, uploads the file by FTP,
 * tells the modem to install it and then asks it to reboot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using BaseGui;
using DraveLia;
using MinimalisticTelnet;

namespace HyperNxGui
{
	public class ConfigurationForm : Form
	{
		private DataLogger dataLogger;
		private IContainer components;
		private TreeView treeViewModules;
		private Button buttonRead;
		private Button buttonSave;
		private Button buttonRefresh;
		private Button buttonClose;
		private ToolTip toolTip;
		private Button buttonSend;
		/// <summary>
		/// Concatenated text of the top-level XML comments from the last load; SaveConfiguration
		/// writes it back as one comment when it is not empty.
		/// </summary>
		private string configurationComment = "";
		public ConfigurationForm(DataLogger dataLogger)
		{
			InitializeComponent();
			this.dataLogger = dataLogger;
			// Runs during construction, so a failed fetch shows its message and closes the form
			// before it is first shown.
			ReadConfiguration();
		}

		private void ReadConfiguration()
		{
			string url = dataLogger.iSerial.IPAddress + "/MODULES.AVR";
			KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location).AppSettings.Settings;
			// Both keys must exist in the app settings; a missing key makes the indexer return
			// null and the Value access throws.
			NetworkCredential networkCredential = new NetworkCredential(settings["ConfigurationHttpUser"].Value, settings["ConfigurationHttpPassword"].Value);
			CredentialCache credentialCache = new CredentialCache();
			credentialCache.Add(new Uri("http://" + dataLogger.iSerial.IPAddress), "Digest", networkCredential);
			// Clearing first means a failed fetch leaves every box unticked.
			ClearChecks();
			string text;
			if (Http.Get(url, credentialCache, out text, true))
				LoadConfiguration(text);
			else
			{
				MessageBox.Show(this, "Unable to get configuration", "Hyper-NX", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Close();
			}
		}

		private void ClearChecks()
		{
			foreach (TreeNode treeNode in treeViewModules.Nodes)
			{
				treeNode.Checked = false;
				foreach (TreeNode treeNode2 in treeNode.Nodes)
					treeNode2.Checked = false;
			}
		}

		private void LoadConfiguration(string text)
		{
			try
			{
				configurationComment = "";
				// Occurrences of the first identifier are rewritten to the second before parsing,
				// so a later save carries the second.
				text = text.Replace("hpp_datalogger_01", "hpp_datalogger_04");
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(text);
				// Walks three levels: the document's own children (comments and the root), the
				// root's children (each module entry) and their children, of which only elements
				// named name are used.
				XmlNodeList xmlNodeList = xmlDocument.ChildNodes;
				foreach (XmlNode xmlNode in xmlNodeList)
				{
					if (xmlNode.NodeType == XmlNodeType.Comment)
						configurationComment += xmlNode.InnerText;
					XmlNodeList xmlNodeList2 = xmlNode.ChildNodes;
					foreach (XmlNode xmlNode2 in xmlNodeList2)
					{
						XmlNodeList xmlNodeList3 = xmlNode2.ChildNodes;
						foreach (XmlNode xmlNode3 in xmlNodeList3)
						{
							if (xmlNode3.Name == "name")
							{
								// A match on a top-level node ticks it and stops the search; a
								// match on a child ticks the child and its parent, but that break
								// leaves only the inner loop, so the remaining top-level nodes are
								// still compared.
								foreach (TreeNode treeNode in treeViewModules.Nodes)
								{
									if (treeNode.Name == xmlNode3.InnerText)
									{
										treeNode.Checked = true;
										break;
									}
									foreach (TreeNode treeNode2 in treeNode.Nodes)
									{
										if (treeNode2.Name == xmlNode3.InnerText)
										{
											treeNode2.Checked = true;
											treeNode.Checked = true;
											break;
										}
									}
								}
							}
						}
					}
				}
			}
			catch (XmlException)
			{
				// LoadXml parses the whole text before any box is ticked, so a malformed document
				// leaves the tree as the caller left it.
				MessageBox.Show(this, "Unable to load configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void buttonRead_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				Filter = "Hyper-NX configuration files|*.hnc",
				FilterIndex = 1,
				RestoreDirectory = true
			};
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The tree is cleared even when the file then fails to load.
				ClearChecks();
				try
				{
					using (StreamReader streamReader = new StreamReader(openFileDialog.FileName))
					{
						string text = streamReader.ReadToEnd();
						LoadConfiguration(text);
					}
				}
				catch (Exception)
				{
					MessageBox.Show(this, "Unable to load configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog
			{
				Filter = "Hyper-NX configuration files|*.hnc",
				FilterIndex = 1,
				RestoreDirectory = true
			};
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					SaveConfiguration(saveFileDialog.FileName);
				}
				catch (Exception)
				{
					MessageBox.Show(this, "Unable to save configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// The parameter is the output file path. A top-level node with no children is written when
		/// ticked; for a node with children only its ticked children are written, never the
		/// parent's own Name. Example: ticking SMS Module and Provisioning writes two module
		/// entries, Sms and provisioning.
		/// </summary>
		private void SaveConfiguration(string text)
		{
			XmlWriter xmlWriter = XmlWriter.Create(text, new XmlWriterSettings
			{
				Indent = true
			});
			// The comment goes before the root element, where LoadConfiguration finds it among the
			// document's children.
			if (configurationComment != "")
				xmlWriter.WriteComment(configurationComment);
			xmlWriter.WriteStartElement("modules");
			foreach (TreeNode treeNode in treeViewModules.Nodes)
			{
				if (treeNode.Nodes.Count == 0)
				{
					if (treeNode.Checked)
					{
						xmlWriter.WriteStartElement("module");
						xmlWriter.WriteElementString("name", treeNode.Name);
						xmlWriter.WriteEndElement();
					}
				}
				else
				{
					foreach (TreeNode treeNode2 in treeNode.Nodes)
					{
						if (treeNode2.Checked)
						{
							xmlWriter.WriteStartElement("module");
							xmlWriter.WriteElementString("name", treeNode2.Name);
							xmlWriter.WriteEndElement();
						}
					}
				}
			}
			xmlWriter.WriteEndElement();
			xmlWriter.Flush();
			xmlWriter.Close();
		}

		private void buttonRefresh_Click(object sender, EventArgs e)
		{
			ReadConfiguration();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("This will upload the selected configuration\n" + "to the Hyper-NX modem and restart it.\n\n" + "Are you sure you want to do this?", "Hyper-NX", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.OK)
			{
				// The folder ends in a separator: the file is saved as folder + name, the FTP dialog reads folder + "/" + name.
				string text = Path.Combine(Path.GetTempPath(), "Hyper-NX") + Path.DirectorySeparatorChar;
				string text2 = "configuration.hnc";
				try
				{
					Directory.CreateDirectory(text);
					SaveConfiguration(text + text2);
					TelnetConnection telnetConnection = new TelnetConnection(dataLogger.ipPort.IPAddress, 24);
					KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location).AppSettings.Settings;
					string text3 = telnetConnection.Login(settings["ServiceUser"].Value, settings["ServicePassword"].Value, 1000);
					// Issued before the FTP upload, on the same session that later runs the
					// install menu.
					telnetConnection.WriteLine("update mtccp");
					text3 = telnetConnection.Read();
					FtpForm ftpForm = new FtpForm(Font)
					{
						mode = FtpForm.Mode.Mode_PASV,
						direction = FtpForm.Direction.Upload,
						retries = 5,
						userName = settings["ServiceUser"].Value,
						password = settings["ServicePassword"].Value,
						server = dataLogger.ipPort.IPAddress,
						localFilename = text2,
						localFolder = text,
						serverFilename = text2,
						serverFolder = "/",
						StartPosition = FormStartPosition.Manual,
						Location = new Point(Left + 20, Top + 20)
					};
					// Cancelling the FTP dialog skips the install steps and leaves the form open;
					// the finally block still deletes the temp file.
					if (ftpForm.ShowDialog(this) == DialogResult.OK)
					{
						telnetConnection.WriteLine("upload");
						text3 = "";
						int num = 5;
						// Reads accumulate until the menu prompt appears. num is decremented on
						// each test, so at most five reads happen and num ends at -1 when none
						// match. A prompt that arrives on the fifth read leaves num at 0, which
						// the check below also treats as failure.
						while (!text3.ToLower().EndsWith(">") && !text3.ToLower().Contains("press enter") && num-- > 0)
							text3 += telnetConnection.Read();
						if (num <= 0)
							throw new Exception("Unable to upload: " + text3);
						// The menu is answered in order with 1, then the file name uploaded by
						// FTP, then 2, each after its prompt.
						telnetConnection.WriteLine("1");
						text3 = "";
						num = 5;
						while (!text3.ToLower().Contains("=>") && num-- > 0)
							text3 += telnetConnection.Read();
						if (num <= 0)
							throw new Exception("Unable to upload: " + text3);
						telnetConnection.WriteLine("configuration.hnc");
						text3 = "";
						num = 5;
						while (!text3.ToLower().Contains("=>") && num-- > 0)
							text3 += telnetConnection.Read();
						if (num <= 0)
							throw new Exception("Unable to upload: " + text3);
						telnetConnection.WriteLine("2");
						text3 = telnetConnection.Read();
						if (MessageBox.Show("The modem will now reboot.\n" + "This will take a few seconds.", "Hyper-NX", MessageBoxButtons.OK, MessageBoxIcon.Question) == DialogResult.OK)
						{
							string answerString;
							// The reboot goes through dataLogger.iSerial rather than the telnet
							// session; a false return and a reply containing error both ask for a
							// manual reboot.
							if (dataLogger.iSerial.Transaction("REBOOT", out answerString))
							{
								if (answerString.ToLower().Contains("error"))
									MessageBox.Show("Unable to reboot, please reboot manually" + answerString, "Hyper-NX", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							else
								MessageBox.Show("Unable to reboot, please reboot manually", "Hyper-NX", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						Close();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Unable to upload.\n" + ex.ToString(), "Hyper-NX", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					// Runs on success, cancel and failure alike, so the temp copy never outlives
					// this click.
					File.Delete(text + text2);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Node Name values are the module names matched on load and written on save; Text is only
		/// what the user sees. Parent nodes carry names too, but on save only a childless top-level
		/// node's Name is written.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			TreeNode treeNode = new TreeNode("SMS Module");
			TreeNode treeNode2 = new TreeNode("Email Module");
			TreeNode treeNode3 = new TreeNode("SNMP Module");
			TreeNode treeNode4 = new TreeNode("SNMP Traps");
			TreeNode treeNode5 = new TreeNode("Kore Wireless");
			TreeNode treeNode6 = new TreeNode("Verizon");
			TreeNode treeNode7 = new TreeNode("AT&&T");
			TreeNode treeNode8 = new TreeNode("Sprint");
			TreeNode treeNode9 = new TreeNode("Service Providers", new TreeNode[]
			{
				treeNode7,
				treeNode8
			});
			TreeNode treeNode10 = new TreeNode("Provisioning");
			TreeNode treeNode11 = new TreeNode("Voice Recognition");
			TreeNode treeNode12 = new TreeNode("Primary Modem Phone");
			TreeNode treeNode13 = new TreeNode("Remote Management", new TreeNode[]
			{
				treeNode10,
				treeNode11,
				treeNode12
			});
			TreeNode treeNode14 = new TreeNode("Secondary Modem Phone");
			TreeNode treeNode15 = new TreeNode("Telnet Module");
			TreeNode treeNode16 = new TreeNode("HSU Error Protection");
			TreeNode treeNode17 = new TreeNode("Echo Protection");
			TreeNode treeNode18 = new TreeNode("IP Communications Module");
			TreeNode treeNode19 = new TreeNode("Serial Communications Module");
			TreeNode treeNode20 = new TreeNode("Datagram Module");
			TreeNode treeNode21 = new TreeNode("X-Modem Module");
			TreeNode treeNode22 = new TreeNode("External Unit");
			TreeNode treeNode23 = new TreeNode("DHCP");
			TreeNode treeNode24 = new TreeNode("Export", new TreeNode[]
			{
				treeNode14,
				treeNode15,
				treeNode16,
				treeNode17,
				treeNode18,
				treeNode19,
				treeNode20,
				treeNode21,
				treeNode22,
				treeNode23
			});
			TreeNode treeNode25 = new TreeNode("DHCP Server");
			TreeNode treeNode26 = new TreeNode("PPP Server");
			TreeNode treeNode27 = new TreeNode("Reserved Module");
			TreeNode treeNode28 = new TreeNode("Do Not Export Please", new TreeNode[]
			{
				treeNode25,
				treeNode26,
				treeNode27
			});
			treeViewModules = new TreeView();
			buttonRead = new Button();
			buttonSave = new Button();
			buttonRefresh = new Button();
			buttonClose = new Button();
			toolTip = new ToolTip(components);
			buttonSend = new Button();
			SuspendLayout();
			treeViewModules.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			treeViewModules.CheckBoxes = true;
			treeViewModules.Location = new Point(12, 12);
			treeViewModules.Name = "nameTreeViewModules";
			treeNode.Name = "Sms";
			treeNode.Text = "SMS Module";
			treeNode2.Name = "email";
			treeNode2.Text = "Email Module";
			treeNode3.Name = "snmp";
			treeNode3.Text = "SNMP Module";
			treeNode4.Name = "snmp_traps";
			treeNode4.Text = "SNMP Traps";
			treeNode5.Name = "wifi";
			treeNode5.Text = "Kore Wireless";
			treeNode6.Name = "verizon";
			treeNode6.Text = "Verizon";
			treeNode7.Name = "AT&&T";
			treeNode7.Text = "AT&&T";
			treeNode8.Name = "Sprint";
			treeNode8.Text = "Sprint";
			treeNode9.Name = "Service Providers";
			treeNode9.Text = "Service Providers";
			treeNode10.Name = "provisioning";
			treeNode10.Text = "Provisioning";
			treeNode11.Name = "voicerecognition";
			treeNode11.Text = "Voice Recognition";
			treeNode12.Name = "primaryPhone";
			treeNode12.Text = "Primary Modem Phone";
			treeNode13.Name = "Rm";
			treeNode13.Text = "Remote Management";
			treeNode14.Name = "secondaryPhone";
			treeNode14.Text = "Secondary Modem Phone";
			treeNode15.Name = "telnet";
			treeNode15.Text = "Telnet Module";
			treeNode16.Name = "eprot";
			treeNode16.Text = "HSU Error Protection";
			treeNode17.Name = "echo";
			treeNode17.Text = "Echo Protection";
			treeNode18.Name = "ip";
			treeNode18.Text = "IP Communications Module";
			treeNode19.Name = "serial";
			treeNode19.Text = "Serial Communications Module";
			treeNode20.Name = "dataHSU";
			treeNode20.Text = "Datagram Module";
			treeNode21.Name = "xmodem";
			treeNode21.Text = "X-Modem Module";
			treeNode22.Name = "extunit";
			treeNode22.Text = "External Unit";
			treeNode23.Name = "dhcp";
			treeNode23.Text = "DHCP";
			treeNode24.Name = "export";
			treeNode24.Text = "Export";
			treeNode25.Name = "dhcps";
			treeNode25.Text = "DHCP Server";
			treeNode26.Name = "pppserver";
			treeNode26.Text = "PPP Server";
			treeNode27.Name = "reserved";
			treeNode27.Text = "Reserved Module";
			treeNode28.Name = "";
			treeNode28.Text = "Do Not Export Please";
			treeViewModules.Nodes.AddRange(new TreeNode[]
			{
				treeNode,
				treeNode2,
				treeNode3,
				treeNode4,
				treeNode5,
				treeNode6,
				treeNode9,
				treeNode13,
				treeNode24,
				treeNode28
			});
			treeViewModules.Size = new Size(318, 179);
			treeViewModules.TabIndex = 0;
			buttonRead.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			buttonRead.Location = new Point(12, 226);
			buttonRead.Name = "buttonRead";
			buttonRead.Size = new Size(95, 23);
			buttonRead.TabIndex = 1;
			buttonRead.Text = "Read from file";
			toolTip.SetToolTip(buttonRead, "This will allow you to read a configuration previously saved to a file.");
			buttonRead.UseVisualStyleBackColor = true;
			buttonRead.Click += buttonRead_Click;
			buttonSave.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			buttonSave.Location = new Point(113, 226);
			buttonSave.Name = "buttonSave";
			buttonSave.Size = new Size(95, 23);
			buttonSave.TabIndex = 1;
			buttonSave.Text = "Save To File";
			toolTip.SetToolTip(buttonSave, "This will allow you to save the current configuration to a file.");
			buttonSave.UseVisualStyleBackColor = true;
			buttonSave.Click += buttonSave_Click;
			buttonRefresh.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			buttonRefresh.Location = new Point(12, 197);
			buttonRefresh.Name = "buttonRefresh";
			buttonRefresh.Size = new Size(95, 23);
			buttonRefresh.TabIndex = 1;
			buttonRefresh.Text = "Refresh";
			toolTip.SetToolTip(buttonRefresh, "This will refresh the page from the modem");
			buttonRefresh.UseVisualStyleBackColor = true;
			buttonRefresh.Click += buttonRefresh_Click;
			buttonClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			buttonClose.Location = new Point(235, 226);
			buttonClose.Name = "buttonClose";
			buttonClose.Size = new Size(95, 23);
			buttonClose.TabIndex = 1;
			buttonClose.Text = "Close";
			buttonClose.UseVisualStyleBackColor = true;
			buttonClose.Click += buttonClose_Click;
			buttonSend.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			buttonSend.Location = new Point(113, 197);
			buttonSend.Name = "buttonSend";
			buttonSend.Size = new Size(95, 23);
			buttonSend.TabIndex = 1;
			buttonSend.Text = "Send To Modem";
			buttonSend.UseVisualStyleBackColor = true;
			buttonSend.Click += buttonSend_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(342, 262);
			Controls.Add(buttonClose);
			Controls.Add(buttonRefresh);
			Controls.Add(buttonSend);
			Controls.Add(buttonSave);
			Controls.Add(buttonRead);
			Controls.Add(treeViewModules);
			MinimizeBox = false;
			MinimumSize = new Size(358, 300);
			Name = "HyperNxConfigure";
			Text = "Hyper-NX Configuration";
			ResumeLayout(false);
		}
	}
}
