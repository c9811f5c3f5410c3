/*
 * Handlers that take data read it with a shared digit cursor. GetFp decodes the fuelling point
 * from the first two digits and sends a NAK itself when there is none; PayloadBcd and PayloadBin
 * then move pos past each field. Parsing throws ArgumentOutOfRangeException on short data. The
 * handlers that catch it answer with a warning, and they finish parsing before changing anything,
 * so a short request leaves the configuration as it was. Failed state checks are also answered
 * with a warning. Operation modes and cleared transactions are saved through cfg.Save, and lock
 * and clear call BroadcastTransaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tcpServer;

namespace EmuPSS
{
    // Commands of cdpHandlePacketCore for the controller and the fuelling points. Each returns the data
    // of the reply (its header is set by cdpHandlePacketCore), or null when it has sent a NAK or a warning.
    // The request data stay in hex digits: a BCD byte "12" reads (d0 - 48) * 10 + (d1 - 48).
    public partial class DomsServer
    {
        /// <summary>
        /// Taken once when the server object is built. FcLogon sends the first four bytes of its
        /// packed form, so every logon reports the same moment.
        /// </summary>
        private readonly DateTime startTime = DateTime.Now;

        // FcLogon: the identity of the controller
        private byte[] HandleCommand01(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client)
        {
            // Logged only when cfg.Logging is on, with the remote end point of the connection.
            if (cfg.Logging) LogWriter.LogWrite($"FcLogon from {client.Socket.Client.RemoteEndPoint}");
            var reply = new List<byte>();
            reply.AddRange(ToBcd(45, 2));                   // country code
            reply.AddRange(new byte[] { 0x00, 0x50, 0x00 }); // hardware type, version
            reply.AddRange(new byte[] { 0x00, 0x01 });       // software type
            reply.AddRange(ToBcd(30400, 4));                // software version 3.0.4
            reply.AddRange(GetPassDateTime(startTime).Take(4));
            return (reply.ToArray());
        }

        // FcDateAndTime
        private byte[] HandleCommand03()
        {
            return (GetPassDateTime(DateTime.Now));
        }

        // FcStatus
        private byte[] HandleCommand06(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client)
        {
            return (CreateFcStatusResponse(apc, code, subCode, payload));
        }

        // FcPriceSetStatus
        private byte[] HandleCommand08(byte apc, byte code, byte subCode, byte[] payload)
        {
            // The price set id comes first, in front of the data built by
            // CreateReadPriceSetResponse.
            return (ConcatArrays(new byte[] { Dca(cfg.FcPriceSetId) }, CreateReadPriceSetResponse()));
        }

        // FcParameterSet, group 04: the grade texts
        private byte[] HandleCommand11(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client)
        {
            // Group 04, the grade count and a 0x00 byte head the list. The count is cut to a byte.
            var reply = new List<byte> { 0x04, (byte)cfg.Grades.Count, 0x00 };
            // Sorted by id, so the order does not depend on the dictionary.
            foreach (Grade grade in cfg.Grades.Values.OrderBy(g => g.Id))
            {
                // Encoding.ASCII turns every non-ASCII character, such as Cyrillic, into '?', so
                // the length byte equals the character count. A null name is sent as an empty text
                // of length 0.
                byte[] text = Encoding.ASCII.GetBytes(grade.Name ?? string.Empty);
                reply.Add(Dca(grade.Id));
                reply.Add((byte)text.Length);
                reply.AddRange(text);
            }
            return (reply.ToArray());
        }

        // load_FcPriceSet: FcPriceSetId, NoFcPriceGroups, the price group ids, NoFcGrades, the grade ids,
        // then for each price group the price of each grade (BCD, 3 bytes)
        private byte[] HandleCommand12(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            try
            {
                int pos = 0;
                byte priceSetId = (byte)PayloadBcd(payload, ref pos, 1);
                // Counts are binary: "02" gives 2 price groups.
                int pgCount = PayloadBin(payload, ref pos);
                var pgIds = new byte[pgCount];
                for (int i = 0; i < pgCount; i++) pgIds[i] = (byte)PayloadBcd(payload, ref pos, 1);
                int grCount = PayloadBin(payload, ref pos);
                var grIds = new byte[grCount];
                for (int i = 0; i < grCount; i++) grIds[i] = (byte)PayloadBcd(payload, ref pos, 1);
                // Everything is parsed into pgIds, grIds and prices before cfg is touched. Data
                // cut short therefore throws before any price is stored.
                var prices = new short[pgCount, grCount];
                for (int p = 0; p < pgCount; p++)
                {
                    for (int g = 0; g < grCount; g++)
                    {
                        // Three BCD bytes are six digits: "001599" gives 1599.
                        int price = PayloadBcd(payload, ref pos, 3);
                        // Six digits reach 999999, but a short holds only 32767. Anything above
                        // that is refused through the same exception and answered with a warning.
                        if (price > short.MaxValue) throw new ArgumentOutOfRangeException(nameof(payload));
                        prices[p, g] = (short)price;
                    }
                }
                // Applied only after the whole request parsed.
                cfg.SetDomsFcPriceSetId(priceSetId);
                for (int p = 0; p < pgCount; p++)
                {
                    for (int g = 0; g < grCount; g++)
                    {
                        // One call for each group and grade pair, so 2 groups × 3 grades make 6
                        // prices.
                        cfg.SetDomsNewPriceGroups(pgIds[p], grIds[g], prices[p, g]);
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            // Signalled only on success; the warning path returns before it.
            cfg.SignalPriceChanged();
            // An empty array gives a reply with its header and no data.
            return (new byte[] { });
        }

        // FcPriceSet: the prices in the layout of load_FcPriceSet; subcodes 2 and 3 add the date and time of the set
        private byte[] HandleCommand13(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client)
        {
            // Both id lists are sorted, so the price rows follow the group order and the columns
            // follow the grade order.
            byte[] pgIds = cfg.PriceGroups.Keys.OrderBy(k => k).ToArray();
            byte[] grIds = cfg.Grades.Keys.OrderBy(k => k).ToArray();
            var reply = new List<byte> { Dca(cfg.FcPriceSetId), (byte)pgIds.Length };
            reply.AddRange(pgIds.Select(Dca));
            reply.Add((byte)grIds.Length);
            reply.AddRange(grIds.Select(Dca));
            foreach (byte pg in pgIds)
            {
                foreach (byte gr in grIds)
                {
                    // A grade with no price in a group is sent as 0.
                    reply.AddRange(ToBcd(cfg.PriceGroups[pg].TryGetValue(gr, out short price) ? price : 0, 3));
                }
            }
            // The appended date and time is DateTime.Now at the moment of the reply.
            if (subCode >= 2)
            {
                reply.AddRange(GetPassDateTime(DateTime.Now));
            }
            return (reply.ToArray());
        }

        // FpGradeTotals: the totals of the fuelling point and of each grade option
        private byte[] HandleCommand17(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            // Options that are null or have GradeId 0 are left out of both the count and the list.
            GradeOption[] options = fp.Options.Where(o => o != null && o.GradeId > 0).ToArray();
            var reply = new List<byte> { Dca(fp.Id) };
            // Both totals go as 6-byte values via BytesLongToBytesArr.
            reply.AddRange(BytesLongToBytesArr(fp.VolumeTotal, 6));
            reply.AddRange(BytesLongToBytesArr(fp.MoneyTotal, 6));
            reply.Add((byte)options.Length);
            foreach (GradeOption option in options)
            {
                // The option id is sent as stored, and the grade id through Dca.
                reply.Add(option.Id);
                reply.Add(Dca(option.GradeId));
                reply.AddRange(BytesLongToBytesArr(option.Total, 6));
            }
            return (reply.ToArray());
        }

        // FpStatus of one fuelling point; the subcode (0..2) is also used for the status messages
        private byte[] HandleCommand21Single(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            // Checked after GetFp, so an unknown fuelling point gets its NAK first, whatever the
            // subcode.
            if (subCode > 2)
            {
                Nak(client, apc, code, subCode, legacyMode);
                return (null);
            }
            // Remembered only for accepted requests.
            fpStatusSubCode = subCode;
            return (CreateFpStatusData(fp, subCode));
        }

        // FpStatus of all fuelling points
        private byte[] HandleCommand21All(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            if (subCode > 2)
            {
                Nak(client, apc, code, subCode, legacyMode);
                return (null);
            }
            fpStatusSubCode = subCode;
            var reply = new List<byte>();
            // The data open with 0, code, 128, subCode and the count in legacy mode. Otherwise
            // they open with code + 0x80, subCode and the count.
            if (legacyMode)
            {
                reply.AddRange(new byte[] { 0, code, 128, subCode, cfg.FpCount });
            }
            else
            {
                reply.AddRange(new byte[] { (byte)(0x80 + code), subCode, cfg.FpCount });
            }
            // Every point in cfg.Fps gets a record prefixed by its length: 5 bytes for subcode 0,
            // and 6 for subcodes 1 and 2. The count sent is cfg.FpCount.
            foreach (FuellingPoint fp in cfg.Fps)
            {
                byte[] record = CreateFpStatusData(fp, subCode);
                reply.Add((byte)record.Length);
                reply.AddRange(record);
            }
            return (reply.ToArray());
        }

        private byte[] CreateFpStatusData(FuellingPoint fp, byte subCode)
        {
            // Main and sub state go as raw enum bytes, and the ids go through Dca.
            var s = new List<byte> { Dca(fp.Id), Dca(fp.SmId), (byte)fp.MainState, (byte)fp.SubState, Dca(fp.LockId) };
            if (subCode == 1) s.Add(Dca(fp.GradeId));
            // Subcode 2 puts a zero byte where subcode 1 has the grade.
            if (subCode == 2) s.Add(Dca(0));
            return (s.ToArray());
        }

        // FpSupTransBufStatus: the transactions stored in the fuelling point
        private byte[] HandleCommand22(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            return (CreateSupTransBufStatus(fp));
        }

        // FpId, the number of transactions, then each: TransSeqNo (BCD 2), SmId, TransLockId, flags
        // (1: stored), money (BCD 4), volume (BCD 4). Only Trans1 is still to be paid: a cleared
        // transaction moves on to Trans2 and Trans3, which keep the paid ones.
        private byte[] CreateSupTransBufStatus(FuellingPoint fp)
        {
            // The count byte is 1 when Trans1 holds a sequence number; otherwise it is 0 and
            // nothing follows.
            var reply = new List<byte> { Dca(fp.Id), (byte)(fp.Trans1 == 0 ? 0 : 1) };
            if (fp.Trans1 != 0)
            {
                // If the transaction cannot be loaded, money and volume are sent as 0.
                Transaction trans = cfg.LoadTransaction(fp.Trans1);
                reply.AddRange(ToBcd(fp.Trans1, 2));
                reply.Add(Dca(fp.SmId));
                reply.Add(Dca(fp.LockId));
                reply.Add(0x01);
                reply.AddRange(ToBcd(trans?.Money ?? 0, 4));
                reply.AddRange(ToBcd(trans?.Volume ?? 0, 4));
            }
            return (reply.ToArray());
        }

        // FpInfo: operation mode, service mode, fuelling mode group, price group and the grade options
        private byte[] HandleCommand24(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client)
        {
            // This handler has no legacy flag, so a missing point is refused in the non-legacy NAK
            // form.
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, false);
            if (fp == null) return (null);
            // Only null entries are skipped here; options without a grade are still listed.
            GradeOption[] options = fp.Options.Where(o => o != null).ToArray();
            var reply = new List<byte> { Dca(fp.Id), Dca(fp.OpmId), Dca(fp.SmId), Dca(fp.FmgId), Dca(fp.PgId), (byte)options.Length };
            foreach (GradeOption option in options)
            {
                reply.Add(Dca(option.Id));
                reply.Add(Dca(option.GradeId));
                reply.Add(Dca(option.TankId));
            }
            return (reply.ToArray());
        }

        // FpFuellingData: volume and money of the fuelling in progress; subcode 1 adds the grade
        private byte[] HandleCommand25(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            var reply = new List<byte> { Dca(fp.Id) };
            // Volume and money of the running fuelling, 4 BCD bytes each.
            reply.AddRange(ToBcd(fp.CurrentVolume, 4));
            reply.AddRange(ToBcd(fp.CurrentMoney, 4));
            if (subCode == 1) reply.Add(Dca(fp.GradeId));
            return (reply.ToArray());
        }

        // load_FpOperationModeSet: FpId, NoOperationModes, then each: OperationModeNo, NoServiceModes and
        // for each service mode SmId, FmgId, PgId (BCD)
        private byte[] HandleCommand32(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            var modes = new List<byte[]>();
            try
            {
                // Digits 0 and 1 hold the FpId already read by GetFp.
                int pos = 2;
                int count = PayloadBin(payload, ref pos);
                for (int i = 0; i < count; i++)
                {
                    byte opmId = (byte)PayloadBcd(payload, ref pos, 1);
                    int smCount = PayloadBin(payload, ref pos);
                    for (int j = 0; j < smCount; j++)
                    {
                        // Each row is OperationModeNo, SmId, FmgId and PgId. The array initializer
                        // evaluates the three PayloadBcd calls left to right, so they consume the
                        // fields in that order.
                        modes.Add(new byte[] { opmId, (byte)PayloadBcd(payload, ref pos, 1), (byte)PayloadBcd(payload, ref pos, 1), (byte)PayloadBcd(payload, ref pos, 1) });
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            // Each mode number in the request is removed once, and then all its rows are added.
            // The sent modes replace those with the same number, and other modes stay. For
            // example, rows for modes 1, 1 and 3 remove modes 1 and 3 and add three rows.
            foreach (byte opmId in modes.Select(m => m[0]).Distinct())
            {
                fp.RemoveOperationMode(opmId);
            }
            foreach (byte[] m in modes)
            {
                fp.AddOperationMode(m[0], m[1], m[2], m[3]);
            }
            // Saved only after the request parsed.
            cfg.Save(fp);
            return (new byte[] { Dca(fp.Id) });
        }

        // open_Fp
        private byte[] HandleCommand34(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            // FpOpen reports whether the point could be opened; false is answered with a warning.
            if (!fp.FpOpen())
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            return (new byte[] { Dca(fp.Id) });
        }

        // close_Fp
        private byte[] HandleCommand35(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            if (!fp.FpClose())
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            return (new byte[] { Dca(fp.Id) });
        }

        // authorize_Fp: FpId, PosId; subcodes 1 and 2 add the preset: PresetType, PresetValue (BCD 4),
        // NoValidGrades and the grade ids
        private byte[] HandleCommand36(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            // Authorization is accepted only from Idle, Calling, Unavailable and
            // UnavailableAndCalling. Any other state gets a warning.
            if (fp.MainState != FpMainState.Idle && fp.MainState != FpMainState.Calling
                && fp.MainState != FpMainState.Unavailable && fp.MainState != FpMainState.UnavailableAndCalling)
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            try
            {
                int pos = 2;
                // The PosId is read only when there are at least 4 digits; otherwise it is 0.
                byte posId = payload.Length >= 4 ? (byte)PayloadBcd(payload, ref pos, 1) : (byte)0;
                if (subCode == 0)
                {
                    fp.Authorize();
                }
                else
                {
                    // A preset needs at least 2 + 2 + 2 + 8 = 14 digits. Shorter data throws
                    // before Authorize and is answered with a warning.
                    byte presetType = (byte)PayloadBcd(payload, ref pos, 1);
                    int preset = PayloadBcd(payload, ref pos, 4);
                    // The grade list is optional. With no digits left the count is 0 and grades
                    // stays null.
                    int count = payload.Length > pos ? PayloadBin(payload, ref pos) : 0;
                    byte[] grades = null;
                    if (count > 0)
                    {
                        grades = new byte[count];
                        for (int i = 0; i < count; i++) grades[i] = (byte)PayloadBcd(payload, ref pos, 1);
                    }
                    fp.Authorize(presetType, preset, grades, posId);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            return (new byte[] { Dca(fp.Id) });
        }

        // deauthorize_Fp: FpId, PosId
        private byte[] HandleCommand37(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            // Digits 2 and 3 are read as one BCD byte, so "07" gives 7. Fewer than 4 digits give
            // 0.
            byte posId = payload.Length >= 4 ? (byte)((payload[2] - 48) * 10 + (payload[3] - 48)) : (byte)0;
            // DeAuthorize decides using the PosId; false gets a warning.
            if (!fp.DeAuthorize(posId))
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            return (new byte[] { Dca(fp.Id) });
        }

        // stop_Fp: a starting or running fuelling is paused
        private byte[] HandleCommand38(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            // The sub state is kept. A point that is neither starting nor fuelling also keeps its
            // main state.
            fp.SetState(Paused(fp.MainState), fp.SubState);
            return (new byte[] { Dca(fp.Id) });
        }

        // estop_Fp: paused as stop_Fp, and marked emergency stopped
        private byte[] HandleCommand39(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            // Estopped is added to the sub state in any main state.
            fp.SetState(Paused(fp.MainState), fp.SubState | FpSubState.Estopped);
            return (new byte[] { Dca(fp.Id) });
        }

        // cancel_estop_Fp: the emergency stop is lifted and a paused fuelling goes on
        private byte[] HandleCommand40(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            FpMainState state = fp.MainState;
            if (state == FpMainState.StartingPaused) state = FpMainState.Starting;
            if (state == FpMainState.FuellingPaused) state = FpMainState.Fuelling;
            // Only Estopped is cleared. FuellingPaused with Estopped becomes Fuelling without it,
            // and other states keep their main state.
            fp.SetState(state, fp.SubState & ~FpSubState.Estopped);
            return (new byte[] { Dca(fp.Id) });
        }

        /// <summary>
        /// Starting and Fuelling map to their paused forms. Every other state comes back unchanged,
        /// so stop and estop leave an idle point idle.
        /// </summary>
        private static FpMainState Paused(FpMainState state)
        {
            if (state == FpMainState.Starting) return FpMainState.StartingPaused;
            if (state == FpMainState.Fuelling) return FpMainState.FuellingPaused;
            return state;
        }

        // reset_Fp: a terminated fuelling or an error goes back to idle
        private byte[] HandleCommand45(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            // Only Error, StartingTerminated and FuellingTerminated can be reset; other states get
            // a warning.
            if (fp.MainState != FpMainState.Error && fp.MainState != FpMainState.StartingTerminated
                && fp.MainState != FpMainState.FuellingTerminated)
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            // Back to Idle with the error and emergency stop bits cleared; other sub state bits
            // stay.
            fp.SetState(FpMainState.Idle, fp.SubState & ~FpSubState.IsInErrorState & ~FpSubState.Estopped);
            return (new byte[] { Dca(fp.Id) });
        }

        // FpSupTrans: FpId, TransSeqNo (BCD 2); the reply has FpId, TransSeqNo, SmId, TransLockId,
        // price (BCD 3), volume (BCD 4), money (BCD 4)
        private byte[] HandleCommand46(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            short id = GetTransSeqNo(fp, payload);
            // 0 means no sequence number was sent, and it is not looked up.
            Transaction trans = id == 0 ? null : cfg.LoadTransaction(id);
            if (trans == null)
            {
                Nak(client, apc, code, subCode, legacyMode);
                return (null);
            }
            var reply = new List<byte> { Dca(fp.Id) };
            reply.AddRange(ToBcd(id, 2));
            reply.Add(Dca(fp.SmId));
            // Only Trans1 carries the point's lock id; older transactions report 0.
            reply.Add(Dca(id == fp.Trans1 ? fp.LockId : (byte)0));
            reply.AddRange(ToBcd(trans.Price, 3));
            reply.AddRange(ToBcd(trans.Volume, 4));
            reply.AddRange(ToBcd(trans.Money, 4));
            return (reply.ToArray());
        }

        // lock_FpSupTrans: FpId, TransSeqNo (BCD 2), PosId; the last transaction is locked for the POS
        private byte[] HandleCommand48(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            short id = GetTransSeqNo(fp, payload);
            // Only the latest transaction, Trans1, can be locked. Any other number, or none, gets
            // a NAK.
            if (id == 0 || id != fp.Trans1)
            {
                Nak(client, apc, code, subCode, legacyMode);
                return (null);
            }
            // Digits 6 and 7 follow FpId (2 digits) and TransSeqNo (4 digits). Without them, apc
            // is used as the PosId.
            byte posId = payload.Length >= 8 ? (byte)((payload[6] - 48) * 10 + (payload[7] - 48)) : apc;
            // A lock held by another PosId gets a warning, but the same PosId may lock again.
            if (fp.LockId != 0 && fp.LockId != posId)
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            fp.Lock(posId);
            BroadcastTransaction(fp);
            return (ConcatArrays(new byte[] { Dca(fp.Id) }, ToBcd(id, 2)));
        }

        // clr_FpSupTrans: FpId, TransSeqNo (BCD 2), PosId; the last transaction is cleared (paid)
        private byte[] HandleCommand49(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode)
        {
            FuellingPoint fp = GetFp(payload, client, apc, code, subCode, legacyMode);
            if (fp == null) return (null);
            short id = GetTransSeqNo(fp, payload);
            // The same rules as the lock apply: only Trans1 can be cleared, and only by the PosId
            // holding the lock or when it is unlocked.
            if (id == 0 || id != fp.Trans1)
            {
                Nak(client, apc, code, subCode, legacyMode);
                return (null);
            }
            byte posId = payload.Length >= 8 ? (byte)((payload[6] - 48) * 10 + (payload[7] - 48)) : apc;
            if (fp.LockId != 0 && fp.LockId != posId)
            {
                Warn(client, apc, code, subCode, legacyMode);
                return (null);
            }
            // The point is cleared, then saved, then broadcast, in that order.
            fp.ClearTransaction();
            cfg.Save(fp);
            BroadcastTransaction(fp);
            return (new byte[] { Dca(fp.Id) });
        }

        // SiteDeliveryStatus
        private byte[] HandleCommand70()
        {
            return (BuildSiteDeliveryStatus());
        }

        // PosConnectionStatus
        private byte[] HandleCommand119(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client)
        {
            return (CreateConnectionMonitorResponse(apc, code, subCode, payload, client));
        }

        // the fuelling point named by the first BCD byte of the data; a NAK if there is none
        private FuellingPoint GetFp(byte[] payload, TcpServerConnection client, byte apc, byte code, byte subCode, bool legacyMode)
        {
            FuellingPoint fp = null;
            // Fewer than 2 digits leave fp null, which gets a NAK like an unknown id. "03" asks
            // for point 3.
            if (payload.Length >= 2)
            {
                fp = cfg.GetFp((byte)((payload[0] - 48) * 10 + (payload[1] - 48)));
            }
            if (fp == null)
            {
                Nak(client, apc, code, subCode, legacyMode);
            }
            return (fp);
        }

        // TransSeqNo (BCD 2) after the FpId; 0 if missing
        private static short GetTransSeqNo(FuellingPoint fp, byte[] payload)
        {
            // Needs 6 digits, 2 for the FpId and 4 for the number: "011234" gives 1234.
            if (payload.Length < 6) return (0);
            int pos = 2;
            return ((short)PayloadBcd(payload, ref pos, 2));
        }

        private void Nak(TcpServerConnection client, byte apc, byte code, byte subCode, bool legacyMode)
        {
            // The legacy form passes an extra 0 before code and subCode.
            if (legacyMode)
            {
                SendNak(client, apc, 0, code, subCode);
            }
            else
            {
                SendNak(client, apc, code, subCode);
            }
        }

        private void Warn(TcpServerConnection client, byte apc, byte code, byte subCode, bool legacyMode)
        {
            // Split the same way as Nak.
            if (legacyMode)
            {
                SendWarningResponse(client, apc, 0, code, subCode);
            }
            else
            {
                SendWarningResponse(client, apc, code, subCode);
            }
        }

        // a BCD number of <length> bytes at <pos> (in hex digits); pos moves past it
        private static int PayloadBcd(byte[] payload, ref int pos, int length)
        {
            // Checked before reading, so a throw leaves pos where it was. Each character is taken
            // as its byte − 48.
            if (pos + length * 2 > payload.Length) throw new ArgumentOutOfRangeException(nameof(payload));
            int value = 0;
            for (int i = 0; i < length * 2; i++)
            {
                // Decimal accumulation: "0042" with length 2 gives 42. Four bytes reach 99999999,
                // which fits in an int.
                value = value * 10 + (payload[pos++] - 48);
            }
            return (value);
        }

        // a binary byte at <pos> (in hex digits); pos moves past it
        private static int PayloadBin(byte[] payload, ref int pos)
        {
            if (pos + 2 > payload.Length) throw new ArgumentOutOfRangeException(nameof(payload));
            // Each digit is one nibble: "12" gives 0x12, which is 18.
            int value = ((payload[pos] - 48) << 4) | (payload[pos + 1] - 48);
            pos += 2;
            return (value);
        }
    }
}
