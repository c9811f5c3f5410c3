/*
 * Manages the price poles in config.Pps. The list gets a fresh BindingSource after each change,
 * new poles get the DOMS server, and only add and delete set ControlsChanged. Editing also
 * refreshes the PpControl panel that shows the edited pole, found in the passed control
 * collection, whichever way DlgPricePole closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgPricePoles : Form
    {
        private readonly Config config;

        private readonly Control.ControlCollection ppControls;

        private readonly DomsServer domsServer;

        private ListBox lstPps;

        private Button btnAdd;

        private Button btnEdit;

        private Button btnDelete;

        private Button btnClose;

        public bool ControlsChanged { get; private set; }

        public DlgPricePoles(Config cfg, Control.ControlCollection ppcontrols, DomsServer doms)
        {
            InitializeComponent();
            config = cfg;
            ppControls = ppcontrols;
            domsServer = doms;
            lstPps.DataSource = new BindingSource(cfg.Pps, null);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Passes the ids in use, 255, and a default id one above the highest: ids 2 and 5 give
            // 6, and no poles give 1.
            using (DlgSelectByte dlgSelectByte = new DlgSelectByte("Выберите ID стелы", config.Pps.Select((PricePole pp) => pp.Id).ToArray(), (config.Pps.Length != 0) ? ((byte)config.Pps.Max((PricePole pp) => pp.Id + 1)) : ((byte)1), 255))
            {
                if (dlgSelectByte.ShowDialog(Owner) == DialogResult.OK)
                {
                    // A new pole starts Idle and IsOnline.
                    PricePole pricePole = new PricePole(config, dlgSelectByte.Result, PpMainState.Idle, PpSubState.IsOnline, "[]");
                    pricePole.SetDomsServer(domsServer);
                    // It is saved through config before it is added to config.Pps and before the
                    // list is re-bound and selected.
                    config.Save(pricePole);
                    config.AddPricePole(pricePole);
                    lstPps.DataSource = new BindingSource(config.Pps, null);
                    lstPps.SelectedItem = pricePole;
                    ControlsChanged = true;
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            PricePole pricePole = lstPps.SelectedItem as PricePole;
            if (pricePole == null)
            {
                SystemSounds.Hand.Play();
                return;
            }
            // Looked up by reference to this pole before the dialog opens. It is null when no
            // panel shows the pole, and then the refresh at the end is skipped.
            PpControl ppControl = ppControls.OfType<PpControl>().FirstOrDefault((PpControl c) => c.Pp == pricePole);
            using (DlgPricePole dlgPricePole = new DlgPricePole(pricePole, config))
            {
                if (dlgPricePole.ShowDialog() == DialogResult.OK)
                {
                    // On OK, the price position options are applied first, then the main and sub
                    // state chosen in the dialog.
                    pricePole.ChangePricePositionOptions();
                    pricePole.ChangeMainState(dlgPricePole.MainState, dlgPricePole.SubState);
                }
                else
                {
                    // Any other result calls RevertPricePositionOptions instead, so every edit
                    // ends in exactly one of the two option calls.
                    pricePole.RevertPricePositionOptions();
                }
            }
            lstPps.DataSource = new BindingSource(config.Pps, null);
            lstPps.SelectedItem = pricePole;
            if (ppControl != null)
            {
                // The panel's price components are set up again before prices are filled from
                // config.PriceGroups, after OK and after cancel alike.
                ppControl.SetPpPriceComponents();
                ppControl.UpdatePrices(config.PriceGroups);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            PricePole pricePole = lstPps.SelectedItem as PricePole;
            if (pricePole == null)
            {
                SystemSounds.Hand.Play();
                return;
            }
            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show(string.Format("Удалить стелу {0}?", pricePole.Id), "Удаление стелы", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                config.DeletePricePole(pricePole);
                lstPps.DataSource = new BindingSource(config.Pps, null);
                ControlsChanged = true;
            }
        }

        private void lstPps_Format(object sender, ListControlConvertEventArgs e)
        {
            if (e.ListItem is PricePole pricePole)
            {
                // Pole 3 shows as "Стела 3" instead of its ToString.
                e.Value = string.Format("Стела {0}", pricePole.Id);
            }
        }

        private void InitializeComponent()
        {
            lstPps = new ListBox();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            SuspendLayout();
            lstPps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstPps.FormattingEnabled = true;
            lstPps.Location = new Point(12, 12);
            lstPps.Name = "lstPps";
            lstPps.Size = new Size(304, 238);
            lstPps.TabIndex = 0;
            lstPps.Format += lstPps_Format;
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
            Controls.Add(lstPps);
            Controls.Add(btnAdd);
            Controls.Add(btnEdit);
            Controls.Add(btnDelete);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgPricePoles";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ценовые стелы";
            ResumeLayout(false);
        }
    }
}
