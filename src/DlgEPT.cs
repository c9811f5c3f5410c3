/*
 * Edits one EPT's main state, sub-state flags and error flags, and writes them back through
 * SetStates only when OK is clicked. The constructor fills a combo box and two checked lists from
 * the EPT's string arrays and marks the current values. btnOk_Click reads the controls back the
 * same way. Combo index n stands for main state n, and list item i stands for flag bit 1 << i.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgEPT : Form
    {

        EPT ept;

        private IContainer components = null;
        private Button btnCancel;
        private Button btnOk;
        private PictureBox pbEpt;
        private Label lMainState;
        private ComboBox cmbMainState;
        private Label lSubstates;
        private CheckedListBox clbSubstates;
        private Label lErrorStates;
        private CheckedListBox clbErrorStates;

        // Редактор состояний EPT: OK сохраняет, Отмена ничего не меняет
        public DlgEPT(EPT ept, Config cfg)
        {
            InitializeComponent();

            this.ept = ept;
            this.Text = string.Format("Настройки EPT {0}", ept.Id);

            cmbMainState.Items.Clear();
            cmbMainState.Items.AddRange(EPT.MainStateStrings);
            // The combo index is the enum's numeric value as is, so main state 2 selects the third
            // string of MainStateStrings.
            cmbMainState.SelectedIndex = (int)ept.MainState;

            clbSubstates.Items.Clear();
            clbSubstates.Items.AddRange(EPT.SubStateStrings);
            for (int i = 0; i < clbSubstates.Items.Count; i++)
                clbSubstates.SetItemChecked(i, ((int)ept.SubStates & (1 << i)) > 0);

            clbErrorStates.Items.Clear();
            clbErrorStates.Items.AddRange(EPT.ErrorStateStrings);
            for (int i = 0; i < clbErrorStates.Items.Count; i++)
                clbErrorStates.SetItemChecked(i, ((int)ept.ErrorStates & (1 << i)) > 0);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The flags are rebuilt from zero, so a bit with no list item is cleared on save. For
            // example, checking items 0 and 3 gives 9.
            EptSubStates subStates = 0;
            for (int i = 0; i < clbSubstates.Items.Count; i++)
                if (clbSubstates.GetItemChecked(i))
                    subStates |= (EptSubStates)(1 << i);

            EptErrorStates errorStates = 0;
            for (int i = 0; i < clbErrorStates.Items.Count; i++)
                if (clbErrorStates.GetItemChecked(i))
                    errorStates |= (EptErrorStates)(1 << i);

            // btnOk's DialogResult is OK, so the form closes after this handler returns.
            ept.SetStates((EptMainState)cmbMainState.SelectedIndex, subStates, errorStates);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel has no click handler: its DialogResult closes the form without calling SetStates.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pbEpt = new System.Windows.Forms.PictureBox();
            this.lMainState = new System.Windows.Forms.Label();
            this.cmbMainState = new System.Windows.Forms.ComboBox();
            this.lSubstates = new System.Windows.Forms.Label();
            this.clbSubstates = new System.Windows.Forms.CheckedListBox();
            this.lErrorStates = new System.Windows.Forms.Label();
            this.clbErrorStates = new System.Windows.Forms.CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbEpt)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Отменить";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(216, 232);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Сохранить";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pbEpt
            // 
            this.pbEpt.ErrorImage = null;
            this.pbEpt.Image = Properties.Resources.ept;
            this.pbEpt.Location = new System.Drawing.Point(2, 222);
            this.pbEpt.Name = "pbEpt";
            this.pbEpt.Size = new System.Drawing.Size(39, 37);
            this.pbEpt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbEpt.TabIndex = 7;
            this.pbEpt.TabStop = false;
            // 
            // lMainState
            // 
            this.lMainState.AutoSize = true;
            this.lMainState.Location = new System.Drawing.Point(12, 15);
            this.lMainState.Name = "lMainState";
            this.lMainState.Size = new System.Drawing.Size(68, 13);
            this.lMainState.TabIndex = 0;
            this.lMainState.Text = "Осн. статус";
            // 
            // cmbMainState
            // 
            this.cmbMainState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMainState.FormattingEnabled = true;
            this.cmbMainState.Location = new System.Drawing.Point(96, 12);
            this.cmbMainState.Name = "cmbMainState";
            this.cmbMainState.Size = new System.Drawing.Size(151, 21);
            this.cmbMainState.TabIndex = 1;
            // 
            // lSubstates
            // 
            this.lSubstates.AutoSize = true;
            this.lSubstates.Location = new System.Drawing.Point(12, 46);
            this.lSubstates.Name = "lSubstates";
            this.lSubstates.Size = new System.Drawing.Size(68, 13);
            this.lSubstates.TabIndex = 2;
            this.lSubstates.Text = "Доп. статус";
            // 
            // clbSubstates
            // 
            this.clbSubstates.FormattingEnabled = true;
            this.clbSubstates.Location = new System.Drawing.Point(15, 62);
            this.clbSubstates.Name = "clbSubstates";
            this.clbSubstates.Size = new System.Drawing.Size(173, 139);
            this.clbSubstates.TabIndex = 3;
            // 
            // lErrorStates
            // 
            this.lErrorStates.AutoSize = true;
            this.lErrorStates.Location = new System.Drawing.Point(196, 46);
            this.lErrorStates.Name = "lErrorStates";
            this.lErrorStates.Size = new System.Drawing.Size(50, 13);
            this.lErrorStates.TabIndex = 2;
            this.lErrorStates.Text = "Ошибки";
            // 
            // clbErrorStates
            // 
            this.clbErrorStates.FormattingEnabled = true;
            this.clbErrorStates.Location = new System.Drawing.Point(199, 62);
            this.clbErrorStates.Name = "clbErrorStates";
            this.clbErrorStates.Size = new System.Drawing.Size(173, 139);
            this.clbErrorStates.TabIndex = 4;
            // 
            // DlgEPT
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 267);
            this.Controls.Add(this.clbErrorStates);
            this.Controls.Add(this.lErrorStates);
            this.Controls.Add(this.clbSubstates);
            this.Controls.Add(this.lSubstates);
            this.Controls.Add(this.cmbMainState);
            this.Controls.Add(this.lMainState);
            this.Controls.Add(this.pbEpt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEPT";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DlgEPT";
            ((System.ComponentModel.ISupportInitialize)(this.pbEpt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
