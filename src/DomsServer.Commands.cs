/*
 * Routes one decoded request to a handler or a fixed reply, builds a response header, and sends
 * the header plus body back on the same connection. Each code chooses a header shape by legacyMode
 * and gets its body from a HandleCommandNN method, SendDomsConnect, Dca or a literal array.
 * Commands that fail a payload or state check send a warning response and leave the body null.
 * Unknown codes get a NAK and also leave the body null. In those cases the final send is skipped.
 * Commands 71 and 72 open and close a marked-delivery window through shared state on cfg and the
 * tank gauges, so 72 is refused unless 71 has run. Any exception is logged and not rethrown.
 */
using System; using System.Linq;
using tcpServer; namespace EmuPSS { public partial class DomsServer{
/// <summary>
/// apc, code and subCode come from the already parsed packet header, and payload still holds the
/// ASCII data bytes; legacyMode switches both the reply header layout and the warning/NAK overloads
/// used.
/// </summary>
private void cdpHandlePacketCore(byte apc, byte code, byte subCode, byte[] payload, TcpServerConnection client, bool legacyMode = false){
    // Stays empty only on paths where respBodyBytes is also left null, so an empty header is never
    // sent.
    byte[] hdr = Array.Empty<byte>();
    byte[] respBodyBytes = null;
    // Reads the first two payload bytes as ASCII decimal digits, e.g. "07" gives 7 and "12" gives
    // 12; payloads shorter than two bytes give 0. The digits are not checked, so other characters
    // produce whatever value the arithmetic truncates to in a byte.
    byte firstDataByte = payload.Length >= 2 ? (byte)((payload[0] - '0') * 10 + (payload[1] - '0')) : (byte)0;
    // Logged before dispatch, so the request appears in the log even when the handler later
    // throws.
    if (cfg.Logging) LogWriter.LogWrite($"TankGauge {apc}: command: {CommandName.Instance.Get(code, subCode, apc)} ({code} {subCode}), payload: {BitConverter.ToString(FormatPayloadForLog(payload))}");
    // Every case runs inside this try, including cases 16, 64 and 80, which index payload[0] and
    // payload[1] without a length check. There a short payload throws, the catch below logs it,
    // and nothing is sent.
    try{  switch(code){
case 1:
        // Header shapes used throughout. For apc 3, code 1 and subCode 5, legacy mode gives {3,
        // 0x00, 1, 0x80, 5} and the normal form gives {3, 0x81, 5}, with the high bit added to the
        // code.
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand01(apc, code, subCode, payload, client);
break;
case 2:
        // An empty body acknowledges the command with the header alone.
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[0];
break;
case 3:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand03();
break;
case 4:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[0];
break;
case 6:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand06(apc, code, subCode, payload, client);
break;
case 8:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand08(apc, code, subCode, payload);
break;
case 9:
        // Fixed eight-byte body, returned unchanged whatever the payload holds.
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[]{ 0x01, 0x20, 0x07, 0x12, 0x18, 0x09, 0x41, 0x55 };
break;
case 10:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[0];
break;
case 11:
        // HandleCommand11 runs only when the payload is exactly the six ASCII characters "040100";
        // any other payload, including a longer one that starts that way, gets the fixed table on
        // the next line.
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };if (payload.Length == 6 && payload[0] == '0' && payload[1] == '4' && payload[2] == '0' && payload[3] == '1' && payload[4] == '0' && payload[5] == '0') respBodyBytes = HandleCommand11(apc, code, subCode, payload, client);
else respBodyBytes = new byte[]{ 0x92, 0x06, 0x00, 0x01, 0x08, 0x44, 0x61, 0x79, 0x20, 0x4D, 0x6F, 0x64, 0x65, 0x02, 0x0A, 0x4E, 0x69, 0x67, 0x68, 0x74, 0x20, 0x4D, 0x6F, 0x64, 0x65, 0x03, 0x00, 0x04, 0x00, 0x05, 0x00, 0x06, 0x00, 0x07, 0x00, 0x08, 0x00, 0x09, 0x00, 0x0A, 0x00, 0x0B, 0x00, 0x0C, 0x00 };
break;
case 12:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand12(apc, code, subCode, payload, client, legacyMode);
break;
case 13:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand13(apc, code, subCode, payload, client);
break;
case 14:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[0];
break;
case 16:
        // Same two-digit decoding as firstDataByte but without its length guard; the decoded value
        // is echoed back as the single body byte.
        byte ahcid = (byte)((payload[0] - '0') * 10 + (payload[1] - '0'));
hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[]{ ahcid };
break;
case 17:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand17(apc, code, subCode, payload, client, legacyMode);
break;
case 18:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = SendDomsConnect(apc, code, subCode, payload, client);
break;
// Three-way split on the two-digit id. With fewer than two bytes a warning is sent. A nonzero id
// goes to the single-item handler with the usual header. Id 0 goes to the all-items handler, and
// in legacy mode that header carries 126 and 0x01 in place of the request's code and subCode. The
// legacy warning overload takes an extra 0 argument, matching the extra zero byte in the legacy
// header.
case 21:if(payload.Length < 2){if(legacyMode){SendWarningResponse(client, apc, 0, code, subCode);} else {SendWarningResponse(client, apc, code, subCode);}} else if ((byte)((payload[0]-'0')*10 + (payload[1]-'0')) > 0) { hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand21Single(apc, code, subCode, payload, client, legacyMode); } else { hdr = legacyMode ? new byte[] { apc, 0x00, 126, 0x80, 0x01 } : new byte[] {apc, (byte)(128+code), subCode};respBodyBytes = HandleCommand21All(apc, code, subCode, payload, client, legacyMode);}
break;
case 22:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand22(apc, code, subCode, payload, client, legacyMode);
break;
case 24:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand24(apc, code, subCode, payload, client);
break;
case 25:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand25(apc, code, subCode, payload, client, legacyMode);
break;
case 32:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand32(apc, code, subCode, payload, client, legacyMode);
break;
case 34:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand34(apc, code, subCode, payload, client, legacyMode);
break;
case 35:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand35(apc, code, subCode, payload, client, legacyMode);
break;
case 36:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand36(apc, code, subCode, payload, client, legacyMode);
break;
case 37:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand37(apc, code, subCode, payload, client, legacyMode);
break;
case 38:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand38(apc, code, subCode, payload, client, legacyMode);
break;
case 39:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand39(apc, code, subCode, payload, client, legacyMode);
break;
case 40:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand40(apc, code, subCode, payload, client, legacyMode);
break;
case 43:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[]{ 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20 };
break;
case 44:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[]{ firstDataByte };
break;
case 45:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand45(apc, code, subCode, payload, client, legacyMode);
break;
case 46:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand46(apc, code, subCode, payload, client, legacyMode);
break;
case 48:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand48(apc, code, subCode, payload, client, legacyMode);
break;
case 49:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand49(apc, code, subCode, payload, client, legacyMode);
break;
// Same single/all/warning split as command 21, with the 56 handlers.
case 56:if(payload.Length < 2){if(legacyMode){SendWarningResponse(client, apc, 0, code, subCode);} else {SendWarningResponse(client, apc, code, subCode);}} else if ((byte)((payload[0]-'0')*10 + (payload[1]-'0')) > 0) { hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand56Single(apc, code, subCode, payload, client, legacyMode); } else { hdr = legacyMode ? new byte[] { apc, 0x00, 126, 0x80, 0x01} : new byte[] {apc, (byte)(128+code), subCode};respBodyBytes = HandleCommand56All(apc, code, subCode, payload, client, legacyMode);}
break;
// No all-items form here: a short payload or id 0 is refused with a warning, and only a nonzero id
// reaches HandleCommand59.
case 59:if(payload.Length < 2 || (payload[0]-'0')*10 + (payload[1]-'0') == 0) {if(legacyMode){SendWarningResponse(client, apc, 0, code, subCode);} else {SendWarningResponse(client, apc, code, subCode);}} else { hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand59(apc, code, subCode, payload, client, legacyMode); }
break;
case 60:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand60(apc, code, subCode, payload, client, legacyMode);
break;
case 65:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand65(apc, code, subCode, payload, client, legacyMode);
break;
// Same single/all/warning split as command 21, with the 66 handlers.
case 66:if(payload.Length < 2){if(legacyMode){SendWarningResponse(client, apc, 0, code, subCode);} else {SendWarningResponse(client, apc, code, subCode);}} else if ((byte)((payload[0]-'0')*10 + (payload[1]-'0')) > 0) { hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand66Single(apc, code, subCode, payload, client, legacyMode); } else { hdr = legacyMode ? new byte[] { apc, 0x00, 126, 0x80, 0x01} : new byte[] {apc, (byte)(128+code), subCode};respBodyBytes = HandleCommand66All(apc, code, subCode, payload, client, legacyMode);}
break;
case 67:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[0];
break;
case 68:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[0];
break;
case 69:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[0];
break;
case 70:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand70();
break;
case 71:
        // Opening a marked delivery is refused if any gauge's status is not SiteIdle or a marked
        // delivery is already open, so a second 71 without a 72 in between gets a warning. On
        // success the report sequence number is reset and the marked id list is cleared before the
        // new window starts.
        if (cfg.Tgs.Any(x => x.status.Value != SiteState.SiteIdle) || cfg.DeliveryMarked){if(legacyMode){SendWarningResponse(client, apc, 0, code, subCode);} else {SendWarningResponse(client, apc, code, subCode);}} else{hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };cfg.SetDeliveryReportSeqNo(0);
cfg.DeliveryMarkedIds.Clear();
// Plain assignment wipes any flags left from a previous window; command 72 later ORs its flags
// onto this value.
cfg.SiteDeliveryStatus = SiteDeliveryStatus.SiteDeliveryStartingMarked;cfg.DeliveryMarked = true;
// Body echoes the request's two-digit value followed by the current report sequence number read
// back from cfg after the reset.
respBodyBytes = new byte[]{ firstDataByte ,cfg.DeliveryReportSeqNo };
// Runs after the status fields are set, so it sees the new state, and before the reply below is
// built and sent.
SendSiteDeliveryStatus();}
break;
case 72:
        // Closing is only valid while a marked delivery is open; otherwise a warning is sent and
        // no state changes.
        if (!cfg.DeliveryMarked){if(legacyMode){SendWarningResponse(client, apc, 0, code, subCode);} else {SendWarningResponse(client, apc, code, subCode);}} else{hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };
// Flags are ORed onto the starting status, and DataReady is added only when at least one id was
// collected during the window.
cfg.SiteDeliveryStatus |= SiteDeliveryStatus.SiteDeliveryFinishingMarked;if (cfg.DeliveryMarkedIds.Count() > 0)
{cfg.SiteDeliveryStatus |= SiteDeliveryStatus.SiteDeliveryDataReady;}
// The status is sent while DeliveryMarked is still true; the flag is cleared afterward, so a later
// 71 can open a new window.
respBodyBytes = new byte[]{ cfg.DeliveryReportSeqNo };SendSiteDeliveryStatus();cfg.DeliveryMarked = false;
// Every gauge is told the window has finished, after the site-level state has been updated.
foreach (TankGauge tg in cfg.Tgs)
{
tg.DeliverMarkedFinished();
}}
break;
case 73:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand73(apc, code, subCode, payload, client, legacyMode);
break;
case 74:
        // A one-byte body of zero; commands 104 and 124 below reply with two zero bytes instead.
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[1];
break;
case 87:if(payload.Length < 2){if(legacyMode){SendWarningResponse(client, apc, 0, code, subCode);} else {SendWarningResponse(client, apc, code, subCode);}} else if (firstDataByte > 0) { hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand87Single(apc, code, subCode, payload, client, legacyMode); } else { hdr = legacyMode ? new byte[] { apc, 0x00, 126, 0x80, 0x01} : new byte[] {apc, (byte)(128+code), subCode};respBodyBytes = HandleCommand87All(apc, code, subCode, payload, client, legacyMode);}
break;
case 90:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand90(apc, code, subCode, payload, client, legacyMode);
break;
case 91:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand91(apc, code, subCode, payload, client, legacyMode);
break;
case 104:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[2];
break;
case 124:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[2];
break;
case 123:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[1];
break;
case 119:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand119(apc, code, subCode, payload, client);
break;
case 125:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[0];
break;
case 55:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = HandleCommand55(apc, code, subCode, payload, client, legacyMode);
break;
case 64:
        // The decoded two-digit value is passed to Dca and its result is the one-byte body;
        // command 80 below does the same.
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[]{Dca((byte)((payload[0]-'0')*10 + (payload[1]-'0')))};
break;
case 80:
        hdr = legacyMode ? new byte[] { apc, 0x00, code, 0x80, subCode } : new byte[] { apc, (byte)(0x80 + code), subCode };respBodyBytes = new byte[]{Dca((byte)((payload[0]-'0')*10 + (payload[1]-'0')))};
break;
default:
        // Unknown codes are logged and answered with a NAK instead of a normal reply; the legacy
        // overload again takes the extra 0.
        LogWriter.LogWrite($"[BIG BUG]> [fatal] unknown command from site {apc} to {code}, seq: {subCode}, payload: {payload.Length}");
if(legacyMode){SendNak(client, apc, 0, code, subCode);} else {SendNak(client, apc, code, subCode);}respBodyBytes = null;
break;
}if (respBodyBytes == null) return;
if (cfg.Logging) {LogWriter.LogWrite(CommandName.Instance.Get(code, subCode, apc)+$" sending back payload: {BitConverter.ToString(respBodyBytes)}" );}
// Header and body are joined in that order, wrapped by EthServer1_GetBasicResponse, and written to
// the same connection that sent the request.
client.SendData(EthServer1_GetBasicResponse(ConcatArrays<byte>(new[] { hdr, respBodyBytes})));
} catch (Exception ex)
{LogWriter.LogWrite("handlePacket exception: " + ex.Message);}}}}
