/*
 * Asks for a byte from 1 to max that is not yet in a given list. OK with a taken value beeps and
 * keeps the dialog open; otherwise Result is set and the form closes with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgSelectByte : Form
    {
        private readonly byte[] existing;

        private Label lblHeader;
        private NumericUpDown numValue;
        private Button btnOk;
        private Button btnCancel;

        public DlgSelectByte(string header, byte[] existing, byte defaultValue, byte max)
        {
            InitializeComponent();
            // A null list is treated as empty, so any value is accepted.
            this.existing = existing ?? new byte[0];
            lblHeader.Text = header;
            numValue.Maximum = max;
            // The default is clamped into 1..max, so default 0 with max 8 gives 1, and default 20
            // gives 8.
            numValue.Value = Math.Max(numValue.Minimum, Math.Min(defaultValue, max));
        }

        /// <summary>
        /// This stays 0 when the dialog is cancelled.
        /// </summary>
        public byte Result { get; private set; }

        /// <summary>
        /// btnOk has no DialogResult of its own, so the form closes only through the assignment at
        /// the end of this handler.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            byte val = (byte)numValue.Value;
            if (existing.Contains(val))
            {
                SystemSounds.Hand.Play();
                numValue.Select();
                return;
            }
            Result = val;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblHeader = new Label();
            numValue = new NumericUpDown();
            btnOk = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numValue).BeginInit();
            SuspendLayout();

            lblHeader.AutoSize = true;
            lblHeader.Location = new Point(12, 9);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(0, 13);
            lblHeader.TabIndex = 0;

            numValue.Location = new Point(15, 30);
            numValue.Name = "numValue";
            numValue.Size = new Size(80, 20);
            numValue.Minimum = 1;
            numValue.TabIndex = 1;

            btnOk.Location = new Point(15, 62);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 2;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(96, 62);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;

            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = btnCancel;
            ClientSize = new Size(186, 97);
            Controls.Add(lblHeader);
            Controls.Add(numValue);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgSelectByte";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "EmuPSS";
            ((System.ComponentModel.ISupportInitialize)numValue).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
