/*
 * A modal dialog for editing one grade: its name, one price per configured price group, its
 * density and its thermal coefficient. The constructor builds the price mask from the config and,
 * when given a grade, fills the fields from it. After OK, the caller reads GradeName, Density, TC
 * and GradePrices().
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgGrade : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private Label lblGrade;
        private Label lblPrices;
        private TextBox tbGrade;
        private MaskedTextBox mtbPrices;
        private Label lblCurrency;
        private PictureBox pbGrade;
        private Label lblDensity;
        private NumericUpDown nupDensity;
        private ToolTip toolTip;
        private Label lblDensityUnit;
        private Label lblTC;
        private NumericUpDown nupTC;
        private readonly Config cfg;

        public DlgGrade(Grade grade, Config cfg)
        {

            this.InitializeComponent();
            this.cfg = cfg;

            if (grade != null)
            { this.tbGrade.Text = grade.Name; }

            this.lblCurrency.Text = cfg.CurrencySign();
            // One copy of the zero-price pattern for each price group, joined by spaces; if the
            // pattern is "0.00" and there are three groups, the mask is "0.00 0.00 0.00".
            this.mtbPrices.Mask = string.Concat(Enumerable.Repeat(cfg.PriceRealString(0) + " ", cfg.PriceGroups.Count())).Trim();

            if (grade != null)
            {
                this.mtbPrices.Text = cfg.PriceGroupsString(grade.Id);
                this.nupDensity.Value = grade.Density;
                this.nupTC.Value = grade.TC;
            }
        }

        public string GradeName { get { return this.tbGrade.Text.Trim(); } }
        public decimal Density
        {
            get { return this.nupDensity.Value; }
        }

        public decimal TC
        {
            get { return this.nupTC.Value; }
        }

        public short[] GradePrices()
        {
            // the mask shows the prices with decimals: back to the stored whole number
            decimal scale = (decimal)Math.Pow(10, this.cfg.DpPrice);

            // Undoes the decimal display: with DpPrice 2, "1.25" becomes 125. A comma is read as a
            // decimal point. A scaled value outside the short range throws OverflowException.
            return this.mtbPrices.Text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => (short)Math.Round(decimal.Parse(p.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) * scale)).ToArray();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Blank price slots are dropped by the split, so a partly filled mask yields fewer
            // prices than there are groups and is refused.
            if (this.GradeName.Length == 0 || this.GradePrices().Length < this.cfg.PriceGroups.Count)
            { System.Media.SystemSounds.Hand.Play(); }
            else
            { this.DialogResult = DialogResult.OK; }
        }

        private void GradeInput_TextChanged(object sender, EventArgs e)
        {
            // Both text boxes share this handler, so OK is enabled only while the mask is complete
            // and the name is not blank.
            this.btnOk.Enabled = (this.mtbPrices.MaskCompleted && this.tbGrade.Text.Trim().Length > 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            { this.components.Dispose(); }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The dialog's control layout. The density box allows 0.500 to 1 in steps of 0.001. The
        /// thermal coefficient box allows 0.00001 to 0.01 and starts at 0.001. btnOk has no
        /// DialogResult, so btnOk_Click decides whether the dialog closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.lblGrade = new Label();
            this.lblPrices = new Label();
            this.tbGrade = new TextBox();
            this.mtbPrices = new MaskedTextBox();
            this.lblCurrency = new Label();
            this.pbGrade = new PictureBox();
            this.lblDensity = new Label();
            this.nupDensity = new NumericUpDown();
            this.toolTip = new ToolTip(this.components);
            this.lblTC = new Label();
            this.nupTC = new NumericUpDown();
            this.lblDensityUnit = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupTC)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(226, 214);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(307, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblGrade
            // 
            this.lblGrade.AutoSize = true;
            this.lblGrade.Location = new System.Drawing.Point(12, 26);
            this.lblGrade.Name = "lblGrade";
            this.lblGrade.Size = new System.Drawing.Size(38, 13);
            this.lblGrade.TabIndex = 5;
            this.lblGrade.Text = "Name:";
            // 
            // lblPrices
            // 
            this.lblPrices.AutoSize = true;
            this.lblPrices.Location = new System.Drawing.Point(12, 76);
            this.lblPrices.Name = "lblPrices";
            this.lblPrices.Size = new System.Drawing.Size(34, 13);
            this.lblPrices.TabIndex = 6;
            this.lblPrices.Text = "Prices";
            // 
            // tbGrade
            // 
            this.tbGrade.Location = new System.Drawing.Point(15, 42);
            this.tbGrade.MaxLength = 12;
            this.tbGrade.Name = "tbGrade";
            this.tbGrade.Size = new System.Drawing.Size(295, 20);
            this.tbGrade.TabIndex = 7;
            this.tbGrade.TextChanged += new EventHandler(this.GradeInput_TextChanged);
            // 
            // mtbPrices
            // 
            this.mtbPrices.BorderStyle = BorderStyle.FixedSingle;
            this.mtbPrices.Culture = new System.Globalization.CultureInfo("");
            this.mtbPrices.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtbPrices.Location = new System.Drawing.Point(15, 112);
            this.mtbPrices.Mask = "0000";
            this.mtbPrices.Name = "mtbPrices";
            this.mtbPrices.Size = new System.Drawing.Size(367, 18);
            this.mtbPrices.TabIndex = 9;
            this.mtbPrices.TextChanged += new EventHandler(this.GradeInput_TextChanged);
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency.Location = new System.Drawing.Point(13, 98);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(47, 11);
            this.lblCurrency.TabIndex = 10;
            this.lblCurrency.Text = "Prices";
            // 
            // pbGrade
            // 
            this.pbGrade.Image = Properties.Resources.grades;
            this.pbGrade.Location = new System.Drawing.Point(343, 12);
            this.pbGrade.Name = "pbGrade";
            this.pbGrade.Size = new System.Drawing.Size(39, 37);
            this.pbGrade.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbGrade.TabIndex = 14;
            this.pbGrade.TabStop = false;
            // 
            // lblDensity
            // 
            this.lblDensity.AutoSize = true;
            this.lblDensity.Location = new System.Drawing.Point(15, 152);
            this.lblDensity.Name = "lblDensity";
            this.lblDensity.Size = new System.Drawing.Size(83, 13);
            this.lblDensity.TabIndex = 5;
            this.lblDensity.Text = "Density:";
            this.toolTip.SetToolTip(this.lblDensity, "Density of the grade");
            // 
            // nupDensity
            // 
            this.nupDensity.DecimalPlaces = 3;
            this.nupDensity.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.nupDensity.Location = new System.Drawing.Point(113, 148);
            this.nupDensity.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nupDensity.Minimum = new decimal(new int[] { 500, 0, 0, 196608 });
            this.nupDensity.Name = "nupDensity";
            this.nupDensity.Size = new System.Drawing.Size(72, 20);
            this.nupDensity.TabIndex = 15;
            this.toolTip.SetToolTip(this.nupDensity, "Density of the grade");
            this.nupDensity.Value = new decimal(new int[] { 500, 0, 0, 196608 });
            // 
            // lblTC
            // 
            this.lblTC.AutoSize = true;
            this.lblTC.Location = new System.Drawing.Point(15, 180);
            this.lblTC.Name = "lblTC";
            this.lblTC.Size = new System.Drawing.Size(95, 13);
            this.lblTC.TabIndex = 5;
            this.lblTC.Text = "Thermal coeff.:";
            this.toolTip.SetToolTip(this.lblTC, "Thermal coefficient of the grade");
            // 
            // nupTC
            // 
            this.nupTC.DecimalPlaces = 5;
            this.nupTC.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
            this.nupTC.Location = new System.Drawing.Point(113, 176);
            this.nupTC.Maximum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nupTC.Minimum = new decimal(new int[] { 1, 0, 0, 327680 });
            this.nupTC.Name = "nupTC";
            this.nupTC.Size = new System.Drawing.Size(72, 20);
            this.nupTC.TabIndex = 15;
            this.toolTip.SetToolTip(this.nupTC, "Thermal coefficient of the grade");
            this.nupTC.Value = new decimal(new int[] { 1, 0, 0, 196608 });
            // 
            // lblDensityUnit
            // 
            this.lblDensityUnit.AutoSize = true;
            this.lblDensityUnit.Location = new System.Drawing.Point(189, 152);
            this.lblDensityUnit.Name = "lblDensityUnit";
            this.lblDensityUnit.Size = new System.Drawing.Size(30, 13);
            this.lblDensityUnit.TabIndex = 5;
            this.lblDensityUnit.Text = "kg/l";
            // 
            // DlgGrade
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 249);
            this.Controls.Add(this.nupTC);
            this.Controls.Add(this.nupDensity);
            this.Controls.Add(this.pbGrade);
            this.Controls.Add(this.mtbPrices);
            this.Controls.Add(this.tbGrade);
            this.Controls.Add(this.lblPrices);
            this.Controls.Add(this.lblTC);
            this.Controls.Add(this.lblDensityUnit);
            this.Controls.Add(this.lblDensity);
            this.Controls.Add(this.lblGrade);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblCurrency);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgGrade";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Grade";
            ((System.ComponentModel.ISupportInitialize)(this.pbGrade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupTC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
