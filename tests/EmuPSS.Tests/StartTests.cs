/*
 * Starts FrmMain against temporary configuration files and checks its title, its panels, and the
 * file chooser it shows when no file is remembered. It also checks that the window position and a
 * menu switch survive a restart, and that the logging switch is saved in the file. Finally it
 * drives frmDialog's registration with a wrong password and an unreachable online check. Modal
 * windows are answered by WinForms timers that find the open form by type. Each test resets the
 * remembered file name in the application settings and deletes its file in Dispose.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tests answer modal dialogs and open the server's fixed ports: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmuPSS.Tests
{
    // frmDialog's refusal ends the program with Application.Exit, which closes every open form: run alone
    [CollectionDefinition("Start", DisableParallelization = true)]
    public class StartCollection
    {
    }

    // Start of the program: the registration check, the configuration file at start, the main window
    [Collection("Start")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// A GUID-named file for each test instance.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), "start_" + Guid.NewGuid().ToString("N") + ".emupss3");

        static ApplicationSettingsBase Settings =>
            (ApplicationSettingsBase)typeof(FrmMain).Assembly.GetType("EmuPSS.Properties.Settings").GetProperty("Default").GetValue(null);

        public void Dispose()
        {
            // Clears and saves the remembered file so that no later start opens the deleted file.
            Settings["LastFileName"] = "";
            Settings.Save();
            File.Delete(file);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too. A name that is not found throws
            // IndexOutOfRangeException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Answers the first open form that matches (a dialog the code under test shows modally)
        static Timer Answer(Func<Form, bool> match, Action<Form> answer)
        {
            // Unlike SettingsDialogTests.Answer, this answers one form and returns the timer, so
            // the caller can stop it if no form appeared.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // Stops before answering, since the answer may open new forms or outlast the
                    // interval.
                    timer.Stop();
                    answer(form);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// A message box is recognised by the full name of its internal form type.
        /// </summary>
        static bool IsMessageBox(Form f) => f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm";

        // Mono's message box keeps its text in this field
        static string BoxText(Form box) =>
            (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);

        static FrmMain Start(bool isTrial)
        {
            FrmMain frm = new FrmMain(isTrial);
            frm.Show();
            // Pumps pending messages so the window's start-up work runs before the test inspects
            // it.
            Application.DoEvents();
            return frm;
        }

        static ToolStripMenuItem HelpItem(FrmMain frm, string name)
        {
            return (ToolStripMenuItem)((ToolStripMenuItem)frm.MainMenuStrip.Items["cmiHelp"]).DropDownItems[name];
        }

        static void OpenRegister(frmDialog dlg)
        {
            LinkLabel link = Find<LinkLabel>(dlg, "llbRegister");
            // OnLinkClicked is protected. Invoking it with the first link raises LinkClicked as a
            // real click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        [Fact]
        public void MainWindowOpensTheRememberedFileWithItsPanels()
        {
            Assert.True(Config.CreateConfigFile(file, TemplateNew.gr2fp2t2pp1));
            Settings["LastFileName"] = file;

            using (FrmMain frm = Start(true))
            {
                // The title is the version text followed by the file's name without its folder.
                Assert.Equal("EmuPSS v3.0.4, File: " + Path.GetFileName(file), frm.Text);
                Control.ControlCollection panels = Find<FlowLayoutPanel>(frm, "cpnlControls").Controls;
                Assert.Equal(2, panels.OfType<FpControl>().Count());
                Assert.Equal(2, panels.OfType<TgControl>().Count());
                Assert.Single(panels.OfType<PpControl>());
                frm.Close();
            }
        }

        [Fact]
        public void WithoutFileANewOneFromATemplateIsChosen()
        {
            Settings["LastFileName"] = "";
            Timer timer = Answer(f => f is DlgConfigFileSelect, dlg =>
            {
                // The template is chosen by using its enum value as an index, so the combo's items
                // must follow the enum's order.
                Find<ComboBox>(dlg, "cbTemplate").SelectedIndex = (int)TemplateNew.gr3fp4t3wp1;
                Find<TextBox>(dlg, "tbNewFile").Text = file;
                Find<Button>(dlg, "btnOk").PerformClick();
            });

            using (FrmMain frm = Start(true))
            {
                timer.Stop();
                Assert.Equal("EmuPSS v3.0.4, File: " + Path.GetFileName(file), frm.Text);
                // The file created from the template becomes the remembered one.
                Assert.Equal(file, Settings["LastFileName"]);
                // Template gr3fp4t3wp1 has a single wash point.
                Assert.Single(Find<FlowLayoutPanel>(frm, "cpnlControls").Controls.OfType<WpControl>());
                frm.Close();
            }
        }

        [Fact]
        public void WindowPositionAndSwitchSurviveRestart()
        {
            Assert.True(Config.CreateConfigFile(file, TemplateNew.gr1fp1));
            Settings["LastFileName"] = file;
            // The switch starts on, so the click below turns it off.
            Settings["CheckVersion"] = true;

            using (FrmMain frm = Start(true))
            {
                frm.Location = new Point(123, 77);
                HelpItem(frm, "cmiCheckVersions").PerformClick();
                frm.Close();
            }
            // Reload drops the in-memory values and rereads the stored ones, proving that closing
            // the window saved them.
            Settings.Reload();
            Assert.Equal(123, Settings["LastX"]);
            Assert.Equal(77, Settings["LastY"]);
            Assert.Equal(false, Settings["CheckVersion"]);

            using (FrmMain frm = Start(true))
            {
                // The second start restores the saved position.
                Assert.Equal(new Point(123, 77), frm.Location);
                Assert.False(HelpItem(frm, "cmiCheckVersions").Checked);
                frm.Close();
            }
        }

        [Fact]
        public void LoggingSwitchIsSavedInTheFile()
        {
            Assert.True(Config.CreateConfigFile(file, TemplateNew.gr1fp1));
            Settings["LastFileName"] = file;

            using (FrmMain frm = Start(false))
            {
                // The timer is set before the click because the log dialog blocks PerformClick
                // until it is answered.
                Timer timer = Answer(f => f is DlgLog, dlg =>
                {
                    Find<CheckBox>(dlg, "chkActive").Checked = true;
                    Find<Button>(dlg, "btnOk").PerformClick();
                });
                HelpItem(frm, "cmiLogging").PerformClick();
                timer.Stop();
                Assert.True(HelpItem(frm, "cmiLogging").Checked);
                frm.Close();
            }
            Config saved = new Config();
            Assert.True(saved.LoadFromFile(file));
            // Logging is read from the configuration file, not from the application settings.
            Assert.True(saved.Logging);
            saved.CloseDb();
        }

        [Fact]
        public void RegistrationRefusesWrongPasswordAndOnlineCode()
        {
            // The offline password: no password ships, none matches; no trial is left, Continue stays off
            string box = null;
            using (frmDialog dlg = new frmDialog("ABCDEFGHIJKLMNOPQRST", null, 0, 0, "EmuPSS"))
            {
                // The box's text is captured and the box closed, so the check handler can return.
                Timer timer = Answer(IsMessageBox, f => { box = BoxText(f); f.Close(); });
                dlg.Shown += (s, e) =>
                {
                    OpenRegister(dlg);
                    Find<TabControl>(dlg, "grpOK").SelectedTab = Find<TabPage>(dlg, "tabOffline");
                    Find<TextBox>(dlg, "txtPassword").Text = "WRONG";
                    Find<Button>(dlg, "cCheck").PerformClick();
                    dlg.Close();
                };
                // Closing from Shown ends ShowDialog with Cancel.
                Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
                timer.Stop();
                Assert.Equal("Try again", box);
                Assert.False(Find<Button>(dlg, "cOK").Enabled);
            }

            // The online code: the licence service cannot be reached, the dialog ends the program
            box = null;
            DialogResult result = DialogResult.None;
            // Not in a using block: closing the program disposes the form, which is checked below.
            frmDialog online = new frmDialog("ABCDEFGHIJKLMNOPQRST", null, 0, 0, "EmuPSS");
            Timer boxTimer = Answer(IsMessageBox, f => { box = BoxText(f); f.Close(); });
            online.Shown += (s, e) =>
            {
                OpenRegister(online);
                Find<TextBox>(online, "txtSerial").Text = "ABCDEFGHIJKLMNOPQRST";
                Find<Button>(online, "cOKS").PerformClick();
            };
            // Record.Exception catches whatever ShowDialog throws while the program is exiting, so
            // the checks below still run.
            Record.Exception(() => result = online.ShowDialog());
            boxTimer.Stop();
            Assert.Equal("Connection is unavailable", box);
            // The dialog's refusal closed and disposed the form.
            Assert.True(online.IsDisposed);
            Assert.NotEqual(DialogResult.OK, result);
        }
    }
}
