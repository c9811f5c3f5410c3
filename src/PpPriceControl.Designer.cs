namespace EmuPSS {
    partial class PpPriceControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true se for necessário eliminar os recursos geridos; caso contrário, false.</param>
        protected override void Dispose(bool disposing) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.PriceDigitPictureBox3 = new System.Windows.Forms.PictureBox();
            this.PriceDigitPictureBox2 = new System.Windows.Forms.PictureBox();
            this.PriceDigitPictureBox1 = new System.Windows.Forms.PictureBox();
            this.PriceDigitPictureBox0 = new System.Windows.Forms.PictureBox();
            this.priceDotPanel = new System.Windows.Forms.Panel();
            this.labelLabel = new System.Windows.Forms.Label();

            ( (System.ComponentModel.ISupportInitialize) ( this.PriceDigitPictureBox3 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.PriceDigitPictureBox2 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.PriceDigitPictureBox1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.PriceDigitPictureBox0 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // PriceDigitPictureBox3
            // 
            this.PriceDigitPictureBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.PriceDigitPictureBox3.Image = global::EmuPSS.Properties.Resources._0;
            this.PriceDigitPictureBox3.Location = new System.Drawing.Point(0, 0);
            this.PriceDigitPictureBox3.Name = "PriceDigitPictureBox3";
            this.PriceDigitPictureBox3.Size = new System.Drawing.Size( 19, 33 );
            this.PriceDigitPictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PriceDigitPictureBox3.TabIndex = 0;
            this.PriceDigitPictureBox3.TabStop = false;
            // 
            // PriceDigitPictureBox2
            // 
            this.PriceDigitPictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.PriceDigitPictureBox2.Image = global::EmuPSS.Properties.Resources._0;
            this.PriceDigitPictureBox2.Location = new System.Drawing.Point(19, 0);
            this.PriceDigitPictureBox2.Name = "PriceDigitPictureBox2";
            this.PriceDigitPictureBox2.Size = new System.Drawing.Size( 19, 33 );
            this.PriceDigitPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PriceDigitPictureBox2.TabIndex = 0;
            this.PriceDigitPictureBox2.TabStop = false;
            // 
            // PriceDigitPictureBox1
            // 
            this.PriceDigitPictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.PriceDigitPictureBox1.Image = global::EmuPSS.Properties.Resources._0;
            this.PriceDigitPictureBox1.Location = new System.Drawing.Point(38, 0);
            this.PriceDigitPictureBox1.Name = "PriceDigitPictureBox1";
            this.PriceDigitPictureBox1.Size = new System.Drawing.Size( 19, 33 );
            this.PriceDigitPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PriceDigitPictureBox1.TabIndex = 0;
            this.PriceDigitPictureBox1.TabStop = false;
            // 
            // PriceDigitPictureBox0
            // 
            this.PriceDigitPictureBox0.Dock = System.Windows.Forms.DockStyle.Left;
            this.PriceDigitPictureBox0.Image = global::EmuPSS.Properties.Resources._0;
            this.PriceDigitPictureBox0.Location = new System.Drawing.Point(57, 0);
            this.PriceDigitPictureBox0.Margin = new System.Windows.Forms.Padding( 0 );
            this.PriceDigitPictureBox0.Name = "PriceDigitPictureBox0";
            this.PriceDigitPictureBox0.Size = new System.Drawing.Size( 19, 33 );
            this.PriceDigitPictureBox0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PriceDigitPictureBox0.TabIndex = 0;
            this.PriceDigitPictureBox0.TabStop = false;
            // 
            // priceDotPanel
            // 
            this.priceDotPanel.BackColor = System.Drawing.Color.Gray;
            this.priceDotPanel.Location = new System.Drawing.Point(0, 0);
            this.priceDotPanel.Margin = new System.Windows.Forms.Padding( 0 );
            this.priceDotPanel.Name = "priceDotPanel";
            this.priceDotPanel.Size = new System.Drawing.Size( 3, 3 );
            this.priceDotPanel.TabIndex = 1;
            // 
            // labelLabel
            // 
            this.labelLabel.AutoEllipsis = true;
            this.labelLabel.AutoSize = true;
            this.labelLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLabel.Location = new System.Drawing.Point(76, 0);
            this.labelLabel.Name = "labelLabel";
            this.labelLabel.Size = new System.Drawing.Size( 0, 13 );
            this.labelLabel.TabIndex = 2;
            this.labelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PpPriceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add( this.labelLabel );
            this.Controls.Add( this.priceDotPanel );
            this.Controls.Add( this.PriceDigitPictureBox0 );
            this.Controls.Add( this.PriceDigitPictureBox1 );
            this.Controls.Add( this.PriceDigitPictureBox2 );
            this.Controls.Add( this.PriceDigitPictureBox3 );
            this.Margin = new System.Windows.Forms.Padding( 0 );
            this.Name = "PpPriceControl";
            this.Size = new System.Drawing.Size( 94, 33 );
            ( (System.ComponentModel.ISupportInitialize) ( this.PriceDigitPictureBox3 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.PriceDigitPictureBox2 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.PriceDigitPictureBox1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.PriceDigitPictureBox0 ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox PriceDigitPictureBox3;
        private System.Windows.Forms.PictureBox PriceDigitPictureBox2;
        private System.Windows.Forms.PictureBox PriceDigitPictureBox1;
        private System.Windows.Forms.PictureBox PriceDigitPictureBox0;
        private System.Windows.Forms.PictureBox[] PriceDigitPictures = new System.Windows.Forms.PictureBox[ 4 ];
        private readonly byte pgId;
        private readonly byte grId;
        private System.Windows.Forms.Panel priceDotPanel;
        private System.Windows.Forms.Label labelLabel;
    }
}
