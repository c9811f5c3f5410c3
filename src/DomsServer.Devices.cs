/*
 * Builds the reply bodies for device commands that cover EPT terminals, tank gauges and price
 * poles: status queries, tank gauge measurement and delivery reads, and open or close requests.
 * Each handler takes the command codes, the request bytes and the connection. It decodes device
 * ids from pairs of ASCII digits and looks them up in cfg. It then either returns reply bytes, or
 * sends a NAK through SendNak and returns null. The extended flag selects the NAK form with an
 * extra zero argument, and the five-byte rather than three-byte header of the all-devices status
 * replies. Open and close handlers call StateChange only when the device's Open or Close returns
 * true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tcpServer;

namespace EmuPSS
{
    public partial class DomsServer
    {
        /// <summary>
        /// Lays out the site delivery status as one status byte, the delivery report sequence
        /// number, a count byte, and then each marked id as one byte. With marked ids {4, 9} the
        /// result is status, seq, 2, 4, 9. With no marked ids it is three bytes ending in 0.
        /// </summary>
        private byte[] BuildSiteDeliveryStatus()
        {
            var result = new List<byte>();
            result.Add((byte)cfg.SiteDeliveryStatus);
            result.Add(cfg.DeliveryReportSeqNo);
            result.Add((byte)cfg.DeliveryMarkedIds.Count());
            foreach (var markedId in cfg.DeliveryMarkedIds)
            {
                result.Add(markedId);
            }

            return (result.ToArray());
        }
        /// <summary>
        /// Returns a complete reply that includes its own header, whereas the single-device
        /// handlers return only record bytes. The extended header is 0, exCode, 128, subCode,
        /// count. The short header is 0x80 + exCode, subCode, count. Both are followed by one
        /// five-byte record per terminal.
        /// </summary>
        private byte[] HandleCommand87All(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte recordLength = 5;
            byte headerLength = (byte)(extended ? 5 : 3);
            // The size counts every slot of cfg.Epts, null slots included. For example, 3 slots
            // without extended gives 3 * 5 + 3 = 18 bytes.
            var reply = new byte[cfg.Epts.Length * recordLength + headerLength];
            if (extended)
            {
                reply[0] = 0;
                reply[1] = exCode;
                reply[2] = 128;
                reply[3] = subCode;
                // The count byte is the number of slots in cfg.Epts, not the number of non-null
                // terminals.
                reply[4] = (byte)cfg.Epts.Length;
            }
            else
            {
                reply[0] = (byte)(0x80 + exCode);
                reply[1] = subCode;
                reply[2] = (byte)cfg.Epts.Length;
            }

            int index = 0;
            foreach (EPT ept in cfg.Epts)
            {
                // index advances only for non-null terminals, so records are packed at the front
                // and the space of each null slot is left as zero bytes at the end. With slots [A,
                // null, B] and a short header, A starts at 3, B at 8, and bytes 13 to 17 stay 0.
                byte offset = (byte)((index * recordLength) + headerLength);
                if (ept != null)
                {
                    // Each record begins with its length not counting this byte (4). It is
                    // followed by Dca of the id and by the main state, substates and error states,
                    // each cast to one byte.
                    reply[offset] = (byte)(recordLength - 1);
                    reply[offset + 1] = Dca(ept.Id);
                    reply[offset + 2] = (byte)ept.MainState;
                    reply[offset + 3] = (byte)ept.SubStates;
                    reply[offset + 4] = (byte)ept.ErrorStates;
                    index++;
                }
            }

            return (reply);
        }
        /// <summary>
        /// Answers for one EPT whose id comes from the first two request bytes read as ASCII
        /// decimal digits. For example, '0','7' gives (48 - 48) * 10 + (55 - 48) = 7. The request
        /// must hold at least two bytes. The reply carries no header bytes.
        /// </summary>
        private byte[] HandleCommand87Single(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte eptId = (byte)((data[0] - 48) * 10 + (data[1] - 48));
            EPT ept = cfg.GetEPT(eptId);
            if (ept != null)
            {
                switch (subCode)
                {
                    // subCode 0 returns four bytes: Dca of the id, main state, substates and error
                    // states.
                    case 0: 
                        return (new byte[]
                        {
                            Dca(ept.Id),
                            (byte)ept.MainState,
                            (byte)ept.SubStates,
                            (byte)ept.ErrorStates
                        });
                    // subCode 1 returns the same four bytes followed by one zero byte.
                    case 1:
                        return (new byte[]
                            {
                                Dca(ept.Id),
                                (byte)ept.MainState,
                                (byte)ept.SubStates,
                                (byte)ept.ErrorStates,
                                0
                            }
                        );
                    // Any other subcode is logged and NAKed. Extended requests use the SendNak
                    // overload that takes an extra 0 before exCode.
                    default: 
                        LogWriter.LogWrite(string.Format("Unhandled cmd 0x{0:X2}, {1:X2}, {2:X2}, {3} bytes", apc, exCode, subCode, data.Length));
                        if (extended)
                        {
                            SendNak(conn, apc, 0, exCode, subCode);
                        }
                        else
                        {
                            SendNak(conn, apc, exCode, subCode);
                        }

                        return (null);
                }
            }
            else
            {
                // An id that GetEPT does not resolve gets a NAK and a null return, whatever the
                // subcode.
                if (extended)
                {
                    SendNak(conn, apc, 0, exCode, subCode);
                }
                else
                {
                    SendNak(conn, apc, exCode, subCode);
                }

                return (null);
            }
        }
        /// <summary>
        /// Reads selected measurement values from one tank gauge. The request holds two gauge-id
        /// digits, two count digits, then count two-digit data ids. The reply is gauge id,
        /// substatus and count. For each id it adds Dca(id), the declared length, and the value
        /// bytes.
        /// </summary>
        private byte[] HandleCommand65(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            // Maps each accepted data id to the length byte sent before its value. An id absent
            // from this table makes the whole request fail with a NAK.
            var dataLengths = new Dictionary<byte, byte>()
            {
                { 0x01, 0x03}, 
                { 0x02, 0x03},
                { 0x03, 0x06},
                { 0x04, 0x06},
                { 0x05, 0x06},
                { 0x06, 0x06},
                { 0x07, 0x06},
                { 0x08, 0x03},
                { 0x09, 0x07},
                { 0x0A, 0x06},
                { 0x0B, 0x06},
                { 0x0E, 0x06},
                { 0x0F, 0x06},
                { 0x10, 0x06},
                { 0x11, 0x03},
                { 0x29, 0x03},
                { 0x2A, 0x03},
                { 0x2B, 0x03}
            };
            TankGauge gauge = null;
            byte count = 0;
            byte[] dataIds = null;
            // A request shorter than four bytes leaves gauge and dataIds null, which leads to a
            // NAK below.
            if (data.Length >= 4)
            {
                gauge = cfg.GetTankGauge((byte)((data[0] - 48) * 10 + (data[1] - 48)));
                count = (byte)((data[2] - 48) * 10 + (data[3] - 48));
                // The ids are parsed only when every id digit is present. For example, count 2
                // needs 4 + 2 * 2 = 8 bytes. A shorter request leaves dataIds null.
                if (data.Length >= 4 + count * 2)
                {
                    dataIds = new byte[count];
                    for (int i = 0; i < count; i++)
                    {
                        dataIds[i] = (byte)((data[4 + i * 2] - 48) * 10 + (data[5 + i * 2] - 48));
                    }
                }
            }

            // A missing gauge, a short request or any unknown id rejects the whole request, with
            // no partial reply. A valid gauge with count 0 passes and yields a three-byte reply.
            if (gauge == null || dataIds == null || dataIds.Any(id => !dataLengths.ContainsKey(id)))
            {
                if (extended)
                {
                    SendNak(conn, apc, 0, exCode, subCode);
                }
                else
                {
                    SendNak(conn, apc, exCode, subCode);
                }

                return (null);
            }

            var reply = new List<byte>();
            // gauge.Id is sent raw here, not through Dca as in the status replies. For example,
            // request "01020103" asks gauge 1 for ids 1 and 3. The reply is 3 header bytes + (2 +
            // 3) + (2 + 6) = 16 bytes.
            reply.Add(gauge.Id);
            reply.Add((byte)gauge.SubStatus);
            reply.Add(count);
            foreach (byte dataId in dataIds)
            {
                reply.Add(Dca(dataId));
                reply.Add(dataLengths[dataId]);
                byte[] value = null;
                switch (dataId)
                {
                    case 0x01: 
                        value = ToBcd(gauge.ProductLevel, 3);
                        break;
                    case 0x02: 
                        value = ToBcd(gauge.WaterLevel, 3);
                        break;
                    case 0x03: 
                        value = ToBcd(gauge.TotalObservedVol, 6);
                        break;
                    case 0x04: 
                        value = ToBcd(gauge.WaterVol, 6);
                        break;
                    case 0x05: 
                        value = ToBcd(gauge.GrossObservedVol, 6);
                        break;
                    case 0x06: 
                        value = ToBcd(gauge.GrossStdVol, 6);
                        break;
                    case 0x07: 
                        value = ToBcd(gauge.AvailableRoom, 6);
                        break;
                    case 0x08: 
                        // A signed temperature is sent as a sign byte (128 when negative, 0
                        // otherwise) followed by the 2 bytes from ToBcd. This gives the 3 bytes
                        // declared for this id. Ids 0x11, 0x29 and 0x2A use the same pattern.
                        reply.Add((byte)(gauge.AverageTemp < 0 ? 128 : 0));
                        value = ToBcd(gauge.AverageTemp, 2);
                        break;
                    case 0x09: 
                        value = GetPassDateTime(gauge.DataLastUpdateDateAndTime);
                        break;
                    case 0x0A: 
                        value = ToBcd(gauge.MaxSafeFillCapacity, 6);
                        break;
                    case 0x0B: 
                        value = ToBcd(gauge.ShellCapacity, 6);
                        break;
                    case 0x0E: 
                        value = ToBcd(gauge.ProductMass, 6);
                        break;
                    case 0x0F: 
                        value = ToBcd(gauge.ProductDensity, 6);
                        break;
                    case 0x10: 
                        value = ToBcd(gauge.ProductTcDensity, 6);
                        break;
                    case 0x11: 
                        reply.Add((byte)(gauge.DensityProbeTemp < 0 ? 128 : 0));
                        value = ToBcd(gauge.DensityProbeTemp, 2);
                        break;
                    case 0x29: 
                        reply.Add((byte)(gauge.TempSensor1 < 0 ? 128 : 0));
                        value = ToBcd(gauge.TempSensor1, 2);
                        break;
                    case 0x2A: 
                        reply.Add((byte)(gauge.TempSensor2 < 0 ? 128 : 0));
                        value = ToBcd(gauge.TempSensor2, 2);
                        break;
                    case 0x2B: 
                        value = ToBcd(gauge.TempSensor3, 3);
                        // TempSensor3 instead takes 3 bytes from ToBcd and overwrites the first
                        // byte with the sign flag. Only the last two ToBcd bytes survive.
                        value[0] = (byte)(gauge.TempSensor3 < 0 ? 128 : 0);
                        break;
                    case 0x0C: 

                        break;
                    case 0x0D: 

                        break;
                }

                if (value != null)
                {
                    reply.AddRange(value);
                }
            }

            return (reply.ToArray());
        }
        /// <summary>
        /// Reads the last delivery of one tank gauge. The request holds eight digits: gauge id, two
        /// parameters that are echoed back unchanged, and a count. These are followed by count
        /// two-digit data ids. A request shorter than eight bytes is NAKed.
        /// </summary>
        private byte[] HandleCommand73(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            var dataLengths = new Dictionary<byte, byte>()
            {
                { 0x01, 0x01}, 
                { 0x02, 0x01},
                { 0x03, 0x07},
                { 0x04, 0x06},
                { 0x05, 0x06},
                { 0x06, 0x03},
                { 0x07, 0x07},
                { 0x08, 0x06},
                { 0x09, 0x06},
                { 0x0A, 0x03},
                { 0x0B, 0x06},
                { 0x0C, 0x01},
                { 0x0D, 0x00}
            };
            TankGauge gauge = null;
            byte requestParam1 = 0;
            byte requestParam2 = 0;
            byte count = 0;
            byte[] dataIds = null;
            if (data.Length >= 8)
            {
                gauge = cfg.GetTankGauge((byte)((data[0] - 48) * 10 + (data[1] - 48)));
                requestParam1 = (byte)((data[2] - 48) * 10 + (data[3] - 48));
                requestParam2 = (byte)((data[4] - 48) * 10 + (data[5] - 48));
                count = (byte)((data[6] - 48) * 10 + (data[7] - 48));
                // Each id needs two more digits, so count 3 requires 8 + 6 = 14 bytes.
                if (data.Length >= 8 + count * 2)
                {
                    dataIds = new byte[count];
                    for (int i = 0; i < count; i++)
                    {
                        dataIds[i] = (byte)((data[8 + i * 2] - 48) * 10 + (data[9 + i * 2] - 48));
                    }
                }
            }

            // As in HandleCommand65, a missing gauge, a short request or any id outside
            // dataLengths gets a NAK and no reply bytes.
            if (gauge == null || dataIds == null || dataIds.Any(id => !dataLengths.ContainsKey(id)))
            {
                if (extended)
                {
                    SendNak(conn, apc, 0, exCode, subCode);
                }
                else
                {
                    SendNak(conn, apc, exCode, subCode);
                }

                return (null);
            }

            var reply = new List<byte>();
            // The gauge id and both request parameters are echoed whether or not delivery data
            // exists.
            reply.Add(gauge.Id);
            reply.Add(requestParam1);
            reply.Add(requestParam2);
            // Records are added only when the gauge has delivery data with a start time set.
            if (gauge.DeliveryData?.StartDateAndTime.HasValue == true)
            {
                reply.Add(count);
                foreach (byte dataId in dataIds)
                {
                    reply.Add(Dca(dataId));
                    reply.Add(dataLengths[dataId]);
                    byte[] value = null;
                    switch (dataId)
                    {
                        case 0x01: 
                            // The product code and sequence number are sent as single raw bytes,
                            // matching their declared length of 1.
                            value = new byte[] {gauge.DeliveryData.TgProductCode};
                            break;
                        case 0x02: 
                            value = new byte[] {gauge.DeliveryData.SeqNo};
                            break;
                        case 0x03: 
                            value = GetPassDateTime(gauge.DeliveryData.StartDateAndTime.Value);
                            break;
                        case 0x04: 
                            value = ToBcd(gauge.DeliveryData.StartProdVol, 6);
                            break;
                        case 0x05: 
                            value = ToBcd(gauge.DeliveryData.StartWaterVol, 6);
                            break;
                        case 0x06: 
                            // The start temperature uses the sign byte plus two ToBcd bytes, like
                            // the temperatures in HandleCommand65.
                            reply.Add((byte)(gauge.DeliveryData.StartTemp < 0 ? 128 : 0));
                            value = ToBcd(gauge.DeliveryData.StartTemp, 2);
                            break;
                        case 0x07: 
                            // This reads StopDateAndTime.Value directly, so a request for this id
                            // needs the stop time to be set, not only the start time.
                            // Nullable<T>.Value throws InvalidOperationException when it has no
                            // value.
                            value = GetPassDateTime(gauge.DeliveryData.StopDateAndTime.Value);
                            break;
                        case 0x08: 
                            value = ToBcd(gauge.DeliveryData.StopProdVol, 6);
                            break;
                        case 0x09: 
                            value = ToBcd(gauge.DeliveryData.StopWaterVol, 6);
                            break;
                        case 0x0A: 
                            // The stop temperature follows the same sign-byte pattern as the start
                            // temperature.
                            reply.Add((byte)(gauge.DeliveryData.StopTemp < 0 ? 128 : 0));
                            value = ToBcd(gauge.DeliveryData.StopTemp, 2);
                            break;
                        case 0x0B: 
                            value = ToBcd(gauge.DeliveryData.TankDeliveredVol, 6);
                            break;
                        case 0x0C: 
                            value = new byte[] {gauge.DeliveryData.DeliveryReportSeqNo};
                            break;
                        case 0x0D: 
                            // Id 0x0D declares length 0 and contributes only its id and length
                            // byte.
                            value = new byte[] { };
                            break;
                    }

                    if (value != null)
                    {
                        reply.AddRange(value);
                    }
                }
            }
            else
            {
                // Without delivery data the reply ends with two zero bytes in place of the count
                // and records. This makes five bytes in total.
                reply.Add(0);
                reply.Add(0);
            }

            return (reply.ToArray());
        }
        /// <summary>
        /// Returns status for one tank gauge addressed by two ASCII digits. The record holds Dca of
        /// the id, main status, substatus, and AlarmStatus as two bytes, low byte first. For
        /// example, alarm 0x0102 becomes 0x02, 0x01.
        /// </summary>
        private byte[] HandleCommand66Single(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte gaugeId = (byte)((data[0] - 48) * 10 + (data[1] - 48));
            TankGauge gauge = cfg.GetTankGauge(gaugeId);
            if (gauge != null)
            {
                switch (subCode)
                {
                    case 0: 
                        return (new byte[]
                        {
                            Dca(gauge.Id),
                            (byte)gauge.MainStatus,
                            (byte)gauge.SubStatus,
                            (byte)gauge.AlarmStatus,
                            (byte)((ushort)gauge.AlarmStatus >> 8)
                        });
                    // subCode 1 returns the same five bytes plus a trailing zero byte.
                    case 1:
                        return (new byte[]
                                {
                                    Dca(gauge.Id),
                                    (byte)gauge.MainStatus,
                                    (byte)gauge.SubStatus,
                                    (byte)gauge.AlarmStatus,
                                    (byte)((ushort)gauge.AlarmStatus >> 8),
                                    0
                                }
                        );
                    // Any other subcode is logged and NAKed in the form chosen by extended.
                    default: 
                        LogWriter.LogWrite(string.Format("Unhandled cmd 0x{0:X2}, {1:X2}, {2:X2}, {3} bytes", apc, exCode, subCode, data.Length));
                        if (extended)
                        {
                            SendNak(conn, apc, 0, exCode, subCode);
                        }
                        else
                        {
                            SendNak(conn, apc, exCode, subCode);
                        }

                        return (null);
                }
            }
            else
            {
                // A gauge id that GetTankGauge does not resolve is NAKed for every subcode.
                if (extended)
                {
                    SendNak(conn, apc, 0, exCode, subCode);
                }
                else
                {
                    SendNak(conn, apc, exCode, subCode);
                }

                return (null);
            }
        }
        /// <summary>
        /// Builds a complete all-gauges status reply with the same headers as HandleCommand87All.
        /// Each six-byte record holds length 5, Dca of the id, main status, substatus, and the
        /// alarm low and high bytes.
        /// </summary>
        private byte[] HandleCommand66All(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte recordLength = 6;
            byte headerLength = (byte)(extended ? 5 : 3);
            // The size counts null slots too. For example, 2 gauges with extended gives 2 * 6 + 5
            // = 17 bytes.
            var reply = new byte[cfg.Tgs.Length * recordLength + headerLength];
            if (extended)
            {
                reply[0] = 0;
                reply[1] = exCode;
                reply[2] = 128;
                reply[3] = subCode;
                reply[4] = (byte)cfg.Tgs.Length;
            }
            else
            {
                reply[0] = (byte)(0x80 + exCode);
                reply[1] = subCode;
                reply[2] = (byte)cfg.Tgs.Length;
            }

            int index = 0;
            // Null gauges do not advance index, so the unused records remain zero bytes at the end
            // of the reply.
            foreach (TankGauge gauge in cfg.Tgs)
            {
                byte offset = (byte)((index * recordLength) + headerLength);
                if (gauge != null)
                {
                    reply[offset] = (byte)(recordLength - 1);
                    reply[offset + 1] = Dca(gauge.Id);
                    reply[offset + 2] = (byte)gauge.MainStatus;
                    reply[offset + 3] = (byte)gauge.SubStatus;
                    reply[offset + 4] = (byte)gauge.AlarmStatus;
                    reply[offset + 5] = (byte)((ushort)gauge.AlarmStatus >> 8);
                    index++;
                }
            }

            return (reply);
        }
        /// <summary>
        /// Closes price poles. A nonzero two-digit id closes that pole. Id 0 closes every non-null
        /// pole in cfg.Pps.
        /// </summary>
        private byte[] HandleCommand60(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            PricePole pricePole = null;
            byte pricePoleId = (byte)((data[0] - 48) * 10 + (data[1] - 48));
            if (pricePoleId > 0)
            {
                pricePole = cfg.GetPricePole(pricePoleId);
                // An unknown nonzero id gets a NAK and a null return, and no pole is changed.
                if (pricePole == null)
                {
                    if (extended)
                    {
                        SendNak(conn, apc, 0, exCode, subCode);
                    }
                    else
                    {
                        SendNak(conn, apc, exCode, subCode);
                    }

                    return (null);
                }

                // StateChange runs only when Close returns true.
                if (pricePole.Close())
                {
                    StateChange(pricePole);
                }

                // The reply echoes Dca of the id as parsed from the request.
                return (new byte[] {Dca(pricePoleId)});
            }
            else
            {
                // The id 0 path never NAKs, even when no pole is configured. It always replies
                // with the single byte 0x00.
                foreach (var pp in cfg.Pps)
                {
                    if (pp != null && pp.Close())
                    {
                        StateChange(pp);
                    }
                }

                return (new byte[] {0x00});
            }
        }
        /// <summary>
        /// Opens one EPT addressed by two ASCII digits. There is no all-terminals form, so id 0 is
        /// looked up like any other id and NAKed if GetEPT returns null.
        /// </summary>
        private byte[] HandleCommand90(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte eptId = (byte)((data[0] - 48) * 10 + (data[1] - 48));
            EPT ept = cfg.GetEPT(eptId);
            if (ept == null)
            {
                if (extended)
                {
                    SendNak(conn, apc, 0, exCode, subCode);
                }
                else
                {
                    SendNak(conn, apc, exCode, subCode);
                }

                return (null);
            }

            // StateChange runs only when Open returns true. The reply is sent either way.
            if (ept.Open())
            {
                StateChange(ept);
            }

            return (new byte[]
            {
            Dca(ept.Id)
            });
        }
        /// <summary>
        /// Closes EPTs with the same rules as HandleCommand60. A nonzero id closes one terminal or
        /// is NAKed. Id 0 closes every non-null terminal and replies 0x00.
        /// </summary>
        private byte[] HandleCommand91(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            EPT ept = null;
            byte eptId = (byte)((data[0] - 48) * 10 + (data[1] - 48));
            if (eptId > 0)
            {
                ept = cfg.GetEPT(eptId);
                if (ept == null)
                {
                    if (extended)
                    {
                        SendNak(conn, apc, 0, exCode, subCode);
                    }
                    else
                    {
                        SendNak(conn, apc, exCode, subCode);
                    }

                    return (null);
                }

                // StateChange runs only for a terminal whose Close returns true.
                if (ept.Close())
                {
                    StateChange(ept);
                }

                return (new byte[] {Dca(eptId)});
            }
            else
            {
                foreach (var terminal in cfg.Epts)
                {
                    if (terminal != null && terminal.Close())
                    {
                        StateChange(terminal);
                    }
                }

                return (new byte[] {0x00});
            }
        }
        /// <summary>
        /// Opens one price pole with the same steps as HandleCommand90. An unknown id is NAKed,
        /// StateChange runs only when Open returns true, and the reply is Dca of the pole's id.
        /// </summary>
        private byte[] HandleCommand59(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte pricePoleId = (byte)((data[0] - 48) * 10 + (data[1] - 48));
            PricePole pricePole = cfg.GetPricePole(pricePoleId);
            if (pricePole == null)
            {
                if (extended)
                {
                    SendNak(conn, apc, 0, exCode, subCode);
                }
                else
                {
                    SendNak(conn, apc, exCode, subCode);
                }

                return (null);
            }

            if (pricePole.Open())
            {
                StateChange(pricePole);
            }

            return (new byte[]
            {
            Dca(pricePole.Id)
            });
        }
        /// <summary>
        /// Builds a complete all-price-poles status reply with the shared header layouts. Each
        /// four-byte record holds length 3, Dca of the id, main state and substate. For example, 4
        /// poles without extended give 4 * 4 + 3 = 19 bytes, with null slots left as trailing
        /// zeros.
        /// </summary>
        private byte[] HandleCommand56All(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte recordLength = 4;
            byte headerLength = (byte)(extended ? 5 : 3);
            var reply = new byte[cfg.Pps.Length * recordLength + headerLength];
            if (extended)
            {
                reply[0] = 0x00;
                reply[1] = exCode;
                reply[2] = 128;
                reply[3] = subCode;
                reply[4] = (byte)cfg.Pps.Length;
            }
            else
            {
                reply[0] = (byte)(0x80 + exCode);
                reply[1] = subCode;
                reply[2] = (byte)cfg.Pps.Length;
            }

            int index = 0;
            foreach (PricePole pricePole in cfg.Pps)
            {
                byte offset = (byte)((index * recordLength) + headerLength);
                if (pricePole != null)
                {
                    reply[offset] = (byte)(recordLength - 0x01);
                    reply[offset + 1] = Dca(pricePole.Id);
                    reply[offset + 2] = (byte)pricePole.MainState;
                    reply[offset + 3] = (byte)pricePole.SubState;
                    index++;
                }
            }

            return (reply);
        }
        /// <summary>
        /// Returns Dca of the id, main state and substate for one price pole. subCode is not
        /// checked, so every subcode gets the same three bytes.
        /// </summary>
        private byte[] HandleCommand56Single(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte pricePoleId = (byte)((data[0] - 48) * 10 + (data[1] - 48));
            PricePole pricePole = cfg.GetPricePole(pricePoleId);
            if (pricePole != null)
            {
                return (new byte[]
                {
                    Dca(pricePole.Id),
                    (byte)pricePole.MainState,
                    (byte)pricePole.SubState
                });
            }
            else
            {
                if (extended)
                {
                    SendNak(conn, apc, 0, exCode, subCode);
                }
                else
                {
                    SendNak(conn, apc, exCode, subCode);
                }

                return (null);
            }
        }
        /// <summary>
        /// Replies with Dca of the two-digit id without looking up a price pole or changing any
        /// state. Every id, including one not configured, is echoed rather than NAKed.
        /// </summary>
        private byte[] HandleCommand55(byte apc, byte exCode, byte subCode, byte[] data, TcpServerConnection conn, bool extended)
        {
            byte pricePoleId = (byte)((data[0] - 48) * 10 + (data[1] - 48));

            return (new byte[] {Dca(pricePoleId)});
        }
    }
}
