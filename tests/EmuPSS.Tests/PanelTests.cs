/*
 * Drives the fuelling-point and tank-gauge panels on a shown form, then reopens the config file to
 * check that each change the panels made was stored. The constructor builds a temporary file from
 * a template, loads it into a Config and attaches a DomsServer, and Dispose tears all of this
 * down. Modal windows are answered by the Guard timer. Guard takes replies from a queue that
 * Answer fills, so a test must queue one reply per window its action opens, in the order the
 * windows appear. Private controls are reached by reflection through their field names, so
 * renaming a field in a panel or dialog breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EmuPSS.Tests
{
    // Fuelling-point and tank-gauge panels of the main window ("Шаблон 3")
    public class PanelTests : IDisposable
    {
        /// <summary>
        /// The name is unique for each test instance, so runs never share a file; Dispose deletes
        /// it.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "panels_" + Guid.NewGuid().ToString("N") + ".emupss3");
        Config cfg;
        /// <summary>
        /// A second Config on the same file, replaced on each call to Saved. The previous one is
        /// closed first, so at most one extra connection stays open.
        /// </summary>
        Config saved;
        DomsServer doms;
        Form form;
        /// <summary>
        /// Guard takes these replies first-in first-out, one per modal window.
        /// </summary>
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// A WinForms timer ticks only while the UI thread pumps messages. That happens inside a
        /// dialog's modal loop or Application.DoEvents, so Guard runs while a clicked menu item
        /// blocks in a dialog.
        /// </summary>
        readonly System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 50 };
        readonly Dictionary<Form, int> answered = new Dictionary<Form, int>();   // ticks each has stayed open since
        /// <summary>
        /// Holds the first unanswered window's description, which is never overwritten. Answer and
        /// Saved assert that it stays null.
        /// </summary>
        string unexpected;

        public PanelTests()
        {
            guard.Tick += Guard;
            guard.Start();
            Assert.True(Config.CreateConfigFile(file, TemplateNew.gr3fp4t3wp1));
            cfg = new Config();
            Assert.True(cfg.LoadFromFile(file));
            // Config and server are linked both ways; the panels are also given the server.
            doms = new DomsServer(cfg, false);
            cfg.SetDomsServer(doms);
        }

        /// <summary>
        /// The panel is shown on a new form, and one pump lets handles and layout exist before any
        /// click reaches it.
        /// </summary>
        T Show<T>(T panel) where T : Control
        {
            form = new Form();
            form.Controls.Add(panel);
            form.Show();
            Application.DoEvents();
            return panel;
        }

        /// <summary>
        /// Reloads from disk, so the assertions see what was persisted rather than the objects in
        /// memory. It also fails the test if any window went unanswered.
        /// </summary>
        Config Saved()
        {
            saved?.CloseDb();
            saved = new Config();
            Assert.True(saved.LoadFromFile(file));
            Assert.Null(unexpected);
            return saved;
        }

        static T Field<T>(object owner, string name)
        {
            // GetField returns null for a wrong name, so a misspelt field name ends in a
            // NullReferenceException here.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // a left click on one of the panel's pictures, as the mouse gives it
        static void Click(Control panel, string picture)
        {
            Control pic = Field<Control>(panel, picture);
            // Calling the protected OnMouseClick directly runs the picture's MouseClick handlers
            // with a one-click left press at (5, 5), with no real mouse.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(pic, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        static MenuItem Item(Control panel, int menu, int tag)
        {
            // Picks, from submenu number menu, the first item whose Tag is the given int. First
            // throws if there is none, and the cast throws if a Tag is not a boxed int.
            return panel.ContextMenu.MenuItems[menu].MenuItems.Cast<MenuItem>().First(m => (int)m.Tag == tag);
        }

        static MenuItem Last(Control panel)
        {
            // The tests use this last top-level item to open the panel's settings dialog.
            return panel.ContextMenu.MenuItems[panel.ContextMenu.MenuItems.Count - 1];
        }

        // Each modal window gets the next queued answer; one beyond the answers, or one an answer
        // leaves open, is closed after a while and fails the test (no test hangs on a window).
        // A window answered before may show again for a tick while it closes (after a message box of its own).
        void Guard(object sender, EventArgs e)
        {
            // The last visible modal form in OpenForms is taken as the topmost one, so a message
            // box is answered before the dialog that owns it.
            Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (dlg == null) return;
            // A window already answered gets up to 100 ticks, about five seconds at 50 ms, to
            // close before it counts as stuck.
            if (answered.ContainsKey(dlg) && ++answered[dlg] < 100) return;
            if (answered.ContainsKey(dlg) || answers.Count == 0)
            {
                // The title and the texts of its controls go into the failure message, so a
                // failing assert names the window.
                unexpected = unexpected ?? dlg.Text + ": " + string.Join(" ", dlg.Controls.Cast<Control>().Select(c => c.Text));
                // Setting DialogResult closes the modal window, so the blocked test code resumes
                // instead of hanging.
                dlg.DialogResult = DialogResult.Cancel;
                return;
            }
            // The window is recorded before its reply runs, so a later tick on the same window
            // counts toward the 100-tick limit instead of taking another reply.
            answered[dlg] = 0;
            Action<Form> reply = answers.Dequeue();
            dlg.BeginInvoke(new Action(() => reply(dlg)));   // out of the tick: a reply may open a window
        }

        /// <summary>
        /// Replies are queued before act runs, because act blocks in ShowDialog until Guard
        /// answers. Afterwards every reply must have been used and no extra window may have
        /// appeared.
        /// </summary>
        void Answer(Action act, params Action<Form>[] replies)
        {
            foreach (var reply in replies) answers.Enqueue(reply);
            act();
            Assert.Null(unexpected);
            Assert.Empty(answers);
        }

        /// <summary>
        /// Assumes the dialog sets AcceptButton; the cast of a null button throws.
        /// </summary>
        static void Ok(Form dlg) => ((IButtonControl)dlg.AcceptButton).PerformClick();
        static void Cancel(Form dlg) => ((IButtonControl)dlg.CancelButton).PerformClick();
        // the first button of a message box (OK or Yes)
        static void Yes(Form box)
        {
            // With no AcceptButton set, the box is closed with DialogResult.OK.
            if (box.AcceptButton != null) box.AcceptButton.PerformClick();
            else box.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Pumps messages every 20 ms until done returns true or ms runs out. A timeout does not
        /// fail by itself; the asserts that follow do.
        /// </summary>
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
            // The timer is disposed first, so Guard cannot fire on windows that close during
            // teardown.
            guard.Dispose();
            form?.Dispose();
            doms?.CloseServer();
            cfg?.CloseDb();
            saved?.CloseDb();
            File.Delete(file);
        }

        [Fact]
        public void FpNozzleLiftFuellingAndHangUpLeaveATransaction()
        {
            FuellingPoint fp = cfg.Fps[0];
            var panel = Show(new FpControl(fp.Id, fp, doms));
            // The point is set to Idle through its main-state menu, because what a hose click does
            // depends on the state.
            Item(panel, 0, (int)FpMainState.Idle).PerformClick();

            // Lifting hose 1 puts an idle point in Calling, and Authorize then starts fuelling.
            // The pump waits up to five seconds for more than 0.5 of real volume.
            Click(panel, "picHose1");
            Assert.Equal(FpMainState.Calling, fp.MainState);
            Assert.True(fp.Authorize());
            Pump(() => fp.CurrentVolumeReal > 0.5m, 5000);
            Assert.Equal(FpMainState.Fuelling, fp.MainState);

            // Hose i hangs up through picHoseMount(i − 1). Hanging up while fuelling must leave
            // Transaction1 holding the volume at that moment and the point Unavailable.
            Click(panel, "picHoseMount0");
            int volume = fp.CurrentVolume;
            Assert.NotNull(fp.Transaction1);
            Assert.Equal(volume, fp.Transaction1.Volume);
            Assert.Equal(FpMainState.Unavailable, fp.MainState);
            Assert.StartsWith("fp 12", Field<Label>(panel, "lblDomsIds").Text);
            // Reopening the file shows that the transaction, with the same volume, was stored.
            Transaction t = Saved().GetFp(fp.Id).Transaction1;
            Assert.NotNull(t);
            Assert.Equal(volume, t.Volume);
        }

        [Fact]
        public void FpHoseOfAnIdlePointWithoutPosDoesNotFuel()
        {
            FuellingPoint fp = cfg.Fps[0];
            var panel = Show(new FpControl(fp.Id, fp, doms));
            Item(panel, 0, (int)FpMainState.Idle).PerformClick();

            Click(panel, "picHose1");
            // There is no stop condition, so this waits the full 400 ms to give any fuelling time
            // to start. It must not start without a POS authorisation.
            Pump(() => false, 400);
            Assert.Equal(0, fp.CurrentVolume);
            Click(panel, "picHoseMount0");

            Assert.Equal(FpMainState.Idle, fp.MainState);
            Assert.Null(fp.Transaction1);
        }

        [Fact]
        public void FpDialogOkKeepsAndCancelDrops()
        {
            FuellingPoint fp = cfg.Fps[0];
            var panel = Show(new FpControl(fp.Id, fp, doms));
            // The first grade option's total is read before the dialogs, so it can be compared
            // after the cancelled edit.
            int total = fp.Options[0].Total;

            // Three windows are expected in order: the point's dialog, the window that its Add
            // button opens (answered by Pick(2)), and a message box answered Yes.
            Answer(() => Last(panel).PerformClick(), dlg =>
            {
                Field<ComboBox>(dlg, "cbFuelpointMainState").SelectedIndex = (int)FpMainState.Closed;
                // an operation mode added and deleted again
                SettingsDialogTests.Click(dlg, "btnSmAdd_Click");
                ListBox modes = Field<ListBox>(dlg, "lbOpmSettings");
                // Selects the operation mode with key 2, the one just added, so Delete removes it
                // and only key 1 is saved.
                modes.SelectedItem = modes.Items.Cast<KeyValuePair<byte, Dictionary<byte, OperationMode>>>().Single(m => m.Key == 2);
                SettingsDialogTests.Click(dlg, "btnSmDelete_Click");
                Ok(dlg);
            }, SettingsDialogTests.Pick(2), Yes);
            // The first nozzle's total is raised by 500 and Update is pressed, but the dialog is
            // cancelled; a message box follows and is answered Yes.
            Answer(() => Last(panel).PerformClick(), dlg =>
            {
                Field<ListBox>(dlg, "lbNozzles").SelectedIndex = 0;
                Field<NumericUpDown>(dlg, "txtFpTotalLv1").Value = total + 500;
                Field<Button>(dlg, "btnUpdate").PerformClick();
                Cancel(dlg);
            }, Yes);

            // The OK'd dialog's Closed state is kept, and the cancelled total change is dropped.
            Assert.Equal(FpMainState.Closed, fp.MainState);
            Assert.Equal(total, fp.Options[0].Total);
            Assert.Equal(FpMainState.Closed, Saved().GetFp(fp.Id).MainState);
            Assert.Equal(new byte[] { 1 }, saved.GetFp(fp.Id).OperationModes.Keys.ToArray());
        }

        [Fact]
        public void FpHosesSixToEightAreLiftedAndHungUp()
        {
            FuellingPoint fp = cfg.Fps[0];
            for (byte i = 6; i <= 8; i++)
                fp.Options[i - 1] = new GradeOption { Id = i, GradeId = fp.Options[0].GradeId };
            var panel = Show(new FpControl(fp.Id, fp, doms));
            Item(panel, 0, (int)FpMainState.Idle).PerformClick();

            for (int i = 6; i <= 8; i++)
            {
                Click(panel, "picHose" + i);
                Assert.Equal(FpMainState.Calling, fp.MainState);
                // Each lift of hoses 6 to 8 must go to Calling, and each hang-up back to Idle.
                Click(panel, "picHoseMount" + (i - 1));
                Assert.Equal(FpMainState.Idle, fp.MainState);
            }
        }

        [Fact]
        public void TgMenuStateIsShownAndSaved()
        {
            TankGauge tg = cfg.Tgs[0];
            var panel = Show(new TgControl(tg.Id, tg, doms, "x"));

            Item(panel, 0, (int)TgMainState.Error).PerformClick();
            Item(panel, 2, 4).PerformClick();   // HighWaterAlarm

            // The status label shows the enum name of the state chosen in the menu.
            Assert.Equal(TgMainState.Error.ToString(), Field<Label>(panel, "lblMainStatus").Text);
            Assert.Equal(TgAlarmStatus.HighWaterAlarm, tg.AlarmStatus);
            TankGauge s = Saved().Tgs[0];
            Assert.Equal(TgMainState.Error, s.MainStatus);
            Assert.Equal(TgAlarmStatus.HighWaterAlarm, s.AlarmStatus);
        }

        [Fact]
        public void TgMenuItemsSetWhatTheirLabelsName()
        {
            TankGauge tg = cfg.Tgs[0];
            var panel = Show(new TgControl(tg.Id, tg, doms, "x"));
            foreach (MenuItem item in panel.ContextMenu.MenuItems[0].MenuItems)
            {
                item.PerformClick();
                // The comparison ignores case: each main-state item's text must match the state it
                // sets.
                Assert.Equal(item.Text, tg.MainStatus.ToString(), true);
            }
            foreach (MenuItem item in panel.ContextMenu.MenuItems[1].MenuItems)
            {
                TgSubState before = tg.SubStatus;
                item.PerformClick();
                // XOR of the flags before and after isolates the flag the click toggled. Its name
                // must equal the item's text, so each item must flip exactly one flag.
                Assert.Equal(item.Text, (before ^ tg.SubStatus).ToString(), true);
            }
            foreach (MenuItem item in panel.ContextMenu.MenuItems[2].MenuItems)
            {
                TgAlarmStatus before = tg.AlarmStatus;
                item.PerformClick();
                Assert.Equal(item.Text, (before ^ tg.AlarmStatus).ToString(), true);
            }
            // a new panel ticks the tank's main state
            panel = Show(new TgControl(tg.Id, tg, doms, "x"));
            // Single also requires that exactly one main-state item is checked.
            Assert.Equal(tg.MainStatus.ToString(), panel.ContextMenu.MenuItems[0].MenuItems.Cast<MenuItem>().Single(m => m.Checked).Text, true);
        }

        [Fact]
        public void TgDeliveryStartedAndStoppedFillsTheTank()
        {
            TankGauge tg = cfg.Tgs[0];
            var panel = Show(new TgControl(tg.Id, tg, doms, "x"));
            decimal before = tg.GrossStdVolL;
            Button delivery = Field<Button>(panel, "btnDelivery");
            // A POS client connects to the server's POS port, so the frames the server sends about
            // the tank can be watched.
            using (var pos = new DomsServerTests.PosClient(DomsServer.PosPort))
            {
                // Matches frames longer than five bytes that start with 0x02, 0xC2 and carry this
                // tank's id at index 3; the later waits test bits of byte 5.
                Func<byte[], bool> status = d => d.Length > 5 && d[0] == 0x02 && d[1] == 0xC2 && d[3] == tg.Id;
                // A first matching frame must arrive before the delivery starts.
                Assert.NotNull(pos.WaitFor(status));

                Answer(() => delivery.PerformClick(), Ok);
                Assert.True(tg.SubStatus.HasFlag(TgSubState.DeliveryInProgress));
                // After the start, a frame with bit 0x20 of byte 5 set must follow.
                Assert.NotNull(pos.WaitFor(d => status(d) && (d[5] & 0x20) != 0));
                // Waits up to three seconds for the tank's volume to grow during the delivery.
                Pump(() => tg.GrossStdVolL > before, 3000);
                Answer(() => delivery.PerformClick(), Yes);
                // After the confirmed stop, a frame with bit 0x40 set and bit 0x20 clear must
                // follow.
                Assert.NotNull(pos.WaitFor(d => status(d) && (d[5] & 0x60) == 0x40));
            }

            Assert.True(tg.GrossStdVolL > before);
            Assert.False(tg.SubStatus.HasFlag(TgSubState.DeliveryInProgress));
            Assert.True(tg.SubStatus.HasFlag(TgSubState.DeliveryDataReady));
            Assert.NotNull(tg.DeliveryData.StopDateAndTime);
            Assert.True(Saved().Tgs[0].GrossStdVolL > before);
        }

        [Fact]
        public void TgDialogOkKeepsAndCancelDrops()
        {
            TankGauge tg = cfg.Tgs[0];
            var panel = Show(new TgControl(tg.Id, tg, doms, "x"));
            // These flags are set through the menus first, so the test can check that an OK'd
            // dialog keeps flags it does not show.
            Item(panel, 1, 6).PerformClick();    // deliveryDataReady
            Item(panel, 2, 2).PerformClick();    // lowLevelAlarm
            TgSubState sub = tg.SubStatus;
            TgAlarmStatus alarms = tg.AlarmStatus;

            Answer(() => Last(panel).PerformClick(), dlg =>
            {
                Field<NumericUpDown>(dlg, "numShellCapacity").Value = 30000;
                Field<NumericUpDown>(dlg, "numGrossStdVol").Value = 1234;
                // 28500 is 95 % of the 30000 just entered; the dialog is expected to fill it in by
                // itself.
                Assert.Equal(28500, Field<NumericUpDown>(dlg, "numMaxSafeFillCapacity").Value);
                Ok(dlg);
            });
            Answer(() => Last(panel).PerformClick(), dlg =>
            {
                Field<NumericUpDown>(dlg, "numGrossStdVol").Value = 99;
                Cancel(dlg);
            });

            // The cancelled 99 is dropped, and the OK'd values are kept both in memory and in the
            // file.
            Assert.Equal(1234, tg.GrossStdVolL);
            Assert.Equal(30000, tg.ShellCapacityL);
            TankGauge kept = Saved().Tgs[0];
            Assert.Equal(1234, kept.GrossStdVolL);
            Assert.Equal(sub, kept.SubStatus);
            Assert.Equal(alarms, kept.AlarmStatus);
        }
    }
}
