/*
 * Provides a modal editor for one fuelling point: its nozzle slots, its main and sub state, and a
 * two-level table of operation modes. The constructor fills the combo boxes from the Config and
 * the FuellingPoint, then binds the list boxes to the point's collections. Most edit handlers
 * change the FuellingPoint object passed in, rebind the affected list with a new BindingSource,
 * and set _dirty. MainState, SubState and Options read their values back from the controls.
 * FormClosing asks for confirmation when the dialog closes without OK after an edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EmuPSS
{
    public class DlgFuellingPoint : Form
    {
        /// <summary>
        /// Point being edited; nozzle and operation-mode handlers write into it directly rather
        /// than into a copy.
        /// </summary>
        private readonly FuellingPoint _fp;
        /// <summary>
        /// Source of the grade, tank gauge and price group lists, and of grade and tank lookups by
        /// id.
        /// </summary>
        private readonly Config _cfg;
        private readonly FpControl _fpc;
        /// <summary>
        /// Set by each handler that adds, deletes or updates a nozzle or an operation-mode entry,
        /// and read only in FormClosing; the apply handlers that switch the active ids do not set
        /// it.
        /// </summary>
        private bool _dirty;

        private IContainer components = null;
        private Button btnOk;
        private TabControl tabControl;
        private TabPage tpNozzles;
        private TabPage tpState;
        private ComboBox cbFuelpointMainState;
        private Label lblMainState;
        private CheckedListBox clbFuelpointSubState;
        private Label lblSubState;
        private TabPage tpOperationModes;
        private ComboBox cbActiveFmgId;
        private ComboBox cbActivePg;
        private ComboBox cbOpmFmgId;
        private ComboBox cbActiveSmId;
        private ComboBox cbOpmPgId;
        private Label lblFmgId;
        private ComboBox cbSmSmId;
        private Label lblPgId;
        private ComboBox cbActiveOpmId;
        private Label lblSmId;
        private ComboBox cbOpmOpmId;
        private Label lblOpmId;
        private Label lblSelected;
        private Label lblActive;
        private ListBox lbOpmSettings;
        private Button btnSmDelete;
        private Button btnSmAdd;
        private Button btnOptionUpdate;
        private Button btnApplyOpmChanges;
        private Button btnCancel;
        private PictureBox pbIcon;
        private Button btnNozzleDel;
        private Button btnNozzleAdd;
        private Button btnUpdate;
        private ComboBox cbFuelpointGrade;
        private ComboBox cbFuelpointTank;
        private Label lblNozzles;
        private Label lblTank;
        private ListBox lbNozzles;
        private Label lblGrade;
        private NumericUpDown txtFpTotalLv2;
        private NumericUpDown txtFpTotalLv1;
        private Label lblTotal;
        private Label lblPumpTotal;
        private Label lblSmOptions;
        private ListBox lbSmOptions;
        private Label lblOpmSettings;
        private Button btnFmgAdd;
        private Button btnApplyPgChanges;
        private Button btnApplyFmgChanges;
        private Button btnApplySmChanges;
        private Button btnOpmDelete;

        public DlgFuellingPoint(FuellingPoint fp, Config cfg, FpControl fpc)
        {
            InitializeComponent();

            _fp = fp;
            _cfg = cfg;
            _fpc = fpc;

            // Replaces the designer placeholder items. The sub state list order must match the bit
            // positions used below and in SubState.
            cbFuelpointMainState.Items.Clear();
            cbFuelpointMainState.Items.AddRange(FuellingPoint.MainStateStrings);
            clbFuelpointSubState.Items.Clear();
            clbFuelpointSubState.Items.AddRange(FuellingPoint.SubStateStrings);

            cbFuelpointGrade.Items.Clear();
            // btnNozzleAdd takes Items[0] as the new nozzle's grade, so an empty Grades collection
            // makes adding a nozzle throw.
            cbFuelpointGrade.Items.AddRange(cfg.Grades.Values.ToArray());
            cbFuelpointTank.Items.Clear();
            cbFuelpointTank.Items.AddRange(cfg.Tgs);

            // With a null point the dialog still opens, but only the state, grade and tank lists
            // are filled; every later handler dereferences _fp.
            if (fp == null)
                // Ignore this
                return;

            Text += ": " + fp.Id;
            // Empty nozzle slots hold default(GradeOption). Because the type is used with 'as',
            // that default is null, so this lists only the filled slots.
            lbNozzles.DataSource = new BindingSource(fp.Options.Where(item => item != default(GradeOption)).ToList(), null);
            // The enum value is used directly as the list index, so it must match the position of
            // its text in MainStateStrings.
            cbFuelpointMainState.SelectedIndex = (int)fp.MainState;
            // Item i is checked when bit i (1 << i) is set; for example, SubState 0x05 checks
            // items 0 and 2.
            clbFuelpointSubState.SetItemChecked(0, ((int)fp.SubState & (1 << 0)) > 0);
            clbFuelpointSubState.SetItemChecked(1, ((int)fp.SubState & (1 << 1)) > 0);
            clbFuelpointSubState.SetItemChecked(2, ((int)fp.SubState & (1 << 2)) > 0);
            clbFuelpointSubState.SetItemChecked(3, ((int)fp.SubState & (1 << 3)) > 0);
            clbFuelpointSubState.SetItemChecked(4, ((int)fp.SubState & (1 << 4)) > 0);
            clbFuelpointSubState.SetItemChecked(5, ((int)fp.SubState & (1 << 5)) > 0);
            clbFuelpointSubState.SetItemChecked(6, ((int)fp.SubState & (1 << 6)) > 0);
            clbFuelpointSubState.SetItemChecked(7, ((int)fp.SubState & (1 << 7)) > 0);
            // Rows are KeyValuePair<byte, Dictionary<byte, OperationMode>> entries showing only
            // the outer key. Selecting a row binds lbSmOptions to its inner dictionary.
            lbOpmSettings.DataSource = new BindingSource(fp.OperationModes, null);
            lbOpmSettings.DisplayMember = "Key";
            {
                // The outer keys of OperationModes are the ids offered in both OPM combos. They
                // are compared with _fp.OpmId elsewhere.
                var opms = fp.OperationModes.Keys.Select(item => item.ToString()).ToArray();
                cbActiveOpmId.Items.AddRange(opms);
                cbOpmOpmId.Items.AddRange(opms);
            }
            {
                var pgs = cfg.PriceGroups.Keys.Select(item => item.ToString()).ToArray();
                cbActivePg.Items.AddRange(pgs);
                cbOpmPgId.Items.AddRange(pgs);
            }
            {
                // Range(0, 99) yields the strings "0" to "98". cbActiveSmId loses this list as
                // soon as a row in lbOpmSettings is selected.
                var fmgs = Enumerable.Range(0, 99).Select(item => item.ToString()).ToArray();
                cbOpmFmgId.Items.AddRange(fmgs);
                cbActiveFmgId.Items.AddRange(fmgs);
                cbActiveSmId.Items.AddRange(fmgs);
                cbSmSmId.Items.AddRange(fmgs);
            }
            // On these DropDownList combos, assigning Text selects the item whose string matches.
            cbActiveOpmId.Text = fp.OpmId.ToString();
            cbActiveSmId.Text = fp.SmId.ToString();
            cbActiveFmgId.Text = fp.FmgId.ToString();
            cbActivePg.Text = fp.PgId.ToString();

            // Resetting to -1 first makes the next assignment raise SelectedIndexChanged even if
            // binding already left that index selected, so lbSmOptions gets bound. If OpmId is not
            // a key, IndexOf gives -1 and nothing is bound.
            lbOpmSettings.SelectedIndex = -1;
            lbOpmSettings.SelectedIndex = fp.OperationModes.Keys.ToList().IndexOf(fp.OpmId);
        }

        /// <summary>
        /// Rebuilds the 8-slot layout from the listed nozzles, placing each at index Id - 1; for
        /// example, nozzle 3 goes to index 2. Slots with no nozzle stay null. An Id outside 1 to 8
        /// throws IndexOutOfRangeException.
        /// </summary>
        public GradeOption[] Options
        {
            get
            {
                var ret = new GradeOption[8];

                foreach (GradeOption gradeOption in lbNozzles.Items)
                {
                    ret[gradeOption.Id - 1] = gradeOption;
                }
        
                return ret;
            }
        }

        /// <summary>
        /// Returns a new all-zero five-element array on each read; it does not read the total
        /// controls.
        /// </summary>
        public int[] Totals1
        {
            get { return new int[5]; }
        }

        public int[] Totals2
        {
            get { return new int[5]; }
        }

        /// <summary>
        /// With nothing selected, SelectedIndex is -1, and the unchecked cast turns that into 255.
        /// </summary>
        public byte MainState
        {
            get { return (byte)cbFuelpointMainState.SelectedIndex; }
        }

        /// <summary>
        /// Inverse of the constructor's bit loop. The round trip only holds while these flags have
        /// the values 1 &lt;&lt; 0 through 1 &lt;&lt; 7 in this order.
        /// </summary>
        public byte SubState
        {
            get
            {
                var ret = (FpSubState)0;
                if (clbFuelpointSubState.GetItemChecked(0)) ret |= FpSubState.LockedByPos;
                if (clbFuelpointSubState.GetItemChecked(1)) ret |= FpSubState.IsSupervised;
                if (clbFuelpointSubState.GetItemChecked(2)) ret |= FpSubState.IsOnline;
                if (clbFuelpointSubState.GetItemChecked(3)) ret |= FpSubState.Estopped;
                if (clbFuelpointSubState.GetItemChecked(4)) ret |= FpSubState.HasFreeBuffer;
                if (clbFuelpointSubState.GetItemChecked(5)) ret |= FpSubState.IsInErrorState;
                if (clbFuelpointSubState.GetItemChecked(6)) ret |= FpSubState.HasActiveGrades;
                if (clbFuelpointSubState.GetItemChecked(7)) ret |= FpSubState.IsPreset;
                return (byte)ret;
            }
        }

        /// <summary>
        /// The type test also rejects a null SelectedItem. Only the outer dictionary rows can reach
        /// this handler.
        /// </summary>
        private void lbOpmSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var obj = lbOpmSettings.SelectedItem;
            if (obj is KeyValuePair<byte, Dictionary<byte, OperationMode>>)
            {
                var kvp = (KeyValuePair<byte, Dictionary<byte, OperationMode>>)obj;
                lbSmOptions.DataSource = new BindingSource(kvp.Value, null);
                cbActiveSmId.Items.Clear();
                // Replaces the 0 to 98 list with the inner keys of the chosen entry before
                // selecting the current SmId.
                cbActiveSmId.Items.AddRange(kvp.Value.Keys.Select(item => item.ToString()).ToArray());
                cbActiveSmId.Text = _fp.SmId.ToString();
            }
        }

        /// <summary>
        /// Writes FMG and PG ids into the selected OperationMode. The assignment through kvp.Value
        /// compiles only because OperationMode is a class, so the object stored in the dictionary
        /// is changed. An empty combo makes Convert.ToByte throw FormatException.
        /// </summary>
        private void btnOptionUpdate_Click(object sender, EventArgs e)
        {
            var obj = lbSmOptions.SelectedItem;
            if (obj is KeyValuePair<byte, OperationMode>)
            {
                var kvp = (KeyValuePair<byte, OperationMode>)obj;
                kvp.Value.FmgId = Convert.ToByte(cbOpmFmgId.Text);
                kvp.Value.PgId = Convert.ToByte(cbOpmPgId.Text);

                lbOpmSettings.DataSource = new BindingSource(_fp.OperationModes, null);

                _dirty = true;
            }
        }

        /// <summary>
        /// Copies the entry's ids into the "selected" combos. Those text changes trigger the
        /// handlers that enable each apply button when its value differs from the active one.
        /// </summary>
        private void lbSmOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            var obj = lbSmOptions.SelectedItem;
            if (obj is KeyValuePair<byte, OperationMode>)
            {
                var kvp = (KeyValuePair<byte, OperationMode>)obj;
                cbOpmOpmId.Text = kvp.Value.Opmid.ToString();
                cbSmSmId.Text = kvp.Value.SmId.ToString();
                cbOpmPgId.Text = kvp.Value.PgId.ToString();
                cbOpmFmgId.Text = kvp.Value.FmgId.ToString();
            }
        }

        /// <summary>
        /// Adds a new outer entry to OperationModes. The picker excludes existing keys and proposes
        /// the highest key + 1; a highest key of 255 wraps the proposal to 0. The new entry gets
        /// the lowest price group key, so Min throws if Config has no price groups.
        /// </summary>
        private void btnSmAdd_Click(object sender, EventArgs e)
        {
            var obj = lbOpmSettings.SelectedItem;
            if (obj is KeyValuePair<byte, Dictionary<byte, OperationMode>>)
            {
                var kvp = (KeyValuePair<byte, Dictionary<byte, OperationMode>>)obj;
                using (var dlg = new DlgSelectByte(
                    "Select State Machine ID",
                    _fp.OperationModes.Keys.ToArray(),
                    (byte)(_fp.OperationModes.Keys.Max() + 1),
                    255))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        var pgId = _cfg.PriceGroups.Keys.Min();
                        _fp.AddOperationMode(dlg.Result, 11, 1, pgId);
                        lbOpmSettings.DataSource = new BindingSource(_fp.OperationModes, null);
                        // Rebinds lbSmOptions to the inner dictionary of the row that was selected
                        // before the add, then reselects that row. KeyValuePair equality compares
                        // the key and the dictionary reference, so the row is found again in the
                        // new binding.
                        lbSmOptions.DataSource = new BindingSource(kvp.Value, null);
                        cbActiveOpmId.Items.Add(dlg.Result.ToString());
                        cbOpmOpmId.Items.Add(dlg.Result.ToString());
                        lbOpmSettings.SelectedItem = obj;
                        _dirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Wired to both cbOpmOpmId and cbActiveOpmId, so a change on either side rechecks whether
        /// the selected id differs from the active one.
        /// </summary>
        private void cbOpmOpmId_SelectedValueChanged(object sender, EventArgs e)
        {
            btnApplyOpmChanges.Enabled = cbOpmOpmId.Text != string.Empty && cbOpmOpmId.Text != cbActiveOpmId.Text;
        }

        private void cbSmSmId_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApplySmChanges.Enabled = cbSmSmId.Text != string.Empty && cbSmSmId.Text != cbActiveSmId.Text;
        }

        /// <summary>
        /// Switches the point by inner key, then rereads all four active ids from _fp, so any id
        /// that SelectServiceMode changed is shown as well.
        /// </summary>
        private void btnSmApply_Click(object sender, EventArgs e)
        {
            _fp.SelectServiceMode(Convert.ToByte(cbSmSmId.Text));
            cbActiveOpmId.Text = _fp.OpmId.ToString();
            cbActiveSmId.Text = _fp.SmId.ToString();
            cbActiveFmgId.Text = _fp.FmgId.ToString();
            cbActivePg.Text = _fp.PgId.ToString();
        }

        /// <summary>
        /// Refuses to remove the only outer entry, or the entry whose key equals the active
        /// _fp.OpmId, and asks for confirmation before removing any other.
        /// </summary>
        private void btnSmDelete_Click(object sender, EventArgs e)
        {
            if (_fp.OperationModes.Count > 1)
            {
                var obj = lbOpmSettings.SelectedItem;
                if (obj is KeyValuePair<byte, Dictionary<byte, OperationMode>>)
                {
                    var mode = (KeyValuePair<byte, Dictionary<byte, OperationMode>>)obj;
                    if (_fp.OpmId == mode.Key)
                    {
                        MessageBox.Show(
                            "Operation mode in use!\r\nPlease switch to another operation mode and try again.",
                            "Fuelling Point",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (MessageBox.Show(
                            string.Format("Delete state machine {0}?", mode.Key),
                            "Fuelling Point",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            _fp.RemoveOperationMode(mode.Key);
                            lbOpmSettings.DataSource = new BindingSource(_fp.OperationModes, null);
                            _dirty = true;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(
                    "Cannot delete the last state machine!",
                    "Fuelling Point",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A close by OK is never blocked. Any other close (Cancel, Esc through CancelButton, or
        /// the title bar) after an edit asks the user, and any answer but Yes keeps the dialog
        /// open.
        /// </summary>
        private void DlgFuellingPoint_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                if (_dirty)
                {
                    if (MessageBox.Show("Discard all changes", "Fuelling Point", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The picker excludes the used nozzle ids and proposes the highest used id + 1, or 1 when
        /// there is none; for example, nozzles 1, 2 and 5 give a proposal of 6. The new nozzle gets
        /// the first listed grade, tank 0 and zero totals, and is written into _fp.Options at index
        /// Result - 1.
        /// </summary>
        private void btnNozzleAdd_Click(object sender, EventArgs e)
        {
            var options = _fp.Options;
            using (var dlg = new DlgSelectByte(
                "Select nozzle id",
                options.Where(item => item != default(GradeOption)).Select(item => item.Id).ToArray(),
                options.Any(item => item != default(GradeOption)) ? (byte)options.Where(item => item != default(GradeOption)).Max(item => item.Id + 1) : (byte)1,
                8))
            {
                if (dlg.ShowDialog(Owner) == DialogResult.OK)
                {
                    var newNozzle = new GradeOption
                    {
                        Id        = dlg.Result,
                        GradeId   = ((Grade)cbFuelpointGrade.Items[0]).Id,
                        TankId    = 0,
                        Total     = 0,
                        PumpTotal = 0
                    };
                    _fp.Options[dlg.Result - 1] = newNozzle;
                    lbNozzles.DataSource = new BindingSource(_fp.Options.Where(item => item != default(GradeOption)).ToList(), null);
                    lbNozzles.SelectedItem = newNozzle;
                    _dirty = true;
                }
            }
        }

        /// <summary>
        /// Setting NumericUpDown.Value outside 0 to 999999 (the designer range) throws
        /// ArgumentOutOfRangeException. The grade is set before the tank because setting the tank
        /// can run cbFuelpointTank_SelectedIndexChanged, which may switch the grade to the tank's
        /// grade.
        /// </summary>
        private void lbNozzles_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedNozzle = lbNozzles.SelectedItem as GradeOption;
            if (selectedNozzle != null)
            {
                txtFpTotalLv1.Value = selectedNozzle.Total;
                txtFpTotalLv2.Value = selectedNozzle.PumpTotal;
                {
                    cbFuelpointGrade.SelectedItem = _cfg.GetGrade(selectedNozzle.GradeId);
                }
                {
                    cbFuelpointTank.SelectedItem = _cfg.GetTankGauge(selectedNozzle.TankId);
                }
            }
        }

        /// <summary>
        /// Changes the selected nozzle object in place. No tank selected stores tank 0, and no
        /// grade selected keeps the current GradeId. The totals are cast from decimal to int, which
        /// keeps only the integer part. The list is then rebuilt from _fp.Options and the same
        /// object is reselected.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            var selectedNozzle = lbNozzles.SelectedItem as GradeOption;
            if (selectedNozzle != null)
            {
                var selectedTg = 0;

                {
                    var tg = cbFuelpointTank.SelectedItem as TankGauge;
                    if (tg != null)
                    {
                        selectedTg = tg.Id;
                    }
                }

                selectedNozzle.Update(
                    (cbFuelpointGrade.SelectedItem as Grade)?.Id ?? selectedNozzle.GradeId, 
                    (byte)selectedTg,
                    (int)txtFpTotalLv1.Value, 
                    (int)txtFpTotalLv2.Value);

                lbNozzles.DataSource = new BindingSource(_fp.Options.Where(item => item != default(GradeOption)).ToList(), null);
                lbNozzles.SelectedItem = selectedNozzle;
                _dirty = true;
            }
        }

        /// <summary>
        /// Adds an inner entry under the selected outer key. The picker excludes its existing inner
        /// keys and proposes the highest + 1. The new id is also appended to both SM combos.
        /// </summary>
        private void btnFmgAdd_Click(object sender, EventArgs e)
        {
            var obj = lbOpmSettings.SelectedItem;
            if (obj is KeyValuePair<byte, Dictionary<byte, OperationMode>>)
            {
                var kvp = (KeyValuePair<byte, Dictionary<byte, OperationMode>>)obj;
                using (var dlg = new DlgSelectByte(
                    "Select operation mode",
                    kvp.Value.Keys.ToArray(),
                    (byte)(kvp.Value.Keys.Max() + 1),
                    255))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        var pgId = _cfg.PriceGroups.Keys.Min();
                        _fp.AddOperationMode(kvp.Key, dlg.Result, 1, pgId);
                        lbOpmSettings.DataSource = new BindingSource(_fp.OperationModes, null);
                        lbSmOptions.DataSource = new BindingSource(kvp.Value, null);
                        cbActiveSmId.Items.Add(dlg.Result.ToString());
                        cbSmSmId.Items.Add(dlg.Result.ToString());
                        lbOpmSettings.SelectedItem = obj;
                        _dirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Switches by outer key, then rereads all four active ids from _fp.
        /// </summary>
        private void btnOpmApply_Click(object sender, EventArgs e)
        {
            _fp.SelectOperationMode(Convert.ToByte(cbOpmOpmId.Text));
            cbActiveOpmId.Text = _fp.OpmId.ToString();
            cbActiveSmId.Text = _fp.SmId.ToString();
            cbActiveFmgId.Text = _fp.FmgId.ToString();
            cbActivePg.Text = _fp.PgId.ToString();
        }

        /// <summary>
        /// Needs more than one inner entry in the selected outer entry. It refuses when the inner
        /// key equals _fp.SmId; only the inner key is compared. It removes the entry straight from
        /// the inner dictionary and then rebinds the outer list.
        /// </summary>
        private void btnOpmDelete_Click(object sender, EventArgs e)
        {
            var obj = lbOpmSettings.SelectedItem;
            if (obj is KeyValuePair<byte, Dictionary<byte, OperationMode>>)
            {
                var kvp = (KeyValuePair<byte, Dictionary<byte, OperationMode>>)obj;
                if (kvp.Value.Count > 1)
                {
                    obj = lbSmOptions.SelectedItem;
                    if (obj is KeyValuePair<byte, OperationMode>)
                    {
                        var mode = (KeyValuePair<byte, OperationMode>)obj;
                        if (_fp.SmId == mode.Key)
                        {
                            MessageBox.Show(
                                "State machine in use!\r\nPlease switch to another state machine and try again.",
                                "Fuelling Point",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                        else
                        {
                            if (MessageBox.Show(
                                string.Format("Delete operation mode {0}?", mode.Key),
                                "Fuelling Point",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                kvp.Value.Remove(mode.Key);
                                lbOpmSettings.DataSource = new BindingSource(_fp.OperationModes, null);
                                _dirty = true;
                            }
                        }
                    }
                } 
                else
                {
                    MessageBox.Show(
                        "Cannot delete the last operation mode!",
                        "Fuelling Point",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        private void cbOpmPgId_SelectedValueChanged(object sender, EventArgs e)
        {
            btnApplyPgChanges.Enabled = cbOpmPgId.Text != String.Empty && cbOpmPgId.Text != cbActivePg.Text;
        }

        private void cbOpmFmgId_SelectedValueChanged(object sender, EventArgs e)
        {
            btnApplyFmgChanges.Enabled = cbOpmFmgId.Text != String.Empty && cbOpmFmgId.Text != cbActiveFmgId.Text;
        }

        /// <summary>
        /// Updates only the FMG id on screen after the switch; the other active ids are not reread.
        /// </summary>
        private void btnApplyFmgChanges_Click(object sender, EventArgs e)
        {
            _fp.SelectFuellingModeGroup(Convert.ToByte(cbOpmFmgId.Text));
            cbActiveFmgId.Text = _fp.FmgId.ToString();
        }

        /// <summary>
        /// Updates only the price group id on screen after the switch.
        /// </summary>
        private void btnApplyPgChanges_Click(object sender, EventArgs e)
        {
            _fp.SelectPriceGroup(Convert.ToByte(cbOpmPgId.Text));
            cbActivePg.Text = _fp.PgId.ToString();
        }

        /// <summary>
        /// Empties slot Id - 1 by storing default(GradeOption), which hides the nozzle from Options
        /// and from the list.
        /// </summary>
        private void btnNozzleDel_Click(object sender, EventArgs e)
        {
            var selectedNozzle = lbNozzles.SelectedItem as GradeOption;
            if (selectedNozzle != null)
            {
                if (MessageBox.Show(
                    $"Delete nozzle {selectedNozzle.Id}?",
                    "Fuelling Point",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    _fp.Options[selectedNozzle.Id - 1] = default(GradeOption);
                    lbNozzles.DataSource = new BindingSource(_fp.Options.Where(item => item != default(GradeOption)).ToList(), null);
                    _dirty = true;
                }
            }
        }

        /// <summary>
        /// The tank combo is owner-drawn. Items whose GradeId differs from the selected grade are
        /// drawn grey on a plain window background, with no selection highlight and no focus
        /// rectangle. An item that is not a TankGauge compares as null, so it is also grey. An
        /// index of -1 (empty combo) draws nothing.
        /// </summary>
        private void cbFuelpointTank_DrawItem(object sender, DrawItemEventArgs e)
        {
            var cbx = (ComboBox)sender;
            if (e.Index >= 0)
            {
                var selectedGrade = cbFuelpointGrade.SelectedItem as Grade;
                if (selectedGrade != null &&
                    selectedGrade.Id != (cbx.Items[e.Index] as TankGauge)?.GradeId) // Grade changed after tank was attached
                {
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                    e.Graphics.DrawString(
                        cbx.Items[e.Index].ToString(), 
                        cbx.Font,
                        Brushes.LightSlateGray, 
                        e.Bounds);
                }
                else
                {
                    // Draw the background of the item.
                    e.DrawBackground();

                    // Draw the current item text
                    e.Graphics.DrawString(
                        cbx.Items[e.Index].ToString(), 
                        cbx.Font,
                        ((e.State & DrawItemState.Selected) > 0 ? SystemBrushes.HighlightText : SystemBrushes.ControlText), 
                        e.Bounds);

                    // If the ListBox has focus, draw the focus rectangle around the selected item.
                    e.DrawFocusRectangle();
                }
            }
        }

        /// <summary>
        /// Keeps nozzle grade and tank grade consistent by switching the grade combo to the chosen
        /// tank's grade. This happens only when a grade is already selected. The grade combo has no
        /// change handler, so this cannot loop.
        /// </summary>
        private void cbFuelpointTank_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFuelpointTank.SelectedIndex >= 0)
            {
                var selectedTank = cbFuelpointTank.SelectedItem as TankGauge;
                if (selectedTank != null)
                {
                    var selectedGrade = cbFuelpointGrade.SelectedItem as Grade;
                    if (selectedGrade != null)
                    {
                        if (selectedTank.GradeId != selectedGrade.Id)
                        {
                            var grade = _cfg.GetGrade(selectedTank.GradeId);
                            cbFuelpointGrade.SelectedItem = grade;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// InitializeComponent never creates a container, so components stays null here and only
        /// the base Form is disposed.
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
        /// Builds the layout. btnOk and btnCancel carry DialogResult values that FormClosing tests,
        /// and cbSmSmId, cbOpmOpmId and cbActiveOpmId start disabled. cbActiveOpmId's change event
        /// shares the cbOpmOpmId handler. The state list items added here are only placeholders
        /// that the constructor replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new Button();
            this.tabControl = new TabControl();
            this.tpNozzles = new TabPage();
            this.txtFpTotalLv2 = new NumericUpDown();
            this.txtFpTotalLv1 = new NumericUpDown();
            this.lblTotal = new Label();
            this.lblPumpTotal = new Label();
            this.lblGrade = new Label();
            this.btnNozzleDel = new Button();
            this.btnNozzleAdd = new Button();
            this.btnUpdate = new Button();
            this.cbFuelpointGrade = new ComboBox();
            this.cbFuelpointTank = new ComboBox();
            this.lblNozzles = new Label();
            this.lblTank = new Label();
            this.lbNozzles = new ListBox();
            this.tpState = new TabPage();
            this.lblSubState = new Label();
            this.clbFuelpointSubState = new CheckedListBox();
            this.cbFuelpointMainState = new ComboBox();
            this.lblMainState = new Label();
            this.tpOperationModes = new TabPage();
            this.btnApplyPgChanges = new Button();
            this.btnApplyFmgChanges = new Button();
            this.btnApplySmChanges = new Button();
            this.lblSmOptions = new Label();
            this.lbSmOptions = new ListBox();
            this.btnApplyOpmChanges = new Button();
            this.btnOpmDelete = new Button();
            this.btnSmDelete = new Button();
            this.btnFmgAdd = new Button();
            this.btnSmAdd = new Button();
            this.btnOptionUpdate = new Button();
            this.cbActiveFmgId = new ComboBox();
            this.cbActivePg = new ComboBox();
            this.cbOpmFmgId = new ComboBox();
            this.cbActiveSmId = new ComboBox();
            this.cbOpmPgId = new ComboBox();
            this.lblFmgId = new Label();
            this.cbSmSmId = new ComboBox();
            this.lblPgId = new Label();
            this.cbActiveOpmId = new ComboBox();
            this.lblSmId = new Label();
            this.cbOpmOpmId = new ComboBox();
            this.lblOpmSettings = new Label();
            this.lblOpmId = new Label();
            this.lblSelected = new Label();
            this.lblActive = new Label();
            this.lbOpmSettings = new ListBox();
            this.pbIcon = new PictureBox();
            this.btnCancel = new Button();
            this.tabControl.SuspendLayout();
            this.tpNozzles.SuspendLayout();
            ((ISupportInitialize)(this.txtFpTotalLv2)).BeginInit();
            ((ISupportInitialize)(this.txtFpTotalLv1)).BeginInit();
            this.tpState.SuspendLayout();
            this.tpOperationModes.SuspendLayout();
            ((ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(436, 317);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpNozzles);
            this.tabControl.Controls.Add(this.tpState);
            this.tabControl.Controls.Add(this.tpOperationModes);
            this.tabControl.Location = new Point(12, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(600, 297);
            this.tabControl.TabIndex = 4;
            // 
            // tpNozzles
            // 
            this.tpNozzles.Controls.Add(this.txtFpTotalLv2);
            this.tpNozzles.Controls.Add(this.txtFpTotalLv1);
            this.tpNozzles.Controls.Add(this.lblTotal);
            this.tpNozzles.Controls.Add(this.lblPumpTotal);
            this.tpNozzles.Controls.Add(this.lblGrade);
            this.tpNozzles.Controls.Add(this.btnNozzleDel);
            this.tpNozzles.Controls.Add(this.btnNozzleAdd);
            this.tpNozzles.Controls.Add(this.btnUpdate);
            this.tpNozzles.Controls.Add(this.cbFuelpointGrade);
            this.tpNozzles.Controls.Add(this.cbFuelpointTank);
            this.tpNozzles.Controls.Add(this.lblNozzles);
            this.tpNozzles.Controls.Add(this.lblTank);
            this.tpNozzles.Controls.Add(this.lbNozzles);
            this.tpNozzles.Location = new Point(4, 22);
            this.tpNozzles.Name = "tpNozzles";
            this.tpNozzles.Padding = new Padding(3);
            this.tpNozzles.Size = new Size(592, 271);
            this.tpNozzles.TabIndex = 0;
            this.tpNozzles.Text = "Nozzles";
            this.tpNozzles.UseVisualStyleBackColor = true;
            // 
            // txtFpTotalLv2
            // 
            this.txtFpTotalLv2.Location = new Point(226, 173);
            this.txtFpTotalLv2.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.txtFpTotalLv2.Name = "txtFpTotalLv2";
            this.txtFpTotalLv2.Size = new Size(223, 20);
            this.txtFpTotalLv2.TabIndex = 36;
            // 
            // txtFpTotalLv1
            // 
            this.txtFpTotalLv1.Location = new Point(226, 147);
            this.txtFpTotalLv1.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.txtFpTotalLv1.Name = "txtFpTotalLv1";
            this.txtFpTotalLv1.Size = new Size(223, 20);
            this.txtFpTotalLv1.TabIndex = 35;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new Point(153, 146);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(34, 13);
            this.lblTotal.TabIndex = 18;
            this.lblTotal.Text = "Total";
            // 
            // lblPumpTotal
            // 
            this.lblPumpTotal.AutoSize = true;
            this.lblPumpTotal.Location = new Point(153, 172);
            this.lblPumpTotal.Name = "lblPumpTotal";
            this.lblPumpTotal.Size = new Size(64, 13);
            this.lblPumpTotal.TabIndex = 18;
            this.lblPumpTotal.Text = "Pump Total";
            // 
            // lblGrade
            // 
            this.lblGrade.AutoSize = true;
            this.lblGrade.Location = new Point(153, 98);
            this.lblGrade.Name = "lblGrade";
            this.lblGrade.Size = new Size(39, 13);
            this.lblGrade.TabIndex = 18;
            this.lblGrade.Text = "Grade";
            // 
            // btnNozzleDel
            // 
            this.btnNozzleDel.Location = new Point(237, 13);
            this.btnNozzleDel.Name = "btnNozzleDel";
            this.btnNozzleDel.Size = new Size(75, 23);
            this.btnNozzleDel.TabIndex = 16;
            this.btnNozzleDel.Text = "Delete";
            this.btnNozzleDel.UseVisualStyleBackColor = true;
            this.btnNozzleDel.Click += new EventHandler(this.btnNozzleDel_Click);
            // 
            // btnNozzleAdd
            // 
            this.btnNozzleAdd.Location = new Point(156, 13);
            this.btnNozzleAdd.Name = "btnNozzleAdd";
            this.btnNozzleAdd.Size = new Size(75, 23);
            this.btnNozzleAdd.TabIndex = 15;
            this.btnNozzleAdd.Text = "Add";
            this.btnNozzleAdd.UseVisualStyleBackColor = true;
            this.btnNozzleAdd.Click += new EventHandler(this.btnNozzleAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new Point(487, 173);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(75, 23);
            this.btnUpdate.TabIndex = 14;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // cbFuelpointGrade
            // 
            this.cbFuelpointGrade.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFuelpointGrade.FormattingEnabled = true;
            this.cbFuelpointGrade.Location = new Point(226, 95);
            this.cbFuelpointGrade.Name = "cbFuelpointGrade";
            this.cbFuelpointGrade.Size = new Size(336, 21);
            this.cbFuelpointGrade.TabIndex = 13;
            // 
            // cbFuelpointTank
            // 
            this.cbFuelpointTank.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFuelpointTank.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFuelpointTank.FormattingEnabled = true;
            this.cbFuelpointTank.Location = new Point(226, 120);
            this.cbFuelpointTank.Name = "cbFuelpointTank";
            this.cbFuelpointTank.Size = new Size(336, 21);
            this.cbFuelpointTank.TabIndex = 12;
            this.cbFuelpointTank.DrawItem += new DrawItemEventHandler(this.cbFuelpointTank_DrawItem);
            this.cbFuelpointTank.SelectedIndexChanged += new EventHandler(this.cbFuelpointTank_SelectedIndexChanged);
            // 
            // lblNozzles
            // 
            this.lblNozzles.AutoSize = true;
            this.lblNozzles.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblNozzles.Location = new Point(16, 13);
            this.lblNozzles.Name = "lblNozzles";
            this.lblNozzles.Size = new Size(75, 11);
            this.lblNozzles.TabIndex = 10;
            this.lblNozzles.Text = "Nozzles";
            // 
            // lblTank
            // 
            this.lblTank.AutoSize = true;
            this.lblTank.Location = new Point(153, 120);
            this.lblTank.Name = "lblTank";
            this.lblTank.Size = new Size(35, 13);
            this.lblTank.TabIndex = 11;
            this.lblTank.Text = "Tank";
            // 
            // lbNozzles
            // 
            this.lbNozzles.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbNozzles.FormattingEnabled = true;
            this.lbNozzles.ItemHeight = 11;
            this.lbNozzles.Location = new Point(9, 33);
            this.lbNozzles.Name = "lbNozzles";
            this.lbNozzles.Size = new Size(136, 224);
            this.lbNozzles.TabIndex = 9;
            this.lbNozzles.SelectedIndexChanged += new EventHandler(this.lbNozzles_SelectedIndexChanged);
            // 
            // tpState
            // 
            this.tpState.Controls.Add(this.lblSubState);
            this.tpState.Controls.Add(this.clbFuelpointSubState);
            this.tpState.Controls.Add(this.cbFuelpointMainState);
            this.tpState.Controls.Add(this.lblMainState);
            this.tpState.Location = new Point(4, 22);
            this.tpState.Name = "tpState";
            this.tpState.Padding = new Padding(3);
            this.tpState.Size = new Size(592, 271);
            this.tpState.TabIndex = 3;
            this.tpState.Text = "State";
            this.tpState.UseVisualStyleBackColor = true;
            // 
            // lblSubState
            // 
            this.lblSubState.AutoSize = true;
            this.lblSubState.Location = new Point(401, 19);
            this.lblSubState.Name = "lblSubState";
            this.lblSubState.Size = new Size(68, 13);
            this.lblSubState.TabIndex = 5;
            this.lblSubState.Text = "Sub State";
            // 
            // clbFuelpointSubState
            // 
            this.clbFuelpointSubState.FormattingEnabled = true;
            this.clbFuelpointSubState.Items.AddRange(new object[] {
            "Sub state 1",
            "Sub state 2"});
            this.clbFuelpointSubState.Location = new Point(404, 38);
            this.clbFuelpointSubState.Name = "clbFuelpointSubState";
            this.clbFuelpointSubState.Size = new Size(166, 139);
            this.clbFuelpointSubState.TabIndex = 4;
            // 
            // cbFuelpointMainState
            // 
            this.cbFuelpointMainState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFuelpointMainState.FormattingEnabled = true;
            this.cbFuelpointMainState.Items.AddRange(new object[] {
            "State 1",
            "State 2",
            "State 3",
            "State 4",
            "State 5",
            "State 6"});
            this.cbFuelpointMainState.Location = new Point(73, 16);
            this.cbFuelpointMainState.Name = "cbFuelpointMainState";
            this.cbFuelpointMainState.Size = new Size(210, 21);
            this.cbFuelpointMainState.TabIndex = 3;
            // 
            // lblMainState
            // 
            this.lblMainState.AutoSize = true;
            this.lblMainState.Location = new Point(6, 19);
            this.lblMainState.Name = "lblMainState";
            this.lblMainState.Size = new Size(61, 13);
            this.lblMainState.TabIndex = 2;
            this.lblMainState.Text = "Main State";
            // 
            // tpOperationModes
            // 
            this.tpOperationModes.Controls.Add(this.btnApplyPgChanges);
            this.tpOperationModes.Controls.Add(this.btnApplyFmgChanges);
            this.tpOperationModes.Controls.Add(this.btnApplySmChanges);
            this.tpOperationModes.Controls.Add(this.lblSmOptions);
            this.tpOperationModes.Controls.Add(this.lbSmOptions);
            this.tpOperationModes.Controls.Add(this.btnApplyOpmChanges);
            this.tpOperationModes.Controls.Add(this.btnOpmDelete);
            this.tpOperationModes.Controls.Add(this.btnSmDelete);
            this.tpOperationModes.Controls.Add(this.btnFmgAdd);
            this.tpOperationModes.Controls.Add(this.btnSmAdd);
            this.tpOperationModes.Controls.Add(this.btnOptionUpdate);
            this.tpOperationModes.Controls.Add(this.cbActiveFmgId);
            this.tpOperationModes.Controls.Add(this.cbActivePg);
            this.tpOperationModes.Controls.Add(this.cbOpmFmgId);
            this.tpOperationModes.Controls.Add(this.cbActiveSmId);
            this.tpOperationModes.Controls.Add(this.cbOpmPgId);
            this.tpOperationModes.Controls.Add(this.lblFmgId);
            this.tpOperationModes.Controls.Add(this.cbSmSmId);
            this.tpOperationModes.Controls.Add(this.lblPgId);
            this.tpOperationModes.Controls.Add(this.cbActiveOpmId);
            this.tpOperationModes.Controls.Add(this.lblSmId);
            this.tpOperationModes.Controls.Add(this.cbOpmOpmId);
            this.tpOperationModes.Controls.Add(this.lblOpmSettings);
            this.tpOperationModes.Controls.Add(this.lblOpmId);
            this.tpOperationModes.Controls.Add(this.lblSelected);
            this.tpOperationModes.Controls.Add(this.lblActive);
            this.tpOperationModes.Controls.Add(this.lbOpmSettings);
            this.tpOperationModes.Location = new Point(4, 22);
            this.tpOperationModes.Name = "tpOperationModes";
            this.tpOperationModes.Padding = new Padding(3);
            this.tpOperationModes.Size = new Size(592, 271);
            this.tpOperationModes.TabIndex = 4;
            this.tpOperationModes.Text = "Operation Modes";
            this.tpOperationModes.UseVisualStyleBackColor = true;
            // 
            // btnApplyPgChanges
            // 
            this.btnApplyPgChanges.Location = new Point(364, 143);
            this.btnApplyPgChanges.Name = "btnApplyPgChanges";
            this.btnApplyPgChanges.Size = new Size(39, 23);
            this.btnApplyPgChanges.TabIndex = 14;
            this.btnApplyPgChanges.Text = "<";
            this.btnApplyPgChanges.UseVisualStyleBackColor = true;
            this.btnApplyPgChanges.Click += new EventHandler(this.btnApplyPgChanges_Click);
            // 
            // btnApplyFmgChanges
            // 
            this.btnApplyFmgChanges.Location = new Point(364, 118);
            this.btnApplyFmgChanges.Name = "btnApplyFmgChanges";
            this.btnApplyFmgChanges.Size = new Size(39, 23);
            this.btnApplyFmgChanges.TabIndex = 13;
            this.btnApplyFmgChanges.Text = "<";
            this.btnApplyFmgChanges.UseVisualStyleBackColor = true;
            this.btnApplyFmgChanges.Click += new EventHandler(this.btnApplyFmgChanges_Click);
            // 
            // btnApplySmChanges
            // 
            this.btnApplySmChanges.Location = new Point(364, 89);
            this.btnApplySmChanges.Name = "btnApplySmChanges";
            this.btnApplySmChanges.Size = new Size(39, 23);
            this.btnApplySmChanges.TabIndex = 12;
            this.btnApplySmChanges.Text = "<";
            this.btnApplySmChanges.UseVisualStyleBackColor = true;
            this.btnApplySmChanges.Click += new EventHandler(this.btnSmApply_Click);
            // 
            // lblSmOptions
            // 
            this.lblSmOptions.AutoSize = true;
            this.lblSmOptions.Location = new Point(15, 127);
            this.lblSmOptions.Name = "lblSmOptions";
            this.lblSmOptions.Size = new Size(87, 13);
            this.lblSmOptions.TabIndex = 11;
            this.lblSmOptions.Text = "Operation modes";
            // 
            // lbSmOptions
            // 
            this.lbSmOptions.BorderStyle = BorderStyle.None;
            this.lbSmOptions.DisplayMember = "Key";
            this.lbSmOptions.FormattingEnabled = true;
            this.lbSmOptions.Location = new Point(41, 145);
            this.lbSmOptions.Name = "lbSmOptions";
            this.lbSmOptions.Size = new Size(99, 91);
            this.lbSmOptions.TabIndex = 10;
            this.lbSmOptions.SelectedIndexChanged += new EventHandler(this.lbSmOptions_SelectedIndexChanged);
            // 
            // btnApplyOpmChanges
            // 
            this.btnApplyOpmChanges.Location = new Point(364, 62);
            this.btnApplyOpmChanges.Name = "btnApplyOpmChanges";
            this.btnApplyOpmChanges.Size = new Size(39, 23);
            this.btnApplyOpmChanges.TabIndex = 9;
            this.btnApplyOpmChanges.Text = "<";
            this.btnApplyOpmChanges.UseVisualStyleBackColor = true;
            this.btnApplyOpmChanges.Click += new EventHandler(this.btnOpmApply_Click);
            // 
            // btnOpmDelete
            // 
            this.btnOpmDelete.Location = new Point(87, 242);
            this.btnOpmDelete.Name = "btnOpmDelete";
            this.btnOpmDelete.Size = new Size(75, 23);
            this.btnOpmDelete.TabIndex = 9;
            this.btnOpmDelete.Text = "Delete";
            this.btnOpmDelete.UseVisualStyleBackColor = true;
            this.btnOpmDelete.Click += new EventHandler(this.btnOpmDelete_Click);
            // 
            // btnSmDelete
            // 
            this.btnSmDelete.Location = new Point(87, 89);
            this.btnSmDelete.Name = "btnSmDelete";
            this.btnSmDelete.Size = new Size(75, 23);
            this.btnSmDelete.TabIndex = 9;
            this.btnSmDelete.Text = "Delete";
            this.btnSmDelete.UseVisualStyleBackColor = true;
            this.btnSmDelete.Click += new EventHandler(this.btnSmDelete_Click);
            // 
            // btnFmgAdd
            // 
            this.btnFmgAdd.Location = new Point(6, 242);
            this.btnFmgAdd.Name = "btnFmgAdd";
            this.btnFmgAdd.Size = new Size(75, 23);
            this.btnFmgAdd.TabIndex = 9;
            this.btnFmgAdd.Text = "New";
            this.btnFmgAdd.UseVisualStyleBackColor = true;
            this.btnFmgAdd.Click += new EventHandler(this.btnFmgAdd_Click);
            // 
            // btnSmAdd
            // 
            this.btnSmAdd.Location = new Point(6, 89);
            this.btnSmAdd.Name = "btnSmAdd";
            this.btnSmAdd.Size = new Size(75, 23);
            this.btnSmAdd.TabIndex = 9;
            this.btnSmAdd.Text = "New";
            this.btnSmAdd.UseVisualStyleBackColor = true;
            this.btnSmAdd.Click += new EventHandler(this.btnSmAdd_Click);
            // 
            // btnOptionUpdate
            // 
            this.btnOptionUpdate.Location = new Point(263, 172);
            this.btnOptionUpdate.Name = "btnOptionUpdate";
            this.btnOptionUpdate.Size = new Size(75, 23);
            this.btnOptionUpdate.TabIndex = 8;
            this.btnOptionUpdate.Text = "Update";
            this.btnOptionUpdate.UseVisualStyleBackColor = true;
            this.btnOptionUpdate.Click += new EventHandler(this.btnOptionUpdate_Click);
            // 
            // cbActiveFmgId
            // 
            this.cbActiveFmgId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbActiveFmgId.FormattingEnabled = true;
            this.cbActiveFmgId.Location = new Point(421, 118);
            this.cbActiveFmgId.Name = "cbActiveFmgId";
            this.cbActiveFmgId.Size = new Size(74, 21);
            this.cbActiveFmgId.TabIndex = 7;
            // 
            // cbActivePg
            // 
            this.cbActivePg.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbActivePg.FormattingEnabled = true;
            this.cbActivePg.Location = new Point(421, 145);
            this.cbActivePg.Name = "cbActivePg";
            this.cbActivePg.Size = new Size(74, 21);
            this.cbActivePg.TabIndex = 7;
            // 
            // cbOpmFmgId
            // 
            this.cbOpmFmgId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOpmFmgId.FormattingEnabled = true;
            this.cbOpmFmgId.Location = new Point(263, 118);
            this.cbOpmFmgId.Name = "cbOpmFmgId";
            this.cbOpmFmgId.Size = new Size(74, 21);
            this.cbOpmFmgId.TabIndex = 6;
            this.cbOpmFmgId.SelectedValueChanged += new EventHandler(this.cbOpmFmgId_SelectedValueChanged);
            // 
            // cbActiveSmId
            // 
            this.cbActiveSmId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbActiveSmId.FormattingEnabled = true;
            this.cbActiveSmId.Location = new Point(421, 91);
            this.cbActiveSmId.Name = "cbActiveSmId";
            this.cbActiveSmId.Size = new Size(74, 21);
            this.cbActiveSmId.TabIndex = 7;
            // 
            // cbOpmPgId
            // 
            this.cbOpmPgId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOpmPgId.FormattingEnabled = true;
            this.cbOpmPgId.Location = new Point(263, 145);
            this.cbOpmPgId.Name = "cbOpmPgId";
            this.cbOpmPgId.Size = new Size(74, 21);
            this.cbOpmPgId.TabIndex = 6;
            this.cbOpmPgId.SelectedValueChanged += new EventHandler(this.cbOpmPgId_SelectedValueChanged);
            // 
            // lblFmgId
            // 
            this.lblFmgId.AutoSize = true;
            this.lblFmgId.Location = new Point(205, 121);
            this.lblFmgId.Name = "lblFmgId";
            this.lblFmgId.Size = new Size(43, 13);
            this.lblFmgId.TabIndex = 5;
            this.lblFmgId.Text = "FMG ID";
            // 
            // cbSmSmId
            // 
            this.cbSmSmId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSmSmId.Enabled = false;
            this.cbSmSmId.FormattingEnabled = true;
            this.cbSmSmId.Location = new Point(263, 91);
            this.cbSmSmId.Name = "cbSmSmId";
            this.cbSmSmId.Size = new Size(74, 21);
            this.cbSmSmId.TabIndex = 6;
            this.cbSmSmId.SelectedIndexChanged += new EventHandler(this.cbSmSmId_SelectedIndexChanged);
            // 
            // lblPgId
            // 
            this.lblPgId.AutoSize = true;
            this.lblPgId.Location = new Point(205, 148);
            this.lblPgId.Name = "lblPgId";
            this.lblPgId.Size = new Size(37, 13);
            this.lblPgId.TabIndex = 5;
            this.lblPgId.Text = "PG ID";
            // 
            // cbActiveOpmId
            // 
            this.cbActiveOpmId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbActiveOpmId.Enabled = false;
            this.cbActiveOpmId.FormattingEnabled = true;
            this.cbActiveOpmId.Location = new Point(421, 64);
            this.cbActiveOpmId.Name = "cbActiveOpmId";
            this.cbActiveOpmId.Size = new Size(74, 21);
            this.cbActiveOpmId.TabIndex = 7;
            this.cbActiveOpmId.SelectedValueChanged += new EventHandler(this.cbOpmOpmId_SelectedValueChanged);
            // 
            // lblSmId
            // 
            this.lblSmId.AutoSize = true;
            this.lblSmId.Location = new Point(205, 94);
            this.lblSmId.Name = "lblSmId";
            this.lblSmId.Size = new Size(38, 13);
            this.lblSmId.TabIndex = 5;
            this.lblSmId.Text = "SM ID";
            // 
            // cbOpmOpmId
            // 
            this.cbOpmOpmId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOpmOpmId.Enabled = false;
            this.cbOpmOpmId.FormattingEnabled = true;
            this.cbOpmOpmId.Location = new Point(263, 64);
            this.cbOpmOpmId.Name = "cbOpmOpmId";
            this.cbOpmOpmId.Size = new Size(74, 21);
            this.cbOpmOpmId.TabIndex = 6;
            this.cbOpmOpmId.SelectedValueChanged += new EventHandler(this.cbOpmOpmId_SelectedValueChanged);
            // 
            // lblOpmSettings
            // 
            this.lblOpmSettings.AutoSize = true;
            this.lblOpmSettings.Location = new Point(15, 12);
            this.lblOpmSettings.Name = "lblOpmSettings";
            this.lblOpmSettings.Size = new Size(100, 13);
            this.lblOpmSettings.TabIndex = 5;
            this.lblOpmSettings.Text = "State machines";
            // 
            // lblOpmId
            // 
            this.lblOpmId.AutoSize = true;
            this.lblOpmId.Location = new Point(205, 67);
            this.lblOpmId.Name = "lblOpmId";
            this.lblOpmId.Size = new Size(56, 13);
            this.lblOpmId.TabIndex = 5;
            this.lblOpmId.Text = "OPM ID";
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new Point(260, 48);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new Size(49, 13);
            this.lblSelected.TabIndex = 5;
            this.lblSelected.Text = "Selected";
            // 
            // lblActive
            // 
            this.lblActive.AutoSize = true;
            this.lblActive.Location = new Point(419, 48);
            this.lblActive.Name = "lblActive";
            this.lblActive.Size = new Size(37, 13);
            this.lblActive.TabIndex = 1;
            this.lblActive.Text = "Active";
            // 
            // lbOpmSettings
            // 
            this.lbOpmSettings.BorderStyle = BorderStyle.None;
            this.lbOpmSettings.DisplayMember = "Key";
            this.lbOpmSettings.FormattingEnabled = true;
            this.lbOpmSettings.Location = new Point(41, 31);
            this.lbOpmSettings.Name = "lbOpmSettings";
            this.lbOpmSettings.Size = new Size(99, 52);
            this.lbOpmSettings.TabIndex = 0;
            this.lbOpmSettings.SelectedIndexChanged += new EventHandler(this.lbOpmSettings_SelectedIndexChanged);
            // 
            // pbIcon
            // 
            this.pbIcon.ErrorImage = null;
            this.pbIcon.Image = Properties.Resources.dispenser;
            this.pbIcon.Location = new Point(1, 306);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(39, 37);
            this.pbIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 17;
            this.pbIcon.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(533, 317);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgFuellingPoint
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(624, 346);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pbIcon);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFuellingPoint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Fuelling Point";
            this.FormClosing += new FormClosingEventHandler(this.DlgFuellingPoint_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.tpNozzles.ResumeLayout(false);
            this.tpNozzles.PerformLayout();
            ((ISupportInitialize)(this.txtFpTotalLv2)).EndInit();
            ((ISupportInitialize)(this.txtFpTotalLv1)).EndInit();
            this.tpState.ResumeLayout(false);
            this.tpState.PerformLayout();
            this.tpOperationModes.ResumeLayout(false);
            this.tpOperationModes.PerformLayout();
            ((ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
