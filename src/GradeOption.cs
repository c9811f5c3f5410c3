/*
 * Plain data for one nozzle: its grade, tank and two totals, serialized as JSON with its fuelling
 * point.
 */
namespace EmuPSS
{
    // Nozzle of a fuelling point (stored as JSON list in FuellingPoints.options_json)
    public class GradeOption
    {
        public byte Id { get; set; }
        public byte GradeId { get; set; }
        public byte TankId { get; set; }
        public int Total { get; set; }
        public int PumpTotal { get; set; }

        public void Update(byte gradeId, byte tankId, int total, int pumpTotal)
        {
            // Update replaces every property except Id, which keeps the nozzle number.
            this.GradeId = gradeId;
            this.TankId = tankId;
            this.Total = total;
            this.PumpTotal = pumpTotal;
        }

        public override string ToString()
        {
            return string.Format("{0}: grade {1}, tank {2}", this.Id, this.GradeId, this.TankId);
        }
    }
}
