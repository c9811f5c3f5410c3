/*
 * A Windows Forms dialog that edits one PricePole's fuel position options and its main and sub
 * state. The constructor binds the option list to pp.PPOptions, the group combo to the cfg.Grades
 * values (shown by Name, valued by Id) and the price group combo to the cfg.PriceGroups keys. The
 * add, remove and set handlers change the PricePole right away and then rebind the list, so Cancel
 * does not undo them. The state tab is only read back through MainState and SubState, which the
 * caller reads after ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EmuPSS {
    public class DlgPricePole : System.Windows.Forms.Form {
       
        private PricePole pp_;
        private Config cfg_;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl _mainTabControl;
        private System.Windows.Forms.TabPage _pricePoleSettingsTabPage;
        private System.Windows.Forms.Button _removePpoButton;
        private System.Windows.Forms.Button _addPpoButton;
        private System.Windows.Forms.Button _setPpoButton;
        private System.Windows.Forms.ComboBox _ppGroupsComboBox;
        private System.Windows.Forms.Label _ppGlabel;
        private System.Windows.Forms.ComboBox _priceGroupsComboBox;
        private System.Windows.Forms.Label _ppOidLAbel;
        private System.Windows.Forms.ListBox _ppOptionsListBox;
        private System.Windows.Forms.TabPage _priceStatusTabPage;
        private System.Windows.Forms.Button _closeButtom;
        private System.Windows.Forms.Button _saveButton;
        private System.Windows.Forms.Label _ppoIdLabel;
        private System.Windows.Forms.Label _subStateLabel;
        private System.Windows.Forms.CheckedListBox _subStateCheckedListBox;
        private System.Windows.Forms.ComboBox _mainStateComboBox;
        private System.Windows.Forms.Label _mainStateLabel;
        private System.Windows.Forms.PictureBox _preppriceImageBox;

        /// <summary>
        /// Builds only the controls and leaves pp_ and cfg_ unset, so the fuel handlers rely on the
        /// other constructor.
        /// </summary>
        public DlgPricePole() {
            InitializeComponent();
        }

        public DlgPricePole(PricePole pp, Config cfg) {
            InitializeComponent();
            pp_ = pp;
            cfg_ = cfg;
            _ppOptionsListBox.DataSource = new BindingSource(pp.PPOptions, null);
            _ppGroupsComboBox.DataSource = new BindingSource(cfg.Grades.Values.ToList(), null);
            _ppGroupsComboBox.DisplayMember = "Name";
            _ppGroupsComboBox.ValueMember = "Id";
            _priceGroupsComboBox.DataSource = new BindingSource(cfg.PriceGroups.Keys, null);
            // Replaces the designer-filled items with PricePole's arrays, so each combo index
            // matches a PpMainState number.
            _mainStateComboBox.Items.Clear();
            _mainStateComboBox.Items.AddRange(PricePole.MainStateStrings);
            _subStateCheckedListBox.Items.Clear();
            _subStateCheckedListBox.Items.AddRange(PricePole.SubStateStrings);
            base.Text = string.Format("Настройки колонки {0}", pp.Id);
            // Setting an index outside the item count throws ArgumentOutOfRangeException, so
            // MainState must lie within MainStateStrings.
            _mainStateComboBox.SelectedIndex = (int)pp.MainState;
            // Only the first two items carry meaning: item 0 shows IsOnline and item 1 shows
            // ErrorActive, each checked when its bit is set.
            _subStateCheckedListBox.SetItemChecked(0, ((int)pp.SubState & (int)PpSubState.IsOnline) > 0);
            _subStateCheckedListBox.SetItemChecked(1, ((int)pp.SubState & (int)PpSubState.ErrorActive) > 0);
        }

        public PpMainState MainState {
            // Returns -1 cast to PpMainState when nothing is selected.
            get { return (PpMainState)_mainStateComboBox.SelectedIndex; }
        }

        public PpSubState SubState {
            get {
                // Rebuilds the flags from items 0 and 1 only, so other checked items and any other
                // bits of the original SubState are dropped.
                PpSubState ret = 0;
                if (_subStateCheckedListBox.GetItemChecked(0)) ret |= PpSubState.IsOnline;
                if (_subStateCheckedListBox.GetItemChecked(1)) ret |= PpSubState.ErrorActive;
                return ret;
            }
        }


        private void _priceGroupsComboBox_SelectedIndexChanged(object sender, EventArgs e) {
           
        }

        private void _ppOptionsListBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (_ppOptionsListBox.SelectedItem != null)
            {
                PricePole.PricePositionOption ppo = _ppOptionsListBox.SelectedItem as PricePole.PricePositionOption;
                if (ppo != null) {
                    // The group combo is matched by value (grade Id), and the price group combo by
                    // item, since its items are the raw keys.
                    _ppGroupsComboBox.SelectedValue = ppo.GrId;
                    _priceGroupsComboBox.SelectedItem = ppo.PgId;
                }
            }
        }

        private void _addPpoButton_Click(object sender, EventArgs e) {
            // Passes the current ids, a starting id one above the highest (ids 1 and 3 give 4, an
            // empty list gives 1), and byte.MaxValue.
            using (DlgSelectByte dlg = new DlgSelectByte("Выберите ID топлива", pp_.PPOptions.Select((PricePole.PricePositionOption o) => o.Id).ToArray(), (pp_.PPOptions.Length != 0) ? ((byte)pp_.PPOptions.Max((PricePole.PricePositionOption o) => o.Id + 1)) : ((byte)1), byte.MaxValue)) {
                if (dlg.ShowDialog(base.Owner) == DialogResult.OK) {
                    pp_.AddFuel(dlg.Result);
                    // A fresh BindingSource makes the list read PPOptions from pp_ again.
                    _ppOptionsListBox.DataSource = new BindingSource(pp_.PPOptions, null);
                }
            }
        }

        private void _removePpoButton_Click(object sender, EventArgs e) {
            PricePole.PricePositionOption ppo = _ppOptionsListBox.SelectedItem as PricePole.PricePositionOption;
            if (ppo != null) {
                // The removal only happens after a Yes answer.
                DialogResult dr = MessageBox.Show(string.Format("Удалить ID {0}", ppo.Id), "Удаление ID", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.Yes) {
                    pp_.RemoveFuel(ppo);
                    _ppOptionsListBox.DataSource = new BindingSource(pp_.PPOptions, null);
                }
            }
        }

        private void _setPpoButton_Click(object sender, EventArgs e) {
            PricePole.PricePositionOption ppo = _ppOptionsListBox.SelectedItem as PricePole.PricePositionOption;
            if (ppo != null) {
                byte pgId;
                // The price group key is parsed from its text; a key that is not a byte makes the
                // button do nothing.
                if (_priceGroupsComboBox.SelectedItem != null && byte.TryParse(_priceGroupsComboBox.SelectedItem.ToString(), out pgId)) {
                    // SelectedValue is the grade's Id and must be a boxed byte; anything else
                    // skips the update.
                    if (_ppGroupsComboBox.SelectedValue is byte) {
                        // The price group comes first and the grade Id second.
                        ppo.SetFuel(pgId, (byte)_ppGroupsComboBox.SelectedValue);
                        _ppOptionsListBox.DataSource = new BindingSource(pp_.PPOptions, null);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Save and Cancel set DialogResult OK and Cancel and act as the Accept and Cancel buttons,
        /// so the dialog closes without handler code.
        /// </summary>
        private void InitializeComponent() {
            this._mainTabControl = new System.Windows.Forms.TabControl();
            this._pricePoleSettingsTabPage = new System.Windows.Forms.TabPage();
            this._removePpoButton = new System.Windows.Forms.Button();
            this._addPpoButton = new System.Windows.Forms.Button();
            this._setPpoButton = new System.Windows.Forms.Button();
            this._ppGroupsComboBox = new System.Windows.Forms.ComboBox();
            this._ppGlabel = new System.Windows.Forms.Label();
            this._priceGroupsComboBox = new System.Windows.Forms.ComboBox();
            this._ppoIdLabel = new System.Windows.Forms.Label();
            this._ppOidLAbel = new System.Windows.Forms.Label();
            this._ppOptionsListBox = new System.Windows.Forms.ListBox();
            this._priceStatusTabPage = new System.Windows.Forms.TabPage();
            this._subStateLabel = new System.Windows.Forms.Label();
            this._subStateCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this._mainStateComboBox = new System.Windows.Forms.ComboBox();
            this._mainStateLabel = new System.Windows.Forms.Label();
            this._preppriceImageBox = new System.Windows.Forms.PictureBox();
            this._closeButtom = new System.Windows.Forms.Button();
            this._saveButton = new System.Windows.Forms.Button();
            this._mainTabControl.SuspendLayout();
            this._pricePoleSettingsTabPage.SuspendLayout();
            this._priceStatusTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._preppriceImageBox)).BeginInit();
            this.SuspendLayout();
            //
            // _mainTabControl
            //
            this._mainTabControl.Controls.Add(this._pricePoleSettingsTabPage);
            this._mainTabControl.Controls.Add(this._priceStatusTabPage);
            this._mainTabControl.Location = new System.Drawing.Point(12, 12);
            this._mainTabControl.Name = "_mainTabControl";
            this._mainTabControl.SelectedIndex = 0;
            this._mainTabControl.Size = new System.Drawing.Size(500, 223);
            this._mainTabControl.TabIndex = 0;
            //
            // _pricePoleSettingsTabPage
            //
            this._pricePoleSettingsTabPage.Controls.Add(this._removePpoButton);
            this._pricePoleSettingsTabPage.Controls.Add(this._addPpoButton);
            this._pricePoleSettingsTabPage.Controls.Add(this._setPpoButton);
            this._pricePoleSettingsTabPage.Controls.Add(this._ppGroupsComboBox);
            this._pricePoleSettingsTabPage.Controls.Add(this._ppGlabel);
            this._pricePoleSettingsTabPage.Controls.Add(this._priceGroupsComboBox);
            this._pricePoleSettingsTabPage.Controls.Add(this._ppoIdLabel);
            this._pricePoleSettingsTabPage.Controls.Add(this._ppOidLAbel);
            this._pricePoleSettingsTabPage.Controls.Add(this._ppOptionsListBox);
            this._pricePoleSettingsTabPage.Location = new System.Drawing.Point(4, 22);
            this._pricePoleSettingsTabPage.Name = "_pricePoleSettingsTabPage";
            this._pricePoleSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this._pricePoleSettingsTabPage.Size = new System.Drawing.Size(492, 197);
            this._pricePoleSettingsTabPage.TabIndex = 0;
            this._pricePoleSettingsTabPage.Text = "Топливо";
            this._pricePoleSettingsTabPage.UseVisualStyleBackColor = true;
            //
            // _removePpoButton
            //
            this._removePpoButton.Location = new System.Drawing.Point(113, 56);
            this._removePpoButton.Name = "_removePpoButton";
            this._removePpoButton.Size = new System.Drawing.Size(75, 23);
            this._removePpoButton.TabIndex = 7;
            this._removePpoButton.Text = "Удалить";
            this._removePpoButton.UseVisualStyleBackColor = true;
            this._removePpoButton.Click += new System.EventHandler(this._removePpoButton_Click);
            //
            // _addPpoButton
            //
            this._addPpoButton.Location = new System.Drawing.Point(110, 27);
            this._addPpoButton.Name = "_addPpoButton";
            this._addPpoButton.Size = new System.Drawing.Size(75, 23);
            this._addPpoButton.TabIndex = 6;
            this._addPpoButton.Text = "Добавить";
            this._addPpoButton.UseVisualStyleBackColor = true;
            this._addPpoButton.Click += new System.EventHandler(this._addPpoButton_Click);
            //
            // _setPpoButton
            //
            this._setPpoButton.Location = new System.Drawing.Point(258, 162);
            this._setPpoButton.Name = "_setPpoButton";
            this._setPpoButton.Size = new System.Drawing.Size(75, 23);
            this._setPpoButton.TabIndex = 5;
            this._setPpoButton.Text = "Назначить";
            this._setPpoButton.UseVisualStyleBackColor = true;
            this._setPpoButton.Click += new System.EventHandler(this._setPpoButton_Click);
            //
            // _ppGroupsComboBox
            //
            this._ppGroupsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ppGroupsComboBox.FormattingEnabled = true;
            this._ppGroupsComboBox.Location = new System.Drawing.Point(113, 133);
            this._ppGroupsComboBox.Name = "_ppGroupsComboBox";
            this._ppGroupsComboBox.Size = new System.Drawing.Size(373, 21);
            this._ppGroupsComboBox.TabIndex = 4;
            //
            // _ppGlabel
            //
            this._ppGlabel.AutoSize = true;
            this._ppGlabel.Location = new System.Drawing.Point(110, 117);
            this._ppGlabel.Name = "_ppGlabel";
            this._ppGlabel.Size = new System.Drawing.Size(39, 13);
            this._ppGlabel.TabIndex = 3;
            this._ppGlabel.Text = "Группа";
            //
            // _priceGroupsComboBox
            //
            this._priceGroupsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._priceGroupsComboBox.FormattingEnabled = true;
            this._priceGroupsComboBox.Location = new System.Drawing.Point(182, 162);
            this._priceGroupsComboBox.Name = "_priceGroupsComboBox";
            this._priceGroupsComboBox.Size = new System.Drawing.Size(70, 21);
            this._priceGroupsComboBox.TabIndex = 2;
            this._priceGroupsComboBox.SelectedIndexChanged += new System.EventHandler(this._priceGroupsComboBox_SelectedIndexChanged);
            //
            // _ppoIdLabel
            //
            this._ppoIdLabel.AutoSize = true;
            this._ppoIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ppoIdLabel.Location = new System.Drawing.Point(21, 9);
            this._ppoIdLabel.Name = "_ppoIdLabel";
            this._ppoIdLabel.Size = new System.Drawing.Size(61, 11);
            this._ppoIdLabel.TabIndex = 1;
            this._ppoIdLabel.Text = "ID на колонке";
            //
            // _ppOidLAbel
            //
            this._ppOidLAbel.AutoSize = true;
            this._ppOidLAbel.Location = new System.Drawing.Point(110, 165);
            this._ppOidLAbel.Name = "_ppOidLAbel";
            this._ppOidLAbel.Size = new System.Drawing.Size(66, 13);
            this._ppOidLAbel.TabIndex = 1;
            this._ppOidLAbel.Text = "ID на панели";
            //
            // _ppOptionsListBox
            //
            this._ppOptionsListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ppOptionsListBox.FormattingEnabled = true;
            this._ppOptionsListBox.ItemHeight = 11;
            this._ppOptionsListBox.Location = new System.Drawing.Point(14, 27);
            this._ppOptionsListBox.Name = "_ppOptionsListBox";
            this._ppOptionsListBox.Size = new System.Drawing.Size(90, 158);
            this._ppOptionsListBox.TabIndex = 0;
            this._ppOptionsListBox.SelectedIndexChanged += new System.EventHandler(this._ppOptionsListBox_SelectedIndexChanged);
            //
            // _priceStatusTabPage
            //
            this._priceStatusTabPage.Controls.Add(this._subStateLabel);
            this._priceStatusTabPage.Controls.Add(this._subStateCheckedListBox);
            this._priceStatusTabPage.Controls.Add(this._mainStateComboBox);
            this._priceStatusTabPage.Controls.Add(this._mainStateLabel);
            this._priceStatusTabPage.Location = new System.Drawing.Point(4, 22);
            this._priceStatusTabPage.Name = "_priceStatusTabPage";
            this._priceStatusTabPage.Padding = new System.Windows.Forms.Padding(3);
            this._priceStatusTabPage.Size = new System.Drawing.Size(492, 197);
            this._priceStatusTabPage.TabIndex = 1;
            this._priceStatusTabPage.Text = "Статус";
            this._priceStatusTabPage.UseVisualStyleBackColor = true;
            //
            // _subStateLabel
            //
            this._subStateLabel.AutoSize = true;
            this._subStateLabel.Location = new System.Drawing.Point(354, 17);
            this._subStateLabel.Name = "_subStateLabel";
            this._subStateLabel.Size = new System.Drawing.Size(68, 13);
            this._subStateLabel.TabIndex = 9;
            this._subStateLabel.Text = "Доп. статус";
            //
            // _subStateCheckedListBox
            //
            this._subStateCheckedListBox.FormattingEnabled = true;
            this._subStateCheckedListBox.Items.AddRange(new object[] {
            "Unit Online",
            "Error Active",
            "",
            "",
            "",
            "",
            "",
            ""});
            this._subStateCheckedListBox.Location = new System.Drawing.Point(357, 39);
            this._subStateCheckedListBox.Name = "_subStateCheckedListBox";
            this._subStateCheckedListBox.Size = new System.Drawing.Size(120, 139);
            this._subStateCheckedListBox.TabIndex = 8;
            //
            // _mainStateComboBox
            //
            this._mainStateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._mainStateComboBox.FormattingEnabled = true;
            this._mainStateComboBox.Items.AddRange(new object[] {
            "Off",
            "Idle",
            "Busy",
            "Call",
            "Paused",
            "Reserved",
            "Error",
            "Offline",
            "Free",
            "Awaiting Poweron",
            "Auth Ok",
            "Totalled",
            "Authorizing",
            "Error (NFU)"});
            this._mainStateComboBox.Location = new System.Drawing.Point(89, 17);
            this._mainStateComboBox.Name = "_mainStateComboBox";
            this._mainStateComboBox.Size = new System.Drawing.Size(210, 21);
            this._mainStateComboBox.TabIndex = 7;
            //
            // _mainStateLabel
            //
            this._mainStateLabel.AutoSize = true;
            this._mainStateLabel.Location = new System.Drawing.Point(22, 20);
            this._mainStateLabel.Name = "_mainStateLabel";
            this._mainStateLabel.Size = new System.Drawing.Size(61, 13);
            this._mainStateLabel.TabIndex = 6;
            this._mainStateLabel.Text = "Осн. статус";
            //
            // _preppriceImageBox
            //
            this._preppriceImageBox.ErrorImage = null;
            this._preppriceImageBox.Image = global::EmuPSS.Properties.Resources.price;
            this._preppriceImageBox.Location = new System.Drawing.Point(1, 237);
            this._preppriceImageBox.Name = "_preppriceImageBox";
            this._preppriceImageBox.Size = new System.Drawing.Size(39, 37);
            this._preppriceImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._preppriceImageBox.TabIndex = 8;
            this._preppriceImageBox.TabStop = false;
            //
            // _closeButtom
            //
            this._closeButtom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._closeButtom.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._closeButtom.Location = new System.Drawing.Point(432, 242);
            this._closeButtom.Name = "_closeButtom";
            this._closeButtom.Size = new System.Drawing.Size(75, 23);
            this._closeButtom.TabIndex = 6;
            this._closeButtom.Text = "Отменить";
            this._closeButtom.UseVisualStyleBackColor = true;
            //
            // _saveButton
            //
            this._saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._saveButton.Location = new System.Drawing.Point(351, 242);
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new System.Drawing.Size(75, 23);
            this._saveButton.TabIndex = 6;
            this._saveButton.Text = "Сохранить";
            this._saveButton.UseVisualStyleBackColor = true;
            //
            // DlgPricePole
            //
            this.AcceptButton = this._saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._closeButtom;
            this.ClientSize = new System.Drawing.Size(519, 277);
            this.Controls.Add(this._preppriceImageBox);
            this.Controls.Add(this._saveButton);
            this.Controls.Add(this._closeButtom);
            this.Controls.Add(this._mainTabControl);
            this.Name = "DlgPricePole";
            this.ShowIcon = false;
            this.Text = "DlgPricePole";
            this._mainTabControl.ResumeLayout(false);
            this._pricePoleSettingsTabPage.ResumeLayout(false);
            this._pricePoleSettingsTabPage.PerformLayout();
            this._priceStatusTabPage.ResumeLayout(false);
            this._priceStatusTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._preppriceImageBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
