/*
 * Manages the payment terminals held in config.Epts. The list box is bound to that array and gets
 * a fresh BindingSource after every change, so it shows config.Epts as it stands after AddEPT,
 * DeleteEPT or an edit. New terminals get the DOMS server passed to the constructor.
 * ControlsChanged tells the opener, after the dialog closes, that a terminal was added or deleted;
 * edits leave it unchanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgEPTs : Form
    {
        private readonly Config config;

        private readonly Control.ControlCollection eptControls;

        private readonly DomsServer domsServer;

        private ListBox lstEpts;

        private Button btnAdd;

        private Button btnEdit;

        private Button btnDelete;

        private Button btnClose;

        public bool ControlsChanged { get; private set; }

        public DlgEPTs(Config cfg, Control.ControlCollection eptcontrols, DomsServer doms)
        {
            InitializeComponent();
            config = cfg;
            eptControls = eptcontrols;
            domsServer = doms;
            lstEpts.DataSource = new BindingSource(cfg.Epts, null);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Passes the ids in use, 255, and a default id one above the highest: ids 1 and 4 give
            // 5, and no terminals give 1.
            using (DlgSelectByte dlgSelectByte = new DlgSelectByte("Выберите ID EPT", config.Epts.Select((EPT ept) => ept.Id).ToArray(), (config.Epts.Length != 0) ? ((byte)config.Epts.Max((EPT ept) => ept.Id + 1)) : ((byte)1), 255))
            {
                if (dlgSelectByte.ShowDialog(Owner) == DialogResult.OK)
                {
                    // A new terminal starts Idle and Online with no error flags set.
                    EPT ept = new EPT(config, dlgSelectByte.Result, EptMainState.Idle, EptSubStates.Online, (EptErrorStates)0);
                    ept.SetDomsServer(domsServer);
                    // It is saved through config before it is added to config.Epts and before the
                    // list is re-bound.
                    config.Save(ept);
                    config.AddEPT(ept);
                    lstEpts.DataSource = new BindingSource(config.Epts, null);
                    // Selection works by reference, so the new object is highlighted in the
                    // re-bound list.
                    lstEpts.SelectedItem = ept;
                    ControlsChanged = true;
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EPT ept = lstEpts.SelectedItem as EPT;
            if (ept == null)
            {
                SystemSounds.Hand.Play();
                return;
            }
            using (DlgEPT dlgEpt = new DlgEPT(ept, config))
            {
                if (dlgEpt.ShowDialog() == DialogResult.OK)
                {
                    // stores the EPT and shows it on its panel
                    ept.UpdateOverFlowTimerDuration();
                }
            }
            // The list is re-bound whichever button closed DlgEPT, and then the same terminal is
            // selected again.
            lstEpts.DataSource = new BindingSource(config.Epts, null);
            lstEpts.SelectedItem = ept;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            EPT ept = lstEpts.SelectedItem as EPT;
            if (ept == null)
            {
                SystemSounds.Hand.Play();
                return;
            }
            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show(string.Format("Удалить EPT {0}?", ept.Id), "Удаление EPT", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                config.DeleteEPT(ept);
                lstEpts.DataSource = new BindingSource(config.Epts, null);
                ControlsChanged = true;
            }
        }

        private void lstEpts_Format(object sender, ListControlConvertEventArgs e)
        {
            // Without this handler the list shows each item's ToString; with it, terminal 7 shows
            // as "EPT 7".
            if (e.ListItem is EPT ept)
            {
                e.Value = string.Format("EPT {0}", ept.Id);
            }
        }

        private void InitializeComponent()
        {
            lstEpts = new ListBox();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            SuspendLayout();
            lstEpts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstEpts.FormattingEnabled = true;
            lstEpts.Location = new Point(12, 12);
            lstEpts.Name = "lstEpts";
            lstEpts.Size = new Size(304, 238);
            lstEpts.TabIndex = 0;
            lstEpts.Format += lstEpts_Format;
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
            Controls.Add(lstEpts);
            Controls.Add(btnAdd);
            Controls.Add(btnEdit);
            Controls.Add(btnDelete);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgEPTs";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Платёжные терминалы";
            ResumeLayout(false);
        }
    }
}
