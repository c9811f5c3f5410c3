/*
 * Tests the configuration file end to end. Each test makes a fresh file from a template, changes
 * devices, settings or transactions through the calls the program uses, then loads the file into a
 * second Config to check that the change reached the file and not just memory. NewFile and Open
 * record every temporary file and loaded Config so that Dispose can clean them up even when an
 * assertion fails. Private members are reached through reflection. Tests that start a DomsServer
 * close it in finally, which frees the fixed ports for the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace EmuPSS.Tests
{
    // Configuration file as FrmMain uses it: templates, load, save as, settings, device states, transactions
    // (some tests open the DOMS server's fixed ports)
    [Collection("DomsServer")]
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// Every temporary file made by NewFile; Dispose deletes them only after closing every
        /// opened Config.
        /// </summary>
        readonly List<string> files = new List<string>();
        /// <summary>
        /// Configs loaded through Open, each closed by Dispose. A test that closes one itself
        /// removes it from this list so it is not closed again.
        /// </summary>
        readonly List<Config> opened = new List<Config>();

        string NewFile()
        {
            // A GUID name keeps repeated runs from sharing a file.
            string f = Path.Combine(Path.GetTempPath(), "cfg_" + Guid.NewGuid().ToString("N") + ".emupss3");
            files.Add(f);
            return f;
        }

        Config Open(string file)
        {
            Config cfg = new Config();
            // Asserting the load result makes a file that does not load fail the test at this
            // point.
            Assert.True(cfg.LoadFromFile(file));
            opened.Add(cfg);
            return cfg;
        }

        // File > "Создать из шаблона": CreateConfigFile then LoadFromFile
        Config FromTemplate(TemplateNew template, out string file)
        {
            file = NewFile();
            // The file is recorded by NewFile before it is created, so it is deleted even if
            // creation fails.
            Assert.True(Config.CreateConfigFile(file, template));
            return Open(file);
        }

        static object Call(object owner, string method, params object[] args)
        {
            // Finds an instance method by name, public or not, and invokes it. A name with several
            // overloads makes GetMethod throw, and a missing name returns null, so Invoke fails.
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(owner, args);
        }

        public void Dispose()
        {
            foreach (Config cfg in opened)
            {
                // CloseDb can throw NullReferenceException; catching it lets the remaining Configs
                // and files still be cleaned up.
                try { cfg.CloseDb(); } catch (NullReferenceException) { }
            }
            foreach (string f in files)
                File.Delete(f);
        }

        /// <summary>
        /// Each row gives a template and then, in parameter order, the counts it must produce:
        /// grades, fuelling points, tank gauges, price poles, wash points and EPTs.
        /// </summary>
        [Theory]
        [InlineData(TemplateNew.gr1fp1, 1, 1, 0, 0, 0, 0)]
        [InlineData(TemplateNew.gr2fp2t2pp1, 2, 2, 2, 1, 0, 0)]
        [InlineData(TemplateNew.gr3fp4t3wp1, 3, 4, 3, 0, 1, 1)]
        [InlineData(TemplateNew.gr4fp4t4pp2, 4, 4, 4, 2, 0, 0)]
        [InlineData(TemplateNew.gr4fp8t5wp1pp1, 4, 8, 5, 1, 1, 0)]
        public void TemplateFileLoadsBackWithItsDevices(TemplateNew template, int grades, int fps, int tgs, int pps, int wps, int epts)
        {
            Config cfg = FromTemplate(template, out _);

            Assert.Equal(grades, cfg.Grades.Count);
            // Every grade must have a positive price in price group 1 and a density between 0.5
            // and 1.
            Assert.All(cfg.Grades.Values, g => Assert.True(g.Price(1) > 0));
            Assert.All(cfg.Grades.Values, g => Assert.InRange(g.Density, 0.5m, 1m));
            Assert.Equal(fps, cfg.Fps.Length);
            foreach (FuellingPoint fp in cfg.Fps)
            {
                Assert.Equal(grades, fp.NozzleCount);
                // The non-null nozzle options, in order, carry the sorted grade ids, so the n-th
                // nozzle serves the n-th grade.
                Assert.Equal(cfg.Grades.Keys.OrderBy(k => k), fp.Options.Where(o => o != null).Select(o => o.GradeId));
                Assert.Equal(1, fp.OpmId);
                Assert.Equal(11, fp.SmId);
                // The operation mode entry for OpmId 1 and SmId 11 must point to price group 1.
                Assert.Equal(1, fp.OperationModes[1][11].PgId);
            }
            Assert.Equal(tgs, cfg.Tgs.Length);
            Assert.All(cfg.Tgs, tg => Assert.NotNull(cfg.GetGrade(tg.GradeId)));
            // Every tank starts with 10000 in GrossStdVolL.
            Assert.All(cfg.Tgs, tg => Assert.Equal(10000m, tg.GrossStdVolL));
            Assert.Equal(pps, cfg.Pps.Length);
            Assert.All(cfg.Pps, pp => Assert.Equal(grades, pp.PPOptions.Length));
            // Every price pole position needs a positive price for its grade in its own price
            // group.
            Assert.All(cfg.Pps.SelectMany(pp => pp.PPOptions), o => Assert.True(cfg.Grades[o.GrId].Price(o.PgId) > 0));
            Assert.Equal(wps, cfg.Wps.Length);
            Assert.Equal(epts, cfg.Epts.Length);
        }

        [Fact]
        public void StateOfEachDeviceKindReadsBackAfterReopening()
        {
            Config cfg = FromTemplate(TemplateNew.gr3fp4t3wp1, out string file);
            FuellingPoint fp = cfg.GetFp(2);
            Assert.True(fp.SetState(FpMainState.Idle, FpSubState.IsOnline | FpSubState.IsSupervised));
            TankGauge tg = cfg.Tgs[1];
            // SetStatusData is private and is called twice, first into an alarm and then back to
            // Operative, so only the last state must be read back.
            Assert.True((bool)Call(tg, "SetStatusData", TgMainState.Alarm, TgSubState.IsOnline | TgSubState.AlarmActive, TgAlarmStatus.HighWaterAlarm));
            Assert.True((bool)Call(tg, "SetStatusData", TgMainState.Operative, TgSubState.IsOnline, (TgAlarmStatus)0));
            EPT ept = cfg.Epts[0];
            Assert.True(ept.SetStates(EptMainState.Idle, EptSubStates.Online | EptSubStates.OpenForCards, EptErrorStates.Rcp_Error));
            WashPoint wp = cfg.Wps[0];
            Assert.True((bool)Call(wp, "setStatus", MainState.Calling, SubStates.IsOnline | SubStates.HasFreeBuffer, SubStates2.MaintenanceInProgress, (byte)2));
            // The Config is closed and removed from opened so Dispose does not close it again.
            // Values checked below therefore come from the file alone.
            cfg.CloseDb();
            opened.Remove(cfg);

            Config again = Open(file);
            Assert.Equal(FpMainState.Idle, again.GetFp(2).MainState);
            Assert.Equal(FpSubState.IsOnline | FpSubState.IsSupervised, again.GetFp(2).SubState);
            // Point 1 was never changed and stays Unconfigured, which shows states are stored per
            // point.
            Assert.Equal(FpMainState.Unconfigured, again.GetFp(1).MainState);
            TankGauge tg2 = again.Tgs.Single(t => t.Id == tg.Id);
            Assert.Equal(TgMainState.Operative, tg2.MainStatus);
            Assert.Equal(TgSubState.IsOnline, tg2.SubStatus);
            // Changing the status must leave the stored volume as it was.
            Assert.Equal(tg.GrossStdVolL, tg2.GrossStdVolL);
            Assert.Equal(EptMainState.Idle, again.Epts[0].MainState);
            Assert.Equal(EptSubStates.Online | EptSubStates.OpenForCards, again.Epts[0].SubStates);
            Assert.Equal(EptErrorStates.Rcp_Error, again.Epts[0].ErrorStates);
            Assert.Equal(MainState.Calling, again.Wps[0].MainState);
            Assert.Equal(SubStates.IsOnline | SubStates.HasFreeBuffer, again.Wps[0].SubStates);
            Assert.Equal(SubStates2.MaintenanceInProgress, again.Wps[0].SubStates2);
            Assert.Equal(2, again.Wps[0].GuidanceIndicator);

            Config poles = FromTemplate(TemplateNew.gr2fp2t2pp1, out string poleFile);
            Assert.True(poles.Pps[0].ChangeMainState(PpMainState.Idle, PpSubState.IsOnline));
            // Repeating the same state returns false.
            Assert.False(poles.Pps[0].ChangeMainState(PpMainState.Idle, PpSubState.IsOnline));
            // Each Open builds a new Config from the file, so both checks read what is stored.
            Assert.Equal(PpMainState.Idle, Open(poleFile).Pps[0].MainState);
            Assert.Equal(PpSubState.IsOnline, Open(poleFile).Pps[0].SubState);
        }

        [Fact]
        public void SaveAsKeepsTheCopyOpenAndTheOriginalUnchanged()
        {
            Config cfg = FromTemplate(TemplateNew.gr2fp2t2pp1, out string original);
            string copy = NewFile();

            // CopyDatabase switches cfg to the copy. The later SetDecimalPrices therefore writes
            // price decimals 2 into the copy, while the original keeps the template's 3.
            cfg.CopyDatabase(copy);
            cfg.SetDecimalPrices(2, 3, 1, true, false);

            Assert.Equal(copy, cfg.FileName);
            Assert.Equal(2, Open(copy).DpPrice);
            Assert.Equal(2, Open(copy).Fps.Length);
            Assert.Equal(3, Open(original).DpPrice);
        }

        [Fact]
        public void GeneralSettingsAndLoggingReadBack()
        {
            Config cfg = FromTemplate(TemplateNew.gr1fp1, out string file);
            Assert.False(cfg.Logging);

            // The arguments, as the checks below show, are price, volume and money decimals, then
            // DefaultIdle and ZeroTransToPos.
            cfg.SetDecimalPrices(1, 3, 0, true, true);
            cfg.SetLog(true);

            Config again = Open(file);
            Assert.Equal(1, again.DpPrice);
            Assert.Equal(3, again.DpVolume);
            Assert.Equal(0, again.DpMoney);
            Assert.True(again.DefaultIdle);
            Assert.True(again.ZeroTransToPos);
            Assert.True(again.Logging);
            // Turning logging off must be stored as well.
            cfg.SetLog(false);
            Assert.False(Open(file).Logging);
        }

        // nozzle up, authorize, 10 litres, nozzle down: the fuelling point's transaction
        [Fact]
        public void TransactionOfAFuellingReadsBackWithPriceVolumeAndMoney()
        {
            Config cfg = FromTemplate(TemplateNew.gr2fp2t2pp1, out string file);
            // A DomsServer is set on the Config before the point is opened, and it is closed in
            // finally so its ports are free for later tests.
            DomsServer doms = new DomsServer(cfg, false);
            try
            {
                cfg.SetDomsServer(doms);
                FuellingPoint fp = cfg.GetFp(1);
                Assert.True(fp.FpOpen());
                // Option 2 lifts nozzle 2, and the point moves to Calling.
                Assert.True(fp.SetGradeOption(2));
                Assert.Equal(FpMainState.Calling, fp.MainState);
                Assert.True(fp.Authorize());
                // IncrementVolume(100000, 1000) moves the point into Fuelling. The checks below
                // read it back as a transaction with volume 1000.
                fp.IncrementVolume(100000, 1000);
                Assert.Equal(FpMainState.Fuelling, fp.MainState);
                // Option 0 puts the nozzle down, which ends the fuelling.
                Assert.True(fp.SetGradeOption(0));
            }
            finally
            {
                doms.CloseServer();
            }

            FuellingPoint back = Open(file).GetFp(1);
            Assert.Equal(167, back.Transaction1.Price);
            Assert.Equal(1000, back.Transaction1.Volume);
            Assert.Equal(167, back.Transaction1.Money);
            Assert.Equal(167, back.MoneyTotal);
            // Nozzle 2 is option index 1, so its total is the 1000 just delivered.
            Assert.Equal(1000, back.Options[1].Total);
            // Tank 2 drops from the template's 10000 to 9990, the 10 litres delivered.
            Assert.Equal(9990m, Open(file).Tgs.Single(t => t.Id == 2).GrossStdVolL);
        }

        [Fact]
        public void LargeTransactionAndNozzleTotalsKeepTheirValues()
        {
            Config cfg = FromTemplate(TemplateNew.gr1fp1, out string file);
            // 58360 and 40000 are above 32767, and the nozzle's 70000 is above 65535, so these
            // checks show the values are not cut to 16 bits.
            short id = cfg.AddTransaction(1, 1, 1459, 58360, 40000, DateTime.Now);
            FuellingPoint fp = cfg.GetFp(1);
            fp.Options[0].Update(1, 0, 123456, 70000);
            Assert.True(cfg.Save(fp));

            Config again = Open(file);
            Transaction t = again.LoadTransaction(id);
            Assert.Equal(58360, t.Money);
            Assert.Equal(40000, t.Volume);
            Assert.Equal(123456, again.GetFp(1).Options[0].Total);
            Assert.Equal(70000, again.GetFp(1).Options[0].PumpTotal);
            // Transaction ids increase by one.
            Assert.Equal(id + 1, again.AddTransaction(1, 1, 1459, 0, 0, DateTime.Now));

            // past 9999 the numbers start at 1 again, over the old transaction 1
            Assert.NotNull(again.LoadTransaction(1));
            // transId is forced to 9999 through reflection, so the next id wraps to 1 and replaces
            // transaction 1, which was just shown to exist. Its volume then becomes 50.
            typeof(Config).GetField("transId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(again, (short)9999);
            Assert.Equal(1, again.AddTransaction(1, 1, 1459, 73, 50, DateTime.Now));
            Assert.Equal(50, again.LoadTransaction(1).Volume);
        }

        // the dialogs' "add" paths: a new fuelling point and a new tank are written to the file
        [Fact]
        public void NewFuellingPointAndTankAreStored()
        {
            Config cfg = FromTemplate(TemplateNew.gr2fp2t2pp1, out string file);
            FuellingPoint fp = new FuellingPoint(cfg, 5);
            // Save writes the new point 5, and the private Tgs_Add writes tank 7.
            Assert.True(cfg.Save(fp));
            TankGauge tg = new TankGauge(cfg, 7);
            Call(cfg, "Tgs_Add", tg);

            Config again = Open(file);
            FuellingPoint fp5 = again.GetFp(5);
            Assert.NotNull(fp5);
            Assert.Equal(2, fp5.NozzleCount);
            Assert.Equal(1, fp5.OpmId);
            // PgId is checked after ClearTransaction and must then be price group 1.
            fp5.ClearTransaction();
            Assert.Equal(1, fp5.PgId);
            TankGauge tg7 = again.Tgs.Single(t => t.Id == 7);
            // A new tank reads back with a 20000 shell capacity and as Operative.
            Assert.Equal(20000m, tg7.ShellCapacityL);
            Assert.Equal(TgMainState.Operative, tg7.MainStatus);
        }

        [Fact]
        public void PricePoleEditsAreKeptOnlyWhenAccepted()
        {
            Config cfg = FromTemplate(TemplateNew.gr4fp4t4pp2, out string file);
            PricePole pp = cfg.Pps.Single(p => p.Id == 2);

            // AddFuel refuses grade 1 and accepts grade 9.
            Assert.False(pp.AddFuel(1));
            Assert.True(pp.AddFuel(9));
            pp.PPOptions.Single(o => o.Id == 1).SetFuel(1, 4);
            // RevertPricePositionOptions drops the pending AddFuel and SetFuel edits, so the pole
            // is back to positions 1 to 4 with grade 1 first.
            pp.RevertPricePositionOptions();
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, pp.PPOptions.Select(o => o.Id));
            Assert.Equal(1, pp.PPOptions[0].GrId);

            pp.RemoveFuel(pp.PPOptions[3]);
            pp.PPOptions[0].SetFuel(1, 3);
            // ChangePricePositionOptions stores the edits. The reopened pole has positions 1 to 3,
            // and SetFuel(1, 3) reads back as price group 1, grade 3.
            pp.ChangePricePositionOptions();

            PricePole back = Open(file).Pps.Single(p => p.Id == 2);
            Assert.Equal(new byte[] { 1, 2, 3 }, back.PPOptions.Select(o => o.Id));
            Assert.Equal(3, back.PPOptions[0].GrId);
            Assert.Equal(1, back.PPOptions[0].PgId);
        }
    
        // with logging on, a command of a POS leaves a line in the program's log file
        [Fact]
        public void HandledCommandIsLoggedWhenLoggingIsOn()
        {
            Config cfg = FromTemplate(TemplateNew.gr2fp2t2pp1, out _);
            cfg.SetLog(true);
            string log = NewFile();
            string programLog = LogWriter.LogFile;
            // The log is sent to a temporary file and restored in finally, so the program's own
            // log file is left alone.
            LogWriter.LogFile = log;
            DomsServer doms = new DomsServer(cfg, false);
            try
            {
                cfg.SetDomsServer(doms);
                using (TcpClient pos = new TcpClient("127.0.0.1", DomsServer.PosPort))
                {
                    // FpStatus of fuelling point 1: SOH, 4 digits, check sum, length, STX, data, ETX (each byte as two digits)
                    byte[] data = { 0x01, 0x15, 0x00, 0x01 };
                    // Writes v as n hex digits, high first, each as 0x30 plus the digit. For
                    // example, length 4 with n = 4 gives 30 30 30 34.
                    Func<int, int, IEnumerable<byte>> digits = (v, n) => Enumerable.Range(0, n).Select(i => (byte)(0x30 + ((v >> ((n - 1 - i) * 4)) & 0x0F)));
                    List<byte> frame = new List<byte> { 0x01, 0x30, 0x30, 0x30, 0x30 };
                    // The check sum is the XOR of the data: 01^15^00^01 = 15, which is sent as 31
                    // 35.
                    frame.AddRange(digits(data.Aggregate(0, (a, b) => a ^ b), 2));
                    frame.AddRange(digits(data.Length, 4));
                    frame.Add(0x02);
                    foreach (byte b in data) frame.AddRange(digits(b, 2));
                    frame.Add(0x03);
                    pos.GetStream().Write(frame.ToArray(), 0, frame.Count);
                    // Polls up to 50 times at 100 ms, about 5 seconds, until the reply has been
                    // logged.
                    for (int i = 0; i < 50 && !(File.Exists(log) && File.ReadAllText(log).Contains("sending back payload")); i++)
                        Thread.Sleep(100);
                }
            }
            finally
            {
                doms.CloseServer();
                LogWriter.LogFile = programLog;
            }
            // The log is checked again after the server has closed, so a missed reply fails here.
            Assert.Contains("sending back payload", File.ReadAllText(log));
        }
    }
}
