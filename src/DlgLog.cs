/*
 * The constructor sets the check box from the current flag, and the caller reads Active
 * afterwards. Nothing is stored here.
 */
using System;
using System.Windows.Forms;

namespace EmuPSS
{
    // Logging switch: the exchange with the POS is written to the log file while it is on
    public class DlgLog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox chkActive;
        private Label lblInfo;
        private Button btnOk;
        private Button btnCancel;

        public DlgLog(bool active)
        {
            InitializeComponent();
            chkActive.Checked = active;
        }

        /// <summary>
        /// After Cancel this still holds whatever the user clicked, so the caller must check the
        /// dialog result before using it.
        /// </summary>
        public bool Active => chkActive.Checked;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkActive = new CheckBox();
            this.lblInfo = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Location = new System.Drawing.Point(15, 15);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(180, 17);
            this.chkActive.TabIndex = 0;
            this.chkActive.Text = "Вести журнал обмена";
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 40);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(270, 30);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Команды кассы и ответы эмулятора записываются в файл журнала.";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(126, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(207, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgLog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 115);
            this.Controls.Add(this.chkActive);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Журналирование";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
