using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace EmuPSS.Tests
{
    // The servers listen on fixed ports: these tests run alone, one after another.
    [CollectionDefinition("DomsServer", DisableParallelization = true)]
    public class DomsServerCollection
    {
    }

    [Collection("DomsServer")]
    public class DomsServerTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "doms-" + Guid.NewGuid().ToString("N") + ".emupss3");
        private readonly Config cfg = new Config();
        private readonly DomsServer doms;
        private readonly List<PosClient> clients = new List<PosClient>();

        public DomsServerTests()
        {
            Config.CreateConfigFile(file, TemplateNew.gr2fp2t2pp1);
            doms = new DomsServer(cfg, false);
            Assert.True(cfg.LoadFromFile(file));
            cfg.SetDomsServer(doms);
        }

        public void Dispose()
        {
            foreach (PosClient c in clients) c.Dispose();
            doms.CloseServer();
            cfg.CloseDb();
            try { File.Delete(file); } catch (IOException) { }
        }

        private PosClient Connect(int port = DomsServer.PosPort)
        {
            var c = new PosClient(port);
            clients.Add(c);
            return c;
        }

        [Fact]
        public void ClientGetsInstallationListAndHeartbeat()
        {
            PosClient pos = Connect();
            byte[] install = pos.WaitFor(d => d.Length > 2 && d[0] == 0x02 && d[1] == 0x87);
            Assert.NotNull(install);
            int fps = Array.IndexOf(install, (byte)0x10, 4);
            Assert.Equal(new byte[] { 0xFF, 0x10, 0x00, 2, 0x01, 0x02 }, install.Skip(fps - 1).Take(6).ToArray());
            // then the status of each fuelling point, tank gauge and price pole
            foreach (byte id in new byte[] { 1, 2 })
            {
                Assert.NotNull(pos.WaitFor(d => d.Length > 5 && d[0] == 0x02 && d[1] == 0x95 && d[3] == id && d[5] == (byte)cfg.GetFp(id).MainState));
                Assert.NotNull(pos.WaitFor(d => d.Length > 3 && d[0] == 0x02 && d[1] == 0xC2 && d[3] == id));
            }
            Assert.NotNull(pos.WaitFor(d => d.Length > 3 && d[0] == 0x02 && d[1] == 0xB8 && d[3] == 0x01));
            Assert.NotNull(pos.WaitFor(d => d.Length == 0, 8000));
        }

        [Fact]
        public void FpStatusOfOneAndOfAll()
        {
            PosClient pos = Connect();
            FuellingPoint fp = cfg.GetFp(2);
            pos.Send(0x01, 0x15, 0x00, "02");
            Assert.Equal(new byte[] { 0x01, 0x95, 0x00, 0x02, 0x11, (byte)fp.MainState, (byte)fp.SubState, 0x00 },
                pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));

            pos.Send(0x01, 0x15, 0x01, "00");
            byte[] all = pos.WaitFor(d => d.Length > 1 && d[0] == 0x01);
            Assert.Equal(new byte[] { 0x01, 0x95, 0x01, 0x95, 0x01, 2, 6, 0x01 }, all.Take(8).ToArray());
            Assert.Equal(6 + 2 * 7, all.Length);
            Assert.Equal(new byte[] { 6, 0x02, 0x11, (byte)fp.MainState, (byte)fp.SubState, 0x00, (byte)fp.GradeId }, all.Skip(13).ToArray());
        }

        [Fact]
        public void AuthorizeChangesTheStateForEveryClient()
        {
            PosClient pos = Connect();
            PosClient other = Connect(DomsServer.PosMessagesPort);
            pos.Send(0x01, 0x22, 0x00, "01");
            Assert.Equal(new byte[] { 0x01, 0xA2, 0x00, 0x01 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
            Assert.Equal(FpMainState.Idle, cfg.GetFp(1).MainState);

            pos.Send(0x01, 0x24, 0x00, "0105");
            Assert.Equal(new byte[] { 0x01, 0xA4, 0x00, 0x01 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
            foreach (PosClient c in new[] { pos, other })
            {
                Assert.NotNull(c.WaitFor(d => d.Length > 5 && d[0] == 0x02 && d[1] == 0x95 && d[3] == 0x01 && d[5] == (byte)FpMainState.PreAuthorized));
            }
            pos.Send(0x01, 0x15, 0x00, "01");
            Assert.Equal((byte)FpMainState.PreAuthorized, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01)[5]);

            // an authorized fuelling point cannot be authorized again
            pos.Send(0x01, 0x24, 0x00, "0105");
            Assert.Equal(new byte[] { 0x01, 0x80, 0x00, 0x24, 0x00, 0x01, 0x00 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
        }

        [Fact]
        public void TransactionIsReadAndCleared()
        {
            PosClient pos = Connect();
            FuellingPoint fp = cfg.GetFp(1);
            fp.FpOpen();
            pos.Send(0x01, 0x24, 0x00, "0105");
            pos.WaitFor(d => d.Length > 1 && d[0] == 0x01);
            fp.SetGradeOption(1);
            fp.IncrementVolume(100000, 1000);
            Assert.True(fp.CurrentVolume > 0);
            int volume = fp.CurrentVolume, money = fp.CurrentMoney;
            fp.SetGradeOption(0);
            short seqNo = fp.Trans1;
            Assert.NotEqual(0, seqNo);
            // a lift and hang-up without fuelling keeps the unpaid transaction and the totals
            int total = fp.VolumeTotal;
            fp.SetGradeOption(1);
            Assert.Equal(FpMainState.UnavailableAndCalling, fp.MainState);
            fp.SetGradeOption(0);
            Assert.Equal(FpMainState.Unavailable, fp.MainState);
            Assert.Equal(seqNo, fp.Trans1);
            Assert.Equal(total, fp.VolumeTotal);
            string trans = "01" + seqNo.ToString("D4");

            byte[] buffer = pos.WaitFor(d => d.Length > 3 && d[0] == 0x02 && d[1] == 0x96);
            Assert.Equal(new byte[] { 0x01, 1 }, buffer.Skip(3).Take(2).ToArray());

            pos.Send(0x01, 0x2E, 0x00, trans);
            byte[] read = pos.WaitFor(d => d.Length > 1 && d[0] == 0x01);
            Assert.Equal(0xAE, read[1]);
            Assert.Equal(Bcd(seqNo, 2), read.Skip(4).Take(2).ToArray());
            Assert.Equal(Bcd(145, 3), read.Skip(8).Take(3).ToArray());
            Assert.Equal(Bcd(volume, 4), read.Skip(11).Take(4).ToArray());
            Assert.Equal(Bcd(money, 4), read.Skip(15).Take(4).ToArray());

            pos.Send(0x01, 0x31, 0x00, trans + "01");
            Assert.Equal(new byte[] { 0x01, 0xB1, 0x00, 0x01 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
            Assert.Equal(0, fp.Trans1);
            Assert.Equal(cfg.DefaultIdle ? FpMainState.Idle : FpMainState.Closed, fp.MainState);

            // the cleared transaction is no longer in the buffer
            pos.Send(0x01, 0x16, 0x00, "01");
            Assert.Equal(new byte[] { 0x01, 0x96, 0x00, 0x01, 0 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
            pos.Send(0x01, 0x31, 0x00, trans + "01");
            Assert.Equal(0x80, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01)[1]);
        }

        // an authorization cancelled by the POS, or whose nozzle is hung up without fuelling
        [Fact]
        public void AuthorizationCancelledOrHungUpWithoutFuelling()
        {
            PosClient pos = Connect();
            FuellingPoint fp = cfg.GetFp(1);
            Func<byte[], bool> reply = d => d.Length > 1 && d[0] == 0x01;
            fp.FpOpen();
            fp.SetGradeOption(1);
            pos.Send(0x01, 0x24, 0x00, "0105");
            pos.WaitFor(reply);
            Assert.Equal(FpMainState.Starting, fp.MainState);
            pos.Send(0x01, 0x25, 0x00, "0105");
            Assert.Equal(new byte[] { 0x01, 0xA5, 0x00, 0x01 }, pos.WaitFor(reply));
            Assert.Equal(FpMainState.Calling, fp.MainState);
            fp.SetGradeOption(0);
            Assert.Equal(FpMainState.Idle, fp.MainState);

            // a volume preset for grade 2 stays after the nozzle of grade 1 is lifted and hung up
            pos.Send(0x01, 0x24, 0x01, "0105" + "01" + "00001000" + "01" + "02");
            pos.WaitFor(reply);
            fp.SetGradeOption(1);
            Assert.Equal(FpMainState.Calling, fp.MainState);
            fp.SetGradeOption(0);
            Assert.Equal(FpMainState.PreAuthorized, fp.MainState);
            pos.Send(0x01, 0x25, 0x00, "0105");
            pos.WaitFor(reply);
            Assert.Equal(FpMainState.Idle, fp.MainState);

            // a money preset: its nozzle lifted and hung up
            pos.Send(0x01, 0x24, 0x01, "0105" + "02" + "00000500" + "01" + "01");
            pos.WaitFor(reply);
            fp.SetGradeOption(1);
            Assert.Equal(FpMainState.Starting, fp.MainState);
            fp.SetGradeOption(0);
            Assert.Equal(FpMainState.PreAuthorized, fp.MainState);

            // cancelled with zero transactions to the POS: the point waits, owned by the POS, for the clear
            cfg.SetDecimalPrices(cfg.DpPrice, cfg.DpVolume, cfg.DpMoney, cfg.DefaultIdle, true);
            pos.Send(0x01, 0x25, 0x00, "0105");
            pos.WaitFor(reply);
            Assert.Equal(FpMainState.Unavailable, fp.MainState);
            Assert.Equal(5, fp.LockId);
            Assert.True(fp.SubState.HasFlag(FpSubState.LockedByPos));
            Assert.Equal(0, fp.Transaction1.Volume);
        }

        [Fact]
        public void FuellingBelowTheLowLevelSendsTheTankAlarm()
        {
            PosClient pos = Connect();
            FuellingPoint fp = cfg.GetFp(1);
            TankGauge tg = cfg.Tgs.Single(t => t.Id == fp.Options[0].TankId);
            Assert.Equal(0, pos.WaitFor(d => d.Length > 6 && d[0] == 0x02 && d[1] == 0xC2 && d[3] == tg.Id)[6] & 4);
            tg.GrossStdVolL = tg.MaxSafeFillCapacityL * 0.06M + 0.1M;
            fp.FpOpen();
            pos.Send(0x01, 0x24, 0x00, "0105");
            pos.WaitFor(d => d.Length > 1 && d[0] == 0x01);
            fp.SetGradeOption(1);
            fp.IncrementVolume(100000, 1000);

            byte[] alarm = pos.WaitFor(d => d.Length > 6 && d[0] == 0x02 && d[1] == 0xC2 && d[3] == tg.Id);
            Assert.Equal(new byte[] { (byte)TgMainState.Alarm, (byte)tg.SubStatus, (byte)tg.AlarmStatus }, alarm.Skip(4).Take(3).ToArray());
            Assert.True(tg.AlarmStatus.HasFlag(TgAlarmStatus.LowLevelAlarm));
        }

        [Fact]
        public void PriceChangeIsReadBack()
        {
            PosClient pos = Connect();
            // price set 3, one price group (1), two grades (1, 2): 1.520 and 1.700
            pos.Send(0x01, 0x0C, 0x00, "03" + "01" + "01" + "02" + "01" + "02" + "001520" + "001700");
            Assert.Equal(new byte[] { 0x01, 0x8C, 0x00 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
            Assert.Equal(1520, cfg.GetGrade(1).Price(1));

            pos.Send(0x01, 0x0D, 0x00, "");
            Assert.Equal(new byte[] { 0x01, 0x8D, 0x00, 0x03, 1, 0x01, 2, 0x01, 0x02, 0x00, 0x15, 0x20, 0x00, 0x17, 0x00 },
                pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));

            // a price set that stops short is refused and changes nothing
            pos.Send(0x01, 0x0C, 0x00, "04" + "01" + "01" + "02" + "01" + "02" + "001999");
            Assert.Equal(new byte[] { 0x01, 0x80, 0x00, 0x0C, 0x00, 0x01, 0x00 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
            Assert.Equal(1700, cfg.GetGrade(2).Price(1));
        }

        [Fact]
        public void UnknownCommandOrMissingFpGetsNakAndServerGoesOn()
        {
            PosClient pos = Connect();
            pos.Send(0x01, 0x05, 0x00, "01");
            Assert.Equal(new byte[] { 0x01, 0x80, 0x00, 0x05, 0x00, 0x02, 0x00 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
            pos.Send(0x01, 0x15, 0x00, "09");
            Assert.Equal(new byte[] { 0x01, 0x80, 0x00, 0x15, 0x00, 0x02, 0x00 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));
            pos.Send(0x01, 0x22, 0x00, "");
            Assert.Equal(new byte[] { 0x01, 0x80, 0x00, 0x22, 0x00, 0x02, 0x00 }, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01));

            // the legacy port answers with extended headers
            PosClient legacy = Connect(DomsServer.LegacyPort);
            legacy.Send(0x01, 0x00, 0x15, 0x00, 0x00, "01");
            byte[] status = legacy.WaitFor(d => d.Length > 1 && d[0] == 0x01);
            Assert.Equal(new byte[] { 0x01, 0x00, 0x15, 0x80, 0x00, 0x01 }, status.Take(6).ToArray());
        }

        [Fact]
        public void FramesSplitJoinedOrBrokenAreRead()
        {
            PosClient pos = Connect();
            byte[] first = PosClient.Frame(new byte[] { 0x01, 0x15, 0x00 }, "01");
            byte[] second = PosClient.Frame(new byte[] { 0x01, 0x15, 0x00 }, "02");
            byte[] broken = PosClient.Frame(new byte[] { 0x01, 0x15, 0x00 }, "09");
            broken[6] ^= 0x01;
            pos.SendRaw(first.Take(9).ToArray());
            Thread.Sleep(100);
            pos.SendRaw(first.Skip(9).Concat(new byte[] { 0x30, 0x03 }).Concat(broken).Concat(second).ToArray());
            Assert.Equal(0x01, pos.WaitFor(d => d.Length > 3 && d[0] == 0x01)[3]);
            Assert.Equal(0x02, pos.WaitFor(d => d.Length > 3 && d[0] == 0x01)[3]);
            Assert.Null(pos.WaitFor(d => d.Length > 1 && d[0] == 0x01, 300));
        }

        [Fact]
        public void TakenPortIsReportedAndTheOtherPortsServe()
        {
            doms.CloseServer();
            var holder = new TcpListener(IPAddress.Any, DomsServer.PosPort);
            holder.Start();
            try
            {
                var second = new DomsServer(cfg, false);
                try
                {
                    PosClient pos = Connect(DomsServer.PosMessagesPort);
                    pos.Send(0x01, 0x15, 0x00, "01");
                    Assert.Equal(0x95, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01)[1]);
                    Assert.Contains("TCP port " + DomsServer.PosPort, File.ReadAllText(LogWriter.LogFile));
                }
                finally
                {
                    second.CloseServer();
                }
            }
            finally
            {
                holder.Stop();
            }
        }

        [Fact]
        public void SiteDeliveryStartsAndFinishes()
        {
            PosClient pos = Connect();
            pos.Send(0x01, 0x47, 0x00, "00");
            byte[] started = pos.WaitFor(d => d.Length > 1 && d[0] == 0x01);
            Assert.Equal(new byte[] { 0x01, 0xC7, 0x00 }, started.Take(3).ToArray());
            byte[] status = pos.WaitFor(d => d.Length > 3 && d[0] == 0x02 && d[1] == 0xC6);
            Assert.Equal((byte)SiteDeliveryStatus.SiteDeliveryStartingMarked, status[3]);

            // a second start while one is marked gets a warning, and nothing else
            pos.Send(0x01, 0x47, 0x00, "00");
            Assert.Equal(0x80, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01)[1]);
            Assert.Null(pos.WaitFor(d => d.Length < 3, 300));

            pos.Send(0x01, 0x48, 0x00, "");
            Assert.Equal(0xC8, pos.WaitFor(d => d.Length > 1 && d[0] == 0x01)[1]);
            Assert.False(cfg.DeliveryMarked);
            pos.Send(0x01, 0x46, 0x00, "");
            byte[] report = pos.WaitFor(d => d.Length > 1 && d[0] == 0x01);
            Assert.Equal(0xC6, report[1]);
            Assert.True(((SiteDeliveryStatus)report[3]).HasFlag(SiteDeliveryStatus.SiteDeliveryFinishingMarked));
        }

        private static byte[] Bcd(long value, int length)
        {
            var r = new byte[length];
            for (int i = length - 1; i >= 0; i--)
            {
                r[i] = (byte)(value % 10 | (value / 10 % 10) << 4);
                value /= 100;
            }
            return r;
        }

        // A POS: writes and reads DOMS frames (SOH, 4 digits, check sum, length, STX, data, ETX; every byte
        // as two digits '0' + nibble)
        internal sealed class PosClient : IDisposable
        {
            private readonly TcpClient client = new TcpClient();
            private readonly List<byte> received = new List<byte>();
            private readonly List<byte[]> unmatched = new List<byte[]>();

            public PosClient(int port)
            {
                client.Connect("127.0.0.1", port);
            }

            // header bytes, then the data as the digits of the message
            public void Send(byte apc, byte code, byte subCode, string digits)
            {
                Send(new[] { apc, code, subCode }, digits);
            }

            public void Send(byte apc, byte zero, byte code, byte action, byte subCode, string digits)
            {
                Send(new[] { apc, zero, code, action, subCode }, digits);
            }

            private void Send(byte[] header, string digits)
            {
                SendRaw(Frame(header, digits));
            }

            public void SendRaw(byte[] bytes)
            {
                client.GetStream().Write(bytes, 0, bytes.Length);
            }

            public static byte[] Frame(byte[] header, string digits)
            {
                byte[] data = header.Concat(Enumerable.Range(0, digits.Length / 2)
                    .Select(i => (byte)((digits[i * 2] - '0') << 4 | (digits[i * 2 + 1] - '0')))).ToArray();
                var frame = new List<byte> { 0x01, 0x30, 0x30, 0x30, 0x30 };
                byte crc = data.Aggregate((byte)0, (a, b) => (byte)(a ^ b));
                frame.AddRange(Digits(crc, 2));
                frame.AddRange(Digits(data.Length, 4));
                frame.Add(0x02);
                foreach (byte b in data) frame.AddRange(Digits(b, 2));
                frame.Add(0x03);
                return frame.ToArray();
            }

            private static IEnumerable<byte> Digits(int value, int count)
            {
                return Enumerable.Range(0, count).Select(i => (byte)(0x30 + ((value >> ((count - 1 - i) * 4)) & 0x0F)));
            }

            // the data of the first frame that matches, within the time (null if none came); the frames
            // that do not match stay for the next calls
            public byte[] WaitFor(Func<byte[], bool> match, int milliseconds = 5000)
            {
                byte[] data = unmatched.FirstOrDefault(match);
                if (data != null)
                {
                    unmatched.Remove(data);
                    return data;
                }
                DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
                while (DateTime.Now < end)
                {
                    while ((data = NextFrame()) != null)
                    {
                        if (match(data)) return data;
                        unmatched.Add(data);
                    }
                    client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds);
                    var chunk = new byte[4096];
                    try
                    {
                        int n = client.GetStream().Read(chunk, 0, chunk.Length);
                        if (n == 0) return null;
                        received.AddRange(chunk.Take(n));
                    }
                    catch (IOException)
                    {
                        return null;
                    }
                }
                return null;
            }

            private byte[] NextFrame()
            {
                int start = received.IndexOf(0x01);
                if (start < 0 || received.Count < start + 13) return null;
                int length = Enumerable.Range(7, 4).Aggregate(0, (a, i) => a << 4 | (received[start + i] - 0x30));
                int size = 13 + length * 2;
                if (received.Count < start + size) return null;
                Assert.Equal(0x03, received[start + size - 1]);
                byte[] data = Enumerable.Range(0, length)
                    .Select(i => (byte)((received[start + 12 + i * 2] - 0x30) << 4 | (received[start + 13 + i * 2] - 0x30))).ToArray();
                byte crc = (byte)((received[start + 5] - 0x30) << 4 | (received[start + 6] - 0x30));
                Assert.Equal(data.Aggregate((byte)0, (a, b) => (byte)(a ^ b)), crc);
                received.RemoveRange(0, start + size);
                return data;
            }

            public void Dispose()
            {
                client.Close();
            }
        }
    }
}
