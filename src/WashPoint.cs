/*
 * Emulates one wash point: its status flags, POS lock, current wash id, payment and error data,
 * and a list of wash programs that is saved as JSON. Status changes go through setStatus or
 * StateChange. Each notifies the DomsServer if one is set, saves through Config and then runs a UI
 * refresh on the WpControl's thread. SetDomsServer and SetControl are optional, because every call
 * on those objects uses null-conditional access. Config is called without a null check, so both
 * constructors need a non-null Config. Wash programs come from the options JSON or, if that is
 * empty or has no programs, from a default set of ten.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace EmuPSS {
    public class WashPoint {
        /// <summary>
        /// Each instance gets its own array; readonly stops the reference from being reassigned but
        /// not the elements from being changed.
        /// </summary>
        public readonly string[] WpErrorCodes = {
            "No error",
            "DCU unavailable",
            "Drying unit failure",
            "Herbatint unit failure",
            "Ergometer unit failure",
            "Conveyor error",
            "Drier safeties shoots off (unsafe)",
            "Lifting arm problem (up)",
            "Lifting arm problem (down)",
            "Lock failure",
            "Power supply failure CCU",
            "Power supply failure DCU",
            "Safeties not closed",
            "Incompatible software (CCU)",
            "Incompatible software (DCU-CTRL)",
            "CCU unavailable",
            "CCU software failure (CCU)",
            "DCU-CTR Software failure (DCU-CTRL)",
            "Unused",
            "Dryer Open error Def (SL out)",
            "Dryer Close error Def (SL in)",
            "Dryer Open error Int (Micro out)",
            "Dryer Close error Int (Micro in)",
            "Dryer Open error Ext (Safeties out)",
            "Dryer Close error Ext (Safeties in)",
            "Antititratevativaion",
            "74 motor",
            "75 sensor",
            "76 motor",
            "77 sensor",
            "78 motor",
        };
        private byte mWpId;
        private Config mConfig;
        private WpControl mControl;
        private WpConfig mWpConfig;
        private DomsServer mDomsServer;
        /// <summary>
        /// Null on a fresh wash point; WashId reads null or empty as 0, meaning no active wash.
        /// </summary>
        private byte[] mWashId = null;
        /// <summary>
        /// Filled only by SetPayment, together with the amount in cents.
        /// </summary>
        private byte mPaymentMethod;
        private int mTransAmountCents = 0;
        private byte mLockId;
        private MainState mWpMainState;
        private SubStates mWpSubStates;
        private SubStates2 mWpSubStates2;
        private byte mSmId;
        private byte mGuidanceIndicator;
        private byte mErrorCode;
        private DateTime mErrorDate;


        public static readonly string[] MainStateStrings = { "Idle", "Drying", "Ended", "Error", "Maintainance", "Initializing", "Physical maintainance", "Hardware failure", "Conveyor error", "Drier open" , "Lifted" , "Washing error" };
        public static readonly string[] SubStateStrings = { "Locked by POS", "Halted by PSS", "Is online", "Is stopped", "Has free buffer", "Is in error state", "Emergency stopped", "Machine in undefined state" };
        public static readonly string[] SubStateStrings2 = { "Car wash totals ready", "Maintenance in progress" };
        public static readonly string[] ErrorStateStrings = { "No error", "Alarm", "Error", "System error",
            "Unused","Unused","Unused","Unused"};
        public static readonly string[] GIStrings = { "Idle", "Activity wanted: Payment", "Activity complete: Payment", "Unused",
            "Unused", "Unused", "Activity complete: Genuino completed washing"};
        public static readonly string[] MainStateTips = {
            "The hardware is ready and generally waits (the buffer is full) for colors to be downloaded or for the Head modules to be extracted.\n"+
            "There may have been a previous completed washing phase or another operation but the control has ended and the information about what was happening is not available.",
            "The washing point is drying.",
            "The drying phase has ended.",
            "Main mode at start: The control will simply be starting up and it will wait for the calibration steps. For each of the calibration steps, it will move to the next mode.",
            "This mode can be reached from the operating status. An error means that the washing point cannot function normally but does not completely stop working.\n" +
            "Depending on the types of error that have occurred, it is possible that they are cleared automatically.\n" +
            "In any case, through the control status it will always be possible to know what error has occurred.\n" +
            "Examples: DCU not connected, lack of voltage on some devices...",
            "The washing point must be disabled. Unlike the error status, in this case, it is not possible to exit the system without some operation on the control or on the system.\n" +
            "Examples: DCU tank full, lack of solvent, conveyor error, drying dome, extinguishing fan",
            "Physical maintenance mode. Physical maintenance of the machine is in progress.",
            "System failure.",
            "Conveyor error.",
            "Drier open.",
            "In this state the machine can have the head door open or not.\n" +
            "The elevator motor is activate and all the rollers door are close.",
            "Washing error"};
        public static readonly string[] SubStateTips = {
            "Hardware is online with Doms.",
            "Hardware has enough buffer to compleate solvent phase.",
            "Hardware has measured types greater than zero.",
            "Hardware has inserted container.",
            "Difficult to read",
            "Hardware is locked by Pos.",
            "The alignment of the machine is in progress in order to adapt it to the container.\n" +
            "Not available yet.",
            "The high and low level rollers are moving. This process is in place to unblock a container or to activate the elevator. \n"+
            "Not available yet."};

        /// <summary>
        /// Serializes the whole WpConfig, including each program's totals, in the same shape the
        /// restoring constructor deserializes from its options argument.
        /// </summary>
        public string OptionsJson { get => JsonConvert.SerializeObject(mWpConfig); }
        /// <summary>
        /// Null when there is no config; otherwise a new array, so callers cannot change the list
        /// through it, although the program objects are shared.
        /// </summary>
        public WashProgram[] WashPrograms { get => mWpConfig?.WashPrograms.ToArray(); }

        /// <summary>
        /// Rebuilds a saved wash point. Most values go through the property setters. The single
        /// wash id byte is wrapped in an array, and 0 there means no current wash.
        /// </summary>
        public WashPoint(Config config, byte id, MainState wpMainState, SubStates wpSubStates, SubStates2 wpSubStates2, byte smid, byte lockid, byte washid, byte guidind, byte errorcode, DateTime errordate, string options) {
            mConfig = config;
            mWpId = id;
            MainState = wpMainState;
            SubStates = wpSubStates;
            SubStates2 = wpSubStates2;
            SmId = smid;
            mLockId = lockid;
            mWashId = new byte[1] { washid };
            GuidanceIndicator = guidind;
            ErrorCode = errorcode;
            ErrorDate = errordate;
            if (string.IsNullOrEmpty(options))
                setDefaultConfig();
            else {
                mWpConfig = JsonConvert.DeserializeObject<WpConfig>(options);
                // If the options deserialize to null or to zero programs, they are replaced by the
                // ten defaults, so a saved wash point always has programs to choose from.
                if (mWpConfig == null || mWpConfig.WashPrograms.Count == 0)
                    setDefaultConfig();
            }
        }
        /// <summary>
        /// New wash point: Idle and online with free buffer, with no SubStates2 flags. Lock, SmId,
        /// guidance and error fields keep their zero defaults, and WashId reads 0.
        /// </summary>
        public WashPoint(Config cfg, byte id) {
            mConfig = cfg;
            mWpId = id;
            MainState = MainState.Idle;
            SubStates = SubStates.IsOnline | SubStates.HasFreeBuffer;
            SubStates2 = (SubStates2)0;
            setDefaultConfig();
        }

        public void SetDomsServer(DomsServer doms) => mDomsServer = doms;

        public void SetControl(WpControl control) => mControl = control;

        /// <summary>
        /// Returns false and does nothing else when all four values match the current ones.
        /// ErrorCode and ErrorDate are not compared, so changing only those needs StateChange
        /// instead.
        /// </summary>
        internal bool setStatus(MainState wpMainState, SubStates wpSubStates, SubStates2 wpSubStates2, byte guidind) {
            if (wpMainState == MainState && wpSubStates == SubStates && wpSubStates2 == SubStates2 && guidind == GuidanceIndicator)
                return false;

            MainState = wpMainState;
            SubStates = wpSubStates;
            SubStates2 = wpSubStates2;
            GuidanceIndicator = guidind;

            // DOMS hears of the change before it is saved and before the UI is refreshed.
            mDomsServer?.StateChange(this);
            mConfig.Save(this);

            // Control.Invoke is synchronous, so the caller waits until the control's thread has
            // run updateStatus.
            mControl?.Invoke(new MethodInvoker(updateStatus));
            return true;
        }

        /// <summary>
        /// The id is padded to three digits, e.g. id 7 gives "Wp 007".
        /// </summary>
        public override string ToString() => $"Wp {Id:D3}";

        /// <summary>
        /// Saves only; DOMS and the UI are not told.
        /// </summary>
        internal void UpdWashpoint() => mConfig.Save(this);

        /// <summary>
        /// Same notify, save and refresh steps as setStatus, but with no check for a change.
        /// Callers that set properties directly use it.
        /// </summary>
        internal void StateChange() {
            mDomsServer?.StateChange(this);
            mConfig.Save(this);
            mControl?.Invoke(new MethodInvoker(updateStatus));
        }

        /// <summary>
        /// Replaces any existing config. Program i gets Id i, name "Prog i" and i*10 seconds, e.g.
        /// i=3 gives "Prog 3" at 30 seconds, up to Id 10 at 100 seconds.
        /// </summary>
        public void setDefaultConfig() {
            mWpConfig = new WpConfig();
            for (byte i = 1; i < 11; i++)
                mWpConfig.WashPrograms.Add(new WashProgram {Id = i, Name = "Prog "+i, TimeSec = i*10 });
        }

        /// <summary>
        /// Only reached through mControl?.Invoke, so mControl is non-null here.
        /// </summary>
        private void updateStatus() => mControl.UpdateStatus();

        private void startWashing() => mControl.StartWashing();

        internal void UpdateWashId(byte[] washId) => mWashId = washId;

        /// <summary>
        /// A null paymentMethod makes .Value throw InvalidOperationException before either field is
        /// set.
        /// </summary>
        internal void SetPayment(byte? paymentMethod, int transAmountCents) {
            mPaymentMethod = paymentMethod.Value;
            mTransAmountCents = transAmountCents;
        }

        /// <summary>
        /// Does nothing when no control is attached.
        /// </summary>
        public void SetWashing() => mControl?.Invoke(new MethodInvoker(startWashing));

        /// <summary>
        /// Duplicate ids are not checked; WashProgram then returns the first program whose Id
        /// matches.
        /// </summary>
        public void AddWashProgram(WashProgram program) => mWpConfig.WashPrograms.Add(program);

        /// <summary>
        /// WashProgram does not override Equals, so Remove matches by reference. A program not in
        /// the list is left alone and the false result is ignored.
        /// </summary>
        internal void RemoveWashProgram(WashProgram program) => mWpConfig.WashPrograms.Remove(program);

        // Authorization level sent with the authorize command: the POS that authorized the wash holds the wash point
        internal void SetLevel(byte level) => SetLockId(level);

        /// <summary>
        /// Any nonzero lock id sets LockedByPOS and 0 clears it. Nothing is saved or sent, so
        /// callers follow up with StateChange or setStatus.
        /// </summary>
        internal void SetLockId(byte lockid) {
            mLockId = lockid;
            if (mLockId > 0)
                SubStates |= SubStates.LockedByPOS;
            else
                SubStates &= ~SubStates.LockedByPOS;
        }

        public MainState MainState { get => mWpMainState; set => mWpMainState = value; }
        public SubStates SubStates { get => mWpSubStates; set => mWpSubStates = value; }
        public SubStates2 SubStates2 { get => mWpSubStates2; set => mWpSubStates2 = value; }

        public byte Id { get => mWpId; }

        public byte SmId { get => mSmId; set => mSmId = value; }

        public byte LockId { get => mLockId; }

        /// <summary>
        /// Reads the first byte of the stored id, or 0 when there is none.
        /// </summary>
        public byte WashId { get => mWashId?.Length > 0 ? mWashId[0] : (byte)0; }

        /// <summary>
        /// Null when WashId is 0 or when no program has that Id.
        /// </summary>
        public WashProgram WashProgram { get => WashId > 0 ? mWpConfig.WashPrograms.FirstOrDefault(prog => prog.Id == WashId) : null; }

        public byte GuidanceIndicator { get => mGuidanceIndicator; set => mGuidanceIndicator = value; }

        public byte ErrorCode { get => mErrorCode; set => mErrorCode = value; }
        public DateTime ErrorDate { get => mErrorDate; set => mErrorDate = value; }
    }

    /// <summary>
    /// Json.NET serializes public fields by default, so this list is what OptionsJson stores.
    /// </summary>
    public class WpConfig {
        public List<WashProgram> WashPrograms = new List<WashProgram>();

    }

    public class WashProgram {
        public byte Id { get; set; }
        public string Name { get; set; }
        public int TimeSec { get; set; }

        /// <summary>
        /// Counters kept on each program, so they are saved and restored with the options JSON.
        /// </summary>
        public int TotalTypeCount { get; set; }
        public int TotalTypeWashUnits { get; set; }
        public int TotalTypeMoney { get; set; }

        /// <summary>
        /// For example, "#3: Prog 3 (30sec)".
        /// </summary>
        public override string ToString() => $"#{Id}: {Name} ({TimeSec}sec)";
    }
}
