/*
 * Shows and drives one simulated fuelling point: the control displays its state, grade prices and
 * running volume and money, and lets the user change its states or lift and hang up nozzles. The
 * constructor binds a FuellingPoint and a DomsServer, nests each hose picture inside its mount
 * picture, and builds a context menu whose items carry state indices in their Tag. Lifting a hose
 * selects that grade option on the fuelling point and starts a timer whose ticks add volume at a
 * rate set by the track bar. Clicking the matching mount returns the hose, stops the timer and
 * selects option 0. Hand cursors act as state, marking the only clickable pictures, so at most one
 * hose is lifted at a time; UpdateStatus and PricesChanged refresh the labels, panel colour and
 * hose tooltips after each change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmuPSS
{
    public class FpControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fuelling point whose state and transaction this control shows; the handlers dereference
        /// it, so it must be set by the three-argument constructor before Load runs.
        /// </summary>
        private FuellingPoint mFp;
        /// <summary>
        /// Grade of the hose most recently lifted, set in picHose_MouseClick; it is null when that
        /// hose's Tag held no Grade.
        /// </summary>
        private Grade mBelGrade;
        /// <summary>
        /// Supplies the cfg object passed to the edit dialog and used to save the fuelling point.
        /// </summary>
        private DomsServer mDoms;
        /// <summary>
        /// The hose picture currently lifted and hidden, which pic_MouseClick makes visible again.
        /// It is assigned before any mount gets a Hand cursor, so the mount handler never reaches
        /// it while it is null.
        /// </summary>
        private PictureBox picHosePane;
        /// <summary>
        /// DateTime.Now.Ticks at the previous volume increment, in 100-nanosecond units; reset when
        /// a hose is lifted so the first tick measures only time since lifting.
        /// </summary>
        private long mLastTick;

        /// <summary>
        /// Mount pictures 0..7 pair with hose pictures 1..8 and with Options indices 0..7; the
        /// constructor makes each hose a child of its mount.
        /// </summary>
        private System.Windows.Forms.PictureBox picHoseMount0;
        private System.Windows.Forms.PictureBox picHoseMount1;
        private System.Windows.Forms.PictureBox picHoseMount2;
        private System.Windows.Forms.PictureBox picHoseMount3;
        private System.Windows.Forms.PictureBox picHoseMount4;
        private System.Windows.Forms.PictureBox picHose5;
        private System.Windows.Forms.PictureBox picHose4;
        private System.Windows.Forms.PictureBox picHose3;
        private System.Windows.Forms.PictureBox picHose2;
        private System.Windows.Forms.PictureBox picHose1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblFpId;
        private System.Windows.Forms.Label lblDomsIds;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox picHose8;
        private System.Windows.Forms.PictureBox picHose7;
        private System.Windows.Forms.PictureBox picHose6;
        private System.Windows.Forms.PictureBox picHoseMount7;
        private System.Windows.Forms.PictureBox picHoseMount6;
        private System.Windows.Forms.PictureBox picHoseMount5;
        /// <summary>
        /// Digit displays fed through UpdateValue with strings from the fuelling point or the
        /// selected grade.
        /// </summary>
        private PpPriceControl tbVolume;
        private PpPriceControl tbPrice;
        private PpPriceControl tbMoney;

        /// <summary>
        /// Context menu read by item index elsewhere: 0 is the main-state submenu, 1 the sub-state
        /// submenu, 2 the edit item.
        /// </summary>
        private ContextMenu mMenu = new ContextMenu();

        /// <summary>
        /// Parameterless constructor for the designer; it leaves mFp null, and the Load handler and
        /// status methods dereference it.
        /// </summary>
        public FpControl()
        {
            InitializeComponent();
        }

        public FpControl(byte id, FuellingPoint fp, DomsServer doms)
        {
            InitializeComponent();
            mFp = fp;
            mDoms = doms;
            // Two-digit id, so an id of 3 shows as "03".
            this.lblFpId.Text = id.ToString("00");

            // Hands this control to the fuelling point before the first status refresh.
            fp.SetControl(this);
            // Needs mFp, so it follows the assignments above; it also runs PricesChanged, which
            // sets hose tooltips and Grade tags.
            UpdateStatus();

            // After reparenting, a hose's Location is relative to its mount, so (6, 4) puts each
            // hose at the same spot inside its own mount; clicks on the hose reach
            // picHose_MouseClick and clicks on the bare mount reach pic_MouseClick.
            Point hoseLocation = new Point(6, 4);
            picHose1.Parent = picHoseMount0;
            picHose1.Location = hoseLocation;

            picHose2.Parent = picHoseMount1;
            picHose2.Location = hoseLocation;

            picHose3.Parent = picHoseMount2;
            picHose3.Location = hoseLocation;

            picHose4.Parent = picHoseMount3;
            picHose4.Location = hoseLocation;

            picHose5.Parent = picHoseMount4;
            picHose5.Location = hoseLocation;

            picHose6.Parent = picHoseMount5;
            picHose6.Location = hoseLocation;

            picHose7.Parent = picHoseMount6;
            picHose7.Location = hoseLocation;

            picHose8.Parent = picHoseMount7;
            picHose8.Location = hoseLocation;

            // Main-state items are radio checks because only one main state applies; sub-state
            // items below are plain checks since several flags can be set together.
            MenuItem mainStateMenu = new MenuItem("FpMainState");
            for (int i = 0; i < FuellingPoint.MainStateStrings.Length; i++)
            {
                // Menus treat a single & as a mnemonic marker, so it is doubled to show literally.
                // The Tag holds the index, which miFpMainState_Click casts back to FpMainState, so
                // MainStateStrings must follow the enum's numbering.
                int index = mainStateMenu.MenuItems.Add(new MenuItem(FuellingPoint.MainStateStrings[i].Replace("&", "&&"), new EventHandler(miFpMainState_Click)));
                mainStateMenu.MenuItems[index].RadioCheck = true;
                // Initial check only; ContextMenu_Popup recomputes it each time the menu opens.
                mainStateMenu.MenuItems[index].Checked = (i == (int)mFp.MainState);
                mainStateMenu.MenuItems[index].Tag = i;
            }
            mMenu.MenuItems.Add(mainStateMenu);

            MenuItem subStateMenu = new MenuItem("FpSubState");

            for (int i = 0; i < FuellingPoint.SubStateStrings.Length; i++)
            {
                // Item index i becomes the Tag; miFpSubState_Click and ContextMenu_Popup map
                // indices 0..7 to specific flags, so this array's order must match that mapping.
                int index = subStateMenu.MenuItems.Add(new MenuItem(FuellingPoint.SubStateStrings[i], new EventHandler(miFpSubState_Click)));
                // Popup replaces these initial values with per-flag tests before the menu is
                // shown.
                subStateMenu.MenuItems[index].Checked = (i == (int)mFp.SubState);
                subStateMenu.MenuItems[index].Tag = i;
            }
            mMenu.MenuItems.Add(subStateMenu);

            mMenu.MenuItems.Add(new MenuItem("edit", new EventHandler(miEdit_Click)));
            
            this.ContextMenu = mMenu;
            // Rechecking on each popup keeps the marks in line with the fuelling point's state at
            // the moment the menu opens, including changes made elsewhere.
            this.ContextMenu.Popup += ContextMenu_Popup;
        }

        public FuellingPoint Fp
        {
            get { return mFp; }
        }

        /// <summary>
        /// Opens the edit dialog, disposed by the using block. On OK the chosen states are applied,
        /// the fuelling point is saved to cfg and the display refreshed; on any other result
        /// InitOptions is called on the fuelling point instead.
        /// </summary>
        private void miEdit_Click(object sender, EventArgs e)
        {
            using (DlgFuellingPoint dlg = new DlgFuellingPoint(mFp, mDoms.cfg, this))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Dialog states are cast to the enums; SetState runs before Save, so Save is
                    // handed the fuelling point with the new states applied.
                    mFp.SetState((FpMainState)dlg.MainState, (FpSubState)dlg.SubState);
                    mDoms.cfg.Save(mFp);
                    UpdateStatus();
                }
                else
                {
                    mFp.InitOptions();
                }
            }
        }

        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            // Radio-checks the main-state item whose Tag equals the current MainState's integer
            // value.
            foreach (MenuItem mi in mMenu.MenuItems[0].MenuItems)
            {
                mi.Checked = (int)mi.Tag == (int)mFp.MainState;
            }
            // Sub-state items are read by fixed index 0..7, one flag each, in the same order as
            // the switch in miFpSubState_Click, so the submenu must hold at least eight items.
            // Example: a SubState with only IsOnline set checks item 2 alone.
            mMenu.MenuItems[1].MenuItems[0].Checked = (((int)mFp.SubState & (int)FpSubState.LockedByPos) > 0);
            mMenu.MenuItems[1].MenuItems[1].Checked = (((int)mFp.SubState & (int)FpSubState.IsSupervised) > 0);
            mMenu.MenuItems[1].MenuItems[2].Checked = (((int)mFp.SubState & (int)FpSubState.IsOnline) > 0);
            mMenu.MenuItems[1].MenuItems[3].Checked = (((int)mFp.SubState & (int)FpSubState.Estopped) > 0);
            mMenu.MenuItems[1].MenuItems[4].Checked = (((int)mFp.SubState & (int)FpSubState.HasFreeBuffer) > 0);
            mMenu.MenuItems[1].MenuItems[5].Checked = (((int)mFp.SubState & (int)FpSubState.IsInErrorState) > 0);
            mMenu.MenuItems[1].MenuItems[6].Checked = (((int)mFp.SubState & (int)FpSubState.HasActiveGrades) > 0);
            mMenu.MenuItems[1].MenuItems[7].Checked = (((int)mFp.SubState & (int)FpSubState.IsPreset) > 0);
        }

        private void miFpMainState_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            // Tag is a boxed int, so it is unboxed to int before the enum cast; the sub-state is
            // passed through unchanged.
            mFp.SetState((FpMainState)(int)mi.Tag, mFp.SubState);
            UpdateStatus();
        }

        private void miFpSubState_Click(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            FpSubState state = mFp.SubState;
            // XOR toggles only the clicked flag, so clicking LockedByPos twice restores the
            // original value. A Tag outside 0..7 leaves the state as it was, yet SetState and
            // UpdateStatus still run.
            switch ((int)mi.Tag)
            {
                case 0: state ^= FpSubState.LockedByPos; break;
                case 1: state ^= FpSubState.IsSupervised; break;
                case 2: state ^= FpSubState.IsOnline; break;
                case 3: state ^= FpSubState.Estopped; break;
                case 4: state ^= FpSubState.HasFreeBuffer; break;
                case 5: state ^= FpSubState.IsInErrorState; break;
                case 6: state ^= FpSubState.HasActiveGrades; break;
                case 7: state ^= FpSubState.IsPreset; break;
            }

            mFp.SetState(mFp.MainState, state);
            UpdateStatus();
        }

        /// <summary>
        /// For options 1..NozzleCount, up to eight, puts the grade text for price group PgId in the
        /// hose tooltip and stores the Grade in the hose's Tag for picHose_MouseClick. A null grade
        /// leaves that hose's tooltip and Tag untouched, so the Tag can keep the designer's string
        /// and picHose_MouseClick then finds no Grade.
        /// </summary>
        public void PricesChanged()
        {
            if (mFp.NozzleCount >= 1)
            {
                // Option numbers here run 1..8, the same values picHose_MouseClick passes to
                // SetGradeOption; FpControl_Load checks the same hoses through Options[0..7].
                Grade g1 = mFp.OptionGrade(1);
                if (g1 != null)
                {
                    toolTip1.SetToolTip(picHose1, g1.ToString(mFp.PgId));
                    picHose1.Tag = g1;
                }
            }
            if (mFp.NozzleCount >= 2)
            {
                Grade g2 = mFp.OptionGrade(2);
                if (g2 != null)
                {
                    toolTip1.SetToolTip(picHose2, g2.ToString(mFp.PgId));
                    picHose2.Tag = g2;
                }
            }
            if (mFp.NozzleCount >= 3)
            {
                Grade g3 = mFp.OptionGrade(3);
                if (g3 != null)
                {
                    toolTip1.SetToolTip(picHose3, g3.ToString(mFp.PgId));
                    picHose3.Tag = g3;
                }
            }
            if (mFp.NozzleCount >= 4)
            {
                Grade g4 = mFp.OptionGrade(4);
                if (g4 != null)
                {
                    toolTip1.SetToolTip(picHose4, g4.ToString(mFp.PgId));
                    picHose4.Tag = g4;
                }
            }
            if (mFp.NozzleCount >= 5)
            {
                Grade g5 = mFp.OptionGrade(5);
                if (g5 != null)
                {
                    toolTip1.SetToolTip(picHose5, g5.ToString(mFp.PgId));
                    picHose5.Tag = g5;
                }
            }
            if (mFp.NozzleCount >= 6)
            {
                Grade g6 = mFp.OptionGrade(6);
                if (g6 != null)
                {
                    toolTip1.SetToolTip(picHose6, g6.ToString(mFp.PgId));
                    picHose6.Tag = g6;
                }
            }
            if (mFp.NozzleCount >= 7)
            {
                Grade g7 = mFp.OptionGrade(7);
                if (g7 != null)
                {
                    toolTip1.SetToolTip(picHose7, g7.ToString(mFp.PgId));
                    picHose7.Tag = g7;
                }
            }
            if (mFp.NozzleCount >= 8)
            {
                Grade g8 = mFp.OptionGrade(8);
                if (g8 != null)
                {
                    toolTip1.SetToolTip(picHose8, g8.ToString(mFp.PgId));
                    picHose8.Tag = g8;
                }
            }
        }

        /// <summary>
        /// Hides the mount and hose for each null entry in Options, index 0 pairing with
        /// picHoseMount0 and picHose1 and index 7 with picHoseMount7 and picHose8, so at least
        /// eight entries are read. It then loads tooltips and shows any existing first transaction.
        /// </summary>
        private void FpControl_Load(object sender, EventArgs e)
        {
            if (mFp.Options[7] == null)
            {
                picHoseMount7.Visible = false;
                picHose8.Visible = false;
            }
            if (mFp.Options[6] == null)
            {
                picHoseMount6.Visible = false;
                picHose7.Visible = false;
            }
            if (mFp.Options[5] == null)
            {
                picHoseMount5.Visible = false;
                picHose6.Visible = false;
            }
            if (mFp.Options[4] == null)
            {
                picHoseMount4.Visible = false;
                picHose5.Visible = false;
            }
            if (mFp.Options[3] == null)
            {
                picHoseMount3.Visible = false;
                picHose4.Visible = false;
            }
            if (mFp.Options[2] == null)
            {
                picHoseMount2.Visible = false;
                picHose3.Visible = false;
            }
            if (mFp.Options[1] == null)
            {
                picHoseMount1.Visible = false;
                picHose2.Visible = false;
            }
            if (mFp.Options[0] == null)
            {
                picHoseMount0.Visible = false;
                picHose1.Visible = false;
            }

            PricesChanged();

            // Fills price, money and volume from a transaction already recorded when the control
            // loads; without one the displays are left as they are.
            if(mFp.Transaction1 != null)
            {
                tbPrice.UpdateValue(mFp.Trans1PriceString);
                tbMoney.UpdateValue(mFp.Trans1MoneyString);
                tbVolume.UpdateValue(mFp.Trans1VolumeString);
            }
            UpdateStatus();
        }

        /// <summary>
        /// Writes the id summary and colours the status panel from MainState, then refreshes hose
        /// prices. Example: MainState 3, SmId 1, SubState 5, FmgId 2, OpmId 0, PgId 1 give "fp
        /// 03-01, 05, fm 02, om 00, pg 01".
        /// </summary>
        public void UpdateStatus()
        {
            // States are cast to byte before formatting, so they show as two-digit numbers rather
            // than enum names.
            this.lblDomsIds.Text = string.Format("fp {0}-{1}, {2}, fm {3}, om {4}, pg {5}", ((byte)mFp.MainState).ToString("00"), mFp.SmId.ToString("00"), ((byte)mFp.SubState).ToString("00"), mFp.FmgId.ToString("00"), mFp.OpmId.ToString("00"), mFp.PgId.ToString("00"));
            Color c = Color.Black;
            Color color = Color.Beige;
            // A MainState not listed keeps the black panel colour.
            switch (mFp.MainState)
            {
                case FpMainState.Calling: c = Color.Silver; color = Color.LightGray; break;
                case FpMainState.Closed: c = Color.DimGray; color = Color.DimGray; break;
                case FpMainState.Error: c = Color.Red; color = Color.WhiteSmoke; break;
                case FpMainState.Fuelling: c = Color.Bisque; color = Color.SpringGreen; break;
                case FpMainState.FuellingPaused: c = Color.Orange; color = Color.SpringGreen; break;
                case FpMainState.FuellingTerminated: c = Color.Gold; color = Color.SpringGreen; break;

                case FpMainState.Idle: c = Color.Silver; color = Color.DarkGray; break;
                case FpMainState.PreAuthorized: c = Color.Bisque; color = Color.LemonChiffon; break;
                case FpMainState.Starting: c = Color.Bisque; color = Color.Beige; break;
                case FpMainState.StartingPaused: c = Color.Orange; color = Color.Beige; break;
                case FpMainState.StartingTerminated: c = Color.Gold; color = Color.Beige; break;
                case FpMainState.Unavailable: c = Color.Red; color = Color.Yellow; break;
                case FpMainState.UnavailableAndCalling: c = Color.Red; color = Color.LightGray; break;
                case FpMainState.Unconfigured: c = Color.White; color = Color.White; break;
            }
            panel1.BackColor = c;
            // Called here so every state change also refreshes tooltips and Grade tags.
            PricesChanged();
        }

        /// <summary>
        /// Adds volume for the time since the previous tick, then shows the new volume and money.
        /// Time is in 100-ns DateTime ticks, so 100 ms elapsed gives 1,000,000; the track bar value
        /// divided by 10 is the rate factor, its initial 5 giving 0.5.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            long t = DateTime.Now.Ticks;
            mFp.IncrementVolume((int)(t - mLastTick), (double)trackBar1.Value / 10.0);
            // Stored after the increment so the next tick counts only its own interval.
            mLastTick = t;

            tbVolume.UpdateValue(mFp.CurrentVolumeString);
            tbMoney.UpdateValue(mFp.CurrentMoneyString);
        }

        /// <summary>
        /// Hangs up the lifted hose. Only that hose's mount has a Hand cursor, so clicks on other
        /// mounts, or on any mount while no hose is lifted, do nothing.
        /// </summary>
        private void pic_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PictureBox pic = sender as PictureBox;
                if (pic != null)
                {
                    if (pic == picHoseMount0 || pic == picHoseMount1 || pic == picHoseMount2 || pic == picHoseMount3 || pic == picHoseMount4 || pic == picHoseMount5 || pic == picHoseMount6 || pic == picHoseMount7)
                    {
                        if (pic.Cursor == Cursors.Hand)
                        {
                            // Shows the hose hidden when it was lifted, makes every hose clickable
                            // again and every mount inert, restoring the idle cursor pattern.
                            picHosePane.Visible = true;
                            picHoseMount0.Cursor = Cursors.Default;
                            picHoseMount1.Cursor = Cursors.Default;
                            picHoseMount2.Cursor = Cursors.Default;
                            picHoseMount3.Cursor = Cursors.Default;
                            picHoseMount4.Cursor = Cursors.Default;
                            picHoseMount5.Cursor = Cursors.Default;
                            picHoseMount6.Cursor = Cursors.Default;
                            picHoseMount7.Cursor = Cursors.Default;
                            picHose4.Cursor = Cursors.Hand;
                            picHose1.Cursor = Cursors.Hand;
                            picHose3.Cursor = Cursors.Hand;
                            picHose2.Cursor = Cursors.Hand;
                            picHose5.Cursor = Cursors.Hand;
                            picHose6.Cursor = Cursors.Hand;
                            picHose7.Cursor = Cursors.Hand;
                            picHose8.Cursor = Cursors.Hand;

                            // Stopping the timer ends volume counting; option 0, outside the 1..8
                            // used for hoses, is then selected on the fuelling point.
                            timer1.Enabled = false;
                            mFp.SetGradeOption(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lifts a hose. It acts only while hoses carry the Hand cursor, that is, while no hose is
        /// lifted; it records the hose and grade, makes only the matching mount clickable, selects
        /// option 1..8, hides the hose and, when a Grade is known, shows its price and starts
        /// volume counting.
        /// </summary>
        private void picHose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PictureBox pic = sender as PictureBox;
                if (pic != null)
                {
                    if (pic == picHose4 || pic == picHose1 || pic == picHose3 || pic == picHose2 || pic == picHose5 || pic == picHose6 || pic == picHose7 || pic == picHose8)
                    {
                        if (pic.Cursor == Cursors.Hand)
                        {
                            Grade g = pic.Tag as Grade;
                            picHosePane = pic;
                            mBelGrade = g;

                            // Clearing every cursor, then setting one mount to Hand, leaves a
                            // single clickable target, which keeps at most one hose lifted.
                            picHoseMount0.Cursor = Cursors.Default;
                            picHoseMount1.Cursor = Cursors.Default;
                            picHoseMount2.Cursor = Cursors.Default;
                            picHoseMount3.Cursor = Cursors.Default;
                            picHoseMount4.Cursor = Cursors.Default;
                            picHoseMount5.Cursor = Cursors.Default;
                            picHoseMount6.Cursor = Cursors.Default;
                            picHoseMount7.Cursor = Cursors.Default;
                            picHose4.Cursor = Cursors.Default;
                            picHose1.Cursor = Cursors.Default;
                            picHose3.Cursor = Cursors.Default;
                            picHose2.Cursor = Cursors.Default;
                            picHose5.Cursor = Cursors.Default;
                            picHose6.Cursor = Cursors.Default;
                            picHose7.Cursor = Cursors.Default;
                            picHose8.Cursor = Cursors.Default;

                            // Maps hose picture n to option n and mount n-1; picHose3, for
                            // example, gives option 3 and makes picHoseMount2 clickable.
                            byte option = 0;
                            if (pic == picHose1)
                            {
                                picHoseMount0.Cursor = Cursors.Hand;
                                option = 1;
                            }
                            if (pic == picHose2)
                            {
                                picHoseMount1.Cursor = Cursors.Hand;
                                option = 2;
                            }
                            if (pic == picHose3)
                            {
                                picHoseMount2.Cursor = Cursors.Hand;
                                option = 3;
                            }
                            if (pic == picHose4)
                            {
                                picHoseMount3.Cursor = Cursors.Hand;
                                option = 4;
                            }
                            if (pic == picHose5)
                            {
                                picHoseMount4.Cursor = Cursors.Hand;
                                option = 5;
                            }
                            if (pic == picHose6)
                            {
                                picHoseMount5.Cursor = Cursors.Hand;
                                option = 6;
                            }
                            if (pic == picHose7)
                            {
                                picHoseMount6.Cursor = Cursors.Hand;
                                option = 7;
                            }
                            if (pic == picHose8)
                            {
                                picHoseMount7.Cursor = Cursors.Hand;
                                option = 8;
                            }

                            // A false result only shows a message; the hose is still hidden below
                            // and its mount stays clickable.
                            if (!mFp.SetGradeOption(option))
                            {
                                System.Windows.Forms.MessageBox.Show("This ni nice, but do what?");
                            }

                            pic.Visible = false;
                            // With no Grade in the Tag, the hose is lifted without a price or
                            // timer, so no volume is counted for this lift.
                            if (g != null)
                            {
                                tbPrice.UpdateValue(g.PriceRealString(mFp.PgId));
                                timer1.Enabled = true;
                                // Set here so the first increment measures from the lift; Tick is
                                // raised on the UI thread and cannot run until this handler
                                // returns.
                                mLastTick = DateTime.Now.Ticks;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel light gray border around the client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1 and timer1, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FpControl));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDomsIds = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tbPrice = new EmuPSS.PpPriceControl();
            this.tbMoney = new EmuPSS.PpPriceControl();
            this.tbVolume = new EmuPSS.PpPriceControl();
            this.picHose8 = new System.Windows.Forms.PictureBox();
            this.picHose7 = new System.Windows.Forms.PictureBox();
            this.picHose6 = new System.Windows.Forms.PictureBox();
            this.picHoseMount7 = new System.Windows.Forms.PictureBox();
            this.picHoseMount6 = new System.Windows.Forms.PictureBox();
            this.picHoseMount5 = new System.Windows.Forms.PictureBox();
            this.lblFpId = new System.Windows.Forms.Label();
            this.picHose5 = new System.Windows.Forms.PictureBox();
            this.picHose4 = new System.Windows.Forms.PictureBox();
            this.picHose3 = new System.Windows.Forms.PictureBox();
            this.picHose2 = new System.Windows.Forms.PictureBox();
            this.picHose1 = new System.Windows.Forms.PictureBox();
            this.picHoseMount4 = new System.Windows.Forms.PictureBox();
            this.picHoseMount3 = new System.Windows.Forms.PictureBox();
            this.picHoseMount2 = new System.Windows.Forms.PictureBox();
            this.picHoseMount1 = new System.Windows.Forms.PictureBox();
            this.picHoseMount0 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount0)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Red;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(166, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(66, 77);
            this.panel1.TabIndex = 13;
            // 
            // lblDomsIds
            // 
            this.lblDomsIds.Font = new System.Drawing.Font("Verdana", 7F);
            this.lblDomsIds.ForeColor = System.Drawing.Color.Gray;
            this.lblDomsIds.Location = new System.Drawing.Point(37, 3);
            this.lblDomsIds.Name = "lblDomsIds";
            this.lblDomsIds.Size = new System.Drawing.Size(59, 36);
            this.lblDomsIds.TabIndex = 15;
            this.lblDomsIds.Text = "fp12345sm2\r\nfm3oi4\r\npi5";
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Location = new System.Drawing.Point(1, 38);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(89, 23);
            this.trackBar1.TabIndex = 16;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Value = 5;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tbPrice
            // 
            this.tbPrice.BackColor = System.Drawing.Color.White;
            this.tbPrice.Location = new System.Drawing.Point(172, 51);
            this.tbPrice.Margin = new System.Windows.Forms.Padding(0);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tbPrice.Size = new System.Drawing.Size(55, 22);
            this.tbPrice.TabIndex = 23;
            // 
            // tbMoney
            // 
            this.tbMoney.BackColor = System.Drawing.Color.White;
            this.tbMoney.Location = new System.Drawing.Point(172, 5);
            this.tbMoney.Margin = new System.Windows.Forms.Padding(0);
            this.tbMoney.Name = "tbMoney";
            this.tbMoney.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tbMoney.Size = new System.Drawing.Size(55, 22);
            this.tbMoney.TabIndex = 23;
            // 
            // tbVolume
            // 
            this.tbVolume.BackColor = System.Drawing.Color.White;
            this.tbVolume.Location = new System.Drawing.Point(172, 28);
            this.tbVolume.Margin = new System.Windows.Forms.Padding(0);
            this.tbVolume.Name = "tbVolume";
            this.tbVolume.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tbVolume.Size = new System.Drawing.Size(55, 22);
            this.tbVolume.TabIndex = 23;
            // 
            // picHose8
            // 
            this.picHose8.BackColor = System.Drawing.Color.Transparent;
            this.picHose8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHose8.Image = ((System.Drawing.Image)(resources.GetObject("picHoseMount6.Image")));
            this.picHose8.InitialImage = null;
            this.picHose8.Location = new System.Drawing.Point(213, 107);
            this.picHose8.Name = "picHoseMount6";
            this.picHose8.Size = new System.Drawing.Size(12, 61);
            this.picHose8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHose8.TabIndex = 22;
            this.picHose8.TabStop = false;
            this.picHose8.Tag = "y10";
            this.picHose8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picHose_MouseClick);
            // 
            // picHose7
            // 
            this.picHose7.BackColor = System.Drawing.Color.Transparent;
            this.picHose7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHose7.Image = ((System.Drawing.Image)(resources.GetObject("picHoseMount4.Image")));
            this.picHose7.InitialImage = null;
            this.picHose7.Location = new System.Drawing.Point(184, 107);
            this.picHose7.Name = "picHoseMount4";
            this.picHose7.Size = new System.Drawing.Size(12, 61);
            this.picHose7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHose7.TabIndex = 21;
            this.picHose7.TabStop = false;
            this.picHose7.Tag = "t12";
            this.picHose7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picHose_MouseClick);
            // 
            // picHose6
            // 
            this.picHose6.BackColor = System.Drawing.Color.Transparent;
            this.picHose6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHose6.Image = ((System.Drawing.Image)(resources.GetObject("picHoseMount2.Image")));
            this.picHose6.InitialImage = null;
            this.picHose6.Location = new System.Drawing.Point(155, 107);
            this.picHose6.Name = "picHoseMount2";
            this.picHose6.Size = new System.Drawing.Size(12, 61);
            this.picHose6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHose6.TabIndex = 20;
            this.picHose6.TabStop = false;
            this.picHose6.Tag = "x8";
            this.picHose6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picHose_MouseClick);
            // 
            // picHoseMount7
            // 
            this.picHoseMount7.Image = global::EmuPSS.Properties.Resources.hose;
            this.picHoseMount7.InitialImage = null;
            this.picHoseMount7.Location = new System.Drawing.Point(206, 81);
            this.picHoseMount7.Name = "picHoseMount3";
            this.picHoseMount7.Size = new System.Drawing.Size(24, 66);
            this.picHoseMount7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHoseMount7.TabIndex = 19;
            this.picHoseMount7.TabStop = false;
            this.picHoseMount7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_MouseClick);
            // 
            // picHoseMount6
            // 
            this.picHoseMount6.Image = global::EmuPSS.Properties.Resources.hose;
            this.picHoseMount6.InitialImage = null;
            this.picHoseMount6.Location = new System.Drawing.Point(177, 81);
            this.picHoseMount6.Name = "picHoseMount1";
            this.picHoseMount6.Size = new System.Drawing.Size(24, 66);
            this.picHoseMount6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHoseMount6.TabIndex = 18;
            this.picHoseMount6.TabStop = false;
            this.picHoseMount6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_MouseClick);
            // 
            // picHoseMount5
            // 
            this.picHoseMount5.Image = global::EmuPSS.Properties.Resources.hose;
            this.picHoseMount5.InitialImage = null;
            this.picHoseMount5.Location = new System.Drawing.Point(148, 81);
            this.picHoseMount5.Name = "picHoseMount7";
            this.picHoseMount5.Size = new System.Drawing.Size(24, 66);
            this.picHoseMount5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHoseMount5.TabIndex = 17;
            this.picHoseMount5.TabStop = false;
            this.picHoseMount5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_MouseClick);
            // 
            // lblFpId
            // 
            this.lblFpId.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblFpId.Image = global::EmuPSS.Properties.Resources.fuelling_point;
            this.lblFpId.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFpId.Location = new System.Drawing.Point(3, 3);
            this.lblFpId.Margin = new System.Windows.Forms.Padding(0);
            this.lblFpId.Name = "lblFpId";
            this.lblFpId.Size = new System.Drawing.Size(19, 32);
            this.lblFpId.TabIndex = 14;
            this.lblFpId.Text = "12";
            this.lblFpId.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // picHose5
            // 
            this.picHose5.BackColor = System.Drawing.Color.Transparent;
            this.picHose5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHose5.Image = ((System.Drawing.Image)(resources.GetObject("picHose4.Image")));
            this.picHose5.InitialImage = null;
            this.picHose5.Location = new System.Drawing.Point(126, 107);
            this.picHose5.Name = "picHose4";
            this.picHose5.Size = new System.Drawing.Size(12, 61);
            this.picHose5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHose5.TabIndex = 9;
            this.picHose5.TabStop = false;
            this.picHose5.Tag = "y10";
            this.picHose5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picHose_MouseClick);
            // 
            // picHose4
            // 
            this.picHose4.BackColor = System.Drawing.Color.Transparent;
            this.picHose4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHose4.Image = ((System.Drawing.Image)(resources.GetObject("picHose1.Image")));
            this.picHose4.InitialImage = null;
            this.picHose4.Location = new System.Drawing.Point(97, 107);
            this.picHose4.Name = "picHose1";
            this.picHose4.Size = new System.Drawing.Size(12, 61);
            this.picHose4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHose4.TabIndex = 8;
            this.picHose4.TabStop = false;
            this.picHose4.Tag = "t12";
            this.picHose4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picHose_MouseClick);
            // 
            // picHose3
            // 
            this.picHose3.BackColor = System.Drawing.Color.Transparent;
            this.picHose3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHose3.Image = ((System.Drawing.Image)(resources.GetObject("picHose3.Image")));
            this.picHose3.InitialImage = null;
            this.picHose3.Location = new System.Drawing.Point(68, 107);
            this.picHose3.Name = "picHose3";
            this.picHose3.Size = new System.Drawing.Size(12, 61);
            this.picHose3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHose3.TabIndex = 7;
            this.picHose3.TabStop = false;
            this.picHose3.Tag = "x8";
            this.picHose3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picHose_MouseClick);
            // 
            // picHose2
            // 
            this.picHose2.BackColor = System.Drawing.Color.Transparent;
            this.picHose2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHose2.Image = ((System.Drawing.Image)(resources.GetObject("picHose2.Image")));
            this.picHose2.InitialImage = null;
            this.picHose2.Location = new System.Drawing.Point(39, 107);
            this.picHose2.Name = "picHose2";
            this.picHose2.Size = new System.Drawing.Size(12, 61);
            this.picHose2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHose2.TabIndex = 6;
            this.picHose2.TabStop = false;
            this.picHose2.Tag = "z6";
            this.picHose2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picHose_MouseClick);
            // 
            // picHose1
            // 
            this.picHose1.BackColor = System.Drawing.Color.Transparent;
            this.picHose1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picHose1.Image = ((System.Drawing.Image)(resources.GetObject("picHose5.Image")));
            this.picHose1.InitialImage = null;
            this.picHose1.Location = new System.Drawing.Point(10, 107);
            this.picHose1.Name = "picHose5";
            this.picHose1.Size = new System.Drawing.Size(12, 61);
            this.picHose1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHose1.TabIndex = 5;
            this.picHose1.TabStop = false;
            this.picHose1.Tag = "z5";
            this.picHose1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picHose_MouseClick);
            // 
            // picHoseMount4
            // 
            this.picHoseMount4.Image = global::EmuPSS.Properties.Resources.hose;
            this.picHoseMount4.InitialImage = null;
            this.picHoseMount4.Location = new System.Drawing.Point(119, 81);
            this.picHoseMount4.Name = "picBelly4";
            this.picHoseMount4.Size = new System.Drawing.Size(24, 66);
            this.picHoseMount4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHoseMount4.TabIndex = 4;
            this.picHoseMount4.TabStop = false;
            this.picHoseMount4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_MouseClick);
            // 
            // picHoseMount3
            // 
            this.picHoseMount3.Image = global::EmuPSS.Properties.Resources.hose;
            this.picHoseMount3.InitialImage = null;
            this.picHoseMount3.Location = new System.Drawing.Point(90, 81);
            this.picHoseMount3.Name = "picBelly1";
            this.picHoseMount3.Size = new System.Drawing.Size(24, 66);
            this.picHoseMount3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHoseMount3.TabIndex = 3;
            this.picHoseMount3.TabStop = false;
            this.picHoseMount3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_MouseClick);
            // 
            // picHoseMount2
            // 
            this.picHoseMount2.Image = global::EmuPSS.Properties.Resources.hose;
            this.picHoseMount2.InitialImage = null;
            this.picHoseMount2.Location = new System.Drawing.Point(61, 81);
            this.picHoseMount2.Name = "picBelly3";
            this.picHoseMount2.Size = new System.Drawing.Size(24, 66);
            this.picHoseMount2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHoseMount2.TabIndex = 2;
            this.picHoseMount2.TabStop = false;
            this.picHoseMount2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_MouseClick);
            // 
            // picHoseMount1
            // 
            this.picHoseMount1.Image = global::EmuPSS.Properties.Resources.hose;
            this.picHoseMount1.InitialImage = null;
            this.picHoseMount1.Location = new System.Drawing.Point(32, 81);
            this.picHoseMount1.Name = "picBelly2";
            this.picHoseMount1.Size = new System.Drawing.Size(24, 66);
            this.picHoseMount1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHoseMount1.TabIndex = 1;
            this.picHoseMount1.TabStop = false;
            this.picHoseMount1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_MouseClick);
            // 
            // picHoseMount0
            // 
            this.picHoseMount0.Image = global::EmuPSS.Properties.Resources.hose;
            this.picHoseMount0.InitialImage = null;
            this.picHoseMount0.Location = new System.Drawing.Point(3, 81);
            this.picHoseMount0.Name = "picBelly5";
            this.picHoseMount0.Size = new System.Drawing.Size(24, 66);
            this.picHoseMount0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHoseMount0.TabIndex = 0;
            this.picHoseMount0.TabStop = false;
            this.picHoseMount0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_MouseClick);
            // 
            // FpControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbPrice);
            this.Controls.Add(this.tbMoney);
            this.Controls.Add(this.tbVolume);
            this.Controls.Add(this.picHose8);
            this.Controls.Add(this.picHose7);
            this.Controls.Add(this.picHose6);
            this.Controls.Add(this.picHoseMount7);
            this.Controls.Add(this.picHoseMount6);
            this.Controls.Add(this.picHoseMount5);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.lblDomsIds);
            this.Controls.Add(this.lblFpId);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.picHose5);
            this.Controls.Add(this.picHose4);
            this.Controls.Add(this.picHose3);
            this.Controls.Add(this.picHose2);
            this.Controls.Add(this.picHose1);
            this.Controls.Add(this.picHoseMount4);
            this.Controls.Add(this.picHoseMount3);
            this.Controls.Add(this.picHoseMount2);
            this.Controls.Add(this.picHoseMount1);
            this.Controls.Add(this.picHoseMount0);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "FpControl";
            this.Size = new System.Drawing.Size(234, 152);
            this.Load += new System.EventHandler(this.FpControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHose1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHoseMount0)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
