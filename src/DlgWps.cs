/*
 * Lets the operator add, edit and delete the wash points held in config.Wps through a list. After
 * each change the list gets a new BindingSource over config.Wps, so it shows the current set.
 * ControlsChanged is raised when a point was added or deleted; an edit leaves it as it was.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace EmuPSS
{
    public class DlgWps : Form
    {
        private readonly Config config;

        private readonly Control.ControlCollection wpControls;

        private readonly DomsServer domsServer;

        private ListBox lstWps;

        private Button btnAdd;

        private Button btnEdit;

        private Button btnDelete;

        private Button btnClose;

        /// <summary>
        /// True once a wash point was added or deleted while the dialog was open.
        /// </summary>
        public bool ControlsChanged { get; private set; }

        public DlgWps(Config cfg, Control.ControlCollection wpcontrols, DomsServer doms)
        {
            InitializeComponent();
            config = cfg;
            wpControls = wpcontrols;
            domsServer = doms;
            // With no DisplayMember set, the list shows each item's ToString text.
            lstWps.DataSource = new BindingSource(cfg.Wps, null);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The picker gets the ids already taken and proposes the highest id plus one, or 1
            // when there are none. Ids 1, 2 and 5 give 6.
            using (DlgSelectByte dlgSelectByte = new DlgSelectByte("Выберите ID мойки", config.Wps.Select((WashPoint wp) => wp.Id).ToArray(), (config.Wps.Length != 0) ? ((byte)config.Wps.Max((WashPoint wp) => wp.Id + 1)) : ((byte)1), 255))
            {
                if (dlgSelectByte.ShowDialog(Owner) == DialogResult.OK)
                {
                    // The new point is linked to the server and saved before it joins config.Wps.
                    WashPoint washPoint = new WashPoint(config, dlgSelectByte.Result);
                    washPoint.SetDomsServer(domsServer);
                    config.Save(washPoint);
                    config.AddWashPoint(washPoint);
                    // Rebinding picks up the new point, which is then selected.
                    lstWps.DataSource = new BindingSource(config.Wps, null);
                    lstWps.SelectedItem = washPoint;
                    ControlsChanged = true;
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            WashPoint washPoint = lstWps.SelectedItem as WashPoint;
            if (washPoint == null)
            {
                // With no selection there is an error sound and nothing else.
                SystemSounds.Hand.Play();
                return;
            }
            // DlgWp edits the programs in place: keep a copy to drop them on cancel
            WashProgram[] programs = JsonConvert.DeserializeObject<WashProgram[]>(JsonConvert.SerializeObject(washPoint.WashPrograms));
            using (DlgWp dlgWp = new DlgWp(washPoint))
            {
                if (dlgWp.ShowDialog() == DialogResult.OK)
                {
                    // the washpoint's panel follows through setStatus
                    washPoint.setStatus(dlgWp.MainStatus, dlgWp.SubStates, dlgWp.SubStates2, dlgWp.GuidanceIndicator);
                    // Saved only after OK.
                    config.Save(washPoint);
                }
                else
                {
                    // On cancel, each current program is removed and each program from the
                    // snapshot is added back.
                    foreach (WashProgram program in washPoint.WashPrograms)
                    {
                        washPoint.RemoveWashProgram(program);
                    }
                    foreach (WashProgram program in programs)
                    {
                        washPoint.AddWashProgram(program);
                    }
                }
            }
            // Rebound after either outcome, with the edited point selected again.
            lstWps.DataSource = new BindingSource(config.Wps, null);
            lstWps.SelectedItem = washPoint;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            WashPoint washPoint = lstWps.SelectedItem as WashPoint;
            if (washPoint == null)
            {
                SystemSounds.Hand.Play();
                return;
            }
            // Nothing changes unless the operator answers Yes.
            if (MessageBox.Show(string.Format("Удалить мойку {0}?", washPoint.Id), "Удаление мойки", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                config.DeleteWashPoint(washPoint);
                lstWps.DataSource = new BindingSource(config.Wps, null);
                ControlsChanged = true;
            }
        }

        /// <summary>
        /// btnClose carries DialogResult.Cancel and is both AcceptButton and CancelButton, so
        /// Enter, Escape and the button all close the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            lstWps = new ListBox();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            SuspendLayout();
            lstWps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstWps.FormattingEnabled = true;
            lstWps.Location = new Point(12, 12);
            lstWps.Name = "lstWps";
            lstWps.Size = new Size(304, 238);
            lstWps.TabIndex = 0;
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.Location = new Point(333, 12);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Добавить";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEdit.Location = new Point(333, 41);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(75, 23);
            btnEdit.TabIndex = 2;
            btnEdit.Text = "Изменить";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;
            btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDelete.Location = new Point(333, 70);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 3;
            btnDelete.Text = "Удалить";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(333, 227);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 4;
            btnClose.Text = "Закрыть";
            btnClose.UseVisualStyleBackColor = true;
            AcceptButton = btnClose;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(420, 262);
            Controls.Add(lstWps);
            Controls.Add(btnAdd);
            Controls.Add(btnEdit);
            Controls.Add(btnDelete);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgWps";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Мойки";
            ResumeLayout(false);
        }
    }
}
