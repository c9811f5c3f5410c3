/*
 * Holds one electronic payment terminal's main state, sub states and error states, each saved
 * through cfg.Save and shown on an optional EptControl. Open and Close change only the main state
 * and leave reporting to the caller, while SetStates also informs the attached DomsServer through
 * StateChange. Every change passes through SetState. If all three values stay equal, SetState does
 * nothing, so there is no save, redraw or report.
 */
using Newtonsoft.Json;

namespace EmuPSS
{
    // Electronic payment terminal
    public class EPT
    {
        private Config cfg;
        private byte id;
        private EptMainState mainState;
        private EptSubStates subStates;
        private EptErrorStates errorStates;
        private EptControl eptControl;
        private DomsServer domsServer;

        public static readonly string[] MainStateStrings = { "Unconfigured", "Closed", "Error", "Idle", "Busy" };
        public static readonly string[] SubStateStrings = { "OpenForCards", "OpenForNotes", "Online", "Error", "Warning", "DoorOpen", "Alarm", "PaperLow" };
        public static readonly string[] ErrorStateStrings = { "Mcr_Error", "Bna_Error", "Rcp_Error", "RFID_Error", "reserved1", "reserved2", "reserved3", "Other_Error" };

        public EPT(Config cfg, byte id, EptMainState mainState, EptSubStates subStates, EptErrorStates errorStates)
        {
            this.cfg = cfg;
            this.id = id;
            this.mainState = mainState;
            this.subStates = subStates;
            this.errorStates = errorStates;
        }

        public byte Id { get { return this.id; } }
        public EptMainState MainState { get { return this.mainState; } }
        public EptSubStates SubStates { get { return this.subStates; } }
        public EptErrorStates ErrorStates { get { return this.errorStates; } }
        /// <summary>
        /// Serializes the three state values as one JSON object with MainState, SubStates and
        /// ErrorStates properties.
        /// </summary>
        public string OptionsJson { get { return JsonConvert.SerializeObject(new { MainState = this.mainState, SubStates = this.subStates, ErrorStates = this.errorStates }); } }

        public void SetDomsServer(DomsServer doms)
        {
            this.domsServer = doms;
        }

        public void SetControl(EptControl control)
        {
            this.eptControl = control;
        }

        // Opened by the POS; the caller reports the new state
        public bool Open()
        {
            return SetState(EptMainState.Idle, this.subStates, this.errorStates);
        }

        // Closed by the POS; the caller reports the new state
        public bool Close()
        {
            return SetState(EptMainState.Closed, this.subStates, this.errorStates);
        }

        // States changed in the emulator: reported to the POS
        public bool SetStates(EptMainState mainState, EptSubStates subStates, EptErrorStates errorStates)
        {
            // Only a real change is reported, so repeating the current states returns false and
            // sends nothing to the POS.
            if (!SetState(mainState, subStates, errorStates))
                return false;
            // Without an attached DomsServer the change is still saved and shown, just not
            // reported.
            if (this.domsServer != null)
                this.domsServer.StateChange(this);
            return true;
        }

        // After the settings dialog: store the EPT and show it
        public void UpdateOverFlowTimerDuration()
        {
            // Saves and refreshes without comparing states, so it runs even when nothing changed.
            cfg.Save(this);
            UpdateControl();
        }

        private bool SetState(EptMainState mainState, EptSubStates subStates, EptErrorStates errorStates)
        {
            // All three values must match for the call to be ignored. A change in any one of them
            // saves and redraws.
            if (mainState == this.mainState && subStates == this.subStates && errorStates == this.errorStates)
                return false;
            this.mainState = mainState;
            this.subStates = subStates;
            this.errorStates = errorStates;
            cfg.Save(this);
            UpdateControl();
            return true;
        }

        private void UpdateControl()
        {
            // The control is optional. When it is attached, UpdateStatus runs through
            // PerformSafely.
            if (this.eptControl != null)
                this.eptControl.PerformSafely(() => this.eptControl.UpdateStatus());
        }
    }
}
