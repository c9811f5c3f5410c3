/*
 * A Windows Forms dialog that lists the tank gauges held in a Config and lets the user add, remove
 * or edit them. Each change is applied to the Config first, and the list box is then rebound to a
 * new BindingSource over Config.Tgs so it shows the current contents. Add and remove set
 * ControlsChanged so the caller can react after the dialog closes. Edit instead resets and
 * refreshes the TgControl for that gauge, found in the control collection passed to the
 * constructor.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgTanks : Form
    {
        private Config cConfig;
        /// <summary>
        /// Backing field for ControlsChanged; this form only ever sets it to true, never back to
        /// false.
        /// </summary>
        private bool cControlsChanged;
        /// <summary>
        /// Searched in b_edit_Click for the TgControl whose Tg is the gauge being edited.
        /// </summary>
        private readonly Control.ControlCollection cFpControls;
        /// <summary>
        /// Attached to every gauge created here through SetDomsServer.
        /// </summary>
        private readonly DomsServer cDoms;

        public DlgTanks(Config cfg, Control.ControlCollection fpcontrols, DomsServer doms)
        {
            InitializeComponent();
            this.cConfig = cfg;
            this.cFpControls = fpcontrols;
            this.cDoms = doms;
            this.lbTanks.DataSource = new BindingSource(cfg.Tgs, null);
        }

        public bool ControlsChanged { get { return cControlsChanged; } private set { cControlsChanged = value; } }

        private void b_remove_Click(object sender, EventArgs e)
        {
            TankGauge tg = lbTanks.SelectedItem as TankGauge;
            if (tg != null)
            {
                // The message text is formatted with the gauge itself, so it uses the gauge's
                // string form.
                if (MessageBox.Show(string.Format(Language.MsgRemoveTank, tg), Language.CapDeleteTank, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    cConfig.DeleteTankGauge(tg);
                    // A new BindingSource reads cConfig.Tgs after the delete, so the list shows
                    // the updated contents.
                    this.lbTanks.DataSource = new BindingSource(cConfig.Tgs, null);
                    ControlsChanged = true;
                }
            }
            else
            {
                // With no gauge selected, only the system Hand sound plays and nothing is changed.
                System.Media.SystemSounds.Hand.Play();
            }
        }

        private void b_addx_Click(object sender, EventArgs e)
        {
            string header = Language.MsgSelectTank;
            byte[] items = cConfig.Tgs.Select(k => k.Id).ToArray();
            // The suggested Id is 1 for an empty list, otherwise the highest Id plus one: Ids 1
            // and 4 give 5. If the highest Id is 255, the sum 256 is cast to byte and becomes 0.
            byte selectedItem = cConfig.Tgs.Length == 0 ? (byte)1 : (byte)cConfig.Tgs.Max(k => k.Id + 1);
            using (DlgSelectByte dlg = new DlgSelectByte(header, items, selectedItem, 255))
            {
                // The selection dialog is owned by this form's Owner rather than by this form.
                if (dlg.ShowDialog(this.Owner) == DialogResult.OK)
                {
                    TankGauge tsNew = new TankGauge(cConfig, dlg.Result);
                    tsNew.SetDomsServer(cDoms);
                    // The new gauge's JSON is updated before the gauge is added to cConfig.Tgs.
                    cConfig.UpdateAppwriteJson(tsNew);  // 更新到 Appwrite 雲端
                    cConfig.Tgs_Add(tsNew);
                    // 立即 UI 導入
                    lbTanks.DataSource = new BindingSource(cConfig.Tgs, null);
                    // Selecting the new gauge after rebinding keeps it highlighted in the
                    // refreshed list.
                    lbTanks.SelectedItem = tsNew;
                    ControlsChanged = true;
                }
            }
        }

        private void b_edit_Click(object sender, EventArgs e)
        {
            TankGauge selected = lbTanks.SelectedItem as TankGauge;
            if ((selected != null) && (selected is TankGauge tsr))
            {
                TgControl tgControl = null;
                // If more than one control matches, the loop keeps the last one.
                foreach (object o in this.cFpControls)
                {
                    if (o is TgControl control)
                    {
                        if (control.Tg == tsr)
                        {
                            tgControl = control;
                        }
                    }
                }
                using (var dlg = new DlgTank(tsr, cConfig))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        tsr.GradeId = dlg.GradeId;
                        tsr.TankId = dlg.TankId;
                        tsr.AlarmStatus = dlg.AlarmStatus;
                        tsr.MainStatus = dlg.MainStatus;
                        tsr.SubStatus = dlg.SubState;
                        tsr.WaterLevelMM = dlg.WaterLevel;
                        tsr.DensityProbeTempC = dlg.DensityProbeTemp;
                        tsr.GrossStdVolL = dlg.GrossStdVol;
                        tsr.ShellCapacityL = dlg.ShellCapacity;
                        tsr.TankHeightMM = dlg.TankHeight;
                        tsr.TankId = dlg.TankId;
                        tsr.UpdateAppwriteJson();  // 更新到 Appwrite 雲端
                        // 立即 UI 導入
                        lbTanks.DataSource = new BindingSource(cConfig.Tgs, null);
                        lbTanks.SelectedItem = tsr;
                    }
                    // Runs whether the edit dialog was accepted or cancelled; the null checks
                    // cover gauges with no matching control.
                    tgControl?.ToInitialState();
                    tgControl?.UpdateStatus();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgTank = new System.Windows.Forms.PictureBox();
            this.b_addx = new System.Windows.Forms.Button();
            this.b_edit = new System.Windows.Forms.Button();
            this.b_remove = new System.Windows.Forms.Button();
            this.lbTanks = new System.Windows.Forms.ListBox();
            this.b_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgTank)).BeginInit();
            this.SuspendLayout();
            //
            // imgTank
            //
            this.imgTank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imgTank.ErrorImage = null;
            this.imgTank.Image = global::EmuPSS.Properties.Resources.tank;
            this.imgTank.Location = new System.Drawing.Point(355, 99);
            this.imgTank.Name = "imgTank";
            this.imgTank.Size = new System.Drawing.Size(64, 64);
            this.imgTank.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgTank.TabIndex = 9;
            this.imgTank.TabStop = false;
            //
            // b_addx
            //
            this.b_addx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_addx.Location = new System.Drawing.Point(350, 12);
            this.b_addx.Name = "b_addx";
            this.b_addx.Size = new System.Drawing.Size(75, 23);
            this.b_addx.TabIndex = 20;
            this.b_addx.Text = "新增";
            this.b_addx.UseVisualStyleBackColor = true;
            this.b_addx.Click += new System.EventHandler(this.b_addx_Click);
            //
            // b_edit
            //
            this.b_edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_edit.Location = new System.Drawing.Point(350, 70);
            this.b_edit.Name = "b_edit";
            this.b_edit.Size = new System.Drawing.Size(75, 23);
            this.b_edit.TabIndex = 19;
            this.b_edit.Text = "編輯";
            this.b_edit.UseVisualStyleBackColor = true;
            this.b_edit.Click += new System.EventHandler(this.b_edit_Click);
            //
            // b_remove
            //
            this.b_remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_remove.Location = new System.Drawing.Point(350, 41);
            this.b_remove.Name = "b_remove";
            this.b_remove.Size = new System.Drawing.Size(75, 23);
            this.b_remove.TabIndex = 18;
            this.b_remove.Text = "刪除";
            this.b_remove.UseVisualStyleBackColor = true;
            this.b_remove.Click += new System.EventHandler(this.b_remove_Click);
            //
            // lbTanks
            //
            this.lbTanks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTanks.FormattingEnabled = true;
            this.lbTanks.Location = new System.Drawing.Point(12, 9);
            this.lbTanks.Name = "lbTanks";
            this.lbTanks.Size = new System.Drawing.Size(325, 238);
            this.lbTanks.TabIndex = 17;
            //
            // b_cancel
            //
            this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(350, 226);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.TabIndex = 16;
            this.b_cancel.Text = "關閉";
            this.b_cancel.UseVisualStyleBackColor = true;
            //
            // DlgTanks
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(437, 258);
            this.Controls.Add(this.b_addx);
            this.Controls.Add(this.b_edit);
            this.Controls.Add(this.b_remove);
            this.Controls.Add(this.lbTanks);
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.imgTank);
            this.Name = "DlgTanks";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "储罐管理";
            ((System.ComponentModel.ISupportInitialize)(this.imgTank)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox imgTank;
        private System.Windows.Forms.Button b_addx;
        private System.Windows.Forms.Button b_edit;
        private System.Windows.Forms.Button b_remove;
        private System.Windows.Forms.ListBox lbTanks;
        private System.Windows.Forms.Button b_cancel;
        #endregion
    }
}
