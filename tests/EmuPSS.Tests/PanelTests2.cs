/*
 * Tests the EPT, price-pole and wash-point panels, plus the price-pole digit display, each against
 * its own temporary config file. Each test first calls Load with a template, and optionally with
 * SQL run on the file before it is read, so it can seed rows such as wash programs. Edit opens a
 * panel's dialog through its last menu item. A short-lived timer then finds the dialog by type,
 * applies the test's changes and presses OK or Cancel. Saved rereads the file, so each test checks
 * that OK'd changes persist and cancelled ones do not.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EmuPSS.Tests
{
    // EPT, price-pole and wash-point panels of the main window
    public class PanelTests2 : IDisposable
    {
        /// <summary>
        /// The name is unique per test instance. The file itself is created by Load, so each test
        /// chooses its template.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "panels2_" + Guid.NewGuid().ToString("N") + ".emupss3");
        Config cfg;
        Config saved;
        DomsServer doms;
        Form form;

        /// <summary>
        /// The SQL runs on its own connection, which is closed before Config opens the file, so the
        /// loaded config sees the changed rows.
        /// </summary>
        Config Load(TemplateNew template, string sql = null)
        {
            Assert.True(Config.CreateConfigFile(file, template));
            if (sql != null)
            {
                using (var db = new SQLiteConnection(string.Format("Data Source={0};Version=3;", file)))
                {
                    db.Open();
                    using (var cmd = new SQLiteCommand(sql, db))
                        cmd.ExecuteNonQuery();
                }
            }
            cfg = new Config();
            Assert.True(cfg.LoadFromFile(file));
            // Config and server are linked both ways before any panel is built.
            doms = new DomsServer(cfg, false);
            cfg.SetDomsServer(doms);
            return cfg;
        }

        // the panel on a shown window, as FrmMain lays it out
        T Show<T>(T panel) where T : Control
        {
            form = new Form();
            form.Controls.Add(panel);
            form.Show();
            Application.DoEvents();
            return panel;
        }

        // the file as the next start of the program reads it
        Config Saved()
        {
            // The previous reader is closed, so only one extra connection stays open.
            saved?.CloseDb();
            saved = new Config();
            Assert.True(saved.LoadFromFile(file));
            return saved;
        }

        static MenuItem Item(Control panel, int menu, int tag)
        {
            // First throws if no item in submenu menu has this Tag, and the cast needs boxed ints.
            return panel.ContextMenu.MenuItems[menu].MenuItems.Cast<MenuItem>().First(m => (int)m.Tag == tag);
        }

        static MenuItem Settings(Control panel)
        {
            return panel.ContextMenu.MenuItems[panel.ContextMenu.MenuItems.Count - 1];
        }

        /// <summary>
        /// Searches nested controls too; Single throws if the name matches none or more than one.
        /// </summary>
        static T Find<T>(Form dlg, string name) where T : Control
        {
            return (T)dlg.Controls.Find(name, true).Single();
        }

        // Opens the panel's edit dialog from its menu, lets edit change it, then presses OK or Cancel.
        static void Edit<T>(Control panel, Action<T> edit, bool ok) where T : Form
        {
            // seen proves the dialog was found and handled; without it, a click that opens nothing
            // would pass.
            bool seen = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // The tick runs inside the modal loop of the dialog that the menu click opens.
            timer.Tick += (s, e) =>
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                // Stopping first keeps the handler from running again while edit or the button
                // click pumps messages.
                timer.Stop();
                seen = true;
                edit(dlg);
                (ok ? (IButtonControl)dlg.AcceptButton : dlg.CancelButton).PerformClick();
            };
            timer.Start();
            // Blocks until the dialog closes, then the timer is disposed.
            Settings(panel).PerformClick();
            timer.Dispose();
            Assert.True(seen);
        }

        static void Pump(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            form?.Dispose();
            doms?.CloseServer();
            cfg?.CloseDb();
            saved?.CloseDb();
            File.Delete(file);
        }

        [Fact]
        public void EptMenuStatesAreShownAndSaved()
        {
            Load(TemplateNew.gr3fp4t3wp1);
            EPT ept = cfg.Epts[0];
            // The panel gets the config's DpPrice along with the point and server.
            var panel = Show(new EptControl(ept.Id, ept, doms, cfg.DpPrice));

            Item(panel, 0, (int)EptMainState.Idle).PerformClick();
            Item(panel, 1, 2).PerformClick();   // Online
            Item(panel, 2, 7).PerformClick();   // Other_Error
            // The same item clicked twice turns the error flag back off, so the saved error states
            // are zero.
            Item(panel, 2, 7).PerformClick();   // and off again

            Assert.Equal("Idle 4 0", panel.Controls.Find("lblNumber", true).Single().Text);
            EPT s = Saved().Epts[0];
            Assert.Equal(EptMainState.Idle, s.MainState);
            Assert.Equal(EptSubStates.Online, s.SubStates);
            Assert.Equal((EptErrorStates)0, s.ErrorStates);
        }

        [Fact]
        public void EptDialogOkKeepsAndCancelDrops()
        {
            Load(TemplateNew.gr3fp4t3wp1);
            EPT ept = cfg.Epts[0];
            var panel = Show(new EptControl(ept.Id, ept, doms, cfg.DpPrice));

            Edit<DlgEPT>(panel, dlg =>
            {
                Find<ComboBox>(dlg, "cmbMainState").SelectedIndex = (int)EptMainState.Busy;
                // Checking the first error entry must yield Mcr_Error in the file.
                Find<CheckedListBox>(dlg, "clbErrorStates").SetItemChecked(0, true);
            }, true);
            // The cancelled edit's Closed state must not replace Busy.
            Edit<DlgEPT>(panel, dlg => Find<ComboBox>(dlg, "cmbMainState").SelectedIndex = (int)EptMainState.Closed, false);

            Assert.Equal(EptMainState.Busy, ept.MainState);
            EPT s = Saved().Epts[0];
            Assert.Equal(EptMainState.Busy, s.MainState);
            Assert.Equal(EptErrorStates.Mcr_Error, s.ErrorStates);
        }

        [Fact]
        public void PpMenuStatesAreShownAndSaved()
        {
            Load(TemplateNew.gr4fp8t5wp1pp1);
            PricePole pp = cfg.Pps[0];
            var panel = Show(new PpControl(pp.Id, pp, doms, cfg.DpPrice, cfg.Grades));

            Item(panel, 0, (int)PpMainState.Idle).PerformClick();
            Item(panel, 1, 0).PerformClick();   // IsOnline

            Assert.Equal("Idle", panel.Controls.Find("lblPpstate", true).Single().Text);
            PricePole s = Saved().Pps[0];
            Assert.Equal(PpMainState.Idle, s.MainState);
            Assert.Equal(PpSubState.IsOnline, s.SubState);
        }

        [Fact]
        public void PpDialogOkKeepsAndCancelDrops()
        {
            Load(TemplateNew.gr4fp8t5wp1pp1);
            PricePole pp = cfg.Pps[0];
            var panel = Show(new PpControl(pp.Id, pp, doms, cfg.DpPrice, cfg.Grades));
            // The options are serialised to JSON as a snapshot, so the cancelled edit's change
            // through the set button can be detected.
            string options = Newtonsoft.Json.JsonConvert.SerializeObject(pp.PPOptions);

            Edit<DlgPricePole>(panel, dlg => Find<ComboBox>(dlg, "_mainStateComboBox").SelectedIndex = (int)PpMainState.Suspended, true);
            Edit<DlgPricePole>(panel, dlg =>
            {
                Find<ComboBox>(dlg, "_mainStateComboBox").SelectedIndex = (int)PpMainState.Error;
                Find<ListBox>(dlg, "_ppOptionsListBox").SelectedIndex = 0;
                var grades = Find<ComboBox>(dlg, "_ppGroupsComboBox");
                // Picks the last grade, so the cancelled edit assigns a different grade to the
                // first option.
                grades.SelectedIndex = grades.Items.Count - 1;
                Find<Button>(dlg, "_setPpoButton").PerformClick();
            }, false);

            Assert.Equal(PpMainState.Suspended, pp.MainState);
            Assert.Equal(options, Newtonsoft.Json.JsonConvert.SerializeObject(pp.PPOptions));
            Assert.Equal(PpMainState.Suspended, Saved().Pps[0].MainState);
        }

        [Fact]
        public void WpMenuStatesAreShownAndSaved()
        {
            Load(TemplateNew.gr3fp4t3wp1);
            WashPoint wp = cfg.Wps[0];
            var panel = Show(new WpControl(wp.Id, wp, doms));

            Item(panel, 0, (int)MainState.Calling).PerformClick();
            Item(panel, 1, 2).PerformClick();   // IsOnline
            Item(panel, 2, 1).PerformClick();   // MaintenanceInProgress

            Assert.Equal("Calling", panel.Controls.Find("lblState", true).Single().Text);
            WashPoint s = Saved().Wps[0];
            Assert.Equal(MainState.Calling, s.MainState);
            Assert.Equal(SubStates.IsOnline, s.SubStates);
            Assert.Equal(SubStates2.MaintenanceInProgress, s.SubStates2);
        }

        [Fact]
        public void WpDialogOkKeepsAndCancelDrops()
        {
            Load(TemplateNew.gr4fp8t5wp1pp1);
            WashPoint wp = cfg.Wps[0];
            var panel = Show(new WpControl(wp.Id, wp, doms));
            string programs = wp.OptionsJson;

            // The combo holds MainState values, so the item is set by value, not by index.
            Edit<DlgWp>(panel, dlg => Find<ComboBox>(dlg, "cmbMainState").SelectedItem = MainState.Closed, true);
            Edit<DlgWp>(panel, dlg =>
            {
                Find<ComboBox>(dlg, "cmbMainState").SelectedItem = MainState.Error;
                Find<ListBox>(dlg, "lboxPrograms").SelectedIndex = 0;
                Find<TextBox>(dlg, "tbProgramName").Text = "Changed";
                // Renames the first program; after Cancel, OptionsJson must be unchanged.
                Find<Button>(dlg, "btnChange").PerformClick();
            }, false);

            Assert.Equal(MainState.Closed, wp.MainState);
            Assert.Equal(programs, wp.OptionsJson);
            Assert.Equal(MainState.Closed, Saved().Wps[0].MainState);
        }

        [Fact]
        public void WpWashingRunsTheProgramTimeToTheEnd()
        {
            // Seeds two programs of 60 s and 1 s. wash_id 2 matches the 1 s program, so washing
            // ends well within the five-second wait.
            Load(TemplateNew.gr3fp4t3wp1, "UPDATE WashPoints SET main_state = 4, wash_id = 2, options_json = " +
                "'{\"WashPrograms\":[{\"Id\":1,\"Name\":\"Long\",\"TimeSec\":60},{\"Id\":2,\"Name\":\"Short\",\"TimeSec\":1}]}'");
            WashPoint wp = cfg.Wps[0];
            var panel = Show(new WpControl(wp.Id, wp, doms));

            wp.SetWashing();
            Assert.Equal(MainState.Washing, wp.MainState);
            // Waits until the state leaves Washing, which should be to WashingFinished once the
            // program's time has passed.
            Pump(() => wp.MainState != MainState.Washing, 5000);

            Assert.Equal(MainState.WashingFinished, wp.MainState);
            Assert.Equal("WashingFinished", panel.Controls.Find("lblState", true).Single().Text);
            Assert.Equal(MainState.WashingFinished, Saved().Wps[0].MainState);
        }

        [Fact]
        public void WpWashingStoppedByPosHoldsTheTime()
        {
            // A single one-second program.
            Load(TemplateNew.gr3fp4t3wp1, "UPDATE WashPoints SET main_state = 4, wash_id = 1, options_json = " +
                "'{\"WashPrograms\":[{\"Id\":1,\"Name\":\"Short\",\"TimeSec\":1}]}'");
            WashPoint wp = cfg.Wps[0];
            Show(new WpControl(wp.Id, wp, doms));

            wp.SetWashing();
            // Stopped right after starting, the state must still be WashingStopped after 1.5 s,
            // longer than the program, so the time does not run while stopped.
            wp.MainState = MainState.WashingStopped;
            Pump(() => false, 1500);
            Assert.Equal(MainState.WashingStopped, wp.MainState);

            // Resuming runs out the remaining time, and the wash must finish within three seconds.
            wp.MainState = MainState.Washing;
            Pump(() => wp.MainState != MainState.Washing, 3000);
            Assert.Equal(MainState.WashingFinished, wp.MainState);
        }

        [Fact]
        public void PriceDisplayTakesEmptyAndLongValues()
        {
            // A display built alone, with no form or parent.
            var display = new PpPriceControl();
            Control dot = display.Controls.Find("priceDotPanel", true).Single();

            // An empty value and a five-digit value must not throw.
            display.UpdateValue("");
            display.UpdateValue("12345");
            display.UpdateValue("1,5");
            // A comma and a point must both put the dot at 3 × 12 = 36 pixels, even with three
            // decimals.
            Assert.Equal(3 * 12, dot.Left);
            display.UpdateValue("123.456");
            Assert.Equal(3 * 12, dot.Left);

            // a price pole's display, as PpControl makes it
            new PpPriceControl(3, 1, 1, "E85").UpdateValue("1.520");
        }
    }
}
