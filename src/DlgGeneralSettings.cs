/*
 * Shows the decimal places for price, volume and money, each 0 to 3, plus two flags, all taken
 * from a Config. The dialog writes nothing back: the caller reads the properties after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgGeneralSettings : Form
    {
        private Label lblPrice;
        private Label lblVolume;
        private Label lblMoney;
        private NumericUpDown nudPrice;
        private NumericUpDown nudVolume;
        private NumericUpDown nudMoney;
        private CheckBox cbDefaultIdle;
        private CheckBox cbZeroTransToPos;
        private Button btnOk;
        private Button btnCancel;

        public DlgGeneralSettings(Config cfg)
        {
            InitializeComponent();
            // InitializeComponent must run first, because it sets Maximum to 3.
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a config value above 3.
            nudPrice.Value = cfg.DpPrice;
            nudVolume.Value = cfg.DpVolume;
            nudMoney.Value = cfg.DpMoney;
            cbDefaultIdle.Checked = cfg.DefaultIdle;
            cbZeroTransToPos.Checked = cfg.ZeroTransToPos;
        }

        /// <summary>
        /// The range is 0 to 3, so the byte cast cannot overflow.
        /// </summary>
        public byte Price { get { return (byte)nudPrice.Value; } }

        public byte Volume { get { return (byte)nudVolume.Value; } }

        public byte Money { get { return (byte)nudMoney.Value; } }

        public bool DefaultIdle { get { return cbDefaultIdle.Checked; } }

        public bool ZeroTransToPos { get { return cbZeroTransToPos.Checked; } }

        private void InitializeComponent()
        {
            lblPrice = new Label();
            lblVolume = new Label();
            lblMoney = new Label();
            nudPrice = new NumericUpDown();
            nudVolume = new NumericUpDown();
            nudMoney = new NumericUpDown();
            cbDefaultIdle = new CheckBox();
            cbZeroTransToPos = new CheckBox();
            btnOk = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudVolume).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMoney).BeginInit();
            SuspendLayout();

            lblPrice.AutoSize = true;
            lblPrice.Location = new Point(12, 14);
            lblPrice.Name = "lblPrice";
            lblPrice.Text = "Знаков после запятой в цене:";

            nudPrice.Location = new Point(220, 12);
            nudPrice.Maximum = 3;
            nudPrice.Name = "nudPrice";
            nudPrice.Size = new Size(50, 20);
            nudPrice.TabIndex = 0;

            lblVolume.AutoSize = true;
            lblVolume.Location = new Point(12, 40);
            lblVolume.Name = "lblVolume";
            lblVolume.Text = "Знаков после запятой в объёме:";

            nudVolume.Location = new Point(220, 38);
            nudVolume.Maximum = 3;
            nudVolume.Name = "nudVolume";
            nudVolume.Size = new Size(50, 20);
            nudVolume.TabIndex = 1;

            lblMoney.AutoSize = true;
            lblMoney.Location = new Point(12, 66);
            lblMoney.Name = "lblMoney";
            lblMoney.Text = "Знаков после запятой в сумме:";

            nudMoney.Location = new Point(220, 64);
            nudMoney.Maximum = 3;
            nudMoney.Name = "nudMoney";
            nudMoney.Size = new Size(50, 20);
            nudMoney.TabIndex = 2;

            cbDefaultIdle.AutoSize = true;
            cbDefaultIdle.Location = new Point(15, 94);
            cbDefaultIdle.Name = "cbDefaultIdle";
            cbDefaultIdle.TabIndex = 3;
            cbDefaultIdle.Text = "ТРК по умолчанию в состоянии Idle";

            cbZeroTransToPos.AutoSize = true;
            cbZeroTransToPos.Location = new Point(15, 118);
            cbZeroTransToPos.Name = "cbZeroTransToPos";
            cbZeroTransToPos.TabIndex = 4;
            cbZeroTransToPos.Text = "Отправлять на POS нулевую транзакцию";

            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(114, 150);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 5;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(195, 150);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = true;

            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 185);
            Controls.Add(lblPrice);
            Controls.Add(nudPrice);
            Controls.Add(lblVolume);
            Controls.Add(nudVolume);
            Controls.Add(lblMoney);
            Controls.Add(nudMoney);
            Controls.Add(cbDefaultIdle);
            Controls.Add(cbZeroTransToPos);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgGeneralSettings";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Общие настройки";
            ((System.ComponentModel.ISupportInitialize)nudPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudVolume).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMoney).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
