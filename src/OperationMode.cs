/*
 * Links an operation mode number to its service mode, fuelling mode group and price group.
 */
namespace EmuPSS
{
    // Service mode of an operation mode (stored as JSON dictionary in FuellingPoints.op_modes_json)
    public class OperationMode
    {
        public OperationMode(byte opmid, byte smid, byte fmgid, byte pgid)
        {
            this.Opmid = opmid;
            this.SmId = smid;
            this.FmgId = fmgid;
            this.PgId = pgid;
        }

        /// <summary>
        /// Opmid and SmId are set only by the constructor, while FmgId and PgId can be changed
        /// later.
        /// </summary>
        public byte Opmid { get; private set; }
        public byte SmId { get; private set; }
        public byte FmgId { get; set; }
        public byte PgId { get; set; }

        public override string ToString()
        {
            return string.Format("sm {0}, fmg {1}, pg {2}", this.SmId, this.FmgId, this.PgId);
        }
    }
}
