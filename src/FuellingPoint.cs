/*
 * Simulates one fuel pump as a state machine with a main state, substate flags, up to eight nozzle
 * grade options and a table of operation modes. Every state change goes through SetState, which
 * refreshes the attached FpControl, notifies the DomsServer and persists the state through Config.
 * Authorize and PrepareAuthorization store presets, SetGradeOption handles lifting and hanging up
 * a nozzle, and repeated IncrementVolume calls advance the dispensed volume and money. Hanging up
 * after dispensing records a transaction and leaves the point Unavailable until ClearTransaction
 * shifts the transaction history and returns it to Idle or Closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace EmuPSS
{
    /// <summary>
    /// One fuelling point; the control and server links are optional, and SetState skips whichever
    /// one is null.
    /// </summary>
    public class FuellingPoint
    {
        /// <summary>
        /// Fuelling point number; DecId can lower it after construction.
        /// </summary>
        private byte id;
        private Config cfg;
        private FpMainState mainState;
        private FpSubState subState;
        private FpControl fpControl;
        private DomsServer domsServer;
        /// <summary>
        /// Number of the POS holding the lock, with 0 meaning unlocked; DeAuthorize treats 0 as
        /// open to any POS.
        /// </summary>
        private byte lockID;
        /// <summary>
        /// Ids of the last three transactions, newest first, with 0 meaning empty; ClearTransaction
        /// shifts trans1 into trans2 and trans2 into trans3.
        /// </summary>
        private short trans1;
        private short trans2;
        private short trans3;
        /// <summary>
        /// Raw integer units that Config's realvolume and realmoney turn into decimals; moneyTotal
        /// grows by currentMoney each time a fuelling is recorded.
        /// </summary>
        private int currentVolume, currentMoney, moneyTotal;
        /// <summary>
        /// Grades allowed by the current authorization; null allows any grade.
        /// </summary>
        private byte[] presetGrade;
        /// <summary>
        /// POS that locks the point once a transaction is recorded; 0 means none.
        /// </summary>
        private byte takeOwnershipPosId;
        private decimal presetVolume;
        private decimal presetMoney;
        /// <summary>
        /// Preset kind as passed to Authorize: 1 and 4 are volume presets, 2 and 3 are money
        /// presets.
        /// </summary>
        private byte presetType;
        private byte gradeID;
        private byte opmID, smID, fmgID, pgID;
        /// <summary>
        /// Serialized grade options and operation modes; the copy constructor and InitOptions
        /// rebuild the live objects from these strings.
        /// </summary>
        private string jsonOption, jsonOperationModes;
        /// <summary>
        /// Set when fuelling is authorized or starts, and stamped on the recorded transaction.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Selected nozzle number, 1 to 8, used as gradeOptions index gradeOption - 1;
        /// ClearTransaction sets it back to 0.
        /// </summary>
        private byte gradeOption;
        /// <summary>
        /// Eight nozzle slots, where slot n-1 holds the option with Id n and a null slot means no
        /// nozzle.
        /// </summary>
        private GradeOption[] gradeOptions = new GradeOption[8];
        /// <summary>
        /// Outer key is the operation mode id and inner key the service mode id; ClearTransaction
        /// and DeAuthorize read the current pair to restore the price group.
        /// </summary>
        private Dictionary<byte, Dictionary<byte, OperationMode>> operationModes = new Dictionary<byte, Dictionary<byte, OperationMode>>();

        /// <summary>
        /// Fourteen display labels for main states.
        /// </summary>
        public static readonly string[] MainStateStrings = 
        { "Unconfigured", "Closed", "Idle", "Error", 
          "Calling", "PreAuthorized", "Starting", "Starting Paused", "Starting Terminated", "Fuelling", "Fuelling Paused", "Fuelling Terminated", "Unavailable", "Unavailable & Calling" };

        /// <summary>
        /// Eight display labels for the substate flags.
        /// </summary>
        public static readonly string[] SubStateStrings = { "LockedByPos", "IsSupervised", "IsOnline", "PumpSwitch", "HasFreeBuffer", "SpeedSwitch", "HasActiveGrades", "IsPreset" };

        /// <summary>
        /// Restores a point from persisted values. Current volume, money and presets start at zero
        /// or null, and each option Id in the JSON must lie between 1 and 8 to find a slot.
        /// </summary>
        public FuellingPoint(Config cfg, byte id, FpMainState mainState, FpSubState subState, byte lockId, short trans1, short trans2, short trans3, int moneytotal,
            byte gradeId, byte opmId, byte smId, byte fmgId, byte pgId, string options, string opmodes)
        {
            this.id = id;
            this.cfg = cfg;
            List<GradeOption> lst = JsonConvert.DeserializeObject<List<GradeOption>>(options);
            this.operationModes = JsonConvert.DeserializeObject<Dictionary<byte, Dictionary<byte, OperationMode>>>(opmodes);
            this.gradeOptions = new GradeOption[8];
            // Each parsed option is copied into the slot its Id names, so a duplicate Id leaves
            // only the last one.
            foreach (GradeOption opt in lst)
                this.gradeOptions[opt.Id - 1] = new GradeOption { Id = opt.Id, GradeId = opt.GradeId, TankId = opt.TankId, Total = opt.Total, PumpTotal = opt.PumpTotal };
            this.mainState = mainState;
            this.subState = subState;
            this.lockID = lockId;
            this.trans1 = trans1;
            this.trans2 = trans2;
            this.trans3 = trans3;
            this.moneyTotal = moneytotal;
            this.gradeID = gradeId;
            this.opmID = opmId;
            this.smID = smId;
            this.fmgID = fmgId;
            this.pgID = pgId;
            this.jsonOption = options;
            this.jsonOperationModes = opmodes;
        }
        /// <summary>
        /// Creates a new point numbered id from orig_fp's states, server link, mode ids and JSON.
        /// InitOptions then deserializes fresh option and mode objects, so the two points do not
        /// share them. Lock, transactions, totals and presets start empty.
        /// </summary>
        public FuellingPoint (byte id, Config cfg, FuellingPoint orig_fp)
        {
            this.id = id;
            this.cfg = cfg;
            this.mainState = orig_fp.mainState;
            this.subState = orig_fp.subState;
            this.domsServer = orig_fp.domsServer;
            this.jsonOption = orig_fp.jsonOption;
            this.jsonOperationModes = orig_fp.jsonOperationModes;
            this.opmID = orig_fp.opmID;
            this.smID = orig_fp.smID;
            this.fmgID = orig_fp.fmgID;
            this.pgID = orig_fp.pgID;
            InitOptions();
        }
        /// <summary>
        /// Creates a fresh Idle point in operation mode 1, service mode 11, with price group 1 and
        /// fuelling mode group 1.
        /// </summary>
        public FuellingPoint(Config cfg, byte id)
        {
            this.cfg = cfg;
            this.id = id;
            this.mainState = FpMainState.Idle;
            this.subState = FpSubState.IsSupervised | FpSubState.IsOnline | FpSubState.HasFreeBuffer | FpSubState.HasActiveGrades;
            this.gradeOptions = new GradeOption[8];
            byte option = 0;
            foreach (Grade gr in cfg.Grades.Values)
            {
                // Grades take nozzles 1, 2, 3 and so on in the dictionary's enumeration order.
                this.gradeOptions[option] = new GradeOption() { Id = (byte)(option + 1), GradeId = gr.Id };
                option++;
                // The slot array only has eight entries, so any further grades are ignored.
                if (option == 8)
                    break;
            }
            this.operationModes = new Dictionary<byte, Dictionary<byte, OperationMode>>();
            this.operationModes.Add(1, new Dictionary<byte, OperationMode>());     // Operation mode 1 – normal mode 
            this.operationModes[1].Add(11, new OperationMode(1, 11, 1, 1));     // self service - price group 1, fuelling mode group 1 
            this.opmID = 1;
            this.smID = 11;
            this.pgID = 1;
            this.fmgID = 1;
            // Captures the JSON forms of the state just built, so a later copy or InitOptions can
            // reproduce it.
            this.jsonOption = this.OptionsJson;
            this.jsonOperationModes = this.OpModesJson;
        }



        public byte Id { get { return this.id; } }

        public byte GradeId { get { return this.gradeID; } }
        public byte OpmId { get { return this.opmID; } }
        public byte SmId { get { return this.smID; } }
        public byte FmgId { get { return this.fmgID; } }
        public byte PgId { get { return this.pgID; } }
        public Dictionary<byte, Dictionary<byte, OperationMode>> OperationModes { get { return this.operationModes; } }


        public short Trans1 { get { return this.trans1; } }
        public short Trans2 { get { return this.trans2; } }
        public short Trans3 { get { return this.trans3; } }

        public byte[] PresetGrade { get { return this.presetGrade; } }
        public decimal PresetVolume { get { return this.presetVolume; } }
        public decimal PresetMoney { get { return this.presetMoney; } }
        public byte PresetType { get { return this.presetType; } }

        /// <summary>
        /// These setters only replace the stored text; the live options and modes change only when
        /// InitOptions runs afterwards.
        /// </summary>
        public string JsonOption { get { return this.jsonOption; } internal set { this.jsonOption = value; } }
        public string JsonOperationModes { get { return this.jsonOperationModes; } internal set { this.jsonOperationModes = value; } }

        public string OptionsJson
        {
            get
            {
                // Null slots are dropped and the rest are sorted by Id; the constructors put them
                // back into slots by Id.
                return JsonConvert.SerializeObject(this.gradeOptions.Where(c => c != null).OrderBy(c => c.Id).ToArray());
            }
        }
        public string OpModesJson
        {
            get
            {
                return JsonConvert.SerializeObject(this.operationModes);
            }
        }

        /// <summary>
        /// Loaded from Config on every read, so each Trans1 string below may load the transaction
        /// twice.
        /// </summary>
        public Transaction Transaction1 { get { return this.trans1 == 0 ? null : this.cfg.LoadTransaction(this.trans1); } }

        public int CurrentMoney { get { return this.currentMoney; } }
        public int CurrentVolume { get { return this.currentVolume; } }

        /// <summary>
        /// Decimal values converted by Config from the raw integer counters.
        /// </summary>
        public decimal CurrentVolumeReal { get { return this.cfg.realvolume(this.currentVolume); } }
        public decimal CurrentMoneyReal { get { return this.cfg.realmoney(this.currentMoney); } }

        public string CurrentMoneyString { get { return CurrentMoneyReal.ToString(cfg.MoneyFormat); } }
        public string CurrentVolumeString { get { return CurrentVolumeReal.ToString(cfg.VolumeFormat); } }
        public string Trans1MoneyString { get { return Transaction1 == null ? String.Empty : cfg.realmoney(Transaction1.Money).ToString(cfg.MoneyFormat); } }
        public string Trans1PriceString { get { return Transaction1 == null ? String.Empty : cfg.realprice(Transaction1.Price).ToString(cfg.PriceFormat); } }
        public string Trans1VolumeString { get { return Transaction1 == null ? String.Empty : cfg.realvolume(Transaction1.Volume).ToString(cfg.VolumeFormat); } }

        public void SetDomsServer(DomsServer doms)
        {
            this.domsServer = doms;
        }
        // option = Nozzle number, if selected 0 then deselect option
        public bool SetGradeOption (byte option)
        {
            // select nozzle
            if (option > 0 && option <= this.NozzleCount)
            {
                // The chosen grade is recorded and the volume counter reset before any state is
                // checked.
                this.gradeID = this.OptionGrade(option).Id;
                this.currentVolume = 0;
                // While a finished transaction is still Unavailable, lifting only signals calling,
                // and gradeOption keeps the nozzle of that transaction.
                if (this.MainState == FpMainState.Unavailable)
                {
                    if (this.MainState == FpMainState.Unavailable)
                    {
                        this.SetState(FpMainState.UnavailableAndCalling, this.SubState);
                    }
                    return true;
                }
                // check if need preset and those still unsufficient
                this.gradeOption = option;
                // If the nozzle's grade is not among the authorized grades, the point goes from
                // Idle or PreAuthorized to Calling without starting, and IncrementVolume adds
                // nothing.
                if (this.presetGrade != null && !this.presetGrade.Contains(this.OptionGrade(this.gradeOption).Id))
                {
                    if (this.MainState == FpMainState.Idle)
                    {
                        this.SetState(FpMainState.Calling, this.SubState);
                    }
                    else if (this.MainState == FpMainState.PreAuthorized)
                    {
                        this.SetState(FpMainState.Calling, this.SubState);
                    }
                    return true;
                }
                // An authorized point with an allowed nozzle starts at once. An Idle point moves
                // to Calling and waits for Authorize, which turns Calling into Starting.
                if (this.MainState == FpMainState.PreAuthorized)
                {
                    this.SetState(FpMainState.Starting, this.SubState);
                    this.startTime = DateTime.Now;
                }
                if (this.MainState == FpMainState.Idle)
                {
                    this.SetState(FpMainState.Calling, this.SubState);
                }
                return true;
            }
            // deselect nozzle
            else if (option == 0)
            {
                this.gradeID = 0;
                // Nothing was dispensed. If a money or volume preset is waiting in Calling, the
                // point returns to PreAuthorized so the authorization survives. Otherwise each
                // state steps back one stage.
                if (this.currentVolume == 0)
                {
                    if (this.presetGrade != null && (this.presetMoney > 0 || this.presetVolume > 0) && this.MainState == FpMainState.Calling)
                    {
                        if (this.MainState == FpMainState.Calling)
                        {
                            this.SetState(FpMainState.PreAuthorized, this.SubState);
                        }
                    }
                    else
                    {
                        if (this.MainState == FpMainState.Calling)
                        {
                            this.SetState(FpMainState.Idle, this.SubState);
                        }
                        else if (this.MainState == FpMainState.UnavailableAndCalling)
                        {
                            this.SetState(FpMainState.Unavailable, this.SubState);
                        }
                        else if (this.MainState == FpMainState.Starting)
                        {
                            this.SetState(FpMainState.PreAuthorized, this.SubState);
                        }
                    }
                }
                else if (this.currentVolume > 0 && this.domsServer != null)  // uncompleted fuelling add transaction 
                {
                    Grade gr = this.OptionGrade(this.gradeOption);
                    // The price stored is the grade's price in the current price group, together
                    // with the raw money and volume counters.
                    this.trans1 = cfg.AddTransaction(gr.Id, this.gradeOption, gr.Price(this.PgId), this.currentMoney, this.currentVolume, this.startTime);
                    this.domsServer.BroadcastTransaction(this);
                    this.SetState(FpMainState.Unavailable, this.subState & (~FpSubState.PumpSwitch));
                    this.gradeOptions[this.gradeOption - 1].PumpTotal += this.currentVolume;
                    this.gradeOptions[this.gradeOption - 1].Total += this.currentVolume;
                    // A pending owner takes the lock now, and a second broadcast sends out the
                    // locked state.
                    if (this.takeOwnershipPosId > 0)
                    {
                        this.Lock(this.takeOwnershipPosId);
                        this.takeOwnershipPosId = 0;
                        this.domsServer.BroadcastTransaction(this);
                    };
                    this.moneyTotal += this.currentMoney;
                    cfg.Save(this);
                }
                return true;
            }
            // Reached for nozzle numbers above NozzleCount.
            return false;
        }

        /// <summary>
        /// Called repeatedly with elapsed time and a speed. It adds volume only in Starting or
        /// Fuelling, and only for an allowed grade.
        /// </summary>
        public void IncrementVolume(int nanoSecond, double speed)
        {
            if (this.presetGrade != null && !this.presetGrade.Contains(this.OptionGrade(this.gradeOption).Id))
                return;
            if (this.MainState != FpMainState.Fuelling && this.MainState != FpMainState.Starting)
                return;

            double spd = speed;

            // Near a preset the flow slows down: below 100 raw units left it runs at 10 percent,
            // below 10 at 1 percent, and at 0 or less it stops. Volume presets compare against
            // currentVolume and money presets against currentMoney.
            if (this.presetVolume > 0)
            {
                // For example, presetVolume 1000 and currentVolume 950 leave 50, so the speed
                // becomes speed times 0.1.
                int remaining_preset = (int)this.presetVolume - this.currentVolume;
                if (remaining_preset <= 0)
                    spd = 0;
                else if ((remaining_preset < 10))
                    spd = spd * 0.01;
                else if ((remaining_preset < 100))
                    spd = spd * 0.1;
            }
            else if (this.presetMoney > 0)
            {
                int remaining_preset = (int)this.presetMoney - this.currentMoney;
                if (remaining_preset <= 0)
                    spd = 0;
                else if ((remaining_preset < 10))
                    spd = spd * 0.01;
                else if ((remaining_preset < 100))
                    spd = spd * 0.1;

            }

            // For example, nanoSecond 500000 at speed 2.0 gives 500000 × 2 / 100000 = 10 raw
            // units. Short intervals at low speed can round to 0.
            int incr_vol = (int)Math.Round((nanoSecond * spd / 100000.0d));
            this.currentVolume = this.currentVolume + incr_vol;
            // Money is recomputed from the whole volume rather than added per step, so truncation
            // does not build up between steps.
            decimal curmoney = this.OptionGrade(this.gradeOption).PriceReal(this.PgId) * this.CurrentVolumeReal;
            // The nozzle's tank gauge, if there is one, loses the same increment in real volume
            // units.
            TankGauge tg = this.cfg.GetTankGauge(this.gradeOptions[this.gradeOption - 1].TankId);
            if (tg != null)
                tg.AddProductVolume(-cfg.realvolume(incr_vol));
            // Scales decimal money into raw units with the configured decimals, truncating the
            // fraction. For example, 12.345 with DpMoney 2 becomes 1234. Any other DpMoney value
            // leaves currentMoney unchanged.
            switch (this.cfg.DpMoney)
            {
                // currency 1234567890 = 1.234.567.890
                case 0:
                    this.currentMoney = (int)curmoney;
                    break;
                // currency 123456789.0 = 123.456.789,0
                case 1:
                    this.currentMoney = (int)(curmoney * 10);
                    break;
                // currency 12345678.90 = 12.345.678,90
                case 2:
                    this.currentMoney = (int)(curmoney * 100);
                    break;
                // currency 1234567.890 = 1.234.567,890
                case 3:
                    this.currentMoney = (int)(curmoney * 1000);
                    break;
            }
            // if currentstate = Starting and currentVolume > 0.5 L means the vehicle has started fuelling
            if (this.MainState == FpMainState.Starting && this.CurrentVolumeReal > ((decimal)(5) / 10))
            {
                this.SetState(FpMainState.Fuelling, this.SubState);
            }
        }

        public GradeOption[] Options { get { return this.gradeOptions; } }

        public void SetControl(FpControl control)
        {
            this.fpControl = control;
        }

        public int MoneyTotal { get { return this.moneyTotal; } }
        /// <summary>
        /// Both totals add up the non-null nozzles; SetGradeOption increments Total and PumpTotal
        /// by the same volume.
        /// </summary>
        public int VolumeTotal { get { return this.Options.Where(e => e != null).Sum(e => e.Total); } }
        public int VolumeTotalPump { get { return this.Options.Where(e => e != null).Sum(e => e.PumpTotal); } }

        public Grade OptionGrade(byte option)
        {
            // Option is 1-based, so option 0 indexes -1 and throws. An empty slot gives null.
            return this.Options[option - 1] == null ? null : cfg.GetGrade(this.Options[option - 1].GradeId);
        }


        // for refresh UV, called by DOMS server when receiving a Status data message
        public void Update(byte mainStatus, byte substatus)
        {
            // Writes the states directly, so unlike SetState it neither refreshes the control,
            // notifies the server nor saves.
            this.mainState = (FpMainState)mainStatus;
            this.subState = (FpSubState)substatus;
        }

        //** State control **//
        public FpMainState MainState { get { return this.mainState; } }
        public FpSubState SubState { get { return this.subState; } }

        public byte LockId { get { return this.lockID; } }
        public void Lock(byte posid)
        {
            // The flag goes through SetState, so the lock is announced and saved; UnLock mirrors
            // this.
            this.lockID = posid;
            this.SetState(this.mainState, this.subState | FpSubState.LockedByPos);
        }
        public void UnLock()
        {
            this.lockID = 0;
            this.SetState(this.mainState, this.subState & ~FpSubState.LockedByPos);
        }
        public void ClearTransaction()
        {
            // Ends a transaction: the history shifts (the oldest id drops out), presets and nozzle
            // are cleared, and the price group returns to the current service mode's group.
            this.lockID = 0;
            this.trans3 = this.trans2;
            this.trans2 = this.trans1;
            this.trans1 = 0;
            this.gradeOption = 0;
            this.presetType = 0;
            this.presetGrade = null;
            this.presetMoney = 0;
            this.presetVolume = 0;
            this.pgID = this.operationModes[this.OpmId][this.smID].PgId;
            // Config decides between Idle and Closed; the buffer is marked free, and the lock and
            // preset flags are removed.
            this.SetState(cfg.DefaultIdle ? FpMainState.Idle : FpMainState.Closed, (this.subState | FpSubState.HasFreeBuffer) & ~FpSubState.LockedByPos & ~FpSubState.IsPreset);
        }

        /// <summary>
        /// Highest nozzle Id in use, not the number of nozzles; options 1 and 3 give 3, and none
        /// gives 0 through DefaultIfEmpty.
        /// </summary>
        public byte NozzleCount { get { return this.Options.Where(c => c != null).Select(c => c.Id).DefaultIfEmpty().Max(); } }

        public override string ToString()
        {
            // Builds text like "-FP 2 (Name-Name-no option...)": a used slot adds its grade name
            // and a dash, an empty slot adds "no option" without a dash.
            StringBuilder sb = new StringBuilder("-");
            sb.AppendFormat("FP {0} (", this.id);
            for (byte i = 0; i < 8; i++)
            {
                if (gradeOptions[i] != null)
                {
                    Grade gr = cfg.GetGrade(gradeOptions[i].GradeId);
                    if (gr != null)
                        sb.Append(gr?.Name);
                    sb.Append("-");
                }
                else
                {
                    sb.Append("no option");
                }
            }
            sb.Append(")");
            return sb.ToString();
        }

        public bool SetState(FpMainState state, FpSubState substate)
        {
            // An unchanged pair returns false, so nothing is redrawn, broadcast or saved.
            if (state == this.mainState && substate == this.subState)
            {
                return false;
            }
            this.mainState = state;
            this.subState = substate;
            if (this.fpControl != null)
                this.fpControl.Invoke(new MethodInvoker(() => this.fpControl.UpdateStatus()));
            if (this.domsServer != null)
                this.domsServer.StateChange(this);
            // Every real change is persisted, so the state stored in Config follows each
            // transition.
            cfg.SaveFuellingPointState(this);
            return true;
        }
        public bool FpOpen()
        {
            // Refused while fuelling is under way, in the enum range Starting to
            // FuellingTerminated. Otherwise the substate is reset as a whole, which also drops the
            // lock and preset flags.
            if (this.mainState >= FpMainState.Starting && this.mainState <= FpMainState.FuellingTerminated)
            {
                return false;
            }
            this.SetState(FpMainState.Idle, FpSubState.IsSupervised | FpSubState.IsOnline | FpSubState.HasFreeBuffer | FpSubState.HasActiveGrades);
            return true;
        }

        public bool FpClose()
        {
            if (this.mainState >= FpMainState.Starting && this.mainState <= FpMainState.FuellingTerminated)
            {
                return false;
            }
            // Same guard and substate reset as FpOpen, but the point ends in Closed.
            this.SetState(FpMainState.Closed, FpSubState.IsSupervised | FpSubState.IsOnline | FpSubState.HasFreeBuffer | FpSubState.HasActiveGrades);
            return true;
        }

        /* 
         * Param: preset 1-presetVol 2-presetMoney 3-presetMoney 4-presetVol
         */

        public bool Authorize(byte presettype = 0xFF, int preset = 0, byte[] gradeid = null, byte posid = 0)
        {
            // 0xFF means no preset data, so the stored preset type, grades and pending owner stay
            // as they were.
            if (presettype < 0xFF)
            {
                this.presetType = presettype;
                this.presetGrade = gradeid;
                this.takeOwnershipPosId = posid;
            }
            FpMainState newstate = this.mainState;
            FpSubState newsubstate = this.subState;
            // Authorization moves the point one stage forward; other states, such as Fuelling,
            // keep their main state and only get the flag updates.
            switch (this.mainState)
            {
                case FpMainState.Idle:
                    newstate = FpMainState.PreAuthorized;
                    break;
                case FpMainState.Calling:
                    newstate = FpMainState.Starting;
                    this.startTime = DateTime.Now;
                    break;
                case FpMainState.Unavailable:
                    newstate = FpMainState.Idle;
                    break;
                case FpMainState.UnavailableAndCalling:
                    newstate = FpMainState.Calling;
                    break;
            }
            // reset flags before check
            newsubstate &= ~FpSubState.LockedByPos; //turn off LockedByPos
            newsubstate &= ~FpSubState.SpeedSwitch; //turn off SpeedSwitch
            newsubstate |= FpSubState.IsSupervised;
            newsubstate |= FpSubState.HasFreeBuffer;
            newsubstate |= FpSubState.HasActiveGrades;
            // Type 0 still stores the grade list and owner, but sets no IsPreset flag and no
            // amount.
            if (presettype > 0 && presettype < 0xFF)
            {
                newsubstate |= FpSubState.IsPreset;
                switch (presettype)
                {
                    case 0x01:
                    case 0x04:
                        this.presetVolume = preset;
                        break;
                    case 0x02:
                    case 0x03:
                        this.presetMoney = preset;
                        break;
                }
            }
            // Skips SetState when nothing changed, so no broadcast or save happens.
            if (newstate != this.mainState || this.subState != newsubstate)
                this.SetState(newstate, newsubstate);
            return true;
        }

        public bool PrepareAuthorization(int preset = 0, byte[] grade_id = null, byte posid = 0)
        {
            // Sets up a money preset (type 2) and locks the point to posid without changing the
            // main state. LockedByPos is cleared and then set again, so it ends up on.
            this.presetVolume = 0;
            this.presetMoney = 0;
            FpMainState newstate = this.mainState;
            FpSubState newsubstate = this.subState;
            // check info to change (don't change if the same)
            newsubstate &= ~FpSubState.LockedByPos; //turn off LockedByPos
            newsubstate &= ~FpSubState.SpeedSwitch; //turn off SpeedSwitch
            newsubstate |= FpSubState.IsSupervised;
            newsubstate |= FpSubState.HasFreeBuffer;
            newsubstate |= FpSubState.HasActiveGrades;
            this.presetGrade = grade_id;
            newsubstate |= FpSubState.LockedByPos;
            this.lockID = posid;
            newsubstate |= FpSubState.IsPreset;
            this.presetType = 0x02;
            this.presetMoney = preset;
            if (newstate != this.mainState || this.subState != newsubstate)
                this.SetState(newstate, newsubstate);
            return true;
        }

        public bool DeAuthorize(byte posid)
        {
            // Allowed when the point is past Idle and locked by the same POS, when posid is 0, or
            // when the point is unlocked.
            if ((this.mainState > FpMainState.Idle && this.lockID == posid) || posid == 0 || this.lockID == 0)
            {
                FpMainState newstate = this.mainState;
                FpSubState newsubstate = this.subState;
                // A lifted nozzle in Starting drops back to Calling; every other state returns to
                // Idle.
                if (newstate == FpMainState.Starting)
                    newstate = FpMainState.Calling;
                else if (newstate == FpMainState.PreAuthorized)
                    newstate = FpMainState.Idle;
                else
                    newstate = FpMainState.Idle; //not PreAuth or Start yet then return Idle
                newsubstate &= ~FpSubState.LockedByPos; //turn off LockedByPos
                newsubstate &= ~FpSubState.IsPreset;
                // A preset that was cancelled produces a zero-amount transaction if Config asks
                // for one. The point then goes Unavailable and is handed to the pending owner, as
                // a finished fuelling would be.
                bool zeroTrans = ((this.presetVolume > 0) || (this.presetMoney > 0)) && this.cfg.ZeroTransToPos;
                if (zeroTrans)
                {
                    this.trans1 = this.cfg.AddTransaction(this.gradeID, this.gradeOption, 0, 0, 0, this.startTime);
                    this.domsServer.BroadcastTransaction(this);
                    this.SetState(FpMainState.Unavailable, this.subState & (~FpSubState.PumpSwitch));
                    if (this.takeOwnershipPosId > 0)
                    {
                        this.Lock(this.takeOwnershipPosId);
                        this.takeOwnershipPosId = 0;
                        this.domsServer.BroadcastTransaction(this);
                    }
                }
                this.presetGrade = null;
                this.presetVolume = 0;
                this.presetMoney = 0;
                // The price group chosen for this authorization returns to the one defined by the
                // current operation and service mode.
                this.pgID = this.operationModes[this.OpmId][this.smID].PgId;
                if (!zeroTrans)     // the zero transaction keeps the point Unavailable and owned until it is cleared
                {
                    this.lockID = 0;
                    this.SetState(newstate, newsubstate);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public void DecId(byte fid)
        {
            // Points numbered above fid move down by one; for example, id 5 with fid 3 becomes 4,
            // and ids of 3 or less stay.
            if (this.id > fid)
                this.id--;
        }
        /// <summary>
        /// Adds the service mode, or replaces it if it exists, creating the operation mode entry
        /// when it is missing.
        /// </summary>
        public void AddOperationMode(byte opmid, byte smid, byte fmgid, byte pgid)
        {
            if (this.operationModes.ContainsKey(opmid))
            {
                if (this.operationModes[opmid].ContainsKey(smid))
                    this.operationModes[opmid][smid] = new OperationMode(opmid, smid, fmgid, pgid);
                else
                    this.operationModes[opmid].Add(smid, new OperationMode(opmid, smid, fmgid, pgid));
            }
            else
            {
                this.operationModes.Add(opmid, new Dictionary<byte, OperationMode>());
                this.operationModes[opmid].Add(smid, new OperationMode(opmid, smid, fmgid, pgid));
            }

        }
        internal void SetOperationIds(byte opmid, byte smid, byte fmgid, byte pgid)
        {
            // Sets the ids without checking that they exist in operationModes.
            this.opmID = opmid;
            this.smID = smid;
            this.pgID = pgid;
            this.fmgID = fmgid;
        }

        internal void RemoveOperationMode(byte opmid)
        {
            // A missing key is ignored.
            if (this.operationModes.ContainsKey(opmid))
                this.operationModes.Remove(opmid);
        }
        /// <summary>
        /// Switches to an existing operation mode and takes its lowest service mode; keys 11 and 12
        /// give 11 along with its fuelling mode and price groups. A missing operation mode changes
        /// nothing.
        /// </summary>
        internal void SelectOperationMode(byte opmid)
        {
            if (this.OperationModes.ContainsKey(opmid))
            {
                this.opmID = opmid;
                if (this.operationModes[opmid].Keys.Count > 0)
                {
                    byte minsmid = this.operationModes[opmid].Keys.Min();
                    this.smID = this.operationModes[opmid][minsmid].SmId;
                    this.fmgID = this.operationModes[opmid][minsmid].FmgId;
                    this.pgID = this.operationModes[opmid][minsmid].PgId;
                }
            }
        }

        /// <summary>
        /// Rebuilds options and modes from the stored JSON; it must run after JsonOption or
        /// JsonOperationModes are changed for the change to take effect.
        /// </summary>
        internal void InitOptions()
        {
            List<GradeOption> lst = JsonConvert.DeserializeObject<List<GradeOption>>(this.jsonOption);
            this.operationModes = JsonConvert.DeserializeObject<Dictionary<byte, Dictionary<byte, OperationMode>>>(this.jsonOperationModes);
            this.gradeOptions = new GradeOption[8];
            foreach (GradeOption opt in lst)
                this.gradeOptions[opt.Id - 1] = new GradeOption { Id = opt.Id, GradeId = opt.GradeId, TankId = opt.TankId, Total = opt.Total, PumpTotal = opt.PumpTotal };
        }
        /// <summary>
        /// Looks only within the current operation mode; the fuelling mode and price groups follow
        /// the chosen service mode.
        /// </summary>
        internal bool SelectServiceMode(byte smid)
        {
            if (this.operationModes[this.opmID].ContainsKey(smid))
            {
                this.smID = smid;
                this.fmgID = this.operationModes[this.opmID][smid].FmgId;
                this.pgID = this.operationModes[this.opmID][smid].PgId;
                return true;
            }
            else
                return false;
        }

        internal bool SelectFuellingModeGroup(byte fmgid)
        {
            // A group is accepted only if some service mode of the current operation mode uses it;
            // smID and pgID stay as they are.
            foreach (OperationMode om in this.operationModes[this.opmID].Values)
            {
                if (om.FmgId == fmgid)
                {
                    this.fmgID = fmgid;
                    return true;
                }
            }
            return false;
        }

        internal bool SelectPriceGroup(byte pgid)
        {
            // The chosen price group lasts until ClearTransaction or DeAuthorize restore the
            // service mode's group.
            foreach (OperationMode om in this.operationModes[this.opmID].Values)
            {
                if (om.PgId == pgid)
                {
                    this.pgID = pgid;
                    return true;
                }
            }
            return false;
        }

    }

}
