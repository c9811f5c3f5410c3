/*
 * Emulates a PSS towards POS clients: three TCP listeners accept connections, and every message
 * either way is one frame made of SOH, four '0' bytes, a two-digit XOR check, a four-digit data
 * length, STX, the data as two digits per byte, and ETX. Incoming bytes collect in a buffer per
 * connection until EthServer1_GetFrameData can cut out a whole frame. EthServer1_CommandReceived
 * then splits that frame into header and payload for the command handlers. Outgoing status,
 * configuration and reject frames are built by EthServer1_GetBasicResponse and sent either to one
 * connection or to all three listeners. A new connection triggers the device configuration
 * followed by the state of each configured device, and a timer sends an empty frame every five
 * seconds once a POS has connected.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Threading;

using tcpServer;
using System.Data;
using Appwrite;
using Appwrite.Services;
using Appwrite.Models;
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Logging;
using Microsoft.VisualBasic.Devices;

namespace EmuPSS
{
    public partial class DomsServer
    {
        public delegate void invokeDelegate();

        // TCP ports of the emulated PSS (see README.md)
        public const int PosPort = 5001;            // POS protocol, supervised (APC 1)
        public const int PosMessagesPort = 5002;    // POS protocol, supervised messages (APC 2)
        public const int LegacyPort = 5003;         // extended headers: legacy POS and car wash

        /// <summary>
        /// Source of the device lists and counts used in the configuration and state frames;
        /// Logging gates the connect and disconnect log lines.
        /// </summary>
        public readonly Config cfg;

        // FpStatus subcode (0, 1, 2) last asked by the POS, used for the status messages
        private byte fpStatusSubCode;

        /// <summary>
        /// Serialises sends on the APC 1 port between broadcasts and heartbeats; sends on the other
        /// two ports happen outside it.
        /// </summary>
        private readonly object sendLock = new object();
        /// <summary>
        /// One listener per port, all wired to the same handlers, so the port of a connection is
        /// what tells EthServer1_CommandReceived which header layout to expect.
        /// </summary>
        private readonly TcpServer posServer;
        private readonly TcpServer posMessagesServer;
        private readonly TcpServer legacyServer;

        /// <summary>
        /// Interval of 5000 ms; started by the first connection and stopped in CloseServer.
        /// </summary>
        private readonly System.Timers.Timer heartbeatTimer = new System.Timers.Timer(5000);
        /// <summary>
        /// Receive buffer per connection, holding bytes until they form a whole frame; the
        /// dictionary itself is only touched under lock (received).
        /// </summary>
        private readonly Dictionary<TcpServerConnection, List<byte>> received = new Dictionary<TcpServerConnection, List<byte>>();

        /// <summary>
        /// The heartbeat handler is attached here, but the timer only starts when a POS connects.
        /// </summary>
        public DomsServer(Config cfg, bool isTrial)
        {
            this.cfg = cfg;
            heartbeatTimer.Elapsed += HeartbeatTimer_Tick;
            posServer = OpenServer(PosPort);
            posMessagesServer = OpenServer(PosMessagesPort);
            legacyServer = OpenServer(LegacyPort);
        }

        /// <summary>
        /// Handlers are attached before Open, so events from the first connection already reach
        /// them.
        /// </summary>
        private TcpServer OpenServer(int port)
        {
            var server = new TcpServer(port);
            server.OnConnect += EthServer1_OnConnect;
            server.OnDataAvailable += EthServer1_OnDataAvailable;
            server.OnDisconnect += EthServer1_OnDisconnect;
            server.OnError += EthServer1_OnError;
            server.Open();
            return server;
        }

        public void CloseServer()
        {
            // The heartbeat stops before the listeners close, so the timer does not keep sending
            // on them.
            heartbeatTimer.Stop();
            posServer.Close();
            posMessagesServer.Close();
            legacyServer.Close();
        }

        private void EthServer1_OnError(TcpServer server, Exception e)
        {
            LogWriter.LogWrite($"TCP port {server.Port}: {e.Message}");
        }

        private void EthServer1_OnConnect(TcpServerConnection connection)
        {
            if (cfg.Logging) LogWriter.LogWrite($"POS connected: {connection.Socket.Client.RemoteEndPoint}, port {connection.Server.Port}");
            // Each connection starts with an empty receive buffer.
            lock (received) received[connection] = new List<byte>();
            heartbeatTimer.Start();
            // Runs on the thread pool because SendFpConfiguration sleeps one second; the connect
            // handler returns at once. The configuration goes to every connected POS, the device
            // states only to this one.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    SendFpConfiguration();
                    foreach (var fp in cfg.Fps) SendState(connection, fp);
                    foreach (var pp in cfg.Pps) SendState(connection, pp);
                    foreach (var tg in cfg.Tgs) SendState(connection, tg);
                    foreach (var ept in cfg.Epts) SendState(connection, ept);
                    foreach (var wp in cfg.Wps) SendState(connection, wp);
                }
                catch (Exception e)
                {
                    // A failure in the configuration or in any state send ends the remaining
                    // sends, and it is logged under the SendFpConfiguration label whichever step
                    // failed.
                    LogWriter.LogWrite("SendFpConfiguration: " + e.Message);
                }
            });
        }

        private void EthServer1_OnDisconnect(TcpServerConnection connection)
        {
            if (cfg.Logging) LogWriter.LogWrite($"POS disconnected, port {connection.Server.Port}");
            // Bytes still buffered for this connection are dropped along with it.
            lock (received) received.Remove(connection);
        }

        // reads what the POS has sent, splits it into frames and hands each message on
        private void EthServer1_OnDataAvailable(TcpServerConnection connection)
        {
            var stream = connection.Socket.GetStream();
            var chunk = new byte[connection.Socket.Available];
            // Reads what the socket reports as available; n can be smaller, so only the first n
            // bytes are appended.
            int n = stream.Read(chunk, 0, chunk.Length);
            List<byte> buffer;
            lock (received)
            {
                // Data can arrive for a connection that has no buffer, for example after a
                // disconnect removed it; a new buffer is made then.
                if (!received.TryGetValue(connection, out buffer))
                {
                    buffer = received[connection] = new List<byte>();
                }
            }
            buffer.AddRange(chunk.Take(n));
            byte[] data;
            // One read can hold several frames or only part of one; the loop handles every whole
            // frame and leaves the rest for the next read.
            while ((data = EthServer1_GetFrameData(buffer)) != null)
            {
                EthServer1_CommandReceived(connection, data);
            }
        }

        // The inverse of EthServer1_GetBasicResponse: takes the first whole frame out of the buffer and
        // returns its data bytes (null: no whole frame yet). Bytes before a SOH and frames that are
        // broken or fail the check sum are dropped.
        private byte[] EthServer1_GetFrameData(List<byte> buffer)
        {
            while (true)
            {
                // Looks for SOH (0x01). With none, nothing in the buffer can start a frame, so all
                // of it is discarded.
                int start = buffer.IndexOf(0x01);
                if (start < 0)
                {
                    buffer.Clear();
                    return null;
                }
                buffer.RemoveRange(0, start);
                // 13 bytes is the frame with no data: SOH, four bytes, two check digits, four
                // length digits, STX and ETX.
                if (buffer.Count < 13) return null;
                // Length digits sit at offsets 7..10, most significant first; '0','0','0','3'
                // gives 3 data bytes and a frame of 3*2+13 = 19 bytes.
                int length = (Nibble(buffer[7]) << 12) | (Nibble(buffer[8]) << 8) | (Nibble(buffer[9]) << 4) | Nibble(buffer[10]);
                int size = length * 2 + 13;
                // A SOH without STX at offset 11 does not start a frame; dropping only that byte
                // lets a later SOH still be tried.
                if (buffer[11] != 0x02)
                {
                    buffer.RemoveAt(0);
                    continue;
                }
                // The header checks pass but the body has not fully arrived yet, so this waits for
                // more bytes.
                if (buffer.Count < size) return null;
                // ETX must be the last byte at the size the header claims; otherwise the SOH was
                // false or the length was corrupt.
                if (buffer[size - 1] != 0x03)
                {
                    buffer.RemoveAt(0);
                    continue;
                }
                var data = new byte[length];
                byte crc = 0;
                for (int i = 0; i < length; i++)
                {
                    // Each data byte is two digits, high nibble first, read back with Nibble; the
                    // check is the XOR of all decoded bytes.
                    data[i] = (byte)((Nibble(buffer[12 + i * 2]) << 4) | Nibble(buffer[13 + i * 2]));
                    crc ^= data[i];
                }
                byte frameCrc = (byte)((Nibble(buffer[5]) << 4) | Nibble(buffer[6]));
                // The frame is removed before the check is compared, so a frame that fails it is
                // consumed and not tried again.
                buffer.RemoveRange(0, size);
                if (crc != frameCrc)
                {
                    LogWriter.LogWrite($"Frame dropped, check sum {frameCrc:X2} instead of {crc:X2}");
                    continue;
                }
                return data;
            }
        }

        /// <summary>
        /// Inverse of Hex: 0x30..0x3F give 0..15, so a nibble of 10 travels as 0x3A rather than
        /// 'A'. Other bytes are masked to four bits, not rejected; 'A' (0x41) reads as 1.
        /// </summary>
        private static int Nibble(byte c)
        {
            return (c - 0x30) & 0x0F;
        }

        // One message from a POS: POS ports have the header {APC, code, subcode}; the legacy port has the
        // extended header {APC, 0x00, code, action, subcode}, action 0 for the POS commands and the
        // others for the car wash. The data that follow stay in their hex digits, as the handlers read them.
        private void EthServer1_CommandReceived(TcpServerConnection connection, byte[] data)
        {
            // Only the legacy port uses the five-byte extended header.
            bool extended = connection.Server.Port == LegacyPort;
            int headerLength = extended ? 5 : 3;
            // Anything shorter than a header, such as the empty 13-byte frame, carries no command
            // and gets no reply.
            if (data.Length < headerLength)
            {
                // heartbeat from the POS
                return;
            }
            // Payload bytes become digit pairs again, high nibble first; 0x4B becomes 0x34, 0x3B.
            byte[] payload = data.Skip(headerLength).SelectMany(b => new[] { Hex(b, 1), Hex(b, 0) }).ToArray();
            if (extended)
            {
                // The argument order differs from the header order: APC, action (index 3), code
                // (index 2), subcode (index 4).
                AnalizeCommand(data[0], data[3], data[2], data[4], payload, connection);
            }
            else
            {
                cdpHandlePacketCore(data[0], data[1], data[2], payload, connection);
            }
        }

        // sends a framed message to every connected POS
        public void EthServer1_ReponseDataNeeded(byte[] data)
        {
            // Only the APC 1 send takes sendLock, which keeps it from interleaving with a
            // heartbeat on that port.
            lock (sendLock)
            {
                posServer.Send(data, null);
            }
            posMessagesServer.Send(data, null);
            legacyServer.Send(data, null);
        }

        // the fuelling point has a new transaction: every POS gets its transaction buffer status
        public void BroadcastTransaction(FuellingPoint fp)
        {
            // Frame data: APC 2, code 0x96, subcode 0, then the buffer status bytes of fp.
            EthServer1_ReponseDataNeeded(EthServer1_GetBasicResponse(ConcatArrays(new byte[] { 0x02, 0x96, 0x00 }, CreateSupTransBufStatus(fp))));
        }

        // reply of a command that cannot be done (unknown command or device): Rejected (0x80) with the code
        // and subcode of the command and the reject code 2, as SendDomsConnect answers a missing fuelling point
        private void SendNak(TcpServerConnection conn, byte apc, byte code, byte subCode)
        {
            SendNak(conn, apc, 0, code, subCode);
        }

        private void SendNak(TcpServerConnection conn, byte apc, byte action, byte code, byte subCode)
        {
            // Data layout: APC, 0x80, action, rejected code, rejected subcode, reject code, 0x00.
            // The shorter overloads pass action 0, the value used for POS commands.
            conn.SendData(EthServer1_GetBasicResponse(new byte[] { apc, 0x80, action, code, subCode, 0x02, 0x00 }));
        }

        // reply of a command that is known but not allowed now (missing data, wrong state): Rejected with the code 1
        private void SendWarningResponse(TcpServerConnection conn, byte apc, byte code, byte subCode)
        {
            SendWarningResponse(conn, apc, 0, code, subCode);
        }

        private void SendWarningResponse(TcpServerConnection conn, byte apc, byte action, byte code, byte subCode)
        {
            conn.SendData(EthServer1_GetBasicResponse(new byte[] { apc, 0x80, action, code, subCode, 0x01, 0x00 }));
        }

        // reply of a car-wash command that cannot be analysed
        private void AnalyzeCommandReply(TcpServerConnection conn, byte apc, byte action, byte code, byte subCode)
        {
            // The reply is the same reject-code-2 frame as SendNak but keeps the car-wash action
            // byte.
            SendNak(conn, apc, action, code, subCode);
        }

        // value as a binary number of <length> bytes, most significant first
        private static byte[] BytesLongToBytesArr(long value, int length)
        {
            var r = new byte[length];
            for (int i = length - 1; i >= 0; i--)
            {
                // Fills from the last byte backwards; 0x1234 with length 3 gives 00 12 34. Higher
                // bytes that do not fit are lost without error.
                r[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return r;
        }

        // value as packed BCD of <length> bytes, most significant first (sign dropped)
        private static byte[] ToBcd(int value, int length)
        {
            var r = new byte[length];
            // Widening to long before Math.Abs keeps int.MinValue from overflowing.
            long v = Math.Abs((long)value);
            for (int i = length - 1; i >= 0; i--)
            {
                // Two decimal digits per byte, working from the right; 1234 with length 2 gives
                // 0x34, then 0x12, so 12 34. Digits beyond 2*length are dropped.
                r[i] = (byte)((v % 10) | ((v / 10 % 10) << 4));
                v /= 100;
            }
            return r;
        }

        // the data of a message as the POS wrote them (hex digits) turned into bytes, for the log
        private static byte[] FormatPayloadForLog(byte[] payload)
        {
            var r = new byte[(payload.Length + 1) / 2];
            for (int i = 0; i < payload.Length; i++)
            {
                // Even positions fill the high nibble and odd positions the low one; an odd count
                // leaves the last low nibble 0, so '1','2','3' gives 12 30.
                r[i / 2] |= (byte)(Nibble(payload[i]) << (i % 2 == 0 ? 4 : 0));
            }
            return r;
        }

        private byte[] CreateFcStatusResponse(byte apc, byte code, byte subCode, byte[] data)
        {
            // The result depends only on the current time: 0x01 followed by the seven BCD
            // date-time bytes of GetPassDateTime.
            var s = new byte[] { 0x01, 0, 0, 0, 0, 0, 0, 0 };
            Array.Copy(GetPassDateTime(DateTime.Now), 0, s, 1, 7);

            return s;
        }

        private byte[] CreateReadPriceSetResponse()
        {
            // Bytes 0..6 hold the current time and 7..13 the fixed time below; bytes 14 and 15
            // stay zero.
            var s = new byte[16];
            Array.Copy(GetPassDateTime(DateTime.Now), 0, s, 0, 7);
            Array.Copy(GetPassDateTime(new DateTime(1980, 1, 1)), 0, s, 7, 7);
            return s;
        }

        private byte[] CreateConnectionMonitorResponse(byte apc, byte code, byte subCode, byte[] data,
            TcpServerConnection connection)
        {
            var address = new byte[4];
            var port = new byte[2];
            // If the remote end is not an IP endpoint, address and port stay zero.
            if (connection.Socket.Client.RemoteEndPoint is IPEndPoint ep)
            {
                address = ep.Address.GetAddressBytes();
                port = EncodeShort((short)ep.Port);
            }

            // Address bytes go out in reverse order and the port low byte first, so port 5001
            // (0x1389) gives 89 13; the first three bytes and the last one are constants.
            return new byte[] { 0x01, 0x01, 0x02, address[3], address[2], address[1], address[0], port[0], port[1], 1 };
        }

        public void SendSiteDeliveryStatus()
        {
            // APC 2, code 0xC6, subcode 0, then BuildSiteDeliveryStatus, sent to every POS.
            EthServer1_ReponseDataNeeded(EthServer1_GetBasicResponse(ConcatArrays(new byte[] { 0x02, 0xC6, 0x00 }, BuildSiteDeliveryStatus())));
        }

        private byte[] CreateFpStatusMessage(FuellingPoint fp)
        {
            byte[] s = null;
            // fpStatusSubCode picks the layout the POS last asked for; any value other than 0, 1
            // or 2 makes the result null.
            switch (fpStatusSubCode)
            {
                case 0:
                    // Ids go through Dca, so their hex digits read as the decimal id.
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
                    // Subcode 1 appends the grade id as a Dca byte.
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
                    // Subcode 2 appends a zero byte in the same place.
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

        /// <summary>
        /// Sends the fuelling point status to every POS in the layout of CreateFpStatusMessage; a
        /// null fp sends nothing.
        /// </summary>
        public void StateChange(FuellingPoint fp)
        {
            if (fp != null)
            {
                var s = CreateFpStatusMessage(fp);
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
                // AlarmStatus goes out as two bytes, low byte first.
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
                // Wash points use the extended header {APC 2, 0x00, code 0x10, action 0x81,
                // subcode 0} and are sent only when CreateWpDataComplete returns data.
                var sData = CreateWpDataComplete(wp.Id);
                if (sData != null)
                {
                    byte[] header = new byte[] { 0x02, 0x00, 0x10, 0x81, 0x00 };

                    EthServer1_ReponseDataNeeded(EthServer1_GetBasicResponse(header.Concat(sData).ToArray()));
                }
            }
        }

        /// <summary>
        /// The SendState overloads build the same frames as StateChange but send them only to the
        /// given connection, right after it connects.
        /// </summary>
        private void SendState(TcpServerConnection connection, FuellingPoint fp)
        {
            if (fp != null)
            {
                var s = CreateFpStatusMessage(fp);
                if (s != null)
                {
                    connection.SendData(s);
                }
            }
        }

        private void SendState(TcpServerConnection connection, PricePole pp)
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

        private void SendState(TcpServerConnection connection, TankGauge tg)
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

        private void SendState(TcpServerConnection connection, EPT ept)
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

        private void SendState(TcpServerConnection connection, WashPoint wp)
        {
            if (wp != null)
            {
                var sData = CreateWpDataComplete(wp.Id);
                if (sData != null)
                {
                    var header = new byte[]
                        { 0x02, 0x00, 0x10, 0x81, 0x00 };

                    connection.SendData(EthServer1_GetBasicResponse(header.Concat(sData).ToArray()));
                }
            }
        }

        private static byte Hex(long value, int pos)
        {
            // Digit for the nibble at pos (0 is the lowest): 0x30 plus the nibble, so Hex(0xB8, 1)
            // is 0x3B and Hex(0xB8, 0) is 0x38.
            return (byte)(((value >> (pos * 4)) & 0x0F) + 0x30);
        }

        private static byte[] EncodeShort(short value)
        {
            var r = new byte[2];

            // Little-endian. A negative short, such as a port above 32767 cast down, still yields
            // its two raw bytes because the mask is applied after widening.
            r[0] = (byte)(value & 0x00FF);
            r[1] = (byte)((value & 0xFF00) >> 8);

            return r;
        }

        private static byte[] GetPassDateTime(DateTime dt)
        {
            // Seven BCD bytes: the year in two, then month, day, hour, minute and second in one
            // each.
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
            // Formats the value as decimal with size*2 digits and reads each pair as hex, which
            // gives packed BCD: 1234 with size 2 gives 12 34, and 45 gives 0x45. A value with more
            // digits yields more pairs than the array holds, and the store below throws.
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
            // Builds the frame that EthServer1_GetFrameData reads back. Bytes 1..4 are '0', bytes
            // 5..6 the check digits, bytes 7..10 the data length, byte 11 STX, then two digits per
            // data byte and ETX. The size is 2*length+13, so data 02 95 00 gives 19 bytes with
            // length digits 0003.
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
            // The check is the XOR of all data bytes, and starting from data[0] gives the same
            // value as starting from 0. Empty data gives 00, which is the heartbeat frame. For 02
            // 95 00 the check is 0x97, sent as 0x39 0x37.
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
            // Maps 0..99 to the byte whose two hex digits are the decimal digits, adding 6 per
            // ten: 47 + 24 = 71 = 0x47. 100 and above give 0.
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
            // The one-second wait blocks the calling thread, so the connect handler runs this on
            // the thread pool; the frame then goes to every POS, not only the new one.
            Thread.Sleep(1000);
            // Each present device kind adds four group bytes plus one id byte per device; two
            // fuelling points and one tank gauge give 4 + 6 + 5 = 15 bytes.
            byte[] data = new byte[4 +
                                   (cfg.FpCount > 0 ? cfg.FpCount + 4 : 0) +
                                   (cfg.Pps.Length > 0 ? cfg.Pps.Length + 4 : 0) +
                                   (cfg.Tgs.Length > 0 ? cfg.Tgs.Length + 4 : 0) +
                                   (cfg.Wps.Length > 0 ? cfg.Wps.Length + 4 : 0) +
                                   (cfg.Epts.Length > 0 ? cfg.Epts.Length + 4 : 0)];
            data[0] = 0x02;
            data[1] = 0x87;
            data[2] = 0x01;
            // Number of device groups that follow.
            data[3] = (byte)((cfg.FpCount > 0 ? 1 : 0) +
                             (cfg.Tgs.Length > 0 ? 1 : 0) +
                             (cfg.Pps.Length > 0 ? 1 : 0) +
                             (cfg.Wps.Length > 0 ? 1 : 0) +
                             (cfg.Epts.Length > 0 ? 1 : 0));
            int pos = 4;
            // The size reserves cfg.FpCount id bytes while the loop writes one per entry of
            // cfg.Fps, so the two must be equal for the array to be filled exactly.
            if (cfg.Fps.Length > 0)
            {
                // Group layout: 0xFF, device type, a byte that is 0x00 here and 0x01 for wash
                // points, count, then the Dca ids. Groups follow in the order fuelling points,
                // price poles, tank gauges, EPTs, wash points.
                data[pos++] = 0xff;
                data[pos++] = 0x10;
                data[pos++] = 0x00;
                data[pos++] = cfg.FpCount;
                foreach (var pump in cfg.Fps)
                {
                    data[pos++] = Dca(pump.Id);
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
                    data[pos++] = Dca(pp.Id);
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
                    data[pos++] = Dca(tg.Id);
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
                    data[pos++] = Dca(ept.Id);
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
                    data[pos++] = Dca(wp.Id);
                }
            }

            data = EthServer1_GetBasicResponse(data);
            EthServer1_ReponseDataNeeded(data);
        }

        private void SendFpConfiguration2()
        {
            // Subcode 0 layout: each group is type, count and ids, without 0xFF or the extra byte,
            // and wash points are left out; the base size of 6 leaves the last two bytes zero.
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
                data[pos++] = cfg.FpCount;
                foreach (var pump in cfg.Fps)
                {
                    data[pos++] = Dca(pump.Id);
                }
            }

            if (cfg.Pps.Length > 0)
            {
                data[pos++] = 0x37;
                data[pos++] = (byte)cfg.Pps.Length;
                foreach (var pp in cfg.Pps)
                {
                    data[pos++] = Dca(pp.Id);
                }
            }

            if (cfg.Tgs.Length > 0)
            {
                data[pos++] = 0x40;
                data[pos++] = (byte)cfg.Tgs.Length;
                foreach (var tg in cfg.Tgs)
                {
                    data[pos++] = Dca(tg.Id);
                }
            }
            if (cfg.Epts.Length > 0)
            {
                data[pos++] = 0x50;
                data[pos++] = (byte)cfg.Epts.Length;
                foreach (var ept in cfg.Epts)
                {
                    data[pos++] = Dca(ept.Id);
                }
            }

            data = EthServer1_GetBasicResponse(data);
            EthServer1_ReponseDataNeeded(data);
        }

        private void HeartbeatTimer_Tick(object sender, EventArgs e)
        {
            // The same 13 bytes that EthServer1_GetBasicResponse builds from empty data (length
            // 0000, check 00).
            var s = new byte[]
                { 0x01, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x02, 0x03 };
            lock (sendLock)
            {
                posServer.Send(s, null);
            }

            posMessagesServer.Send(s, null);
            legacyServer.Send(s, null);
        }


        private byte[] DeTypterCommand(byte[] vs)
        {
            var s = new List<byte>();
            for (int i = 0; i < vs.Length; i += 2)
            {
                // Reads digit pairs as decimal, not hex, so '4','7' gives 47; the input must have
                // an even length, or the last pair reads past the end.
                s.Add((byte)(((vs[i] - 0x30) * 10) + (vs[i + 1] - 0x30)));
            }

            return s.ToArray();
        }
    }
}
