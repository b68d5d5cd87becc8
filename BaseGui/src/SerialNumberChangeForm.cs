/*
 * Reads the laser's serial number and product type into a dialog and lets the user edit the
 * serial, wavelength, power and pulser frequency. On load, UpdateForm splits the "PROD" reply into
 * the edit fields. One shared change handler rebuilds a preview type string and turns the OK
 * button on or off. On OK, okButton_Click first reads the current PULSF, PULSE and WAVEL values,
 * then sends each change over dataLogger.iSerial in a fixed order and reads each one back to
 * confirm it. Finally it works out a product from wavelength and power and stores it through
 * dataLogger.sqlCe, updating the logger's serialNumber, productID, productDescription and
 * reconnect flag.
 */
namespace BaseGui
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using BaseGui;
    using static BaseGui.SqlCeWrapper;

    /// <summary>
    /// Dialog that changes serial number, product type, wavelength, power and pulser frequency.
    /// Each change is written to the laser, read back to check it, and for serial and product the
    /// database is updated too.
    /// </summary>
    public class SerialNumberChangeForm : Form
    {
        /// <summary>
        /// Taken from the owning form; it supplies the serial link (iSerial), the database wrapper
        /// (sqlCe) and the cached serialNumber, systemID and productID that this dialog reads and
        /// overwrites.
        /// </summary>
        private DataLogger dataLogger;
        /// <summary>
        /// Prefix of the product type string, for example "405-349-50-1000".
        /// </summary>
        protected string LaserName = "405";
        /// <summary>Command that sets the serial number (the new number is appended) and the query that reads it back.</summary>
        public string serialCommand = "SERIAL ", serialQuery = "SERIAL";
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox currentSerialTextBox;
        private Label label3;
        private TextBox newTypeTextBox;
        private TextBox currentTypeTextBox;
        private Label label4;
        private Button okButton;
        private Button cancelButton;
        private TextBox newSerialTextBox;
        private Label label6;
        private Label label7;
        /// <summary>
        /// The wavelength box is a DropDownList limited to four items, while the power box further
        /// down is editable, so power text can be anything the user types.
        /// </summary>
        protected ComboBox newWavelengthComboBox;
        protected ComboBox newPowerComboBox;
        private Label label9;
        private TextBox newPulserFreqTextBox;

        /// <summary>
        /// Parameterless constructor leaves dataLogger null, so UpdateForm and okButton_Click would
        /// fail; only the form designer relies on it.
        /// </summary>
        public SerialNumberChangeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the owner's font and its data logger, which UpdateForm and okButton_Click read
        /// from.
        /// </summary>
        public SerialNumberChangeForm(BaseGuiForm baseGuiForm)
        {
            LaserName = "405";
            this.Font = baseGuiForm.Font;
            InitializeComponent();

            if (baseGuiForm != null)
            {
                dataLogger = baseGuiForm.dataLogger;
            }
        }

        /// <summary>
        /// Runs when the dialog is first shown, so the fields are filled from the laser before the
        /// user can edit them.
        /// </summary>
        private void SerialNumberChangeForm_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where there is no laser or logger to read from.
            if (!DesignMode)
            {
                UpdateForm();
            }
        }

        /// <summary>
        /// Both columns start from the same values: the logger's cached serial and a fresh "PROD"
        /// query, so the new fields begin as copies of the current ones.
        /// </summary>
        private void UpdateForm()
        {
            currentSerialTextBox.Text = dataLogger.serialNumber;
            newSerialTextBox.Text = dataLogger.serialNumber;
            string retString;
            // If the "PROD" query fails, the type boxes and the field boxes keep whatever they
            // held.
            if (dataLogger.iSerial.GetParam("PROD", out retString))
            {
                currentTypeTextBox.Text = retString;
                // Setting the fields below can raise the shared change handler, which replaces
                // this text with one rebuilt from those fields.
                newTypeTextBox.Text = retString;
                // Only a type that begins with the prefix is split into fields; any other type
                // leaves the combo boxes empty.
                if (retString.StartsWith(LaserName + "-"))
                {
                    // Skips the prefix and its dash. For "405-349-50-1000"
                    // it leaves "349-50-1000", so strings[0] is the wavelength.
                    retString = retString.Substring(LaserName.Length + 1);
                    string[] strings = retString.Split('-');
                    // Each field is set only when the split produced it, so a type with only a
                    // wavelength part leaves the power box as it was.
                    if (strings.GetLength(0) > 0)
                    {
                        newWavelengthComboBox.Text = strings[0];
                    }
                    if (strings.GetLength(0) > 1)
                    {
                        newPowerComboBox.Text = strings[1];
                    }
                    if (strings.GetLength(0) > 2)
                    {
                        newPulserFreqTextBox.Text = strings[2];
                    }
                    else
                    {
                        // Example: "405-349-50" splits into "349" and "50", so the frequency box
                        // is cleared rather than keeping an older value.
                        newPulserFreqTextBox.Text = "";
                    }
                }
            }
            // Compares the wavelength against the whole type string, not against a wavelength
            // field.
            okButton.Enabled = newSerialTextBox.Text != currentSerialTextBox.Text || newWavelengthComboBox.Text != currentTypeTextBox.Text;
        }

        /// <summary>
        /// Shared handler for every editable field: it rebuilds the type string and updates
        /// okButton.
        /// </summary>
        private void newTextBox_TextChanged(object sender, EventArgs e)
        {
            // Example: wavelength 349, power 50 and frequency 1000 give "405-349-50-1000", and an
            // empty frequency gives "405-349-50". The frequency is written back from the parsed
            // int, so "01000" appears as "1000".
            newTypeTextBox.Text = LaserName + "-" + newWavelengthComboBox.Text + "-" + newPowerComboBox.Text;
            if (newPulserFreqTextBox.Text != "")
            {
                int intValue;
                // Non-numeric frequency text is left out of the type string, so "405-349-50" is
                // shown with no suffix.
                if (Int32.TryParse(newPulserFreqTextBox.Text, out intValue))
                {
                    newTypeTextBox.Text += "-" + intValue.ToString();
                }
            }
            okButton.Enabled = newSerialTextBox.Text != currentSerialTextBox.Text || newWavelengthComboBox.Text != currentTypeTextBox.Text;
        }

        /// <summary>
        /// Applies changes in a fixed order: serial, power, pulser frequency, wavelength, then
        /// product. Each laser step sends a command, checks the reply and reads the value back.
        /// Power, frequency and wavelength are compared with the values read first, so unchanged
        /// ones are not sent again.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            const int NoCommandRecieved = 0;
            // If the frequency box is empty, TryParse is never called and this stays 0, so a 0 is
            // requested.
            int oldPulserFreq = NoCommandRecieved;
            int oldPulserNanoFreq;
            int oldPower;
            int oldWavelength;
            // Read once up front, because both database calls below are keyed on it.
            int systemID = dataLogger.systemID;
            bool allOk = true;
            string retString;

            // All three current values must be readable before anything is sent; otherwise nothing
            // is changed. "PULSF" is read into the variable for the old power.
            if (dataLogger.iSerial.GetParam("PULSF", out oldPower)
             && dataLogger.iSerial.GetParam("PULSE", out oldPulserNanoFreq)
             && dataLogger.iSerial.GetParam("WAVEL", out oldWavelength))
            {
                // An empty box passes and leaves the frequency at 0. Text such as "abc" fails here
                // and shows the frequency error, so nothing is sent.
                if (newPulserFreqTextBox.Text == ""
                 || Int32.TryParse(newPulserFreqTextBox.Text, out oldPulserFreq))
                {
                    // Choosing Cancel here leaves the laser and the database unchanged and keeps
                    // the dialog open.
                    if (MessageBox.Show(this, "Are you sure you want to change the laser name and serial number", "BravoVel", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Cleared again after the product step, before the dialog decides whether
                        // to close.
                        UseWaitCursor = true;


                        // Steps run in this order, and each later step needs allOk, so the first
                        // failure stops the rest. Changes already sent stay on the laser.
                        if (newSerialTextBox.Text != currentSerialTextBox.Text)
                        {
                            // Example: a new serial of "12345" sends "SERIAL 12345".
                            string sendString = serialCommand + newSerialTextBox.Text;
                            // Only an empty reply counts as acceptance, and any reply text is
                            // added to the failure message.
                            if (dataLogger.iSerial.Transaction(sendString, out retString) && retString == "")
                            {
                                // Reading the value back confirms that the laser actually took the
                                // new serial before the database is changed.
                                if (dataLogger.iSerial.GetParam(serialQuery, out retString) && retString == newSerialTextBox.Text)  // check response 
                                {
                                    // The cached serialNumber and the reconnect flag change only
                                    // when this database update succeeds.
                                    if (dataLogger.sqlCe.ChangeSerialNumber(systemID, newSerialTextBox.Text))
                                    {
                                        dataLogger.serialNumber = newSerialTextBox.Text;
                                        // A changed serial means the connection has to be set up
                                        // again.
                                        dataLogger.reconnect = true;
                                    }
                                    else
                                    {
                                        allOk = false;
                                        MessageBox.Show(this, "Changing laser serial number in Database Failed", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                                else
                                {
                                    allOk = false;
                                    MessageBox.Show(this, "Changing laser serial number Failed, Laser responce changed", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            else
                            {
                                allOk = false;
                                MessageBox.Show(this, "Changing laser serial number Failed. Transaction Failed. " + retString, "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        // Compared as text, so "050" typed into the editable power box counts as a
                        // change from a read value of 50.
                        if (allOk && newPowerComboBox.Text != oldPower.ToString())
                        {
                            string sendString = "PULSF " + newPowerComboBox.Text;
                            if (dataLogger.iSerial.Transaction(sendString, out retString) && retString == "")
                            {
                                // The readback is compared as text with the box, so the laser must
                                // echo the value in exactly the form it was typed.
                                if (!(dataLogger.iSerial.GetParam("PULSF", out retString) && retString == newPowerComboBox.Text))  // check response 
                                {
                                    allOk = false;
                                    MessageBox.Show(this, "Changing laser power Failed", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            else
                            {
                                allOk = false;
                                MessageBox.Show(this, "Changing laser power Failed. Transaction Failed. " + retString, "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        // The new frequency is compared with the current "PULSE" reading, so only
                        // a real change is sent.
                        if (allOk && oldPulserFreq != oldPulserNanoFreq)
                        {
                            // Sends the parsed number from the box, or 0 when the box is empty,
                            // not its raw text. For "01000" this sends "pulse 1000".
                            string sendString = "pulse " + oldPulserFreq.ToString();
                            if (dataLogger.iSerial.Transaction(sendString, out retString) && retString == "")
                            {
                                int newValue;
                                // Read back as an int, so differences in how the number was typed
                                // do not matter here.
                                if (!(dataLogger.iSerial.GetParam("PULSE", out newValue) && newValue == oldPulserFreq))  // check response 
                                {
                                    allOk = false;
                                    MessageBox.Show(this, "Changing Pulser frequency Failed", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            else
                            {
                                allOk = false;
                                MessageBox.Show(this, "Changing Pulser frequency Failed. Transaction Failed. " + retString, "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        bool newProductTypeDownloaded = false;
                        if (allOk && newWavelengthComboBox.Text != oldWavelength.ToString())
                        {
                            string sendString = "WAVEL " + newWavelengthComboBox.Text;
                            // Unlike the other steps, a reply here can mean success. "Updated
                            // Laser Product Type" means the laser downloaded a new product type
                            // and needs a save or a reset.
                            allOk = dataLogger.iSerial.Transaction(sendString, out retString);
                            newProductTypeDownloaded = allOk && retString == "Updated Laser Product Type";

                            // An empty reply and the product-type reply both go on to the readback
                            // check, and any other reply fails the step.
                            if (allOk && (retString == "" || newProductTypeDownloaded))
                            {
                                if (!(dataLogger.iSerial.GetParam("WAVEL", out retString) && retString == newWavelengthComboBox.Text))  // check response 
                                {
                                    allOk = false;
                                    MessageBox.Show(this, "Changing laser wavelength Failed", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            else
                            {
                                allOk = false;
                                MessageBox.Show(this, "Changing laser wavelength Failed. Transaction Failed. " + retString, "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        // The UV products keep their product ID; for all others the ID is worked
                        // out from wavelength and power.
                        if (allOk && dataLogger.productID != Products.NxUv && dataLogger.productID != Products.NxMiniUv)
                        {
                            // Throws on power text that is not numeric, since the power combo can
                            // be edited by hand.
                            int power = int.Parse(newPowerComboBox.Text);
                            Products product = dataLogger.productID;
                            // The thresholds step down in order, and a higher power maps to a
                            // lower suffix. For example, 349 at power 45 becomes Nx349_50, and at
                            // 20 it becomes Nx349_100.
                            if (newWavelengthComboBox.Text == "349")
                            {
                                if (power >= 55)
                                {
                                    product = Products.Nx349_30;
                                }
                                else if (power >= 40)
                                {
                                    product = Products.Nx349_50;
                                }
                                else if (power >= 30)
                                {
                                    product = Products.Nx349_60;
                                }
                                else if (power >= 25)
                                {
                                    product = Products.Nx349_80;
                                }
                                else if (power >= 20)
                                {
                                    product = Products.Nx349_100;
                                }
                                else
                                {
                                    product = Products.Nx349_120;
                                }
                            }
                            else if (newWavelengthComboBox.Text == "343")
                            {
                                // Example: power 70 is below 85 but at least 65, so 343 becomes
                                // Nx343_50, while power 40 falls through to Nx343_120.
                                if (power >= 85)
                                {
                                    product = Products.Nx343_30;
                                }
                                else if (power >= 65)
                                {
                                    product = Products.Nx343_50;
                                }
                                else if (power >= 45)
                                {
                                    product = Products.Nx343_80;
                                }
                                else
                                {
                                    product = Products.Nx343_120;
                                }
                            }
                            else if (newWavelengthComboBox.Text == "266")
                            {
                                // Power plays no part for 266.
                                product = Products.Nx266_INF;
                            }
                            else if (newWavelengthComboBox.Text == "332")
                            {
                                // Example: 332 at power 75 gives Nx332_30, and at 65 it gives
                                // Nx332_50.
                                if (power >= 70)
                                {
                                    product = Products.Nx332_30;
                                }
                                else
                                {
                                    product = Products.Nx332_50;
                                }
                            }
                            else
                            {
                                // Any wavelength outside the four listed falls back to this
                                // product.
                                product = Products.Nx349_50;
                            }

                            // The product comes from the box values, not from the laser. It is
                            // written whenever the earlier steps succeeded, even if neither
                            // wavelength nor power changed.
                            if (dataLogger.sqlCe.ChangeProduct(systemID, product))
                            {
                                dataLogger.productID = product;
                                // Refreshes the cached description from the database so it matches
                                // the new product.
                                dataLogger.productDescription = dataLogger.sqlCe.GetProductDescription(product);
                                okButton.Enabled = false;
                                // Stores the laser's settings once the database holds the new
                                // product, then forces a reconnect to pick up the new type.
                                dataLogger.iSerial.SendCommand("SAVE");
                                dataLogger.reconnect = true;
                            }
                            else
                            {
                                // This failure does not clear allOk, so the dialog still closes
                                // after the message.
                                MessageBox.Show(this, "Changing laser product in Database Failed", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        UseWaitCursor = false;

                        // On any failure the dialog stays open so the user can retry; earlier
                        // error boxes already gave the reason.
                        if (allOk)
                        {
                            // This is true only when the wavelength step got the product-type
                            // reply, so the user is told the laser still needs a save and
                            // reconnect or a reset.
                            if (newProductTypeDownloaded)
                            {
                                MessageBox.Show(this, "Changes applied. Save and reconnect or reset laser for changes to take effect.", "BravoVel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            okButton.Enabled = false;
                            Close();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "New Frequency not entered correctly", "NX Serial change", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                // Reached when any of the three first reads fails; at that point nothing has been
                // sent to the laser or the database.
                MessageBox.Show(this, "Failed to read existing Laser Parameters", "NX Serial change", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Disposes the container first, then lets Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and connects every editable field to newTextBox_TextChanged. The
        /// serial and frequency boxes use TextChanged, the wavelength list uses
        /// SelectedIndexChanged, and the editable power box uses both SelectedIndexChanged and
        /// TextUpdate, so typed power text also updates the preview. OK starts disabled. Enter maps
        /// to OK and Escape to Cancel, whose DialogResult closes the dialog when it is shown
        /// modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.currentSerialTextBox = new TextBox();
            this.label3 = new Label();
            this.newSerialTextBox = new TextBox();
            this.newTypeTextBox = new TextBox();
            this.currentTypeTextBox = new TextBox();
            this.label4 = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.label6 = new Label();
            this.label7 = new Label();
            this.newWavelengthComboBox = new ComboBox();
            this.newPowerComboBox = new ComboBox();
            this.label9 = new Label();
            this.newPulserFreqTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(116, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(253, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "New";
            // 
            // currentSerialTextBox
            // 
            this.currentSerialTextBox.Location = new System.Drawing.Point(74, 30);
            this.currentSerialTextBox.Name = "currentSerialTextBox";
            this.currentSerialTextBox.ReadOnly = true;
            this.currentSerialTextBox.Size = new System.Drawing.Size(125, 20);
            this.currentSerialTextBox.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Serial";
            // 
            // newSerialTextBox
            // 
            this.newSerialTextBox.Location = new System.Drawing.Point(205, 30);
            this.newSerialTextBox.Name = "newSerialTextBox";
            this.newSerialTextBox.Size = new System.Drawing.Size(125, 20);
            this.newSerialTextBox.TabIndex = 0;
            this.newSerialTextBox.TextChanged += new System.EventHandler(this.newTextBox_TextChanged);
            // 
            // newWavelengthComboBox
            // 
            this.newWavelengthComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.newWavelengthComboBox.FormattingEnabled = true;
            this.newWavelengthComboBox.Items.AddRange(new object[] {
                                                                       "343",
                                                                       "349",
                                                                       "266",
                                                                       "332"});
            this.newWavelengthComboBox.Location = new System.Drawing.Point(205, 82);
            this.newWavelengthComboBox.Name = "newFreqTextBox";
            this.newWavelengthComboBox.Size = new System.Drawing.Size(125, 21);
            this.newWavelengthComboBox.TabIndex = 2;
            this.newWavelengthComboBox.SelectedIndexChanged += new System.EventHandler(this.newTextBox_TextChanged);
            // 
            // currentTypeTextBox
            // 
            this.currentTypeTextBox.Location = new System.Drawing.Point(74, 56);
            this.currentTypeTextBox.Name = "currentTypeTextBox";
            this.currentTypeTextBox.ReadOnly = true;
            this.currentTypeTextBox.Size = new System.Drawing.Size(125, 20);
            this.currentTypeTextBox.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Laser Type";
            // 
            // okButton
            // 
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(96, 163);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(177, 163);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // newTypeTextBox
            // 
            this.newTypeTextBox.Location = new System.Drawing.Point(205, 56);
            this.newTypeTextBox.Name = "newTxtReadBackTextBox";
            this.newTypeTextBox.ReadOnly = true;
            this.newTypeTextBox.Size = new System.Drawing.Size(125, 20);
            this.newTypeTextBox.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(134, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Wavelength";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(134, 112);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Power";
            // 
            // newPowerComboBox
            // 
            this.newPowerComboBox.FormattingEnabled = true;
            this.newPowerComboBox.Items.AddRange(new object[] {
                                                                  "30",
                                                                  "45",
                                                                  "55",
                                                                  "65",
                                                                  "75",
                                                                  "85",
                                                                  "90",
                                                                  "100",
                                                                  "120"
                                                              });
            this.newPowerComboBox.Location = new System.Drawing.Point(205, 109);
            this.newPowerComboBox.Name = "newPowerComboBox";
            this.newPowerComboBox.Size = new System.Drawing.Size(125, 21);
            this.newPowerComboBox.TabIndex = 3;
            this.newPowerComboBox.SelectedIndexChanged += new System.EventHandler(this.newTextBox_TextChanged);
            this.newPowerComboBox.TextUpdate += new System.EventHandler(this.newTextBox_TextChanged);

            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(134, 139);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Freq (ext)";
            // 
            // newPulserFreqTextBox
            // 
            this.newPulserFreqTextBox.Location = new System.Drawing.Point(205, 136);
            this.newPulserFreqTextBox.Name = "newPulserFreqTextBox";
            this.newPulserFreqTextBox.Size = new System.Drawing.Size(125, 20);
            this.newPulserFreqTextBox.TabIndex = 4;
            this.newPulserFreqTextBox.TextChanged += new System.EventHandler(this.newTextBox_TextChanged);
            // 
            // SerialNumberChangeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(348, 192);
            this.Controls.Add(this.newPulserFreqTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.newPowerComboBox);
            this.Controls.Add(this.newWavelengthComboBox);
            this.Controls.Add(this.newSerialTextBox);
            this.Controls.Add(this.newTypeTextBox);
            this.Controls.Add(this.currentTypeTextBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.currentSerialTextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialNumberChangeForm";
            this.Text = "NX Serial and Type change";
            this.Load += new System.EventHandler(this.SerialNumberChangeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
