using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using Appwrite;
using Appwrite.Services;
using Appwrite.Models;

namespace EmuPSS {
    /// <summary>
    /// Registration dialog: trial counts, an offline password check, and an online code check
    /// against an Appwrite table.
    /// </summary>
    public class frmDialog : Form {
        string password;
        string softName;

        private System.ComponentModel.IContainer components;
        private Button cOK;
        private Label lblInfo;
        private Label lblTermCaption;
        private Label lblTerm;
        private Label lblSeedCaption;
        private Label lblSeed;
        private GroupBox grpTrial;
        private Label lblSoftName;
        private LinkLabel llbRegister;
        private TabControl grpOK;
        private TabPage tabOnline;
        private TextBox txtSerial;
        private Button cOKS;
        private Label lblSerialInfo;
        private TabPage tabOffline;
        private LinkLabel llbPaste;
        private Label lblHint;
        private Label lblOfflineInfo;
        private Button cCheck;
        private LinkLabel llbCopy;
        private SerialBox txtPassword;
        private SerialBox txtBaseString;
        private Label lblPassword;
        private Label lblBaseString;

        public frmDialog(string BaseString, string Password, int DaysToEnd, int Ran, string SoftName) {
            InitializeComponent();

            txtBaseString.Text=BaseString;
            password=Password;
            softName=SoftName.ToLower();
            lblTerm.Text=DaysToEnd.ToString()+" ...";
            lblSeed.Text=Ran.ToString()+" ...";
            lblSoftName.Text=SoftName;
            // A non-positive day or run count hides both counts and disables Continue.
            if(DaysToEnd<=0||Ran<=0) {
                lblTerm.Text="...";
                lblSeed.Text="...";
                cOK.Enabled=false;
            }

            txtPassword.Select();
        }//frmDialog

        private void cOK_Click(object sender, EventArgs e) {
            // The password must match exactly, as an ordinal comparison. On a mismatch the dialog
            // stays open.
            if(password==txtPassword.Text) {
                MessageBox.Show("Successed", "Emu PSS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult=DialogResult.OK;
                return;
            }
            DialogResult dr=MessageBox.Show("Try again", "Emu PSS", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }//cOK_Click

        private void cExit_Click(object sender, EventArgs e) {
            DialogResult=DialogResult.Abort;
        }//cExit_Click

        private void llbCopy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Clipboard.SetText(txtBaseString.Text);
            System.Media.SystemSounds.Exclamation.Play();
        }//llbCopy_LinkClicked

        private void llbPaste_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (Clipboard.ContainsText()) {
                txtPassword.Text = Clipboard.GetText();
            }
        }//llbPaste_LinkClicked

        private void llbRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            grpOK.Visible=true;
            txtSerial.Focus();
        }//llbRegister_LinkClicked

        /// <summary>
        /// Returns 0 when the code was accepted and recorded. Otherwise it returns -1 for an
        /// unknown code, -2 for not yet valid, -3 for expired, -4 for the session limit reached,
        /// and -5 for other software. The absolute value indexes the messages in cOKS_Click.
        /// </summary>
        private async Task<int> CheckSerialAsync(string sessionCode) {
            const string defaultEndpoint = "https://appwrite.example/v1";
            const string endpoint = "https://appwrite.example/v1";
            const string projectId = "<PROJECT_ID>";
            const string databaseId = "<DATABASE_ID>";
            const string tableId = "<TABLE_ID>";
            Client client =
                new Client(defaultEndpoint, false).
                SetEndpoint(endpoint).
                SetProject(projectId);
            Databases databases = new Databases(client);
            TablesDB tablesDB = new TablesDB(client);
            RowList rowList = await tablesDB.ListRows(databaseId: databaseId, tableId: tableId, queries: new List<string>() { Query.Equal("session_code", sessionCode) });
            // Anything but exactly one matching row counts as an unknown code.
            Row row = rowList.Rows.Count == 1 ? rowList.Rows[0] : null;
            if (row == null) {
                return -1;
            }
            string mm = null; object[] sessionInfo = null; int mo = 0; DateTime? validFrom = null; DateTime? expireAt = null;
            foreach (var kvp in row.Data) {
                {
                    var key = kvp.Key;
                    switch (key) {
                        case "soft_info": mm = (string)kvp.Value; break;
                        case "session_info": sessionInfo = (object[])kvp.Value; break;
                        // The value must be a boxed long; unboxing it directly as int would throw.
                        case "session_limit": mo = (int)(long)kvp.Value; break;
                        case "valid_h": validFrom = (DateTime)kvp.Value; break;
                        case "expire_h": expireAt = kvp.Value == null ? (DateTime?)null : (DateTime)kvp.Value; break;
                    }
                }
            };
            // A missing valid_h leaves checkDate null. The lifted comparison is then false, so the
            // check passes.
            DateTime? checkDate = validFrom;
            if (checkDate > System.DateTime.Now) {
                return -2;
            }
            // Without expire_h the code never expires.
            if (expireAt != null) {
                checkDate = expireAt;
                if (checkDate < System.DateTime.Now) {
                    return -3;
                }
            }
            // A missing session_info makes Count throw, which cOKS_Click reports as a connection
            // error.
            if (System.Linq.Enumerable.Count(sessionInfo) >= mo) {
                return -4;
            }
            // soft_info must equal the lower-cased name given to the constructor.
            if (mm != softName) {
                return -5;
            }
            List<object> sessions = new List<object>(sessionInfo);
            // The entry is the base string followed by the current UTC time, formatted by the
            // current culture.
            var sessionEntry = txtBaseString.Text + System.DateTime.Now.ToUniversalTime().ToString();
            sessions.Add(sessionEntry);
            var updateData = new Dictionary<string, object>() { { "session_info", sessions.ToArray() } };
            // The entered code is used as the row id for the update.
            await tablesDB.UpdateRow(
                databaseId: databaseId,
                tableId: tableId,
                rowId: sessionCode,
                data: updateData
            );
            return 0;
        }

        private async void cOKS_Click(object sender, EventArgs e) {
            // Index 0 is for a failed request; 1 to 5 match the negated results of
            // CheckSerialAsync.
            string[] m2=new string[6]{
                "Connection is unavailable",
                "Code is incorrect",
                "Code is not valid anymore",
                "Code has expired",
                "No more usage",
                "Software is mistmaching, should be "+softName
            };
            int mx;
            try {
                mx=await CheckSerialAsync(txtSerial.Text);
            } catch (Exception) {
                MessageBox.Show(m2[0], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any failure ends the application; only success closes the dialog with OK.
                Application.Exit();
                return;
            }
            if (mx==0) {
                DialogResult dr=MessageBox.Show("Registered !", "Emu PSS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult=DialogResult.OK;
            } else {
                DialogResult dr=MessageBox.Show(m2[Math.Abs(mx)], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }//cOKS_Click

        private void txtSerial_TextChanged(object sender, EventArgs e) {
            // Register is enabled only at exactly 20 characters, the MaxLength of txtSerial.
            cOKS.Enabled=(txtSerial.Text.Length==20);
        }//txtSerial_TextChanged

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }//Dispose

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialog));
            cOK = new Button();
            lblInfo = new Label();
            lblTermCaption = new Label();
            lblTerm = new Label();
            lblSeedCaption = new Label();
            lblSeed = new Label();
            grpTrial = new GroupBox();
            llbRegister = new LinkLabel();
            lblSoftName = new Label();
            grpOK = new TabControl();
            tabOffline = new TabPage();
            lblBaseString = new Label();
            lblPassword = new Label();
            txtBaseString = new SerialBox();
            txtPassword = new SerialBox();
            llbCopy = new LinkLabel();
            cCheck = new Button();
            lblOfflineInfo = new Label();
            lblHint = new Label();
            llbPaste = new LinkLabel();
            tabOnline = new TabPage();
            lblSerialInfo = new Label();
            cOKS = new Button();
            txtSerial = new TextBox();
            grpTrial.SuspendLayout();
            grpOK.SuspendLayout();
            tabOffline.SuspendLayout();
            tabOnline.SuspendLayout();
            SuspendLayout();
            // cOK
            cOK.Location = new System.Drawing.Point(325, 16);
            cOK.Name = "cOK";
            cOK.Size = new System.Drawing.Size(85, 29);
            cOK.TabIndex = 2;
            cOK.Text = "Continue";
            cOK.UseVisualStyleBackColor = true;
            cOK.Click += new EventHandler(cExit_Click);
            // lblInfo
            lblInfo.Location = new System.Drawing.Point(12, 9);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(262, 65);
            lblInfo.TabIndex = 0;
            lblInfo.Text = "This copy is not registered.";
            lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblTermCaption
            lblTermCaption.AutoSize = true;
            lblTermCaption.Location = new System.Drawing.Point(10, 20);
            lblTermCaption.Name = "lblTermCaption";
            lblTermCaption.Size = new System.Drawing.Size(141, 12);
            lblTermCaption.TabIndex = 3;
            lblTermCaption.Text = "Days left:";
            // lblTerm
            lblTerm.AutoSize = true;
            lblTerm.ForeColor = System.Drawing.Color.Red;
            lblTerm.Location = new System.Drawing.Point(154, 20);
            lblTerm.Name = "lblTerm";
            lblTerm.Size = new System.Drawing.Size(42, 12);
            lblTerm.TabIndex = 4;
            lblTerm.Text = "0";
            // lblSeedCaption
            lblSeedCaption.AutoSize = true;
            lblSeedCaption.Location = new System.Drawing.Point(10, 44);
            lblSeedCaption.Name = "lblSeedCaption";
            lblSeedCaption.Size = new System.Drawing.Size(89, 12);
            lblSeedCaption.TabIndex = 5;
            lblSeedCaption.Text = "Runs left:";
            // lblSeed
            lblSeed.AutoSize = true;
            lblSeed.ForeColor = System.Drawing.Color.Red;
            lblSeed.Location = new System.Drawing.Point(154, 44);
            lblSeed.Name = "lblSeed";
            lblSeed.Size = new System.Drawing.Size(49, 12);
            lblSeed.TabIndex = 6;
            lblSeed.Text = "0";
            // grpTrial
            grpTrial.Controls.Add(llbRegister);
            grpTrial.Controls.Add(lblTermCaption);
            grpTrial.Controls.Add(lblSeedCaption);
            grpTrial.Controls.Add(lblTerm);
            grpTrial.Controls.Add(lblSeed);
            grpTrial.Controls.Add(cOK);
            grpTrial.Location = new System.Drawing.Point(12, 89);
            grpTrial.Name = "grpTrial";
            grpTrial.Size = new System.Drawing.Size(418, 68);
            grpTrial.TabIndex = 8;
            grpTrial.TabStop = false;
            grpTrial.Text = "Trial";
            // llbRegister
            llbRegister.AutoSize = true;
            llbRegister.Location = new System.Drawing.Point(359, 48);
            llbRegister.Name = "llbRegister";
            llbRegister.Size = new System.Drawing.Size(51, 12);
            llbRegister.TabIndex = 8;
            llbRegister.TabStop = true;
            llbRegister.Text = "Register";
            llbRegister.LinkClicked += new LinkLabelLinkClickedEventHandler(llbRegister_LinkClicked);
            // lblSoftName
            lblSoftName.BackColor = System.Drawing.Color.Transparent;
            lblSoftName.FlatStyle = FlatStyle.Flat;
            lblSoftName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15f, System.Drawing.FontStyle.Bold);
            lblSoftName.ForeColor = System.Drawing.Color.SlateGray;
            lblSoftName.Image = (System.Drawing.Image)resources.GetObject("lblSoftName.Image");
            lblSoftName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblSoftName.Location = new System.Drawing.Point(268, -21);
            lblSoftName.Name = "lblSoftName";
            lblSoftName.Padding = new Padding(5);
            lblSoftName.Size = new System.Drawing.Size(175, 107);
            lblSoftName.TabIndex = 11;
            lblSoftName.Text = "";
            lblSoftName.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            lblSoftName.UseCompatibleTextRendering = true;
            // grpOK
            grpOK.Controls.Add(tabOnline);
            grpOK.Controls.Add(tabOffline);
            grpOK.Location = new System.Drawing.Point(12, 163);
            grpOK.Name = "grpOK";
            grpOK.SelectedIndex = 0;
            grpOK.Size = new System.Drawing.Size(425, 167);
            grpOK.TabIndex = 12;
            grpOK.Visible = false;
            // tabOffline
            tabOffline.Controls.Add(llbPaste);
            tabOffline.Controls.Add(lblHint);
            tabOffline.Controls.Add(lblOfflineInfo);
            tabOffline.Controls.Add(cCheck);
            tabOffline.Controls.Add(llbCopy);
            tabOffline.Controls.Add(txtPassword);
            tabOffline.Controls.Add(txtBaseString);
            tabOffline.Controls.Add(lblPassword);
            tabOffline.Controls.Add(lblBaseString);
            tabOffline.Location = new System.Drawing.Point(4, 21);
            tabOffline.Name = "tabOffline";
            tabOffline.Padding = new Padding(3);
            tabOffline.Size = new System.Drawing.Size(417, 142);
            tabOffline.TabIndex = 1;
            tabOffline.Text = "Offline";
            tabOffline.UseVisualStyleBackColor = true;
            // lblBaseString
            lblBaseString.AutoSize = true;
            lblBaseString.Location = new System.Drawing.Point(6, 50);
            lblBaseString.Name = "lblBaseString";
            lblBaseString.Size = new System.Drawing.Size(110, 12);
            lblBaseString.TabIndex = 1;
            lblBaseString.Text = "Base string:";
            // lblPassword
            lblPassword.AutoSize = true;
            lblPassword.Location = new System.Drawing.Point(6, 100);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(88, 12);
            lblPassword.TabIndex = 3;
            lblPassword.Text = "Password:";
            // txtBaseString
            txtBaseString.AutoSize = true;
            txtBaseString.CaptleLettersOnly = true;
            txtBaseString.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f);
            txtBaseString.Location = new System.Drawing.Point(8, 66);
            txtBaseString.Margin = new Padding(3, 2, 3, 2);
            txtBaseString.Name = "txtBaseString";
            txtBaseString.ReadOnly = true;
            txtBaseString.Size = new System.Drawing.Size(302, 21);
            txtBaseString.TabIndex = 2;
            // txtPassword
            txtPassword.AutoSize = true;
            txtPassword.CaptleLettersOnly = true;
            txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f);
            txtPassword.Location = new System.Drawing.Point(8, 115);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new System.Drawing.Size(302, 21);
            txtPassword.TabIndex = 4;
            // llbCopy
            llbCopy.AutoSize = true;
            llbCopy.Location = new System.Drawing.Point(196, 50);
            llbCopy.Name = "llbCopy";
            llbCopy.Size = new System.Drawing.Size(105, 12);
            llbCopy.TabIndex = 7;
            llbCopy.TabStop = true;
            llbCopy.Text = "Copy to clipboard";
            llbCopy.LinkClicked += new LinkLabelLinkClickedEventHandler(llbCopy_LinkClicked);
            // cCheck
            cCheck.Location = new System.Drawing.Point(349, 115);
            cCheck.Name = "cCheck";
            cCheck.Size = new System.Drawing.Size(57, 21);
            cCheck.TabIndex = 5;
            cCheck.Text = "OK";
            cCheck.UseVisualStyleBackColor = true;
            cCheck.Click += new EventHandler(cOK_Click);
            // lblOfflineInfo
            lblOfflineInfo.AutoSize = true;
            lblOfflineInfo.Location = new System.Drawing.Point(6, 14);
            lblOfflineInfo.Name = "lblOfflineInfo";
            lblOfflineInfo.Size = new System.Drawing.Size(252, 24);
            lblOfflineInfo.TabIndex = 0;
            lblOfflineInfo.Text = "Send the base string and enter the password.";
            // lblHint
            lblHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            lblHint.ForeColor = System.Drawing.Color.DimGray;
            lblHint.Location = new System.Drawing.Point(307, 3);
            lblHint.Name = "lblHint";
            lblHint.Size = new System.Drawing.Size(107, 59);
            lblHint.TabIndex = 6;
            lblHint.Text = "";
            lblHint.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // llbPaste
            llbPaste.AutoSize = true;
            llbPaste.Location = new System.Drawing.Point(178, 100);
            llbPaste.Name = "llbPaste";
            llbPaste.Size = new System.Drawing.Size(123, 12);
            llbPaste.TabIndex = 8;
            llbPaste.TabStop = true;
            llbPaste.Text = "Paste from clipboard";
            llbPaste.LinkClicked += new LinkLabelLinkClickedEventHandler(llbPaste_LinkClicked);
            // tabOnline
            tabOnline.Controls.Add(txtSerial);
            tabOnline.Controls.Add(cOKS);
            tabOnline.Controls.Add(lblSerialInfo);
            tabOnline.Location = new System.Drawing.Point(4, 21);
            tabOnline.Name = "tabOnline";
            tabOnline.Padding = new Padding(3);
            tabOnline.Size = new System.Drawing.Size(417, 142);
            tabOnline.TabIndex = 0;
            tabOnline.Text = "Online";
            tabOnline.UseVisualStyleBackColor = true;
            // lblSerialInfo
            lblSerialInfo.AutoSize = true;
            lblSerialInfo.Location = new System.Drawing.Point(6, 8);
            lblSerialInfo.Name = "lblSerialInfo";
            lblSerialInfo.Size = new System.Drawing.Size(158, 48);
            lblSerialInfo.TabIndex = 0;
            lblSerialInfo.Text = "Enter the registration code.";
            // cOKS
            cOKS.Enabled = false;
            cOKS.Location = new System.Drawing.Point(343, 39);
            cOKS.Name = "cOKS";
            cOKS.Size = new System.Drawing.Size(59, 21);
            cOKS.TabIndex = 5;
            cOKS.Text = "Register";
            cOKS.UseVisualStyleBackColor = true;
            cOKS.Click += new EventHandler(cOKS_Click);
            // txtSerial
            txtSerial.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Bold);
            txtSerial.Location = new System.Drawing.Point(199, 15);
            txtSerial.MaxLength = 20;
            txtSerial.Name = "txtSerial";
            txtSerial.Size = new System.Drawing.Size(203, 18);
            txtSerial.TabIndex = 6;
            txtSerial.TextChanged += new EventHandler(txtSerial_TextChanged);
            // frmDialog
            AcceptButton = cCheck;
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(442, 333);
            Controls.Add(grpOK);
            Controls.Add(lblInfo);
            Controls.Add(grpTrial);
            Controls.Add(lblSoftName);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Registration";
            grpTrial.ResumeLayout(false);
            grpTrial.PerformLayout();
            grpOK.ResumeLayout(false);
            tabOffline.ResumeLayout(false);
            tabOffline.PerformLayout();
            tabOnline.ResumeLayout(false);
            tabOnline.PerformLayout();
            ResumeLayout(false);
        }//InitializeComponent
    }//frmDialog
}//EmuPSS
