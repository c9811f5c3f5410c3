/*
 * Handles DOMS-style request packets from a POS connection for wash points and fuelling points.
 * AnalizeCommand joins the action and extended code into one command number and decodes the point
 * id from two ASCII digits. It then picks a builder for the reply payload and sends header plus
 * payload to the same client through EthServer1_GetBasicResponse. The builders read and change the
 * WashPoint and FuellingPoint objects held in cfg, and each state change is followed by
 * StateChange. A null payload means no reply is sent, and exceptions in the handler are logged
 * instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO.Ports;
using System.Data.SQLite;
using System.Media;
using System.Runtime.Remoting.Messaging;
using Application = System.Windows.Forms.Application;
using tcpServer;

namespace EmuPSS
{
	public partial class DomsServer
    {
        //Извещение о точке подключения
        byte[] SendDomsConnect(byte sender, byte rcv, byte to, byte[] data, tcpServer.TcpServerConnection client)
		{
            // The point id comes from two ASCII decimal digits at the start of data. For example,
            // bytes 0x31 0x32 ("12") give 1*10 + 2 = 12. Data shorter than two bytes throws here.
            FuellingPoint fp = cfg.GetFp((byte)((data[0] - 48) * 10 + (data[1] - 48)));
            if (fp == null)
            {
				// For an unknown point, a fixed basic response is sent straight to the client
				// here, and null tells the caller there is no record to send.
				client.SendData(EthServer1_GetBasicResponse(new byte[] { sender, 0x80, 0x00, rcv, to, 0x02, 0x00 }));
				return null;
            }
			// Null entries and nozzles with GradeId 0 are left out, so nozzleCount and every
			// offset below count only nozzles that have a grade.
			GradeOption[] options = fp.Options.Where(o => o != null && o.GradeId > 0).ToArray();//если = 0, то не создавать рукав(не учитывать)
			byte nozzleCount = (byte)options.Length;
			// The layout is 1 byte point id, 6 bytes volume total, 6 bytes money total, 1 byte
			// nozzle count, then 8 bytes per nozzle. With 3 nozzles that is 14 + 24 = 38 bytes.
			byte[] buff = new byte[14 + nozzleCount * 8];

			buff[0] = Dca(fp.Id);

			byte[] volumeTotal = BytesLongToBytesArr(fp.VolumeTotal, 6);
			buff[1] = volumeTotal[0];
			buff[2] = volumeTotal[1];
			buff[3] = volumeTotal[2];
			buff[4] = volumeTotal[3];
			buff[5] = volumeTotal[4];
			buff[6] = volumeTotal[5];

			byte[] moneyTotal = BytesLongToBytesArr(fp.MoneyTotal, 6);
			buff[7] = moneyTotal[0];
			buff[8] = moneyTotal[1];
			buff[9] = moneyTotal[2];
			buff[10] = moneyTotal[3];
			buff[11] = moneyTotal[4];
			buff[12] = moneyTotal[5];

			buff[13] = nozzleCount;
            // Nozzle i occupies bytes 14+8i to 21+8i: option id, grade id, then the six-byte pump
            // total. For i = 1 that is bytes 22 to 29.
            for (byte i = 0; i < nozzleCount; i++)
            {
				buff[14 + i*8] = options[i].Id;
				buff[14 + i*8 +1] = options[i].GradeId;
				byte[] pump_total = BytesLongToBytesArr(options[i].PumpTotal, 6);
				buff[14 + i*8 +2] = pump_total[0];
				buff[14 + i*8 +3] = pump_total[1];
				buff[14 + i*8 +4] = pump_total[2];
				buff[14 + i*8 +5] = pump_total[3];
				buff[14 + i*8 +6] = pump_total[4];
				buff[14 + i*8 +7] = pump_total[5];
			}
			return buff;
		}

		//функция анализирует пакет по SA, rcv, to и запускает другие функции
        void AnalizeCommand(byte sender, byte action, byte exCode, byte subCode, byte[] data, tcpServer.TcpServerConnection client)
         {
            byte[] header = null;
            byte[] reply = null;

            // The action goes in the high byte and the extended code in the low byte. So action
            // 0x01 with exCode 0x10 gives 0x0110, which matches the case numbers below.
            int command = (action << 8) + exCode;
            if (cfg.Logging) LogWriter.LogWrite($"ПРИНЯТО: SA = {sender}, {CommandName.Instance.Get(command, subCode, sender)}, ({command}, {subCode}), Данные = {BitConverter.ToString(FormatPayloadForLog(data))}");
            try
            {
                // Packets with action 0 go to cdpHandlePacketCore and never produce a reply from
                // this method.
                if(action == 0)
                {
                    //если пришло подтверждение получения
                    cdpHandlePacketCore(sender, exCode, subCode, data, client, true);
					return;
                }

                // -1 marks data too short to hold a point id, and the cases that need one hand it
                // to AnalyzeCommandReply. Several commands treat point id 0 as all points.
                int pointId = data.Length >= 2 ? (data[0] - 48) * 10 + (data[1] - 48) : -1;
                switch (command)
                {
                    case 0x0401:
						// Most headers echo exCode and subCode and carry the action with 0x80
						// added.
						header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
						reply = new byte[] { Dca((byte)pointId) };
						break;
                    case 0x0101:
						header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
						reply = new byte[] { Dca((byte)pointId) };
						break;
                    case 0x0103:
						if(data.Length >= 6)
						{
							header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
							// OpenWashPoint checks the length again and decodes the point id
							// itself. For an unknown point it returns null, so no reply is sent.
							reply = OpenWashPoint(data);
						}
						else AnalyzeCommandReply(client, sender, action, exCode, subCode);
						break;
                    case 0x0104:
                        if (data.Length >= 2)
                        {
							header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
							// Point id 0 closes every wash point whose MainState compares above
							// Closed and answers with point 0. The per-point results are
							// discarded.
							if (pointId != 0)
							{
								reply = CloseWashPoint((byte)pointId);
							}
							else
							{
								foreach(WashPoint wp in cfg.Wps)
								{
									if (wp.MainState > MainState.Closed)//закрываем все открытые точки
									{
										CloseWashPoint(wp.Id);
									}
								}
								reply = new byte[] { Dca(0) };
							}
						}
						else AnalyzeCommandReply(client, sender, action, exCode, subCode);
						break;
					case 0x0105:
						if (data.Length >= 2)
						{
							header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
							// Without a positive point id the header is built but reply stays
							// null, so nothing is sent.
							if (pointId <= 0) break;
							// Subcode 1 returns the requested total types and subcode 0 only the
							// count totals. Any other subcode leaves reply null and sends nothing.
							switch (subCode)
							{
								case 0x01:
									reply = CreateWpTotals((byte)pointId, data);
									break;
								case 0x00:
									reply = CreateWpCountTotals((byte)pointId);
									break;
							}
						}
						else AnalyzeCommandReply(client, sender, action, exCode, subCode);
						break;
					case 0x0110:
						// Short data (-1) and unknown points go to AnalyzeCommandReply. A positive
						// id is answered with one 8-byte state record, and 0 with the records of
						// all wash points under a different header.
						if(pointId < 0)
						{
							AnalyzeCommandReply(client, sender, action, exCode, subCode);
							break;
						}
						else if(pointId>0)
						{
							header = new byte[] { sender, 0x00, 0x10, 0x81, subCode};
							reply = CreateWpDataComplete((byte)pointId);
							if (reply != null) break;
                            else AnalyzeCommandReply(client, sender, action, exCode, subCode);
						}
						else
						{
							header = new byte[] { sender, 0x00, 0x7E, 0x80, 0x01 };
							reply = CreateWpDataCompleteAll(sender, 0x10, 0x81, subCode, data, client);
						}
						break;
					case 0x0111:
						header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
						reply = AuthorizeWashPoint(data);
						break;
					case 0x0112:
						header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
						reply = CancelWashPoint(data);
						break;
					case 0x0113:
						header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
						reply = StopWashPoint(data);
						break;
					case 0x0114:
						header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
						reply = ResumeWashPoint(data);
						break;
					case 0x0118:
						if (pointId <= 0)
						{
							AnalyzeCommandReply(client, sender, action, exCode, subCode);
							break;
						}
						// This header starts with the sender address and the fixed pair 0x18, 0x81
						// instead of echoing exCode and action.
						header = new byte[] { sender, 0x00, 0x18, 0x81, subCode };
						reply = CreateWpError((byte)pointId);
						if (reply != null) break;
                        else AnalyzeCommandReply(client, sender, action, exCode, subCode);
						break;
					case 0x060B:
						if (pointId <= 0)
						{
							AnalyzeCommandReply(client, sender, action, exCode, subCode);
							break;
						}
						header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
						reply = new byte[] { Dca((byte)pointId) };
						break;
					case 0x0801:
						// There is no length check here. Data shorter than two bytes throws and
						// ends in the catch below, which only logs.
						byte point = (byte)((data[0] - 48) * 10 + (data[1] - 48));
						header = new byte[] { 0x01, 0x00, exCode, (byte)(0x80 + action), subCode };
						reply = new byte[] { Dca(point) };
						break;
					case 0x0702:
						header = new byte[] { 0x01, 0x00, 0x02, 0x87, subCode };
						// Data holds the point id in two ASCII digits, the number of requested
						// codes in the next two, then two digits per code. For example, "05020104"
						// asks point 5 for codes 1 and 4.
						byte fp_id = (byte)((data[0] - 48) * 10 + (data[1] - 48));
						byte code_count = (byte)((data[2] - 48) * 10 + (data[3] - 48));
						List<byte> list = new List<byte>();
						list.AddRange(new byte[] { Dca(fp_id), Dca(code_count) });
						// Each requested code is written as the code byte, then an EncodeShort
						// length, then that many data bytes. Codes other than 1 to 4 add only the
						// code byte.
						for (int k = 0; k < code_count; k++)
						{
							byte code = (byte)((data[4 + k * 2] - 48) * 10 + (data[5 + k * 2] - 48));
							list.Add(code);
							if (code == 1)
							{
								list.AddRange(EncodeShort(2));
								list.AddRange(new byte[2]);
							}
							else if (code == 2)
							{
								list.AddRange(EncodeShort(1));
								list.AddRange(new byte[1]);
							}
							else if (code == 3)
							{
								list.AddRange(EncodeShort(5));
								list.AddRange(new byte[] { 0, 0, 1, 1, 0 });
							}
							else if (code == 4)
							{
								FuellingPoint fpoint = cfg.GetFp(fp_id);
								// The length is five bytes per nozzle plus the count byte, so 2
								// nozzles give 11. Each nozzle with a grade adds its number, the
								// grade id, 1, the grade id again and 1.
								list.AddRange(EncodeShort((short)(fpoint.NozzleCount * 5 + 1)));
								list.Add(fpoint.NozzleCount);
								for (byte nozzle = 1; nozzle <= fpoint.NozzleCount; nozzle++)
								{
									Grade grade = fpoint.OptionGrade(nozzle);
									if (grade != null)
									{
										list.Add(nozzle);
										list.Add(grade.Id);
										list.Add(1);
										list.Add(grade.Id);
										list.Add(1);
									}
								}
							}
						}
						reply = list.ToArray();
						break;
					default:
						// Unknown commands open a modal message box, which holds this thread until
						// it is closed. Reply stays null, so nothing is sent.
						System.Windows.Forms.MessageBox.Show(string.Format("ОТВЕТНОЙ КОМАНДЫ НЕТ В СПИСКЕ! {0}, {1}, {2}", sender, command, subCode));
						break;
				}
                // A null reply covers unknown points, lock mismatches and unsupported subcodes.
                // The request is logged but not answered.
                if (reply == null) return;
                if (cfg.Logging) LogWriter.LogWrite(CommandName.Instance.Get(command, subCode, sender) + " запрос: данные = " + System.BitConverter.ToString(reply) + ";");
                client.SendData(EthServer1_GetBasicResponse(ConcatArrays(header, reply)));
			}
            catch (Exception e)
            {
                // Any failure, including short data in cases that index it without checks, is only
                // logged, and the client gets no reply.
                LogWriter.LogWrite("НЕ УДАЛОСЬ ОБРАБОТАТЬ КОМАНДУ, ПРИЧИНА: " + e.Message);
            }
        }

		byte[] CreateWpTotals(byte id, byte[] data)
		{
			WashPoint wp = cfg.GetWp(id);

			// Count is decoded before the null check, so data must hold at least four bytes. The
			// length must then be exactly 4 + 2*count (count 3 needs 10 bytes), or null is
			// returned.
			byte count = (byte)((data[2] - 48) * 10 + (data[3] - 48));
			if (wp != null)
			{
				if (data.Length == 4 + count * 2)
				{
					byte[] codes = new byte[count];
					for (byte i = 0; i < count; i++)
					{
						codes[i] = (byte)((data[4 + i * 2] - 48) * 10 + 
							(data[5 + i * 2] - 48));
					}
					// Only total types 1 (count), 2 (wash units) and 3 (money) are kept. Count is
					// then reset so the byte written below matches the filtered list; requested
					// codes 1, 5, 3 become 1, 3.
					byte[] allowed = new byte[] { 1, 2, 3 };
					codes = codes.Where(x => allowed.Contains(x)).ToArray();
					count = (byte)codes.Length;
					List<byte> buf = new List<byte>();

					buf.Add(id);
					buf.Add(count);//count
					// Each type is written as the code byte, a six-byte sum over all programs and
					// the program count. Then each program adds its id twice and its six-byte
					// total, giving 8 + 8*programs bytes per type.
					for (int j = 0; j < count; j++)
					{
						buf.Add(codes[j]);
						int val = 0;
						switch (codes[j])
						{
							case 1:
								val = wp.WashPrograms.Sum(x => x.TotalTypeCount);
								break;
							case 2:
								val = wp.WashPrograms.Sum(x => x.TotalTypeWashUnits);
								break;
							case 3:
								val = wp.WashPrograms.Sum(x => x.TotalTypeMoney);
								break;
						}
						buf.AddRange(BytesLongToBytesArr(val, 6));
						buf.Add((byte)wp.WashPrograms.Length);
						foreach (WashProgram program in wp.WashPrograms)
						{
							buf.Add(program.Id);
							buf.Add(program.Id);
							int total = 0;
							switch (codes[j])
							{
								case 1:
									total = program.TotalTypeCount;
									break;
								case 2:
									total = program.TotalTypeWashUnits;
									break;
								case 3:
									total = program.TotalTypeMoney;
									break;
							}
							buf.AddRange(BytesLongToBytesArr(total, 6));
						}
					}
					return buf.ToArray();
				}
			}
			return null;
		}

		byte[] CreateWpCountTotals(byte id)
		{
			// This uses the same layout as one type-1 record of CreateWpTotals, but starts with
			// the point id instead of a type code. It contains the six-byte sum of TotalTypeCount,
			// the program count, then id, id and the six-byte count for each program.
			WashPoint wp = cfg.GetWp(id);
			if (wp != null)
			{
				List<byte> buf = new List<byte>();
				buf.Add(id);
				buf.AddRange(BytesLongToBytesArr(wp.WashPrograms.Sum(x => x.TotalTypeCount), 6));
				buf.Add((byte)wp.WashPrograms.Length);
				foreach (WashProgram program in wp.WashPrograms)
				{
					buf.Add(program.Id);
					buf.Add(program.Id);
					buf.AddRange(BytesLongToBytesArr(program.TotalTypeCount, 6));
				}
				return buf.ToArray();
			}
			return null;
		}

		//закрытие точки
		byte[] CloseWashPoint(byte id)
		{
			WashPoint wp = cfg.GetWp(id);
			if (wp != null)
			{
				// Unconfigured and Closed points are left as they are and raise no StateChange,
				// but the reply still confirms the point id.
				switch (wp.MainState)
				{
					case MainState.Unconfigured:
					case MainState.Closed:
						break;
					default:
						wp.MainState = MainState.Closed;
						wp.StateChange();
						break;
				}
				return new byte[] { Dca(wp.Id) };
			}
			return null;
		}

		//открытие точки
		byte[] OpenWashPoint(byte[] data)
		{
			// Six bytes are required, although only the first two, the point id, are read.
			if (data.Length < 6) return null;
			byte id = (byte)((data[0] - 48) * 10 + (data[1] - 48));
			WashPoint wp = cfg.GetWp(id);
			if (wp != null)
			{
				// Only a Closed point becomes Idle. Any other state is left unchanged but is still
				// answered with the point id.
				if (wp.MainState == MainState.Closed)
				{
					wp.MainState = MainState.Idle;
					wp.StateChange();
				}
				return new byte[] { Dca(wp.Id) };
			}
			return null;
		}

		//продолжение мойки после остановки
		byte[] ResumeWashPoint(byte[] data)
		{
			if (data.Length < 4) return null;
			byte id = (byte)((data[0] - 48) * 10 + (data[1] - 48));
			byte lock_id = (byte)((data[2] - 48) * 10 + (data[3] - 48));
			WashPoint wp = cfg.GetWp(id);
			if (wp != null)
			{
				if (wp.MainState == MainState.WashingStopped)
				{
					// The lock is checked only when both sides are non-zero. Lock 3 against a
					// point locked by 5 returns null and sends no reply, while lock 0 or an
					// unlocked point passes.
					if (lock_id > 0 && wp.LockId > 0 && wp.LockId != lock_id) return null;
					wp.MainState = MainState.Washing;
					// This clears both stop flags that StopWashPoint sets.
					wp.SubStates &= ~SubStates.EmergencyStopped;
					wp.SubStates &= ~SubStates.IsStopped;
					wp.StateChange();
				}
				return new byte[] { Dca(wp.Id) };
			}
			return null;
		}

		//остановка мойки
		byte[] StopWashPoint(byte[] data)
		{
			if (data.Length < 4) return null;
			byte id = (byte)((data[0] - 48) * 10 + (data[1] - 48));
			byte lock_id = (byte)((data[2] - 48) * 10 + (data[3] - 48));
			WashPoint wp = cfg.GetWp(id);
			if (wp != null)
			{
				// Only a Washing point is stopped. In any other state the point id is returned
				// with no change.
				if (wp.MainState == MainState.Washing)
				{
					if (lock_id > 0 && wp.LockId > 0 && wp.LockId != lock_id) return null;
					wp.MainState = MainState.WashingStopped;
					wp.SubStates |= SubStates.EmergencyStopped;
					wp.SubStates |= SubStates.IsStopped;
					wp.StateChange();
				}
				return new byte[] { Dca(wp.Id) };
			}
			return null;
		}

		//отмена вызова или авторизации
		byte[] CancelWashPoint(byte[] data)
		{
			if (data.Length < 4) return null;
			byte id = (byte)((data[0] - 48) * 10 + (data[1] - 48));
			byte lock_id = (byte)((data[2] - 48) * 10 + (data[3] - 48));
			WashPoint wp = cfg.GetWp(id);
			if (wp != null)
			{
				// A Calling or Authorized point returns to Idle and drops LockedByPOS. LockId
				// itself is left unchanged.
				if (wp.MainState == MainState.Calling || wp.MainState == MainState.Authorized)
				{
					if (lock_id > 0 && wp.LockId > 0 && wp.LockId != lock_id) return null;
					wp.MainState = MainState.Idle;
					wp.SubStates &= ~SubStates.LockedByPOS;
				}
				// StateChange runs even when the state did not change.
				wp.StateChange();
				return new byte[] { Dca(wp.Id) };
			}
			return null;
		}

		//полное состояние точки мойки
		byte[] CreateWpDataComplete(byte id)
		{
			WashPoint wp = cfg.GetWp(id);
			if (wp == null) return null;
			// This builds a fixed 8-byte record: point id, SmId, main state, sub states, lock id,
			// second sub states, wash id and guidance indicator. Id, SmId and LockId go through
			// Dca.
			return new byte[] { Dca(wp.Id), Dca(wp.SmId), (byte)wp.MainState, (byte)wp.SubStates, Dca(wp.LockId), (byte)wp.SubStates2, wp.WashId, wp.GuidanceIndicator };
		}

		//состояние всех точек мойки одним сообщением
		byte[] CreateWpDataCompleteAll(byte sender, byte code, byte reply, byte subcode, byte[] data, tcpServer.TcpServerConnection client)
		{
			// The prefix is 0x00, code, reply, subcode and the point count. Then each wash point
			// in cfg.Wps adds a length byte and its 8-byte record, so 3 points give 5 + 27 = 32
			// bytes.
			List<byte> buf = new List<byte> { 0x00, code, reply, subcode, (byte)cfg.Wps.Length };
			foreach (WashPoint wp in cfg.Wps)
			{
				byte[] rec = CreateWpDataComplete(wp.Id);
				buf.Add((byte)rec.Length);
				buf.AddRange(rec);
			}
			return buf.ToArray();
		}

		//код и дата ошибки точки мойки
		byte[] CreateWpError(byte id)
		{
			WashPoint wp = cfg.GetWp(id);
			if (wp == null) return null;
			// The point id and error code are followed by the error date bytes from
			// GetPassDateTime.
			List<byte> buf = new List<byte> { Dca(wp.Id), wp.ErrorCode };
			buf.AddRange(GetPassDateTime(wp.ErrorDate));
			return buf.ToArray();
		}
    }
}
