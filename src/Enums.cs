/*
 * Declares the state, sub-state and alarm enumerations and the callback delegate types used by the
 * tcpServer and EmuPSS namespaces, and holds no logic or state of its own. Plain enums hold one
 * exclusive state per value. The [Flags] enums give each member its own power of two, so several
 * conditions combine by bitwise OR into one integer and are tested with a mask or HasFlag. The two
 * tcpServer delegates set the signatures for connection-change and error callbacks.
 */
using System;

namespace tcpServer
{
    public enum TerminalType
    {
        ttPos = 0,
        ttBo = 1,
    }

    /// <summary>
    /// A handler receives the TcpServerConnection whose state changed.
    /// </summary>
    public delegate void tcpServerConnectionChanged(TcpServerConnection connection);

    /// <summary>
    /// A handler receives both the TcpServer and the Exception, so one handler can serve several
    /// servers.
    /// </summary>
    public delegate void tcpServerError(TcpServer server, Exception e);

}

namespace EmuPSS
{
    /// <summary>
    /// The reserved bits are named, so any mix of the eight low bits still prints as names. For
    /// example, Mcr_Error|Rcp_Error is 5.
    /// </summary>
    [Flags]
    public enum EptErrorStates
    {
        Mcr_Error = 1,
        Bna_Error = 2,
        Rcp_Error = 4,
        RFID_Error = 8,
        reserved1 = 16,
        reserved2 = 32,
        reserved3 = 64,
        Other_Error = 128,
    }

    /// <summary>
    /// The numbering differs from FpMainState, where Error is 3 rather than 2, so an int cast
    /// between the two main-state enums changes its meaning.
    /// </summary>
    public enum EptMainState
    {
        Unconfigured = 0,
        Closed = 1,
        Error = 2,
        Idle = 3,
        Busy = 4,
    }

    [Flags]
    public enum EptSubStates
    {
        /// <summary>
        /// Bits combine freely. For example, OpenForCards|OpenForNotes|Online is 7.
        /// </summary>
        OpenForCards = 1,
        OpenForNotes = 2,
        Online = 4,
        Error = 8,
        Warning = 16,
        DoorOpen = 32,
        Alarm = 64,
        PaperLow = 128,
    }

    public enum FpMainState
    {
        Unconfigured = 0,
        Closed = 1,
        Idle = 2,
        Error = 3,
        Calling = 4,
        PreAuthorized = 5,
        Starting = 6,
        StartingPaused = 7,
        StartingTerminated = 8,
        Fuelling = 9,
        FuellingPaused = 10,
        FuellingTerminated = 11,
        Unavailable = 12,
        UnavailableAndCalling = 13,
    }

    [Flags]
    public enum FpSubState
    {
        LockedByPos = 1,
        IsSupervised = 2,
        IsOnline = 4,
        Estopped = 8,
        HasFreeBuffer = 16,
        IsInErrorState = 32,
        HasActiveGrades = 64,
        IsPreset = 128,
        /// <summary>
        /// PumpSwitch and SpeedSwitch reuse the bits of Estopped and IsInErrorState. A value with
        /// bit 8 set matches both Estopped and PumpSwitch, and the stored number cannot tell them
        /// apart.
        /// </summary>
        PumpSwitch = Estopped,
        SpeedSwitch = IsInErrorState,
    }

    public delegate double FunctionOfOneVariable(double x);

    [Flags]
    public enum GuidanceIndicatorStatus
    {
        /// <summary>
        /// Each indicator has an _on bit and a _blinking bit. For example, STOP_on|STOP_blinking is
        /// 12.
        /// </summary>
        FORWARD_on = 1,
        FORWARD_blinking = 2,
        STOP_on = 4,
        STOP_blinking = 8,
        MOVE_BACK_on = 16,
        MOVE_BACK_blinking = 32,
    }

    public enum MainState
    {
        Unconfigured = 0,
        Closed = 1,
        Idle = 2,
        Error = 3,
        Calling = 4,
        Authorized = 5,
        Washing = 6,
        WashingStopped = 7,
        WashingCancelled = 8,
        WashingFinished = 9,
        Unavailable = 10,
        UnavailableAndCalling = 11,
    }

    public enum PpMainState
    {
        Unconfigured = 0,
        Closed = 1,
        Idle = 2,
        Error = 3,
        Updating = 4,
        Suspended = 5,
    }

    [Flags]
    public enum PpSubState
    {
        IsOnline = 1,
        ErrorActive = 2,
    }

    [Flags]
    public enum SiteDeliveryStatus
    {
        SiteDeliveryStartingMarked = 1,
        SiteDeliveryInProgress = 2,
        SiteDeliveryFinishingMarked = 4,
        SiteDeliveryDataReady = 8,
        SiteTicketedDeliveryDataReady = 16,
        SiteTicketedDeliveryDataInProgress = 32,
    }

    public enum SiteState
    {
        SiteIdle = 0,
        SiteDeliveryInProgress = 1,
    }

    [Flags]
    public enum SubStates
    {
        LockedByPOS = 1,
        HaltedByPSS = 2,
        IsOnline = 4,
        IsStopped = 8,
        HasFreeBuffer = 16,
        IsInErrorState = 32,
        EmergencyStopped = 64,
        MachineInUndefinedState = 128,
    }

    [Flags]
    public enum SubStates2
    {
        CarWashTotalsReady = 1,
        MaintenanceInProgress = 2,
    }

    public enum TemplateNew
    {
        gr1fp1 = 0,
        gr2fp2t2pp1 = 1,
        gr3fp4t3wp1 = 2,
        gr4fp4t4pp2 = 3,
        gr4fp8t5wp1pp1 = 4,
    }

    [Flags]
    public enum TgAlarmStatus
    {
        HighLevelAlarm = 1,
        HighHighLevelAlarm = 2,
        LowLevelAlarm = 4,
        LowLowLevelAlarm = 8,
        HighWaterAlarm = 16,
        TankLeakAlarm = 32,
        TankDataMissingAlarm = 64,
        /// <summary>
        /// No members are named for bits 128 through 4096, so a value using them prints from
        /// ToString as a number, not as names.
        /// </summary>
        TicketedDeliveryDataLost = 8192,
        DeliveryDataLost = 16384,
        OtherAlarm = 32768,
    }

    public enum TgMainState
    {
        Unconfigured = 0,
        /// <summary>
        /// No member has the value 1, so casting 1 gives an unnamed TgMainState.
        /// </summary>
        Operative = 2,
        Alarm = 3,
        Error = 4,
    }

    [Flags]
    public enum TgSubState
    {
        IsOnline = 1,
        AlarmActive = 2,
        ErrorActive = 4,
        TicketedDeliveryInProgress = 8,
        TicketedDeliveryDataReady = 16,
        DeliveryInProgress = 32,
        DeliveryDataReady = 64,
        AllAvailableInventoryDataReady = 128,
    }
}
