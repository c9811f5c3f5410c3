/*
 * Models a price pole with its main state, sub state and a list of price positions, each naming a
 * grade and price group whose price it shows. SetState skips unchanged values, saves through cfg
 * and refreshes the optional PpControl. Only ChangeMainState reports the change to DomsServer.
 * Price positions are edited in a working list, with optionRowJson as the saved snapshot.
 * ChangePricePositionOptions commits the list and RevertPricePositionOptions reloads it.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace EmuPSS
{
    public class PricePole
    {
        private Config cfg;
        private byte id;
        private PpMainState mainState;
        private PpSubState subState;
        private PpControl ppControl;
        private DomsServer domsServer;
        // Price positions as last saved to the config file (for reverting edits)
        private string optionRowJson;
        /// <summary>
        /// This is the working list edited by AddFuel and RemoveFuel. It differs from optionRowJson
        /// until ChangePricePositionOptions is called.
        /// </summary>
        private List<PricePositionOption> ppOptions;

        public static readonly string[] MainStateStrings = { "Unconfigured", "Closed", "Idle", "Error", "Updating", "Suspended" };
        public static readonly string[] SubStateStrings = { "IsOnline", "ErrorActive" };

        // One price position of the pole: shows the price of grade GrId in price group PgId
        public class PricePositionOption
        {
            public byte Id { get; set; }
            public byte GrId { get; set; }
            public byte PgId { get; set; }

            public void SetFuel(byte pgId, byte grId)
            {
                this.PgId = pgId;
                this.GrId = grId;
            }

            public override string ToString()
            {
                return string.Format("{0}: grade {1}, pg {2}", this.Id, this.GrId, this.PgId);
            }
        }

        public PricePole(Config cfg, byte id, PpMainState mainState, PpSubState subState, string optionRowJson)
        {
            this.cfg = cfg;
            this.id = id;
            this.mainState = mainState;
            this.subState = subState;
            this.optionRowJson = optionRowJson;
            // Loads the working list from the saved JSON, so the pole starts with its stored
            // positions.
            RevertPricePositionOptions();
        }

        public byte Id { get { return this.id; } }
        public PpMainState MainState { get { return this.mainState; } }
        public PpSubState SubState { get { return this.subState; } }
        /// <summary>
        /// Each read returns a new array sorted by Id. Its elements are the same objects as in the
        /// working list, so editing one edits the pole.
        /// </summary>
        public PricePositionOption[] PPOptions { get { return this.ppOptions.OrderBy(o => o.Id).ToArray(); } }

        public void SetDomsServer(DomsServer doms)
        {
            this.domsServer = doms;
        }

        public void SetControl(PpControl control)
        {
            this.ppControl = control;
        }

        // Opened by the POS; the caller reports the new state
        public bool Open()
        {
            return SetState(PpMainState.Idle, this.subState);
        }

        // Closed by the POS; the caller reports the new state
        public bool Close()
        {
            return SetState(PpMainState.Closed, this.subState);
        }

        // State changed in the emulator: reported to the POS
        public bool ChangeMainState(PpMainState mainState, PpSubState subState)
        {
            if (!SetState(mainState, subState))
                return false;
            if (this.domsServer != null)
                this.domsServer.StateChange(this);
            return true;
        }

        private bool SetState(PpMainState mainState, PpSubState subState)
        {
            if (mainState == this.mainState && subState == this.subState)
                return false;
            this.mainState = mainState;
            this.subState = subState;
            cfg.Save(this);
            if (this.ppControl != null)
                this.ppControl.PerformSafely(() => this.ppControl.UpdateStatus());
            return true;
        }

        // Keep the edited price positions
        public void ChangePricePositionOptions()
        {
            // The sorted positions become the new snapshot and are saved, so a later revert
            // returns to this state.
            this.optionRowJson = JsonConvert.SerializeObject(this.PPOptions);
            cfg.Save(this);
        }

        // Drop the edits: back to the last saved price positions
        public void RevertPricePositionOptions()
        {
            // Null or empty JSON, and JSON that deserializes to null, both give an empty list.
            this.ppOptions = string.IsNullOrEmpty(this.optionRowJson) ? new List<PricePositionOption>()
                : JsonConvert.DeserializeObject<List<PricePositionOption>>(this.optionRowJson) ?? new List<PricePositionOption>();
        }

        // New price position with the first grade and price group
        public bool AddFuel(byte id)
        {
            // Ids must be unique. A duplicate returns false and adds nothing.
            if (this.ppOptions.Any(o => o.Id == id))
                return false;
            // GrId takes the first grade key in dictionary order, or 0 when there are no grades.
            // PgId takes the smallest price group key, or 1 when there are none.
            this.ppOptions.Add(new PricePositionOption
            {
                Id = id,
                GrId = cfg.Grades.Keys.FirstOrDefault(),
                PgId = cfg.PriceGroups.Count > 0 ? cfg.PriceGroups.Keys.Min() : (byte)1
            });
            return true;
        }

        public void RemoveFuel(PricePositionOption option)
        {
            // Removal matches by reference because PricePositionOption does not override Equals,
            // so pass an object taken from PPOptions. The removal is not saved until
            // ChangePricePositionOptions.
            this.ppOptions.Remove(option);
        }
    }
}
