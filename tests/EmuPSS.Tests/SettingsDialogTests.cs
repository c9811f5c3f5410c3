/*
 * Drives the configuration dialogs against a temporary file built from template gr4fp8t5wp1pp1.
 * Each test clicks private handlers and answers the modal windows they open, then reopens the file
 * with a fresh Config to check that each add, edit and delete reached it. Field and Click reach
 * private controls and handlers by reflection. Answer runs an action while a WinForms timer
 * answers each new modal form in turn, and Pick fills a numeric choice and presses OK.
 * SettingsMenuTests does the same through FrmMain's menu, after putting the file name into the
 * application settings.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EmuPSS.Tests
{
    // The "Настройки" menu's dialogs on "Шаблон 5": each change is in the file when it is loaded again
    public class SettingsDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own GUID-named file.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "settings_" + Guid.NewGuid().ToString("N") + ".emupss3");
        readonly Config cfg = new Config();
        readonly Panel panels = new Panel();
        /// <summary>
        /// Keeps the latest reopened Config so that Saved and Dispose can close it.
        /// </summary>
        Config saved;

        public SettingsDialogTests()
        {
            // The template fixes the counts the asserts rely on: 4 grades, 8 fuelling points, 5
            // tanks, one wash point and one price pole.
            Assert.True(Config.CreateConfigFile(file, TemplateNew.gr4fp8t5wp1pp1));
            Assert.True(cfg.LoadFromFile(file));
        }

        public void Dispose()
        {
            cfg.CloseDb();
            saved?.CloseDb();
            File.Delete(file);
        }

        /// <summary>
        /// Closes the previous reopened Config before replacing it, so each call reads the file
        /// afresh with only one extra connection open.
        /// </summary>
        Config Saved()
        {
            saved?.CloseDb();
            saved = new Config();
            Assert.True(saved.LoadFromFile(file));
            return saved;
        }

        /// <summary>
        /// Looks up private instance fields only. A wrong name makes GetField return null, and the
        /// call then throws NullReferenceException.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // what a click on one of the dialog's buttons runs
        internal static void Click(Form dlg, string handler)
        {
            // Handlers get a null sender, so this works only for handlers that do not use it.
            dlg.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty });
        }

        // Runs act; each modal window it opens gets the next answer, in order.
        internal static void Answer(Action act, params Action<Form>[] answers)
        {
            // The timer ticks on the UI thread. Its ticks are handled inside the message loop of
            // any modal ShowDialog that act starts, so answers run while act is still blocked.
            int next = 0;
            Form last = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The newest visible modal form is taken, which for nested dialogs is the
                // innermost one.
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                // last keeps a form that is still closing from being answered twice. Once every
                // answer is used, later ticks do nothing.
                if (dlg == null || dlg == last || next >= answers.Length) return;
                last = dlg;
                answers[next++](dlg);
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Disposing stops the timer even when act throws, so it cannot answer windows from
                // later code.
                timer.Dispose();
            }
            // Fails when fewer windows opened than answers were given, for example a confirmation
            // that never appeared.
            Assert.Equal(answers.Length, next);
        }

        internal static Action<Form> Pick(byte id) => f => { Field<NumericUpDown>(f, "numValue").Value = id; Ok(f); };
        /// <summary>
        /// Uses the form's AcceptButton when set, otherwise its private btnOk.
        /// </summary>
        internal static void Ok(Form f) => (f.AcceptButton ?? Field<Button>(f, "btnOk")).PerformClick();
        /// <summary>
        /// Setting DialogResult on a modal form closes it as if Yes had been clicked.
        /// </summary>
        static void Yes(Form box) => box.DialogResult = DialogResult.Yes;

        /// <summary>
        /// First throws when no item matches, which fails the test.
        /// </summary>
        static void Select(ListBox list, Func<object, bool> match) => list.SelectedItem = list.Items.Cast<object>().First(match);

        [Fact]
        public void TakenNumberIsRefusedAndCancelAddsNothing()
        {
            using (DlgWps dlg = new DlgWps(cfg, panels.Controls, null))
            {
                dlg.Show();
                DialogResult refused = DialogResult.OK;
                // ID 1 is already taken by the template's wash point. OK is refused and leaves
                // DialogResult at None, so Cancel then closes the dialog.
                Answer(() => Click(dlg, "btnAdd_Click"), f =>
                {
                    Field<NumericUpDown>(f, "numValue").Value = 1;
                    Ok(f);
                    refused = f.DialogResult;
                    f.CancelButton.PerformClick();
                });

                Assert.Equal(DialogResult.None, refused);
                Assert.False(dlg.ControlsChanged);
            }
            // The file still holds only the template's wash point.
            Assert.Single(Saved().Wps);

            // IDs 1 and 2 are passed as taken and 10 as the upper limit, as the Maximum check
            // below confirms.
            using (DlgSelectByte dlg = new DlgSelectByte("ID", new byte[] { 1, 2 }, 2, 10))
            {
                // Choosing 2 is refused, so the same window stays open and Pick(3) then succeeds,
                // which makes Result 3.
                Answer(() => dlg.ShowDialog(), f => { Field<NumericUpDown>(f, "numValue").Value = 2; Ok(f); Pick(3)(f); });
                Assert.Equal(3, dlg.Result);
                Assert.Equal(10, Field<NumericUpDown>(dlg, "numValue").Maximum);
            }
        }

        [Fact]
        public void GeneralSettingsAreSaved()
        {
            using (DlgGeneralSettings dlg = new DlgGeneralSettings(cfg))
            {
                // The template stores prices with 3 decimals.
                Assert.Equal(3, dlg.Price);
                Field<NumericUpDown>(dlg, "nudVolume").Value = 3;
                Field<CheckBox>(dlg, "cbZeroTransToPos").Checked = true;
                // as FrmMain does after OK
                cfg.SetDecimalPrices(dlg.Price, dlg.Volume, dlg.Money, dlg.DefaultIdle, dlg.ZeroTransToPos);
            }
            // Only the volume decimals were changed to 3; money keeps the template's 2.
            Assert.Equal(3, Saved().DpVolume);
            Assert.Equal(2, saved.DpMoney);
            Assert.True(saved.ZeroTransToPos);
        }

        [Fact]
        public void GradeIsAddedEditedAndDeleted()
        {
            using (DlgGrades dlg = new DlgGrades(cfg))
            {
                dlg.Show();
                ListBox list = Field<ListBox>(dlg, "lstGrades");
                // Add first opens the ID chooser, answered with 7, and then the grade editor.
                Answer(() => Click(dlg, "btnAdd_Click"), Pick(7), g =>
                {
                    Field<TextBox>(g, "tbGrade").Text = "E85";
                    // PriceRealString turns the stored integer 1500 into the dialog's text using
                    // the file's decimals, so it reads back as 1500.
                    Field<MaskedTextBox>(g, "mtbPrices").Text = cfg.PriceRealString(1500);
                    Ok(g);
                });
                Assert.Equal("E85", Saved().GetGrade(7).Name);
                Assert.Equal(1500, saved.GetGrade(7).Price(1));

                Select(list, i => ((ListItem)i).Id == 7);
                bool okWithoutName = true;
                Answer(() => Click(dlg, "btnEdit_Click"), g =>
                {
                    Field<TextBox>(g, "tbGrade").Text = "";
                    // Read while the name is empty: OK must be disabled then.
                    okWithoutName = Field<Button>(g, "btnOk").Enabled;
                    Field<TextBox>(g, "tbGrade").Text = "E10";
                    Field<MaskedTextBox>(g, "mtbPrices").Text = cfg.PriceRealString(1600);
                    Ok(g);
                });
                Assert.False(okWithoutName);
                Assert.Equal("E10", Saved().GetGrade(7).Name);
                Assert.Equal(1600, saved.GetGrade(7).Price(1));
                // Grade 2's price of 167 must be untouched by the edit of grade 7.
                Assert.Equal(167, saved.GetGrade(2).Price(1));

                Select(list, i => ((ListItem)i).Id == 7);
                Answer(() => Click(dlg, "btnDelete_Click"), Yes);
                Assert.Null(Saved().GetGrade(7));
                // Adding and then deleting grade 7 leaves the template's 4 grades.
                Assert.Equal(4, saved.Grades.Count);

                // a grade in use takes its nozzles with it
                Select(list, i => ((ListItem)i).Id == 1);
                Answer(() => Click(dlg, "btnDelete_Click"), Yes);
            }
            // Neither the live cfg nor the reopened file may keep a nozzle of grade 1. A null
            // option is an empty nozzle slot.
            Assert.DoesNotContain(cfg.Fps.Concat(Saved().Fps).SelectMany(fp => fp.Options), o => o != null && o.GradeId == 1);
            // Opens the fuelling point list after the deletion, so a failure to build it with the
            // changed nozzles shows up here.
            using (DlgFuellingPoints dlg = new DlgFuellingPoints(cfg, panels.Controls, null))
            {
                dlg.Show();
                Field<ListBox>(dlg, "lstFps").Refresh();
            }
        }

        [Fact]
        public void PriceGroupPricesAreSaved()
        {
            using (DlgPriceGroups dlg = new DlgPriceGroups(cfg))
            {
                dlg.Show();
                // Button2 adds a price group, answered with ID 2.
                Answer(() => Click(dlg, "Button2_Click"), Pick(2));
                Field<ListBox>(dlg, "listBox1").SelectedIndex = 0;
                // Each price input is tagged with its grade ID as a byte, so this sets grade 1's
                // price in the selected group 1 to 150.
                Field<FlowLayoutPanel>(dlg, "flowLayoutPanel1").Controls.OfType<NumericUpDown>().First(n => (byte)n.Tag == 1).Value = 150;
                Click(dlg, "Button1_Click");
                Click(dlg, "Button7_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                cfg.UpdatePriceGroups(dlg.NewPriceGroups);
            }
            Assert.Equal(150, Saved().PriceGroups[1][1]);
            // Group 2 was not edited, so these values pin the prices a new group starts with.
            Assert.Equal(145, saved.PriceGroups[2][1]);
            Assert.Equal(182, saved.PriceGroups[2][4]);

            using (DlgPriceGroups dlg = new DlgPriceGroups(cfg))
            {
                dlg.Show();
                Field<ListBox>(dlg, "listBox1").SelectedIndex = 1;
                // After the confirmation the second group is deleted, leaving only group 1.
                Answer(() => Click(dlg, "Button3_Click"), Yes);
                Click(dlg, "Button7_Click");
                cfg.UpdatePriceGroups(dlg.NewPriceGroups);
            }
            Assert.Equal(new byte[] { 1 }, Saved().PriceGroups.Keys.ToArray());
        }

        [Fact]
        public void FuellingPointIsAddedEditedAndRemoved()
        {
            using (DlgFuellingPoints dlg = new DlgFuellingPoints(cfg, panels.Controls, null))
            {
                dlg.Show();
                ListBox list = Field<ListBox>(dlg, "lstFps");
                // ID 9 lies past the template's 8 fuelling points.
                Answer(() => Click(dlg, "btnAdd_Click"), Pick(9));
                Assert.True(dlg.ControlsChanged);
                // A new fuelling point starts with 4 nozzles.
                Assert.Equal(4, Saved().GetFp(9).NozzleCount);
                // The panel is added by hand and shown in a form, so the dialog has a live control
                // to update when the point changes.
                panels.Controls.Add(new FpControl(9, cfg.GetFp(9), null));
                new Form { Controls = { panels } }.Show();

                // the panel is updated after a middle nozzle is deleted
                Select(list, o => ((FuellingPoint)o).Id == 9);
                Answer(() => Click(dlg, "btnEdit_Click"), f =>
                {
                    Select(Field<ListBox>(f, "lbNozzles"), o => ((GradeOption)o).Id == 3);
                    // Nested Answer: the nozzle deletion asks for confirmation inside the edit
                    // dialog.
                    Answer(() => Click(f, "btnNozzleDel_Click"), Yes);
                    Field<ComboBox>(f, "cbFuelpointMainState").SelectedIndex = (int)FpMainState.Unavailable;
                    // nozzle 1 on tank 5 (grade 1)
                    Select(Field<ListBox>(f, "lbNozzles"), o => ((GradeOption)o).Id == 1);
                    ComboBox tanks = Field<ComboBox>(f, "cbFuelpointTank");
                    tanks.SelectedItem = tanks.Items.Cast<TankGauge>().Single(t => t.Id == 5);
                    // btnUpdate applies the tank choice to the selected nozzle; without it the
                    // choice would be lost on OK.
                    Click(f, "btnUpdate_Click");
                    Ok(f);
                });
                Assert.Equal(FpMainState.Unavailable, Saved().GetFp(9).MainState);
                // Options[0] is nozzle 1. Options[2], nozzle 3, is now null, so deleting a middle
                // nozzle leaves a gap instead of shifting the later ones down.
                Assert.Equal(5, saved.GetFp(9).Options[0].TankId);
                Assert.Null(saved.GetFp(9).Options[2]);

                Select(list, o => ((FuellingPoint)o).Id == 9);
                Answer(() => Click(dlg, "btnDelete_Click"), Yes);
                Assert.Null(Saved().GetFp(9));
                // Removing point 9 leaves the template's 8.
                Assert.Equal(8, saved.Fps.Length);
            }
        }

        [Fact]
        public void TankIsAddedEditedAndRemoved()
        {
            using (DlgTanks dlg = new DlgTanks(cfg, panels.Controls, null))
            {
                dlg.Show();
                ListBox list = Field<ListBox>(dlg, "lbTanks");
                // ID 9 lies past the template's 5 tanks.
                Answer(() => Click(dlg, "b_addx_Click"), Pick(9));
                Assert.True(dlg.ControlsChanged);
                Assert.NotNull(Saved().Tgs.FirstOrDefault(t => t.Id == 9));

                Select(list, o => ((TankGauge)o).Id == 9);
                Answer(() => Click(dlg, "b_edit_Click"), f => { Field<NumericUpDown>(f, "numShellCapacity").Value = 30000; Ok(f); });
                Assert.Equal(30000m, Saved().Tgs.FirstOrDefault(t => t.Id == 9).ShellCapacityL);
                // The tank's TankId follows the ID chosen on add.
                Assert.Equal(9, saved.Tgs.FirstOrDefault(t => t.Id == 9).TankId);

                Select(list, o => ((TankGauge)o).Id == 9);
                Answer(() => Click(dlg, "b_remove_Click"), Yes);
                Assert.Null(Saved().Tgs.FirstOrDefault(t => t.Id == 9));
                Assert.Equal(5, saved.Tgs.Length);
            }
        }

        [Fact]
        public void PricePoleIsAddedEditedAndRemoved()
        {
            using (DlgPricePoles dlg = new DlgPricePoles(cfg, panels.Controls, null))
            {
                dlg.Show();
                ListBox list = Field<ListBox>(dlg, "lstPps");
                Answer(() => Click(dlg, "btnAdd_Click"), Pick(3));
                Assert.True(dlg.ControlsChanged);
                // A new price pole starts with no options.
                Assert.Empty(Saved().Pps.FirstOrDefault(p => p.Id == 3).PPOptions);

                Select(list, o => ((PricePole)o).Id == 3);
                Answer(() => Click(dlg, "btnEdit_Click"), f => { Field<ComboBox>(f, "_mainStateComboBox").SelectedIndex = (int)PpMainState.Closed; Ok(f); });
                Assert.Equal(PpMainState.Closed, Saved().Pps.FirstOrDefault(p => p.Id == 3).MainState);

                Select(list, o => ((PricePole)o).Id == 3);
                Answer(() => Click(dlg, "btnDelete_Click"), Yes);
                Assert.Null(Saved().Pps.FirstOrDefault(p => p.Id == 3));
                Assert.Single(saved.Pps);
            }
        }

        [Fact]
        public void EptIsAddedEditedAndRemoved()
        {
            using (DlgEPTs dlg = new DlgEPTs(cfg, panels.Controls, null))
            {
                dlg.Show();
                ListBox list = Field<ListBox>(dlg, "lstEpts");
                Answer(() => Click(dlg, "btnAdd_Click"), Pick(2));
                Assert.True(dlg.ControlsChanged);
                // A new EPT starts in the Idle state.
                Assert.Equal(EptMainState.Idle, Saved().Epts.FirstOrDefault(e => e.Id == 2).MainState);

                Select(list, o => ((EPT)o).Id == 2);
                Answer(() => Click(dlg, "btnEdit_Click"), f => { Field<ComboBox>(f, "cmbMainState").SelectedIndex = (int)EptMainState.Closed; Ok(f); });
                Assert.Equal(EptMainState.Closed, Saved().Epts.FirstOrDefault(e => e.Id == 2).MainState);

                Select(list, o => ((EPT)o).Id == 2);
                Answer(() => Click(dlg, "btnDelete_Click"), Yes);
                Assert.Null(Saved().Epts.FirstOrDefault(e => e.Id == 2));
            }
        }

        [Fact]
        public void WashPointIsAddedEditedAndRemoved()
        {
            using (DlgWps dlg = new DlgWps(cfg, panels.Controls, null))
            {
                dlg.Show();
                ListBox list = Field<ListBox>(dlg, "lstWps");
                Answer(() => Click(dlg, "btnAdd_Click"), Pick(2));
                Assert.True(dlg.ControlsChanged);
                Assert.NotNull(Saved().GetWp(2));

                Select(list, o => ((WashPoint)o).Id == 2);
                // This combo holds MainState values, so the item is set directly instead of by
                // index.
                Answer(() => Click(dlg, "btnEdit_Click"), f => { Field<ComboBox>(f, "cmbMainState").SelectedItem = MainState.Closed; Ok(f); });
                Assert.Equal(MainState.Closed, Saved().GetWp(2).MainState);

                Select(list, o => ((WashPoint)o).Id == 2);
                Answer(() => Click(dlg, "btnDelete_Click"), Yes);
                Assert.Null(Saved().GetWp(2));
                // Only the template's wash point remains.
                Assert.Single(saved.Wps);
            }
        }
    }

    // From the main window's menu: the panels follow the dialog's changes
    [Collection("Start")]
    public class SettingsMenuTests : IDisposable
    {
        readonly string file = Path.Combine(Path.GetTempPath(), "menu_" + Guid.NewGuid().ToString("N") + ".emupss3");

        /// <summary>
        /// The settings class is reached by name through reflection and its Default instance.
        /// </summary>
        static ApplicationSettingsBase Settings =>
            (ApplicationSettingsBase)typeof(FrmMain).Assembly.GetType("EmuPSS.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>
        /// Clears and saves LastFileName so that a later start does not try to open the deleted
        /// file.
        /// </summary>
        public void Dispose()
        {
            Settings["LastFileName"] = "";
            Settings.Save();
            File.Delete(file);
        }

        [Fact]
        public void WashPointAddedFromTheMenuGetsItsPanel()
        {
            Assert.True(Config.CreateConfigFile(file, TemplateNew.gr4fp8t5wp1pp1));
            // FrmMain opens the file named here when it starts.
            Settings["LastFileName"] = file;

            using (FrmMain frm = new FrmMain(true))
            {
                frm.Show();
                // DoEvents lets pending messages run before the panels are read.
                Application.DoEvents();
                Control.ControlCollection panels = SettingsDialogTests.Field<FlowLayoutPanel>(frm, "cpnlControls").Controls;
                ToolStripMenuItem menu = SettingsDialogTests.Field<ToolStripMenuItem>(frm, "cmiConfWp");
                // The menu opens the wash point dialog modally. Inside it, Add is answered with ID
                // 2, and closing the dialog returns to the main window, which must then show the
                // new panel.
                SettingsDialogTests.Answer(() => menu.PerformClick(), dlg =>
                {
                    SettingsDialogTests.Answer(() => SettingsDialogTests.Click(dlg, "btnAdd_Click"), SettingsDialogTests.Pick(2));
                    dlg.Close();
                });

                // The template's wash point plus the one just added.
                Assert.Equal(2, panels.OfType<WpControl>().Count());
                frm.Close();
            }
        }
    }
}
