using System; using System.Linq;
using tcpServer; namespace EmuPSS { public partial class DomsServer{
private void cdpHandlePacketCore(byte sender, byte dest, byte seq, byte[] payload, TcpServerConnection client, bool legacyMode = false){
    byte[] hdr = Array.Empty<byte>();
    byte[] respBodyBytes = null;
    byte firstDataByte = payload.Length >= 2 ? (byte)((payload[0] - '0') * 10 + (payload[1] - '0')) : (byte)0;
    if (cfg.Logging) LogWriter.LogWrite($"TankGauge {sender}: command: {CommandName.Instance.Get(dest, seq, sender)} ({dest} {seq}), payload: {BitConverter.ToString(FormatPayloadForLog(payload))}");
    try{  switch(dest){
case 1:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand01(sender, dest, seq, payload, client);
break;
case 2:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[0];
break;
case 3:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand03();
break;
case 4:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[0];
break;
case 6:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand06(sender, dest, seq, payload, client);
break;
case 8:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand08(sender, dest, seq, payload);
break;
case 9:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[]{ 0x01, 0x20, 0x07, 0x12, 0x18, 0x09, 0x41, 0x55 };
break;
case 10:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[0];
break;
case 11:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };if (payload.Length == 6 && payload[0] == '0' && payload[1] == '4' && payload[2] == '0' && payload[3] == '1' && payload[4] == '0' && payload[5] == '0') respBodyBytes = HandleCommand11(sender, dest, seq, payload, client);
else respBodyBytes = new byte[]{ 0x92, 0x06, 0x00, 0x01, 0x08, 0x44, 0x61, 0x79, 0x20, 0x4D, 0x6F, 0x64, 0x65, 0x02, 0x0A, 0x4E, 0x69, 0x67, 0x68, 0x74, 0x20, 0x4D, 0x6F, 0x64, 0x65, 0x03, 0x00, 0x04, 0x00, 0x05, 0x00, 0x06, 0x00, 0x07, 0x00, 0x08, 0x00, 0x09, 0x00, 0x0A, 0x00, 0x0B, 0x00, 0x0C, 0x00 };
break;
case 12:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand12(sender, dest, seq, payload, client, legacyMode);
break;
case 13:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand13(sender, dest, seq, payload, client);
break;
case 14:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[0];
break;
case 16:
        byte ahcid = (byte)((payload[0] - '0') * 10 + (payload[1] - '0'));
hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[]{ ahcid };
break;
case 17:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand17(sender, dest, seq, payload, client, legacyMode);
break;
case 18:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = SendDomsConnect(sender, dest, seq, payload, client);
break;
case 21:if(payload.Length < 2){if(legacyMode){SendWarningResponse(client, sender, 0, dest, seq);} else {SendWarningResponse(client, sender, dest, seq);}} else if ((byte)((payload[0]-'0')*10 + (payload[1]-'0')) > 0) { hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand21Single(sender, dest, seq, payload, client, legacyMode); } else { hdr = legacyMode ? new byte[] { sender, 0x00, 126, 0x80, 0x01 } : new byte[] {sender, (byte)(128+dest), seq};respBodyBytes = HandleCommand21All(sender, dest, seq, payload, client, legacyMode);}
break;
case 22:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand22(sender, dest, seq, payload, client, legacyMode);
break;
case 24:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand24(sender, dest, seq, payload, client);
break;
case 25:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand25(sender, dest, seq, payload, client, legacyMode);
break;
case 32:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand32(sender, dest, seq, payload, client, legacyMode);
break;
case 34:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand34(sender, dest, seq, payload, client, legacyMode);
break;
case 35:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand35(sender, dest, seq, payload, client, legacyMode);
break;
case 36:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand36(sender, dest, seq, payload, client, legacyMode);
break;
case 37:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand37(sender, dest, seq, payload, client, legacyMode);
break;
case 38:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand38(sender, dest, seq, payload, client, legacyMode);
break;
case 39:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand39(sender, dest, seq, payload, client, legacyMode);
break;
case 40:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand40(sender, dest, seq, payload, client, legacyMode);
break;
case 43:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[]{ 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20 };
break;
case 44:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[]{ firstDataByte };
break;
case 45:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand45(sender, dest, seq, payload, client, legacyMode);
break;
case 46:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand46(sender, dest, seq, payload, client, legacyMode);
break;
case 48:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand48(sender, dest, seq, payload, client, legacyMode);
break;
case 49:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand49(sender, dest, seq, payload, client, legacyMode);
break;
case 56:if(payload.Length < 2){if(legacyMode){SendWarningResponse(client, sender, 0, dest, seq);} else {SendWarningResponse(client, sender, dest, seq);}} else if ((byte)((payload[0]-'0')*10 + (payload[1]-'0')) > 0) { hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand56Single(sender, dest, seq, payload, client, legacyMode); } else { hdr = legacyMode ? new byte[] { sender, 0x00, 126, 0x80, 0x01} : new byte[] {sender, (byte)(128+dest), seq};respBodyBytes = HandleCommand56All(sender, dest, seq, payload, client, legacyMode);}
break;
case 59:if(payload.Length < 2 || (payload[0]-'0')*10 + (payload[1]-'0') == 0) {if(legacyMode){SendWarningResponse(client, sender, 0, dest, seq);} else {SendWarningResponse(client, sender, dest, seq);}} else { hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand59(sender, dest, seq, payload, client, legacyMode); }
break;
case 60:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand60(sender, dest, seq, payload, client, legacyMode);
break;
case 65:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand65(sender, dest, seq, payload, client, legacyMode);
break;
case 66:if(payload.Length < 2){if(legacyMode){SendWarningResponse(client, sender, 0, dest, seq);} else {SendWarningResponse(client, sender, dest, seq);}} else if ((byte)((payload[0]-'0')*10 + (payload[1]-'0')) > 0) { hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand66Single(sender, dest, seq, payload, client, legacyMode); } else { hdr = legacyMode ? new byte[] { sender, 0x00, 126, 0x80, 0x01} : new byte[] {sender, (byte)(128+dest), seq};respBodyBytes = HandleCommand66All(sender, dest, seq, payload, client, legacyMode);}
break;
case 67:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[0];
break;
case 68:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[0];
break;
case 69:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[0];
break;
case 70:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand70();
break;
case 71:
        if (cfg.Tgs.Any(x => x.status.Value != SiteState.SiteIdle) || cfg.DeliveryMarked){if(legacyMode){SendWarningResponse(client, sender, 0, dest, seq);} else {SendWarningResponse(client, sender, dest, seq);}} else{hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };cfg.SetDeliveryReportSeqNo(0);
cfg.DeliveryMarkedIds.Clear();
cfg.SiteDeliveryStatus = SiteDeliveryStatus.SiteDeliveryStartingMarked;cfg.DeliveryMarked = true;
respBodyBytes = new byte[]{ firstDataByte ,cfg.DeliveryReportSeqNo };
SendSiteDeliveryStatus();}
break;
case 72:
        if (!cfg.DeliveryMarked){if(legacyMode){SendWarningResponse(client, sender, 0, dest, seq);} else {SendWarningResponse(client, sender, dest, seq);}} else{hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };
cfg.SiteDeliveryStatus |= SiteDeliveryStatus.SiteDeliveryFinishingMarked;if (cfg.DeliveryMarkedIds.Count() > 0)
{cfg.SiteDeliveryStatus |= SiteDeliveryStatus.SiteDeliveryDataReady;}
respBodyBytes = new byte[]{ cfg.DeliveryReportSeqNo };SendSiteDeliveryStatus();cfg.DeliveryMarked = false;
foreach (TankGauge tg in cfg.Tgs)
{
tg.DeliverMarkedFinished();
}}
break;
case 73:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand73(sender, dest, seq, payload, client, legacyMode);
break;
case 74:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[1];
break;
case 87:if(payload.Length < 2){if(legacyMode){SendWarningResponse(client, sender, 0, dest, seq);} else {SendWarningResponse(client, sender, dest, seq);}} else if (firstDataByte > 0) { hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand87Single(sender, dest, seq, payload, client, legacyMode); } else { hdr = legacyMode ? new byte[] { sender, 0x00, 126, 0x80, 0x01} : new byte[] {sender, (byte)(128+dest), seq};respBodyBytes = HandleCommand87All(sender, dest, seq, payload, client, legacyMode);}
break;
case 90:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand90(sender, dest, seq, payload, client, legacyMode);
break;
case 91:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand91(sender, dest, seq, payload, client, legacyMode);
break;
case 104:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[2];
break;
case 124:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[2];
break;
case 123:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[1];
break;
case 119:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand119(sender, dest, seq, payload, client);
break;
case 125:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[0];
break;
case 55:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = HandleCommand55(sender, dest, seq, payload, client, legacyMode);
break;
case 64:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[]{Dca((byte)((payload[0]-'0')*10 + (payload[1]-'0')))};
break;
case 80:
        hdr = legacyMode ? new byte[] { sender, 0x00, dest, 0x80, seq } : new byte[] { sender, (byte)(0x80 + dest), seq };respBodyBytes = new byte[]{Dca((byte)((payload[0]-'0')*10 + (payload[1]-'0')))};
break;
default:
        LogWriter.LogWrite($"[BIG BUG]> [fatal] unknown command from site {sender} to {dest}, seq: {seq}, payload: {payload.Length}");
if(legacyMode){SendNak(client, sender, 0, dest, seq);} else {SendNak(client, sender, dest, seq);}respBodyBytes = null;
break;
}if (respBodyBytes == null) return;
if (cfg.Logging) {LogWriter.LogWrite(CommandName.Instance.Get(dest, seq, sender)+$" sending back payload: {BitConverter.ToString(respBodyBytes)}" );}
client.SendData(EthServer1_GetBasicResponse(ConcatArrays<byte>(new[] { hdr, respBodyBytes})));
} catch (Exception ex)
{LogWriter.LogWrite("handlePacket exception: " + ex.Message);}}}}
