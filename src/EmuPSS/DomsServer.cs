using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Threading;

using tcpServer;
using System.Data;
using EmuPSS.Models;
using Appwrite;
using Appwrite.Services;
using Appwrite.Models;
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using WmiLight;
using Microsoft.VisualBasic.Logging;
using Account = Appwrite.Services.Account;
using Microsoft.VisualBasic.Devices;

namespace EmuPSS
{
    public partial class DomsServer
    {
        public delegate void invokeDelegate();

        private byte[] CreateResetCountersResponse(byte deviceId1, byte deviceId2, byte deviceType, byte[] data)
        {
            var s = new byte[] { 0x01, 0, 0, 0, 0, 0, 0, 0 };
            Array.Copy(GetPassDateTime(DateTime.Now), 0, s, 1, 7);

            return s;
        }

        private byte[] CreateReadPriceSetResponse()
        {
            var s = new byte[16];
            Array.Copy(GetPassDateTime(DateTime.Now), 0, s, 0, 7);
            Array.Copy(GetPassDateTime(new DateTime(1980, 1, 1)), 0, s, 7, 7);
            return s;
        }

        private byte[] CreateConnectionMonitorResponse(byte deviceId1, byte deviceId2, byte deviceType, byte[] data,
            TcpServerConnection connection)
        {
            var ipa = new byte[4];
            var p = new byte[2];
            if (connection.Socket.Client.RemoteEndPoint is IPEndPoint ep)
            {
                ipa = ep.Address.GetAddressBytes();
                p = EncodeShort((short)ep.Port);
            }

            return new byte[] { 0x01, 0x01, 0x02, ipa[3], ipa[2], ipa[1], ipa[0], p[0], p[1], 1 };
        }

        public void SendSiteDeliveryStatus()
        {
            EthServer1_ReponseDataNeeded(EthServer1_GetBasicResponse(CreateSiteDeliveryStatusData()));
        }

        private byte[] CreatePumpStateResponce1(FuellingPoint fp)
        {
            byte[] s = null;
            switch (c756b49187da88f77bf06aacd7e69e1d4)
            {
                case 0:
                    s = EthServer1_GetBasicResponse(new byte[]
                    {
                        0x02, 0x95, 0x00,
                        Dca(fp.Id),
                        Dca(fp.SmId),
                        (byte)fp.MainState,
                        (byte)fp.SubState,
                        Dca(fp.LockId)
                    });
                    break;
                case 1:
                    s = EthServer1_GetBasicResponse(new byte[]
                    {
                        0x02, 0x95, 1,
                        Dca(fp.Id),
                        Dca(fp.SmId),
                        (byte)fp.MainState,
                        (byte)fp.SubState, Dca(fp.LockId),
                        Dca(fp.GradeId)
                    });
                    break;
                case 2:
                    s = EthServer1_GetBasicResponse(new byte[]
                    {
                        0x02, 0x95, 2,
                        Dca(fp.Id),
                        Dca(fp.SmId),
                        (byte)fp.MainState,
                        (byte)fp.SubState, Dca(fp.LockId),
                        Dca(0)
                    });
                    break;
            }

            return s;
        }

        public void StateChange(FuellingPoint fp)
        {
            if (fp != null)
            {
                var s = CreatePumpStateResponce1(fp);
                EthServer1_ReponseDataNeeded(s);
            }
        }

        public void StateChange(PricePole pp)
        {
            if (pp != null)
            {
                var s = EthServer1_GetBasicResponse(new byte[]
                {
                    0x02, 0xB8, 0x00, Dca(pp.Id), (byte)pp.MainState,
                    (byte)pp.SubState
                });
                EthServer1_ReponseDataNeeded(s);
            }
        }

        public void StateChange(TankGauge tg)
        {
            if (tg != null)
            {
                var s = EthServer1_GetBasicResponse(new byte[]
                {
                    0x02, 0xC2, 0x00, Dca(tg.Id), (byte)tg.MainStatus,
                    (byte)tg.SubStatus, (byte)tg.AlarmStatus, (byte)((int)tg.AlarmStatus >> 8)
                });
                EthServer1_ReponseDataNeeded(s);
            }
        }

        public void StateChange(EPT ept)
        {
            if (ept != null)
            {
                var s = EthServer1_GetBasicResponse(new byte[]
                {
                    0x02, 0xD7, 0x00, Dca(ept.Id), (byte)ept.MainState,
                    (byte)ept.SubStates, (byte)ept.ErrorStates
                });

                EthServer1_ReponseDataNeeded(s);
            }
        }


        public void StateChange(WashPoint wp)
        {
            if (wp != null)
            {
                var sData = CreateWpDataComplete(wp.Id);
                if (sData != null)
                {
                    byte[] temp = new byte[] { 0x02, 0x00, 0x10, 0x81, 0x00 };

                    EthServer1_ReponseDataNeeded(EthServer1_GetBasicResponse(temp.Concat(sData).ToArray()));
                }
            }
        }

        private void EthServer1_CommandReceived(TcpServerConnection connection, FuellingPoint fp)
        {
            if (fp != null)
            {
                var s = CreatePumpStateResponce1(fp);
                if (s != null)
                {
                    connection.SendData(s);
                }
            }
        }

        private void EthServer1_CommandReceived(TcpServerConnection connection, PricePole pp)
        {
            if (pp != null)
            {
                var s = EthServer1_GetBasicResponse(new byte[]
                {
                    0x02, 0xB8, 0x00, Dca(pp.Id), (byte)pp.MainState,
                    (byte)pp.SubState
                });
                if (s != null)
                {
                    connection.SendData(s);
                }
            }
        }

        private void EthServer1_CommandReceived(TcpServerConnection connection, TankGauge tg)
        {
            if (tg != null)
            {
                var s = EthServer1_GetBasicResponse(new byte[]
                {
                    0x02, 0xC2, 0x00, Dca(tg.Id), (byte)tg.MainStatus,
                    (byte)tg.SubStatus, (byte)tg.AlarmStatus, (byte)((int)tg.AlarmStatus >> 8)
                });
                if (s != null)
                {
                    connection.SendData(s);
                }
            }
        }

        private void EthServer1_CommandReceived(TcpServerConnection connection, EPT ept)
        {
            if (ept != null)
            {
                var s = EthServer1_GetBasicResponse(new byte[]
                {
                    0x02, 0xD7, 0x00, Dca(ept.Id), (byte)ept.MainState,
                    (byte)ept.SubStates, (byte)ept.ErrorStates
                });

                if (s != null)
                {
                    connection.SendData(s);
                }
            }
        }

        private void EthServer1_CommandReceived(TcpServerConnection connection, WashPoint wp)
        {
            if (wp != null)
            {
                var sData = CreateWpDataComplete(wp.Id);
                if (sData != null)
                {
                    var temp = new byte[]
                        { 0x02, 0x00, 0x10, 0x81, 0x00 };

                    connection.SendData(EthServer1_GetBasicResponse(temp.Concat(sData).ToArray()));
                }
            }
        }

        private static byte Hex(long value, int pos)
        {
            return (byte)(((value >> (pos * 4)) & 0x0F) + 0x30);
        }

        private static byte[] EncodeShort(short value)
        {
            var r = new byte[2];

            r[0] = (byte)(value & 0x00FF);
            r[1] = (byte)((value & 0xFF00) >> 8);

            return r;
        }

        private static byte[] GetPassDateTime(DateTime dt)
        {
            var rez = new byte[7];

            var b = FixLengthDecToHex(dt.Year, 2);
            rez[0] = b[0];
            rez[1] = b[1];
            b = FixLengthDecToHex(dt.Month);
            rez[2] = b[0];
            b = FixLengthDecToHex(dt.Day);
            rez[3] = b[0];
            b = FixLengthDecToHex(dt.Hour);
            rez[4] = b[0];
            b = FixLengthDecToHex(dt.Minute);
            rez[5] = b[0];
            b = FixLengthDecToHex(dt.Second);
            rez[6] = b[0];
            return rez;
        }

        private static byte[] FixLengthDecToHex(int value, int size = 1)
        {
            var a = new byte[size];
            var hexValue = value.ToString(string.Format("D{0}", size * 2));
            // Split into groups of 2 digits
            var hexList = Enumerable.Range(0, hexValue.Length / 2).Select(n => string.Concat(hexValue.Skip(n * 2).Take(2)));
            int i = 0;
            foreach (var s in hexList)
            {
                a[i++] = Convert.ToByte(s, 16);
            }
            return a;

        }

        byte[] EthServer1_GetBasicResponse(byte[] data)
        {
            var d = new byte[(data.Length * 2) + 13];
            d[0] = 0x01;
            d[1] = 0x30;
            d[2] = 0x30;
            d[3] = 0x30;
            d[4] = 0x30;
            d[7] = Hex(data.Length, 3);
            d[8] = Hex(data.Length, 2);
            d[9] = Hex(data.Length, 1);
            d[10] = Hex(data.Length, 0);
            d[11] = 0x02;
            byte dataCrc = 0;
            if (data.Length != 0)
            {
                dataCrc = data[0];
            }
            for (int i = 0; i < data.Length; i++)
            {
                if (i > 0)
                {
                    dataCrc ^= data[i];
                }
                d[12 + (i * 2)] = Hex(data[i], 1);
                d[12 + (i * 2) + 1] = Hex(data[i], 0);
            }
            d[d.Length - 1] = 0x03;
            d[5] = Hex(dataCrc, 1);
            d[6] = Hex(dataCrc, 0);
            return d;
        }

        public byte Dca(byte a)
        {
            if (a < 10) return a;
            if (a < 20) return (byte)(a + 6);
            if (a < 30) return (byte)(a + 12);
            if (a < 40) return (byte)(a + 18);
            if (a < 50) return (byte)(a + 24);
            if (a < 60) return (byte)(a + 30);
            if (a < 70) return (byte)(a + 36);
            if (a < 80) return (byte)(a + 42);
            if (a < 90) return (byte)(a + 48);
            if (a < 100) return (byte)(a + 54);
            return 0;
        }

        private void SendFpConfiguration()
        {
            Thread.Sleep(1000);
            byte[] data = new byte[4 +
                                   (cfg.FpCount > 0 ? cfg.FpCount + 4 : 0) +
                                   (cfg.Pps.Length > 0 ? cfg.Pps.Length + 4 : 0) +
                                   (cfg.Tgs.Length > 0 ? cfg.Tgs.Length + 4 : 0) +
                                   (cfg.Wps.Length > 0 ? cfg.Wps.Length + 4 : 0) +
                                   (cfg.Epts.Length > 0 ? cfg.Epts.Length + 4 : 0)];
            data[0] = 0x02;
            data[1] = 0x87;
            data[2] = 0x01;
            data[3] = (byte)((cfg.FpCount > 0 ? 1 : 0) +
                             (cfg.Tgs.Length > 0 ? 1 : 0) +
                             (cfg.Pps.Length > 0 ? 1 : 0) +
                             (cfg.Wps.Length > 0 ? 1 : 0) +
                             (cfg.Epts.Length > 0 ? 1 : 0));
            int pos = 4;
            if (cfg.Fps.Length > 0)
            {
                data[pos++] = 0xff;
                data[pos++] = 0x10;
                data[pos++] = 0x00;
                data[pos++] = (byte)cfg.FpCount;
                foreach (var pump in cfg.Fps)
                {
                    data[pos++] = Dca((byte)pump.Id);
                }
            }

            if (cfg.Pps.Length > 0)
            {
                data[pos++] = 0xff;
                data[pos++] = 0x37;
                data[pos++] = 0x00;
                data[pos++] = (byte)cfg.Pps.Length;
                foreach (var pp in cfg.Pps)
                {
                    data[pos++] = Dca((byte)pp.Id);
                }
            }

            if (cfg.Tgs.Length > 0)
            {
                data[pos++] = 0xff;
                data[pos++] = 0x40;
                data[pos++] = 0x00;
                data[pos++] = (byte)cfg.Tgs.Length;
                foreach (var tg in cfg.Tgs)
                {
                    data[pos++] = Dca((byte)tg.Id);
                }
            }
            if (cfg.Epts.Length > 0)
            {
                data[pos++] = 0xff;
                data[pos++] = 0x50;
                data[pos++] = 0x00;
                data[pos++] = (byte)cfg.Epts.Length;
                foreach (var ept in cfg.Epts)
                {
                    data[pos++] = Dca((byte)ept.Id);
                }
            }
            if (cfg.Wps.Length > 0)
            {
                data[pos++] = 0xff;
                data[pos++] = 0x01;
                data[pos++] = 0x01;
                data[pos++] = (byte)cfg.Wps.Length;
                foreach (var wp in cfg.Wps)
                {
                    data[pos++] = Dca((byte)wp.Id);
                }
            }

            data = EthServer1_GetBasicResponse(data);
            EthServer1_ReponseDataNeeded(data);
        }

        private void SendFpConfiguration2()
        {
            byte[] data = new byte[6 +
                                   (cfg.FpCount > 0 ? cfg.FpCount + 2 : 0) +
                                   (cfg.Pps.Length > 0 ? cfg.Pps.Length + 2 : 0) +
                                   (cfg.Tgs.Length > 0 ? cfg.Tgs.Length + 2 : 0) +
                                   (cfg.Epts.Length > 0 ? cfg.Epts.Length + 2 : 0)];
            data[0] = 0x02;
            data[1] = 0x87;
            data[2] = 0x00;
            data[3] = (byte)((cfg.FpCount > 0 ? 1 : 0) +
                             (cfg.Tgs.Length > 0 ? 1 : 0) +
                             (cfg.Pps.Length > 0 ? 1 : 0) +
                             (cfg.Epts.Length > 0 ? 1 : 0));
            int pos = 4;
            if (cfg.Fps.Length > 0)
            {
                data[pos++] = 0x10;
                data[pos++] = (byte)cfg.FpCount;
                foreach (var pump in cfg.Fps)
                {
                    data[pos++] = Dca((byte)pump.Id);
                }
            }

            if (cfg.Pps.Length > 0)
            {
                data[pos++] = 0x37;
                data[pos++] = (byte)cfg.Pps.Length;
                foreach (var pp in cfg.Pps)
                {
                    data[pos++] = Dca((byte)pp.Id);
                }
            }

            if (cfg.Tgs.Length > 0)
            {
                data[pos++] = 0x40;
                data[pos++] = (byte)cfg.Tgs.Length;
                foreach (var tg in cfg.Tgs)
                {
                    data[pos++] = Dca((byte)tg.Id);
                }
            }
            if (cfg.Epts.Length > 0)
            {
                data[pos++] = 0x50;
                data[pos++] = (byte)cfg.Epts.Length;
                foreach (var ept in cfg.Epts)
                {
                    data[pos++] = Dca((byte)ept.Id);
                }
            }

            data = EthServer1_GetBasicResponse(data);
            EthServer1_ReponseDataNeeded(data);
        }

        private void HeartbeatTimer_Tick(object sender, EventArgs e)
        {
            var s = new byte[]
                { 0x01, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x02, 0x03 };
            lock (c840dc18ffd48ddd7fbc67222bff222f8)
            {
                c819580ddda90e0804ccfe6499af4c1d8.Send(s, null);
            }

            EthServer1_ReponseDataNeeded(s);
            c8fe9007804c1e4939ebc1dc8e87c60b0.Send(s, null);
            ccd80dd142e4d15cbd4470314778f7c74.Send(s, null);
        }


        private byte[] DeTypterCommand(byte[] vs)
        {
            var s = new List<byte>();
            for (int i = 0; i < vs.Length; i += 2)
            {
                s.Add((byte)(((vs[i] - 0x30) * 10) + (vs[i + 1] - 0x30)));
            }

            return s.ToArray();
        }
    }
}
