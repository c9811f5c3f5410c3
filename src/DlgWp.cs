/*
 * Edits one wash point's state and wash programs in a dialog. The parameterized constructor copies
 * the wash point's main state, two substate flag sets and guidance indicator into controls. The
 * public properties rebuild those values from the current control state, so they reflect edits
 * made in the dialog. Program edits work differently: the add, change and delete handlers write
 * straight into the WashPoint passed in, whether OK or Cancel is pressed later. A tooltip on the
 * first substate list follows the mouse item by item.
 */
#define TRACE

using EmuPSS.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgWp : Form
    {

        /// <summary>
        /// The wash point being edited. It is null when the form is built with the parameterless
        /// constructor.
        /// </summary>
        WashPoint wp;
        /// <summary>
        /// Index of the substate item whose tip is currently set. -1 means none, which is also what
        /// IndexFromPoint returns when the mouse is off the items.
        /// </summary>
        int tipIndex = -1;
        /// <summary>
        /// Created in the parameterized constructor and owned by components, so Dispose releases
        /// it.
        /// </summary>
        ToolTip wpToolTip;

        private IContainer components = null;
        private Button btnCancel;
        private Button btnOk;
        private TabPage tabState;
        private PictureBox pbCarwash;
        private Label lSubstates;
        private CheckedListBox clbSubstates;
        private ComboBox cmbMainState;
        private Label lMainStateTip;
        private Label lMainState;
        private TabControl tabControl;
        private Label lSubstates2;
        private CheckedListBox clbSubstates2;
        private GroupBox gbGuidance;
        private RadioButton rbtnGi5;
        private RadioButton rbtnGi4;
        private RadioButton rbtnGi3;
        private RadioButton rbtnGi2;
        private RadioButton rbtnGi1;
        private RadioButton rbtnGi0;
        private RadioButton rbtnGi6;
        private TabPage tabPrograms;
        private Label lProgramId;
        private NumericUpDown nudPId;
        private Label lProgramName;
        private TextBox tbProgramName;
        private Button btnAdd;
        private Button btnChange;
        private Button btnDel;
        private NumericUpDown nudNect1;
        private Label lNect2;
        private Label lNect3;
        private Label lNect1;
        private NumericUpDown nudNect3;
        private NumericUpDown nudNect2;
        private NumericUpDown nudTimeSec;
        private Label lTimeSec;
        private ListBox lboxPrograms;
        private Label lPrograms;

        // KONSTRUCTORI

        public DlgWp()
        {
            InitializeComponent();
        }

        // PARAMETRIZOVANI KONSTRUKTOR. PROSLEDJUJE REFERENCU NA WASHPOINT
        public DlgWp(WashPoint wp)
        {
            // InitializeComponent must run first, because every control used below is created
            // there.
            InitializeComponent();

            this.wp = wp;
            // Replaces the design-time caption with one that includes the wash point Id.
            this.Text = string.Format(StringDecoder.Decode(50136), wp.Id);
            lboxPrograms.DataSource = wp.WashPrograms;
            // The combo entries become the bound enum values, in the order Enum.GetValues returns
            // them, which is sorted by value.
            cmbMainState.DataSource = System.Enum.GetValues(typeof(MainState));
            cmbMainState.SelectedItem = wp.MainState;
            // Positions 0 to 7 here must match the order of WashPoint.SubStateStrings,
            // SubStateTips and the SubStates getter. Reordering one without the others breaks the
            // mapping.
            clbSubstates.Items.Clear();
            clbSubstates.Items.AddRange(WashPoint.SubStateStrings);
            // Each box is checked when its flag bit is set. For example, a value holding IsOnline
            // and HasFreeBuffer checks only items 2 and 4.
            clbSubstates.SetItemChecked(0, (wp.SubStates & SubStates.LockedByPOS) > 0 ? true : false);
            clbSubstates.SetItemChecked(1, (wp.SubStates & SubStates.HaltedByPSS) > 0 ? true : false);
            clbSubstates.SetItemChecked(2, (wp.SubStates & SubStates.IsOnline) > 0 ? true : false);
            clbSubstates.SetItemChecked(3, (wp.SubStates & SubStates.IsStopped) > 0 ? true : false);
            clbSubstates.SetItemChecked(4, (wp.SubStates & SubStates.HasFreeBuffer) > 0 ? true : false);
            clbSubstates.SetItemChecked(5, (wp.SubStates & SubStates.IsInErrorState) > 0 ? true : false);
            clbSubstates.SetItemChecked(6, (wp.SubStates & SubStates.EmergencyStopped) > 0 ? true : false);
            clbSubstates.SetItemChecked(7, (wp.SubStates & SubStates.MachineInUndefinedState) > 0 ? true : false);

            clbSubstates2.Items.Clear();
            clbSubstates2.Items.AddRange(WashPoint.SubStateStrings2);
            clbSubstates2.SetItemChecked(0, (wp.SubStates2 & SubStates2.CarWashTotalsReady) > 0 ? true : false);
            clbSubstates2.SetItemChecked(1, (wp.SubStates2 & SubStates2.MaintenanceInProgress) > 0 ? true : false);

            // rbtnGi0 maps to 0, and rbtnGiN maps to 2 to the power N-1, so 4 selects rbtnGi3. A
            // value such as 3 matches no case and leaves rbtnGi0 checked from the designer, so
            // GuidanceIndicator then returns 0.
            switch (wp.GuidanceIndicator)
            {
                case 0: rbtnGi0.Checked = true; break;
                case 1: rbtnGi1.Checked = true; break;
                case 2: rbtnGi2.Checked = true; break;
                case 4: rbtnGi3.Checked = true; break;
                case 8: rbtnGi4.Checked = true; break;
                case 16: rbtnGi5.Checked = true; break;
                case 32: rbtnGi6.Checked = true; break;
            }
            // Gives Dispose a container to release. The tooltip delays are in milliseconds.
            components = new Container();
            wpToolTip = new ToolTip(components);
            wpToolTip.AutoPopDelay = 5000;
            wpToolTip.InitialDelay = 1000;
            wpToolTip.ReshowDelay = 500;
            wpToolTip.ShowAlways = true;

        }




        #region PORPERTIES
        /// <summary>
        /// Casts the combo position to the enum. This equals the selected value only while
        /// MainState values run 0, 1, 2 without gaps. With nothing selected it yields
        /// (MainState)(-1).
        /// </summary>
        public MainState MainState { get { return (MainState)cmbMainState.SelectedIndex; } }

        /// <summary>
        /// ORs in one bit per checked item, so a list with nothing checked gives 0.
        /// </summary>
        public SubStates SubStates
        {
            get
            {
                SubStates temp = 0;

                if (clbSubstates.GetItemChecked(0))
                    temp |= SubStates.LockedByPOS;

                if (clbSubstates.GetItemChecked(1))
                    temp |= SubStates.HaltedByPSS;

                if (clbSubstates.GetItemChecked(2))
                    temp |= SubStates.IsOnline;

                if (clbSubstates.GetItemChecked(3))
                    temp |= SubStates.IsStopped;

                if (clbSubstates.GetItemChecked(4))
                    temp |= SubStates.HasFreeBuffer;

                if (clbSubstates.GetItemChecked(5))
                    temp |= SubStates.IsInErrorState;

                if (clbSubstates.GetItemChecked(6))
                    temp |= SubStates.EmergencyStopped;

                if (clbSubstates.GetItemChecked(7))
                    temp |= SubStates.MachineInUndefinedState;

                return temp;
            }
        }

        public SubStates2 SubStates2
        {
            get
            {
                SubStates2 temp = 0;

                if (clbSubstates2.GetItemChecked(0))
                    temp |= SubStates2.CarWashTotalsReady;

                if (clbSubstates2.GetItemChecked(1))
                    temp |= SubStates2.MaintenanceInProgress;

                return temp;
            }
        }


        /// <summary>
        /// Inverse of the constructor's switch: the first checked button gives its value, and the
        /// result is 0 when none is checked.
        /// </summary>
        public Byte GuidanceIndicator
        {
            get
            {
                if (rbtnGi0.Checked)
                    return 0;
                if (rbtnGi1.Checked)
                    return 1;
                if (rbtnGi2.Checked)
                    return 2;
                if (rbtnGi3.Checked)
                    return 4;
                if (rbtnGi4.Checked)
                    return 8;
                if (rbtnGi5.Checked)
                    return 16;
                if (rbtnGi6.Checked)
                    return 32;

                return 0;
            }
        }

        /// <summary>
        /// Parses the selected value's name back to MainState instead of using the position. If
        /// parsing fails, TryParse leaves rv at 0.
        /// </summary>
        public MainState MainStatus
        {
            get
            {
                MainState rv;
                Enum.TryParse(cmbMainState.SelectedValue.ToString(), out rv);
                return rv;
            }
        }

        #endregion


        /// <summary>
        /// Converts the screen mouse position to the list's client coordinates and records the item
        /// under it. It then sets that item's tip from SubStateTips, using the same index. Off the
        /// items, the tip is left unchanged.
        /// </summary>
        private void SetSubstateToolTip()
        {
            tipIndex = clbSubstates.IndexFromPoint(clbSubstates.PointToClient(Control.MousePosition));
            if (tipIndex > -1)
            {

                wpToolTip.SetToolTip(this.clbSubstates, WashPoint.SubStateTips[tipIndex].ToString());
            }
        }

        /// <summary>
        /// Rebuilds the tip only when the mouse reaches a different item, so it is not reset on
        /// every movement within one item.
        /// </summary>
        private void clbSubstates_MouseMove(object sender, MouseEventArgs e)
        {
            if (tipIndex != clbSubstates.IndexFromPoint(e.Location))
            {
                SetSubstateToolTip();
            }
        }


        /// <summary>
        /// The -1 guard covers moments with no selection, such as while the data source is being
        /// bound.
        /// </summary>
        private void cmbMainState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMainState.SelectedIndex > -1)
                lMainStateTip.Text = WashPoint.MainStateTips[cmbMainState.SelectedIndex].ToString();
        }


        #region Program

        /// <summary>
        /// Each assigned value must lie within that editor's Minimum..Maximum, or NumericUpDown
        /// throws. nudPId and nudTimeSec keep the default range of 0 to 100.
        /// </summary>
        private void lboxPrograms_SelectedIndexChanged(object sender, EventArgs e)
        {
            WashProgram program = lboxPrograms.SelectedItem as WashProgram;
            if (program != null)
            {
                nudTimeSec.Value = program.TimeSec;
                nudPId.Value = program.Id;
                nudNect1.Value = program.TotalTypeCount;
                nudNect2.Value = program.TotalTypeMoney;
                nudNect3.Value = program.TotalTypeWashUnits;

                tbProgramName.Text = program.Name;
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            WashProgram program = lboxPrograms.SelectedItem as WashProgram;

            if (program != null)
            {
                // Rejects an Id that another program already uses. The edited program is excluded,
                // so keeping its own Id is allowed. The sound is the only feedback, and nothing is
                // written.
                if (wp.WashPrograms.Any(c => c != program && c.Id == (byte)nudPId.Value))
                {
                    System.Media.SystemSounds.Hand.Play();
                    return;
                }
                // Writes into the shared WashProgram object, so the change reaches the wash point
                // at once, even if the dialog is later cancelled.
                program.TimeSec = (int)nudTimeSec.Value;
                program.Id = (byte)nudPId.Value;
                program.TotalTypeCount = (int)nudNect1.Value;
                program.TotalTypeMoney = (int)nudNect2.Value;
                program.TotalTypeWashUnits = (int)nudNect3.Value;
                program.Name = tbProgramName.Text;

                // Rebinds to the wash point's current list and restores the selection to the
                // edited program.
                lboxPrograms.DataSource = wp.WashPrograms;
                lboxPrograms.SelectedItem = program;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            byte[] idArray = wp.WashPrograms.Length == 0 ? new byte[0] : wp.WashPrograms.Select(c => c.Id)
                                                              .ToArray();

            // The suggested Id is 1 for an empty list, otherwise the highest Id plus 1: Ids 1, 3
            // and 7 suggest 8. The int sum is cast to byte, so a highest Id of 255 wraps to 0.
            using (DlgSelectByte dlg = new DlgSelectByte(StringDecoder.Decode(49023), idArray, wp.WashPrograms.Length == 0 ? (byte)1 : (byte)(wp.WashPrograms.Max(c => c.Id + 1)), 99))
            {
                if (dlg.ShowDialog(this.Owner) == DialogResult.OK)
                {
                    // A new program starts with a 30 second time and a name formatted from the
                    // chosen Id.
                    WashProgram program = new WashProgram();
                    program.Id = dlg.Result;
                    program.Name = string.Format(StringDecoder.Decode(49056), dlg.Result);
                    program.TimeSec = 30;

                    // AddWashProgram changes the wash point's collection, so the list is rebound
                    // and the new program selected.
                    wp.AddWashProgram(program);
                    lboxPrograms.DataSource = wp.WashPrograms;
                    lboxPrograms.SelectedItem = program;
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            WashProgram program = lboxPrograms.SelectedItem as WashProgram;
            if (program != null)
            {
                // Removes only after a Yes answer, and the removal goes straight to the wash
                // point.
                if (MessageBox.Show(string.Format(StringDecoder.Decode(49073), program.Id), StringDecoder.Decode(49122),
                       MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    wp.RemoveWashProgram(program);
                    lboxPrograms.DataSource = wp.WashPrograms;
                }
            }
        }
        #endregion


        /// <summary>
        /// Disposing components also disposes the tooltip it owns. With the parameterless
        /// constructor, components stays null and is skipped.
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
        /// Designer layout: creates and places the controls and wires the event handlers. It sets
        /// OK and Cancel as the accept and cancel buttons, so Enter and Esc close the dialog with
        /// those results. It also limits program names to 12 characters and checks rbtnGi0 by
        /// default. Layout is suspended until every control is added. The caption set here is
        /// replaced by the parameterized constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tabState = new System.Windows.Forms.TabPage();
            this.gbGuidance = new System.Windows.Forms.GroupBox();
            this.rbtnGi6 = new System.Windows.Forms.RadioButton();
            this.rbtnGi5 = new System.Windows.Forms.RadioButton();
            this.rbtnGi4 = new System.Windows.Forms.RadioButton();
            this.rbtnGi3 = new System.Windows.Forms.RadioButton();
            this.rbtnGi2 = new System.Windows.Forms.RadioButton();
            this.rbtnGi1 = new System.Windows.Forms.RadioButton();
            this.rbtnGi0 = new System.Windows.Forms.RadioButton();
            this.lSubstates2 = new System.Windows.Forms.Label();
            this.clbSubstates2 = new System.Windows.Forms.CheckedListBox();
            this.lSubstates = new System.Windows.Forms.Label();
            this.clbSubstates = new System.Windows.Forms.CheckedListBox();
            this.cmbMainState = new System.Windows.Forms.ComboBox();
            this.lMainStateTip = new System.Windows.Forms.Label();
            this.lMainState = new System.Windows.Forms.Label();
            this.pbCarwash = new System.Windows.Forms.PictureBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPrograms = new System.Windows.Forms.TabPage();
            this.lPrograms = new System.Windows.Forms.Label();
            this.lProgramId = new System.Windows.Forms.Label();
            this.nudPId = new System.Windows.Forms.NumericUpDown();
            this.lProgramName = new System.Windows.Forms.Label();
            this.tbProgramName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.nudNect1 = new System.Windows.Forms.NumericUpDown();
            this.lNect2 = new System.Windows.Forms.Label();
            this.lNect3 = new System.Windows.Forms.Label();
            this.lNect1 = new System.Windows.Forms.Label();
            this.nudNect3 = new System.Windows.Forms.NumericUpDown();
            this.nudNect2 = new System.Windows.Forms.NumericUpDown();
            this.nudTimeSec = new System.Windows.Forms.NumericUpDown();
            this.lTimeSec = new System.Windows.Forms.Label();
            this.lboxPrograms = new System.Windows.Forms.ListBox();
            this.tabState.SuspendLayout();
            this.gbGuidance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCarwash)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPrograms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNect1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNect3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNect2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeSec)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(524, 317);
            this.btnCancel.Name = StringDecoder.Decode(48055);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = StringDecoder.Decode(48074);
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(443, 317);
            this.btnOk.Name = StringDecoder.Decode(48087);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = StringDecoder.Decode(48098);
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // tabState
            // 
            this.tabState.Controls.Add(this.gbGuidance);
            this.tabState.Controls.Add(this.lSubstates2);
            this.tabState.Controls.Add(this.clbSubstates2);
            this.tabState.Controls.Add(this.lSubstates);
            this.tabState.Controls.Add(this.clbSubstates);
            this.tabState.Controls.Add(this.cmbMainState);
            this.tabState.Controls.Add(this.lMainStateTip);
            this.tabState.Controls.Add(this.lMainState);
            this.tabState.Location = new System.Drawing.Point(4, 22);
            this.tabState.Name = StringDecoder.Decode(49137);
            this.tabState.Padding = new System.Windows.Forms.Padding(3);
            this.tabState.Size = new System.Drawing.Size(579, 273);
            this.tabState.TabIndex = 1;
            this.tabState.Text = StringDecoder.Decode(49156);
            this.tabState.UseVisualStyleBackColor = true;
            // 
            // gbGuidance
            // 
            this.gbGuidance.Controls.Add(this.rbtnGi6);
            this.gbGuidance.Controls.Add(this.rbtnGi5);
            this.gbGuidance.Controls.Add(this.rbtnGi4);
            this.gbGuidance.Controls.Add(this.rbtnGi3);
            this.gbGuidance.Controls.Add(this.rbtnGi2);
            this.gbGuidance.Controls.Add(this.rbtnGi1);
            this.gbGuidance.Controls.Add(this.rbtnGi0);
            this.gbGuidance.Location = new System.Drawing.Point(353, 88);
            this.gbGuidance.Name = StringDecoder.Decode(48892);
            this.gbGuidance.Size = new System.Drawing.Size(151, 179);
            this.gbGuidance.TabIndex = 13;
            this.gbGuidance.TabStop = false;
            this.gbGuidance.Text = StringDecoder.Decode(49169);
            // 
            // rbtnGi6
            // 
            this.rbtnGi6.AutoSize = true;
            this.rbtnGi6.Location = new System.Drawing.Point(15, 155);
            this.rbtnGi6.Name = StringDecoder.Decode(49210);
            this.rbtnGi6.Size = new System.Drawing.Size(124, 17);
            this.rbtnGi6.TabIndex = 6;
            this.rbtnGi6.Text = StringDecoder.Decode(49219);
            this.rbtnGi6.UseVisualStyleBackColor = true;
            // 
            // rbtnGi5
            // 
            this.rbtnGi5.AutoSize = true;
            this.rbtnGi5.Location = new System.Drawing.Point(15, 132);
            this.rbtnGi5.Name = StringDecoder.Decode(49260);
            this.rbtnGi5.Size = new System.Drawing.Size(79, 17);
            this.rbtnGi5.TabIndex = 5;
            this.rbtnGi5.Text = StringDecoder.Decode(49269);
            this.rbtnGi5.UseVisualStyleBackColor = true;
            // 
            // rbtnGi4
            // 
            this.rbtnGi4.AutoSize = true;
            this.rbtnGi4.Location = new System.Drawing.Point(15, 109);
            this.rbtnGi4.Name = StringDecoder.Decode(49288);
            this.rbtnGi4.Size = new System.Drawing.Size(92, 17);
            this.rbtnGi4.TabIndex = 4;
            this.rbtnGi4.Text = StringDecoder.Decode(49295);
            this.rbtnGi4.UseVisualStyleBackColor = true;
            // 
            // rbtnGi3
            // 
            this.rbtnGi3.AutoSize = true;
            this.rbtnGi3.Location = new System.Drawing.Point(15, 88);
            this.rbtnGi3.Name = StringDecoder.Decode(49326);
            this.rbtnGi3.Size = new System.Drawing.Size(47, 17);
            this.rbtnGi3.TabIndex = 3;
            this.rbtnGi3.Text = StringDecoder.Decode(49333);
            this.rbtnGi3.UseVisualStyleBackColor = true;
            // 
            // rbtnGi2
            // 
            this.rbtnGi2.AutoSize = true;
            this.rbtnGi2.Location = new System.Drawing.Point(15, 65);
            this.rbtnGi2.Name = StringDecoder.Decode(49342);
            this.rbtnGi2.Size = new System.Drawing.Size(108, 17);
            this.rbtnGi2.TabIndex = 2;
            this.rbtnGi2.Text = StringDecoder.Decode(49349);
            this.rbtnGi2.UseVisualStyleBackColor = true;
            // 
            // rbtnGi1
            // 
            this.rbtnGi1.AutoSize = true;
            this.rbtnGi1.Location = new System.Drawing.Point(15, 42);
            this.rbtnGi1.Name = StringDecoder.Decode(49386);
            this.rbtnGi1.Size = new System.Drawing.Size(63, 17);
            this.rbtnGi1.TabIndex = 1;
            this.rbtnGi1.Text = StringDecoder.Decode(49393);
            this.rbtnGi1.UseVisualStyleBackColor = true;
            // 
            // rbtnGi0
            // 
            this.rbtnGi0.AutoSize = true;
            this.rbtnGi0.Checked = true;
            this.rbtnGi0.Location = new System.Drawing.Point(15, 19);
            this.rbtnGi0.Name = StringDecoder.Decode(49408);
            this.rbtnGi0.Size = new System.Drawing.Size(51, 17);
            this.rbtnGi0.TabIndex = 0;
            this.rbtnGi0.TabStop = true;
            this.rbtnGi0.Text = StringDecoder.Decode(49415);
            this.rbtnGi0.UseVisualStyleBackColor = true;
            // 
            // lSubstates2
            // 
            this.lSubstates2.AutoSize = true;
            this.lSubstates2.Location = new System.Drawing.Point(185, 78);
            this.lSubstates2.Name = StringDecoder.Decode(46169);
            this.lSubstates2.Size = new System.Drawing.Size(66, 13);
            this.lSubstates2.TabIndex = 12;
            this.lSubstates2.Text = StringDecoder.Decode(49424);
            // 
            // clbSubstates2
            // 
            this.clbSubstates2.FormattingEnabled = true;
            this.clbSubstates2.Location = new System.Drawing.Point(188, 94);
            this.clbSubstates2.Name = StringDecoder.Decode(49449);
            this.clbSubstates2.Size = new System.Drawing.Size(159, 139);
            this.clbSubstates2.TabIndex = 11;
            // 
            // lSubstates
            // 
            this.lSubstates.AutoSize = true;
            this.lSubstates.Location = new System.Drawing.Point(6, 78);
            this.lSubstates.Name = StringDecoder.Decode(47347);
            this.lSubstates.Size = new System.Drawing.Size(57, 13);
            this.lSubstates.TabIndex = 9;
            this.lSubstates.Text = StringDecoder.Decode(49472);
            // 
            // clbSubstates
            // 
            this.clbSubstates.FormattingEnabled = true;
            this.clbSubstates.Location = new System.Drawing.Point(9, 94);
            this.clbSubstates.Name = StringDecoder.Decode(47621);
            this.clbSubstates.Size = new System.Drawing.Size(173, 139);
            this.clbSubstates.TabIndex = 8;
            this.clbSubstates.MouseMove += new System.Windows.Forms.MouseEventHandler(this.clbSubstates_MouseMove);
            // 
            // cmbMainState
            // 
            this.cmbMainState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMainState.FormattingEnabled = true;
            this.cmbMainState.Items.AddRange(new object[] {
            StringDecoder.Decode(47642),
            StringDecoder.Decode(47667),
            StringDecoder.Decode(47680),
            StringDecoder.Decode(47689),
            StringDecoder.Decode(47700),
            StringDecoder.Decode(47719),
            StringDecoder.Decode(47748),
            StringDecoder.Decode(47765),
            StringDecoder.Decode(47796),
            StringDecoder.Decode(47835),
            StringDecoder.Decode(47852),
            StringDecoder.Decode(47883),
            StringDecoder.Decode(47922),
            StringDecoder.Decode(47945)});
            this.cmbMainState.Location = new System.Drawing.Point(73, 26);
            this.cmbMainState.Name = StringDecoder.Decode(47994);
            this.cmbMainState.Size = new System.Drawing.Size(151, 21);
            this.cmbMainState.TabIndex = 7;
            this.cmbMainState.SelectedIndexChanged += new System.EventHandler(this.cmbMainState_SelectedIndexChanged);
            // 
            // lMainStateTip
            // 
            this.lMainStateTip.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lMainStateTip.Location = new System.Drawing.Point(230, 3);
            this.lMainStateTip.Name = StringDecoder.Decode(49493);
            this.lMainStateTip.Size = new System.Drawing.Size(342, 75);
            this.lMainStateTip.TabIndex = 6;
            this.lMainStateTip.Text = StringDecoder.Decode(48032);
            // 
            // lMainState
            // 
            this.lMainState.AutoSize = true;
            this.lMainState.Location = new System.Drawing.Point(6, 29);
            this.lMainState.Name = StringDecoder.Decode(48017);
            this.lMainState.Size = new System.Drawing.Size(56, 13);
            this.lMainState.TabIndex = 6;
            this.lMainState.Text = StringDecoder.Decode(49522);
            // 
            // pbCarwash
            // 
            this.pbCarwash.ErrorImage = null;
            this.pbCarwash.Image = Resources.carwash;
            this.pbCarwash.Location = new System.Drawing.Point(2, 313);
            this.pbCarwash.Name = StringDecoder.Decode(49543);
            this.pbCarwash.Size = new System.Drawing.Size(39, 37);
            this.pbCarwash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCarwash.TabIndex = 10;
            this.pbCarwash.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPrograms);
            this.tabControl.Controls.Add(this.tabState);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = StringDecoder.Decode(47286);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(587, 299);
            this.tabControl.TabIndex = 0;
            // 
            // tabPrograms
            // 
            this.tabPrograms.Controls.Add(this.lPrograms);
            this.tabPrograms.Controls.Add(this.lProgramId);
            this.tabPrograms.Controls.Add(this.nudPId);
            this.tabPrograms.Controls.Add(this.lProgramName);
            this.tabPrograms.Controls.Add(this.tbProgramName);
            this.tabPrograms.Controls.Add(this.btnAdd);
            this.tabPrograms.Controls.Add(this.btnChange);
            this.tabPrograms.Controls.Add(this.btnDel);
            this.tabPrograms.Controls.Add(this.nudNect1);
            this.tabPrograms.Controls.Add(this.lNect2);
            this.tabPrograms.Controls.Add(this.lNect3);
            this.tabPrograms.Controls.Add(this.lNect1);
            this.tabPrograms.Controls.Add(this.nudNect3);
            this.tabPrograms.Controls.Add(this.nudNect2);
            this.tabPrograms.Controls.Add(this.nudTimeSec);
            this.tabPrograms.Controls.Add(this.lTimeSec);
            this.tabPrograms.Controls.Add(this.lboxPrograms);
            this.tabPrograms.Location = new System.Drawing.Point(4, 22);
            this.tabPrograms.Name = StringDecoder.Decode(49566);
            this.tabPrograms.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrograms.Size = new System.Drawing.Size(579, 273);
            this.tabPrograms.TabIndex = 0;
            this.tabPrograms.Text = StringDecoder.Decode(49583);
            this.tabPrograms.UseVisualStyleBackColor = true;
            // 
            // lPrograms
            // 
            this.lPrograms.AutoSize = true;
            this.lPrograms.Font = new System.Drawing.Font(StringDecoder.Decode(48813), 8.25F);
            this.lPrograms.Location = new System.Drawing.Point(17, 21);
            this.lPrograms.Name = StringDecoder.Decode(49610);
            this.lPrograms.Size = new System.Drawing.Size(140, 14);
            this.lPrograms.TabIndex = 6;
            this.lPrograms.Text = StringDecoder.Decode(49623);
            // 
            // lProgramId
            // 
            this.lProgramId.AutoSize = true;
            this.lProgramId.Location = new System.Drawing.Point(238, 78);
            this.lProgramId.Name = StringDecoder.Decode(46430);
            this.lProgramId.Size = new System.Drawing.Size(59, 13);
            this.lProgramId.TabIndex = 1;
            this.lProgramId.Text = StringDecoder.Decode(49662);
            // 
            // nudPId
            // 
            this.nudPId.Location = new System.Drawing.Point(328, 76);
            this.nudPId.Name = StringDecoder.Decode(49681);
            this.nudPId.Size = new System.Drawing.Size(70, 20);
            this.nudPId.TabIndex = 2;
            // 
            // lProgramName
            // 
            this.lProgramName.AutoSize = true;
            this.lProgramName.Location = new System.Drawing.Point(238, 53);
            this.lProgramName.Name = StringDecoder.Decode(48432);
            this.lProgramName.Size = new System.Drawing.Size(80, 13);
            this.lProgramName.TabIndex = 1;
            this.lProgramName.Text = StringDecoder.Decode(49698);
            // 
            // tbProgramName
            // 
            this.tbProgramName.Location = new System.Drawing.Point(328, 50);
            this.tbProgramName.MaxLength = 12;
            this.tbProgramName.Name = StringDecoder.Decode(49725);
            this.tbProgramName.Size = new System.Drawing.Size(198, 20);
            this.tbProgramName.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(241, 16);
            this.btnAdd.Name = StringDecoder.Decode(49738);
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = StringDecoder.Decode(47150);
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(465, 222);
            this.btnChange.Name = StringDecoder.Decode(49765);
            this.btnChange.Size = new System.Drawing.Size(75, 23);
            this.btnChange.TabIndex = 4;
            this.btnChange.Text = StringDecoder.Decode(47079);
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(328, 16);
            this.btnDel.Name = StringDecoder.Decode(47092);
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = StringDecoder.Decode(49798);
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // nudNect1
            // 
            this.nudNect1.Location = new System.Drawing.Point(328, 191);
            this.nudNect1.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.nudNect1.Name = StringDecoder.Decode(49811);
            this.nudNect1.Size = new System.Drawing.Size(198, 20);
            this.nudNect1.TabIndex = 2;
            // 
            // lNect2
            // 
            this.lNect2.AutoSize = true;
            this.lNect2.Location = new System.Drawing.Point(233, 139);
            this.lNect2.Name = StringDecoder.Decode(49836);
            this.lNect2.Size = new System.Drawing.Size(65, 13);
            this.lNect2.TabIndex = 1;
            this.lNect2.Text = StringDecoder.Decode(49849);
            // 
            // lNect3
            // 
            this.lNect3.AutoSize = true;
            this.lNect3.Location = new System.Drawing.Point(233, 165);
            this.lNect3.Name = StringDecoder.Decode(49874);
            this.lNect3.Size = new System.Drawing.Size(92, 13);
            this.lNect3.TabIndex = 1;
            this.lNect3.Text = StringDecoder.Decode(49887);
            // 
            // lNect1
            // 
            this.lNect1.AutoSize = true;
            this.lNect1.Location = new System.Drawing.Point(233, 193);
            this.lNect1.Name = StringDecoder.Decode(49922);
            this.lNect1.Size = new System.Drawing.Size(69, 13);
            this.lNect1.TabIndex = 1;
            this.lNect1.Text = StringDecoder.Decode(49935);
            // 
            // nudNect3
            // 
            this.nudNect3.Location = new System.Drawing.Point(328, 163);
            this.nudNect3.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.nudNect3.Name = StringDecoder.Decode(49960);
            this.nudNect3.Size = new System.Drawing.Size(198, 20);
            this.nudNect3.TabIndex = 2;
            // 
            // nudNect2
            // 
            this.nudNect2.Location = new System.Drawing.Point(328, 137);
            this.nudNect2.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.nudNect2.Name = StringDecoder.Decode(49993);
            this.nudNect2.Size = new System.Drawing.Size(198, 20);
            this.nudNect2.TabIndex = 2;
            // 
            // nudTimeSec
            // 
            this.nudTimeSec.Location = new System.Drawing.Point(328, 102);
            this.nudTimeSec.Name = StringDecoder.Decode(50018);
            this.nudTimeSec.Size = new System.Drawing.Size(70, 20);
            this.nudTimeSec.TabIndex = 2;
            // 
            // lTimeSec
            // 
            this.lTimeSec.AutoSize = true;
            this.lTimeSec.Location = new System.Drawing.Point(237, 104);
            this.lTimeSec.Name = StringDecoder.Decode(50039);
            this.lTimeSec.Size = new System.Drawing.Size(76, 13);
            this.lTimeSec.TabIndex = 1;
            this.lTimeSec.Text = StringDecoder.Decode(50052);
            // 
            // lboxPrograms
            // 
            this.lboxPrograms.Font = new System.Drawing.Font(StringDecoder.Decode(48813), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lboxPrograms.FormattingEnabled = true;
            this.lboxPrograms.ItemHeight = 14;
            this.lboxPrograms.Location = new System.Drawing.Point(16, 37);
            this.lboxPrograms.Name = StringDecoder.Decode(50083);
            this.lboxPrograms.Size = new System.Drawing.Size(164, 214);
            this.lboxPrograms.TabIndex = 0;
            this.lboxPrograms.SelectedIndexChanged += new System.EventHandler(this.lboxPrograms_SelectedIndexChanged);
            // 
            // DlgWp
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(611, 352);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pbCarwash);
            this.Name = StringDecoder.Decode(50104);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringDecoder.Decode(50115);
            this.tabState.ResumeLayout(false);
            this.tabState.PerformLayout();
            this.gbGuidance.ResumeLayout(false);
            this.gbGuidance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCarwash)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPrograms.ResumeLayout(false);
            this.tabPrograms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNect1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNect3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNect2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeSec)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
