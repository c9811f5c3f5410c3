/*
 * Main window of the emulator. The constructor picks a configuration file (first command-line
 * argument, then the LastFileName user setting, then a selection dialog), loads it into a Config
 * and links it to a DomsServer; if the user cancels selection, the process exits. On Load,
 * CreateControls fills the flow panel with one control per fuelling point, tank gauge, payment
 * terminal, wash point and price pole, then an optional online version check and usage report run
 * through the Appwrite client. Menu handlers open dialogs that edit cfg and then rebuild or
 * refresh the panels, or swap the configuration file and rebuild. Window position, last file and
 * the two menu toggles persist in Properties.Settings.
 */
using System;
using System.IO;
using System.Drawing;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading.Tasks;
using Appwrite;
using Appwrite.Services;

namespace EmuPSS
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Only the caption shows this version; the update check compares against the assembly
        /// version instead.
        /// </summary>
        readonly string base_ver = "3.0.4";

        /// <summary>
        /// Shared by all handlers; after each file change, cfg.SetDomsServer(doms) is called again
        /// to re-link the same DomsServer instance.
        /// </summary>
        Config cfg;
        DomsServer doms;

        public FrmMain(bool is_trial)
        {
            InitializeComponent();

            // The logging menu is hidden in trial mode.
            cmiLogging.Visible = !is_trial;
            string file_to_load = null;

            string[] args = Environment.GetCommandLineArgs();
            // In trial mode, reporting is forced on and cannot be switched off, so the saved
            // ReportUsage value is not used.
            if (is_trial)
            {
                cmiTrialReport.Checked = true;
                cmiTrialReport.Enabled = false;
            }
            else
            {
                cmiTrialReport.Checked = Properties.Settings.Default.ReportUsage;
            }
            cmiCheckVersions.Checked = Properties.Settings.Default.CheckVersion;
            // args[0] is the executable path, so args[1] is the first user argument; it takes
            // priority over LastFileName only if that file exists.
            if (args.Length > 1 && File.Exists(args[1]))
            {
                file_to_load = args[1];
            }
            else if (!String.IsNullOrEmpty(Properties.Settings.Default.LastFileName) && File.Exists(Properties.Settings.Default.LastFileName))
            {
                file_to_load = Properties.Settings.Default.LastFileName;
            }
            if (file_to_load == null)
            {
                file_to_load = SelectFile();
                if (file_to_load == null)
                {
                    // Exit ends the process before the form is ever shown; the return only
                    // satisfies the constructor's flow.
                    Environment.Exit(0);
                    return;
                }
            }
            cfg = new Config();
            doms = new DomsServer(cfg, is_trial);
            bool loaded = false;
            // Keeps asking until LoadFromFile returns true; each failed file leads to another
            // selection dialog, and cancelling it exits.
            while (!loaded)
            {
                loaded = cfg.LoadFromFile(file_to_load);
                if (!loaded)
                {
                    file_to_load = SelectFile();
                    if (file_to_load == null)
                    {
                        Environment.Exit(0);
                        return;
                    }
                }
            }
            // The server is attached only after a file has loaded successfully.
            cfg.SetDomsServer(doms);
            // Stores file_to_load as LastFileName, while the caption is built from cfg.FileName.
            UpdateCaption(file_to_load);
            cfg.PriceChanged += Cfg_PriceChanged;
            // The logging check mark mirrors the value read from the loaded file.
            cmiLogging.Checked = cfg.Logging;
        }

        /// <summary>
        /// Writes one usage row with a unique id: the given person id plus the caller's IP address
        /// and country as returned by the Locale service. Any exception yields false, and the only
        /// caller ignores the result.
        /// </summary>
        async Task<bool> CheckTrialVersion(string person_id)
        {
            try
            {
                Client client = new Client()
                        .SetEndpoint("https://api.vendor.example/v1")
                        .SetProject("YOUR_PROJECT_ID")
                        .SetSession("");

                Databases databases = new Databases(client);
                Locale locale = new Locale(client);

                var ipData = await locale.Get();
                TablesDB tablesDB = new TablesDB(client);
                string id = ID.Unique();
                var data = new Dictionary<string, object>
                {
                    { "person_id", person_id },
                    { "ip_address", ipData.Ip },
                    { "country", $"{ipData.Country}, {ipData.CountryCode}" }
                };
                var result = await tablesDB.CreateRow("YOUR_DATABASE_ID", "YOUR_USAGE_TABLE_ID", id, data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the rows whose person_id matches and returns the "version" field of the first one.
        /// Any failure, including no matching row (indexing row[0] on an empty list throws),
        /// returns string.Empty, which the Load handler treats as no update information.
        /// </summary>
        async Task<string> GetVersion(string person_id)
        {
            try
            {
                Client client = new Client()
                        .SetEndpoint("https://api.vendor.example/v1")
                        .SetProject("YOUR_PROJECT_ID")
                        .SetSession("");

                TablesDB tablesDB = new TablesDB(client);

                var result = await tablesDB.ListRows(
                    databaseId: "YOUR_DATABASE_ID",
                    tableId: "YOUR_VERSION_TABLE_ID",
                    queries: new List<string> { Appwrite.Query.Equal("person_id", person_id) }
                );
                var row = result.Rows;
                string version = row[0].Data["version"].ToString();
                return version;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Saves the path as LastFileName immediately. The caption reads cfg.FileName, so call this
        /// only after cfg has loaded the file.
        /// </summary>
        void UpdateCaption(string file_name)
        {
            Properties.Settings.Default.LastFileName = file_name;
            Properties.Settings.Default.Save();
            Text = $"EmuPSS v{base_ver}, File: {Path.GetFileName(cfg.FileName)}";
        }

        private void CmiExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refreshes every fuelling-point and price-pole panel when cfg reports a price change.
        /// Unlike the menu handlers that call the same methods directly, each update here goes
        /// through PerformSafely.
        /// </summary>
        private void Cfg_PriceChanged(object sender, EventArgs e)
        {
            foreach (var o in cpnlControls.Controls)
            {
                if (o is FpControl)
                {
                    FpControl fpc = o as FpControl;

                    fpc.PerformSafely(() => fpc.PricesChanged());
                }
                if (o is PpControl)
                {
                    PpControl pp = o as PpControl;

                    pp.PerformSafely(() => pp.UpdatePrices(cfg.PriceGroups));
                }
            }
        }
        /// <summary>
        /// Returns the chosen path, or null for any dialog result other than OK.
        /// </summary>
        string SelectFile()
        {
            using (DlgConfigFileSelect dlg = new DlgConfigFileSelect())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.FileName;
                }
                return null;
            }
        }

        /// <summary>
        /// Rebuilds every panel from cfg. The flow panel is hidden during the rebuild and shown
        /// again at the end. Its maximum width is the screen width minus 50, so rows wrap before
        /// the screen edge; for example, a 1920-pixel screen gives 1870.
        /// </summary>
        void CreateControls()
        {
            cpnlControls.Visible = false;
            cpnlControls.Controls.Clear();
            cpnlControls.MaximumSize = new Size(Screen.FromControl(this).Bounds.Width - 50, 0);
            foreach (FuellingPoint fp in cfg.Fps)
            {
                // Each panel receives its device id, its configuration object and the shared
                // DomsServer.
                FpControl fpc = new FpControl(fp.Id, fp, doms);
                fpc.Name = "NAME";
                cpnlControls.Controls.Add(fpc);
            }
            // Puts the next group on a new row. If the previous group was empty, the break is set
            // again on the same last control, so no empty row appears.
            FlowBreak();
            foreach (TankGauge tg in cfg.Tgs)
            {
                Grade g = cfg.GetGrade(tg.GradeId);
                // If no grade matches tg.GradeId, g is null and a null grade name is passed.
                TgControl tgc = new TgControl(tg.Id, tg, doms, g?.Name);
                tgc.Name = "NAME";
                cpnlControls.Controls.Add(tgc);
            }
            FlowBreak();
            foreach (EPT ept in cfg.Epts)
            {
                EptControl eptc = new EptControl(ept.Id, ept, doms, cfg.DpPrice);
                eptc.Name = "NAME";
                cpnlControls.Controls.Add(eptc);
            }
            FlowBreak();
            foreach (WashPoint wash in cfg.Wps)
            {
                WpControl wpc = new WpControl(wash.Id, wash, doms);
                wpc.Name = "NAME";
                cpnlControls.Controls.Add(wpc);
            }
            FlowBreak();
            foreach (PricePole pp in cfg.Pps)
            {
                PpControl ppc = new PpControl(pp.Id, pp, doms, cfg.DpPrice, cfg.Grades);
                ppc.Name = "NAME";
                cpnlControls.Controls.Add(ppc);
                // Filled immediately so a new pole shows current prices without waiting for a
                // price-change event.
                ppc.UpdatePrices(cfg.PriceGroups);
            }
            cpnlControls.Visible = true;
            // Mono sizes the auto-sized panel as one unwrapped row: keep it as high as its wrapped rows
            cpnlControls.MinimumSize = new Size(0, cpnlControls.GetPreferredSize(cpnlControls.MaximumSize).Height);
        }

        // Starts a new row of panels after the last added one
        void FlowBreak()
        {
            // An empty panel has no last control to mark.
            if (cpnlControls.Controls.Count > 0)
            {
                cpnlControls.SetFlowBreak(cpnlControls.Controls[cpnlControls.Controls.Count - 1], true);
            }
        }

        /// <summary>
        /// Each coordinate is restored only if it is smaller than the primary working area;
        /// StartPosition must be Manual, otherwise the saved Left/Top would be overridden by
        /// centering.
        /// </summary>
        private async void FrmFuelAct_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.LastX < Screen.PrimaryScreen.WorkingArea.Width)
            {
                StartPosition = FormStartPosition.Manual;
                Left = Properties.Settings.Default.LastX;
            }
            if (Properties.Settings.Default.LastY < Screen.PrimaryScreen.WorkingArea.Height)
            {
                StartPosition = FormStartPosition.Manual;
                Top = Properties.Settings.Default.LastY;
            }
            timer1.Enabled = true;

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The controls are built before the awaits below, so the panels appear before any
            // network call finishes.
            CreateControls();
            if (cmiCheckVersions.Checked) 
            {
                string person = "YOUR_PERSON_ID";
                string version = await GetVersion(person);

                version = version.Trim();
                string curr_ver = Assembly.GetExecutingAssembly().GetName().Version.ToString().Trim();
                string message = $"Вы используете устаревшую версию программы:\nВаша версия: {curr_ver}\nДоступна версия: {version}\nСкачать?";

                if (version != string.Empty && curr_ver != version)
                {
                    if (MessageBox.Show(message, "Доступно обновление", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Passes the address to Process.Start, which opens it with the default
                        // handler.
                        var proc = Process.Start("https://www.vendor.example/emupss/emupss3.html");
                    }
                }
            }
            if (cmiTrialReport.Checked)
            {
                // Runs after the version check, and its result is ignored.
                await CheckTrialVersion("YOUR_PERSON_ID");
            }
        }

        private void CmiAbout_Click(object sender, EventArgs e)
        {
            using (DlgAbout dlg = new DlgAbout())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Copies the current configuration to the chosen file, then records that path as
        /// LastFileName; the Exclamation sound signals success.
        /// </summary>
        private void CmiSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Path.GetDirectoryName(cfg.FileName);
            sfd.Filter = "Конфигурационные файлы EmuPSS (*.emupss3)|*.emupss3|Все файлы (*.*)|*.*";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                cfg.CopyDatabase(sfd.FileName);
                UpdateCaption(sfd.FileName);
                SystemSounds.Exclamation.Play();
            }
        }

        /// <summary>
        /// Choosing the already open file only plays the Hand sound. Otherwise the current database
        /// is closed and the new file is tried; if loading fails, the old file is reopened. In both
        /// cases, the caption, panels and server link are refreshed.
        /// </summary>
        private void CmiLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = cfg.FileName;
            ofd.InitialDirectory = Path.GetDirectoryName(cfg.FileName);
            ofd.Filter = "Конфигурационные файлы EmuPSS (*.emupss3)|*.emupss3|Все файлы (*.*)|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName != cfg.FileName)
                {
                    string old_file = cfg.FileName;
                    cfg.CloseDb();
                    bool result = cfg.LoadFromFile(ofd.FileName);
                    if (!result)
                    {
                        cfg.CloseDb();
                        cfg.LoadFromFile(old_file);
                    }
                    UpdateCaption(cfg.FileName);
                    CreateControls();
                    cfg.SetDomsServer(doms);
                    SystemSounds.Exclamation.Play();
                }
                else
                {
                    SystemSounds.Hand.Play();
                }
                
            }
        }

        private void CmiUsedDoc_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.vendor.example/emupss/emupss3.html");
        }

        /// <summary>
        /// The item's string Tag, "0" to "4" on the template items, is parsed into a TemplateNew
        /// value; the parent menu item also has a Tag but no click handler. The suggested file name
        /// is the enum name followed by "-emupss3.emupss3". After the current database is closed,
        /// the new file is created from the template, loaded, and the panels are rebuilt.
        /// </summary>
        private void CmiCreateNew_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuitem = sender as ToolStripMenuItem;
            if (menuitem != null)
            {
                if (menuitem.Tag != null)
                {
                    if (int.TryParse((string)menuitem.Tag, out int val))
                    {
                        TemplateNew tn = (TemplateNew)val;
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.FileName = tn.ToString() + "-emupss3.emupss3";
                        sfd.Filter = "Конфигурационные файлы EmuPSS (*.emupss3)|*.emupss3|Все файлы (*.*)|*.*";
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            cfg.CloseDb();
                            Config.CreateConfigFile(sfd.FileName, tn);
                            cfg.LoadFromFile(sfd.FileName);
                            UpdateCaption(sfd.FileName);
                            CreateControls();
                            cfg.SetDomsServer(doms);
                            DialogResult = DialogResult.OK;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dialog starts from the current check state; only OK applies the new state to both
        /// the menu and cfg.
        /// </summary>
        private void CmiLogging_Click(object sender, EventArgs e)
        {
            DlgLog dlg = new DlgLog(cmiLogging.Checked);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                cmiLogging.Checked = dlg.Active;
                cfg.SetLog(cmiLogging.Checked);
            }
        }

        /// <summary>
        /// The device dialogs receive cfg, the live panel collection and the server. Panels are
        /// rebuilt only when a dialog reports ControlsChanged, whatever its result.
        /// </summary>
        private void CmiConfPp_Click(object sender, EventArgs e)
        {
            using (DlgPricePoles dlg = new DlgPricePoles(cfg, cpnlControls.Controls, doms))
            {
                dlg.ShowDialog();
                if (dlg.ControlsChanged)
                {
                    CreateControls();
                }
            }
        }

        private void CmiConfTg_Click(object sender, EventArgs e)
        {
            using (DlgTanks dlg = new DlgTanks(cfg, cpnlControls.Controls, doms))
            {
                dlg.ShowDialog();
                if (dlg.ControlsChanged)
                {
                    CreateControls();
                }
            }
        }

        private void CmiConfEpts_Click(object sender, EventArgs e)
        {
            using (DlgEPTs dlg = new DlgEPTs(cfg, cpnlControls.Controls, doms))
            {
                dlg.ShowDialog();
                if (dlg.ControlsChanged)
                {
                    CreateControls();
                }
            }
        }

        private void CmiConfWp_Click(object sender, EventArgs e)
        {
            using (DlgWps dlg = new DlgWps(cfg, cpnlControls.Controls, doms))
            {
                dlg.ShowDialog();
                if (dlg.ControlsChanged)
                {
                    CreateControls();
                }
            }
        }

        /// <summary>
        /// On OK, cfg takes the new groups and each price pole is refreshed directly from the
        /// dialog's list; fuelling-point panels are not touched here.
        /// </summary>
        private void CmiConfPgs_Click(object sender, EventArgs e)
        {
            using (DlgPriceGroups dlg = new DlgPriceGroups(cfg))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    cfg.UpdatePriceGroups(dlg.NewPriceGroups);
                    foreach (var ctr in this.cpnlControls.Controls)
                    {
                        if (ctr is PpControl pp)
                        {
                            pp.UpdatePrices(dlg.NewPriceGroups);
                        }
                    }
                }
            }
        }

        private void CmiWebPage_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.vendor.example/emupss/emupss3.html");
        }

        /// <summary>
        /// The server is closed first. Negative coordinates, such as a window on a monitor left of
        /// or above the primary one, are not saved, so the previous values remain.
        /// </summary>
        private void EmuPssFuelingServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            doms.CloseServer();
            if (this.Location.X >= 0)
            {
                Properties.Settings.Default.LastX = this.Location.X;
            }
            if (this.Location.Y >= 0)
            {
                Properties.Settings.Default.LastY = this.Location.Y;
            }
            Properties.Settings.Default.Save();
        }

        private void CmiConfGen_Click(object sender, EventArgs e)
        {
            using (DlgGeneralSettings dlg = new DlgGeneralSettings(cfg))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The dialog values are applied to cfg only on OK.
                    cfg.SetDecimalPrices(dlg.Price, dlg.Volume, dlg.Money, dlg.DefaultIdle, dlg.ZeroTransToPos);
                }
            }
        }

        private void CmiConfFps_Click(object sender, EventArgs e)
        {
            using (DlgFuellingPoints dlg = new DlgFuellingPoints(cfg, cpnlControls.Controls, doms))
            {
                dlg.ShowDialog();
                if (dlg.ControlsChanged)
                {
                    CreateControls();
                }
            }
        }

        /// <summary>
        /// Every fuelling-point and price-pole panel is refreshed after the grades dialog closes,
        /// whatever its result.
        /// </summary>
        private void CmiConfGrades_Click(object sender, EventArgs e)
        {
            using (DlgGrades dlg = new DlgGrades(cfg))
            {
                dlg.ShowDialog();
            }
            foreach (var ctr in this.cpnlControls.Controls)
            {
                if (ctr is FpControl fp)
                {
                    fp.PricesChanged();
                }
                if (ctr is PpControl pp)
                {
                    pp.UpdatePrices(this.cfg.PriceGroups);
                }
            }
        }

        private void CmiKeyboard_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The menu item does not toggle itself, so this handler flips the saved ReportUsage
        /// setting, copies it back to the check mark and saves it. In trial mode the item is
        /// disabled, so this never runs.
        /// </summary>
        private void CmiTrialReport_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.ReportUsage = !cmiTrialReport.Checked;
            cmiTrialReport.Checked = Properties.Settings.Default.ReportUsage;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Works the same way for CheckVersion, which takes effect on the next start's Load.
        /// </summary>
        private void CmiCheckUpdates_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.CheckVersion = !cmiCheckVersions.Checked;
            cmiCheckVersions.Checked = Properties.Settings.Default.CheckVersion;
            Properties.Settings.Default.Save();
        }
    }
}
