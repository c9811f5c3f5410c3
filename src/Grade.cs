/*
 * Describes one fuel grade with its density and temperature coefficient, and looks up its price in
 * the price groups held by Config.
 */
namespace EmuPSS
{
    public class Grade
    {
        private Config cfg;
        private byte id;
        private string name;
        private decimal density;
        private decimal tc;

        public Grade(Config cfg, byte id, string name, decimal density, decimal tc)
        {
            this.cfg = cfg;
            this.id = id;
            this.name = name;
            this.density = density;
            this.tc = tc;
        }

        public byte Id { get { return this.id; } }
        public string Name { get { return this.name; } }
        // Density in kg/l
        public decimal Density { get { return this.density; } }
        // Temperature coefficient (1/°C)
        public decimal TC { get { return this.tc; } }

        // Price of the grade in the price group (0 if the group has no price for it)
        public int Price(byte pgId)
        {
            // Both the price group and this grade's entry in it must exist. For example, group 2
            // without grade 5 gives 0 rather than an exception.
            if (cfg.PriceGroups.ContainsKey(pgId) && cfg.PriceGroups[pgId].ContainsKey(this.id))
                return cfg.PriceGroups[pgId][this.id];
            return 0;
        }

        public decimal PriceReal(byte pgId)
        {
            // The integer price is narrowed to short and then converted to a real price by Config.
            return cfg.PriceReal((short)Price(pgId));
        }

        public string PriceRealString(byte pgId)
        {
            return cfg.PriceRealString((short)Price(pgId));
        }

        public string ToString(byte pgId)
        {
            // Gives the name followed by the real price string for that group.
            return string.Format("{0} {1}", this.name, PriceRealString(pgId));
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
