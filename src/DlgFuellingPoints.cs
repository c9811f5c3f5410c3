/*
 * Shows a dialog for managing the fuelling points held in Config: a custom-drawn list, plus
 * buttons to add, copy, edit and delete entries. Each change goes through Config (Save,
 * AddFuellingPoint or Delete), and the list's BindingSource is then rebuilt from config.Fps. The
 * owner passes in the collection holding the FpControl widgets, so an edit can refresh the
 * matching widget. The owner also passes a DomsServer, which is attached to every point created
 * here. After closing, the owner can read ControlsChanged to learn whether points were added,
 * copied or deleted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgFuellingPoints : Form
    {
        /// <summary>
        /// Source of the fuelling point array (Fps) and the grade table that DrawItem reads grade
        /// names from.
        /// </summary>
        private Config config;

        /// <summary>
        /// Set by add, copy and delete only; an edit that changes state leaves it false.
        /// </summary>
        private bool controlsChanged;

        /// <summary>
        /// Searched by btnEdit_Click for the FpControl bound to the selected point; items of other
        /// control types are skipped.
        /// </summary>
        private readonly Control.ControlCollection fpControls;

        private readonly DomsServer domsServer;

        private IContainer components;

        private Button btnClose;

        private Button btnEdit;

        private Button btnDelete;

        private ListBox lstFps;

        private Button btnAdd;

        private PictureBox picDispenser;

        private Button btnCopy;

        public bool ControlsChanged
        {
            get
            {
                return controlsChanged;
            }
            private set
            {
                controlsChanged = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run before the DataSource assignment, because lstFps is created
        /// there.
        /// </summary>
        public DlgFuellingPoints(Config cfg, Control.ControlCollection fpcontrols, DomsServer doms)
        {
            InitializeComponent();
            config = cfg;
            fpControls = fpcontrols;
            domsServer = doms;
            lstFps.DataSource = new BindingSource(cfg.Fps, null);
        }

        /// <summary>
        /// Opens the single-point editor; on OK it applies the chosen main and sub state, saves,
        /// rebinds and refreshes the matching widget.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lstFps.SelectedItem != null)
            {
                FuellingPoint fuellingPoint = (FuellingPoint)lstFps.SelectedItem;
                if (fuellingPoint != null)
                {
                    FpControl fpControl = null;
                    // The loop has no break, so it keeps the last control whose Fp is the same
                    // object reference. If none matches, fpControl stays null and is passed to the
                    // editor as null.
                    foreach (object item in fpControls)
                    {
                        FpControl control = item as FpControl;
                        if (control != null && control.Fp == fuellingPoint)
                        {
                            fpControl = control;
                        }
                    }
                    using (DlgFuellingPoint dlgFuellingPoint = new DlgFuellingPoint(fuellingPoint, config, fpControl))
                    {
                        if (dlgFuellingPoint.ShowDialog() == DialogResult.OK)
                        {
                            fuellingPoint.SetState((FpMainState)dlgFuellingPoint.MainState, (FpSubState)dlgFuellingPoint.SubState);
                            config.Save(fuellingPoint);
                            lstFps.DataSource = new BindingSource(config.Fps, null);
                            if (fpControl != null)
                            {
                                fpControl.UpdateStatus();
                            }
                            return;
                        }
                        // Reached on any result other than OK, because the OK branch returns
                        // first; InitOptions runs before the editor is disposed.
                        fuellingPoint.InitOptions();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before removing the selected point from Config; if nothing is
        /// selected it only plays the system Hand sound.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            FuellingPoint fuellingPoint = lstFps.SelectedItem as FuellingPoint;
            if (fuellingPoint != null)
            {
                if (MessageBox.Show(StringDecoder.Decode(60922) + fuellingPoint.ToString() + StringDecoder.Decode(46875), StringDecoder.Decode(46984), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    config.Delete(fuellingPoint);
                    ControlsChanged = true;
                    lstFps.DataSource = new BindingSource(config.Fps, null);
                }
            }
            else
            {
                SystemSounds.Hand.Play();
            }
        }

        /// <summary>
        /// Row height is one 16 px header line plus one 16 px line per nozzle, e.g. NozzleCount 3
        /// gives (3 + 1) * 16 = 64. An out-of-range index or a non-FuellingPoint item keeps the
        /// default height.
        /// </summary>
        private void lstFps_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            FuellingPoint fuellingPoint = (e.Index >= 0 && e.Index < lstFps.Items.Count) ? lstFps.Items[e.Index] as FuellingPoint : null;
            if (fuellingPoint != null)
            {
                e.ItemHeight = (fuellingPoint.NozzleCount + 1) * 16;
            }
        }

        /// <summary>
        /// Draws the id in bold at the row origin and three gray column labels at x offsets 50, 70
        /// and 100. Each nozzle line is drawn at y + (index + 1) * 16, which matches the height
        /// reserved in MeasureItem.
        /// </summary>
        private void lstFps_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            FuellingPoint fuellingPoint = (e.Index >= 0 && e.Index < lstFps.Items.Count) ? lstFps.Items[e.Index] as FuellingPoint : null;
            if (fuellingPoint == null)
            {
                return;
            }
            int id = fuellingPoint.Id;
            using (Font bold = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
            using (Font regular = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Regular))
            {
                e.Graphics.DrawString(string.Format(StringDecoder.Decode(60955), id), bold, Brushes.Black, e.Bounds);
                e.Graphics.DrawString(StringDecoder.Decode(57490), regular, Brushes.DarkGray, e.Bounds.Location.X + 50, e.Bounds.Location.Y);
                e.Graphics.DrawString(StringDecoder.Decode(60968), regular, Brushes.DarkGray, e.Bounds.Location.X + 70, e.Bounds.Location.Y);
                e.Graphics.DrawString(StringDecoder.Decode(60977), regular, Brushes.DarkGray, e.Bounds.Location.X + 100, e.Bounds.Location.Y);
                int index = 0;
                while (index < fuellingPoint.NozzleCount)
                {
                    // A null option draws nothing, but its 16 px slot stays reserved, leaving a
                    // blank line.
                    if (fuellingPoint.Options[index] != null)
                    {
                        e.Graphics.DrawString(string.Format(StringDecoder.Decode(57505), fuellingPoint.Options[index].Id), regular, Brushes.Black, e.Bounds.Location.X + 50, e.Bounds.Location.Y + (index + 1) * 16);
                        e.Graphics.DrawString(string.Format(StringDecoder.Decode(57512), fuellingPoint.Options[index].TankId), regular, Brushes.Black, e.Bounds.Location.X + 70, e.Bounds.Location.Y + (index + 1) * 16);
                        // The grade name comes from config.Grades, indexed by the option's
                        // GradeId.
                        e.Graphics.DrawString(string.Format(StringDecoder.Decode(57525), fuellingPoint.Options[index].GradeId, config.Grades[fuellingPoint.Options[index].GradeId].Name), regular, Brushes.Black, e.Bounds.Location.X + 100, e.Bounds.Location.Y + (index + 1) * 16);
                    }
                    index++;
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The suggested id is the highest existing id plus one, or 1 when there are no points.
            // Existing ids are passed to the picker together with the upper bound 255.
            using (DlgSelectByte dlgSelectByte = new DlgSelectByte(StringDecoder.Decode(60988), config.Fps.Select((FuellingPoint fp) => fp.Id).ToArray(), (config.Fps.Length != 0) ? ((byte)config.Fps.Max((FuellingPoint fp) => fp.Id + 1)) : ((byte)1), 255))
            {
                if (dlgSelectByte.ShowDialog(base.Owner) == DialogResult.OK)
                {
                    FuellingPoint fuellingPoint = new FuellingPoint(config, dlgSelectByte.Result);
                    fuellingPoint.SetDomsServer(domsServer);
                    // The new point is saved before it is added to Config, and only then does the
                    // list rebind and select it.
                    config.Save(fuellingPoint);
                    config.AddFuellingPoint(fuellingPoint);
                    lstFps.DataSource = new BindingSource(config.Fps, null);
                    lstFps.SelectedItem = fuellingPoint;
                    ControlsChanged = true;
                }
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (lstFps.SelectedItem != null)
            {
                FuellingPoint fuellingPoint = (FuellingPoint)lstFps.SelectedItem;
                if (fuellingPoint != null)
                {
                    // Uses the same id suggestion as add; the selected point's id is formatted
                    // into the prompt.
                    using (DlgSelectByte dlgSelectByte = new DlgSelectByte(string.Format(StringDecoder.Decode(61025), fuellingPoint.Id), config.Fps.Select((FuellingPoint fp) => fp.Id).ToArray(), (config.Fps.Length != 0) ? ((byte)config.Fps.Max((FuellingPoint fp) => fp.Id + 1)) : ((byte)1), 255))
                    {
                        if (dlgSelectByte.ShowDialog(base.Owner) == DialogResult.OK)
                        {
                            // This constructor overload takes the new id first and builds the
                            // point from the selected source point.
                            FuellingPoint copy = new FuellingPoint(dlgSelectByte.Result, config, fuellingPoint);
                            copy.SetDomsServer(domsServer);
                            config.Save(copy);
                            config.AddFuellingPoint(copy);
                            lstFps.DataSource = new BindingSource(config.Fps, null);
                            lstFps.SelectedItem = copy;
                            ControlsChanged = true;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Because OwnerDrawVariable is set, the list calls MeasureItem and DrawItem for every row.
        /// btnClose is both the Accept and the Cancel button, so Enter and Esc both close the
        /// dialog with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            btnClose = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            lstFps = new ListBox();
            btnAdd = new Button();
            picDispenser = new PictureBox();
            btnCopy = new Button();
            ((ISupportInitialize)picDispenser).BeginInit();
            SuspendLayout();
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(333, 258);
            btnClose.Name = StringDecoder.Decode(47032);
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = StringDecoder.Decode(47049);
            btnClose.UseVisualStyleBackColor = true;
            btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEdit.Location = new Point(333, 78);
            btnEdit.Name = StringDecoder.Decode(47060);
            btnEdit.Size = new Size(75, 23);
            btnEdit.TabIndex = 14;
            btnEdit.Text = StringDecoder.Decode(47079);
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;
            btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDelete.Location = new Point(333, 107);
            btnDelete.Name = StringDecoder.Decode(47092);
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 13;
            btnDelete.Text = StringDecoder.Decode(47111);
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            lstFps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstFps.DrawMode = DrawMode.OwnerDrawVariable;
            lstFps.FormattingEnabled = true;
            lstFps.Location = new Point(12, 12);
            lstFps.Name = StringDecoder.Decode(61084);
            lstFps.Size = new Size(304, 272);
            lstFps.TabIndex = 11;
            lstFps.DrawItem += lstFps_DrawItem;
            lstFps.MeasureItem += lstFps_MeasureItem;
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.Location = new Point(333, 19);
            btnAdd.Name = StringDecoder.Decode(47137);
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 15;
            btnAdd.Text = StringDecoder.Decode(47150);
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            picDispenser.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picDispenser.ErrorImage = null;
            picDispenser.Image = Properties.Resources.dispenser;
            picDispenser.Location = new Point(338, 146);
            picDispenser.Name = StringDecoder.Decode(47157);
            picDispenser.Size = new Size(64, 64);
            picDispenser.SizeMode = PictureBoxSizeMode.AutoSize;
            picDispenser.TabIndex = 17;
            picDispenser.TabStop = false;
            btnCopy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCopy.Location = new Point(333, 48);
            btnCopy.Name = StringDecoder.Decode(61095);
            btnCopy.Size = new Size(75, 23);
            btnCopy.TabIndex = 18;
            btnCopy.Text = StringDecoder.Decode(61112);
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += btnCopy_Click;
            AcceptButton = btnClose;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(420, 293);
            Controls.Add(btnCopy);
            Controls.Add(picDispenser);
            Controls.Add(btnAdd);
            Controls.Add(btnEdit);
            Controls.Add(btnDelete);
            Controls.Add(lstFps);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringDecoder.Decode(61123);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringDecoder.Decode(61158);
            ((ISupportInitialize)picDispenser).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
