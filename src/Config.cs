/*
 * Keeps the emulator's site configuration in memory and in step with one SQLite file. LoadFromFile
 * opens the shared connection and fills the option fields and the byte-keyed dictionaries of
 * grades, fuelling points, price groups, price poles, EPTs, wash points and tank gauges. After
 * loading, the Set, Save, Update and Delete methods write through that same connection as well as
 * changing the in-memory copy, so the next start sees current data. AddFuellingPoint,
 * AddPricePole, AddEPT and AddWashPoint only touch the dictionaries. The static CreateConfigFile
 * builds a new file's schema, default Options rows and optional template devices over its own
 * connection. Prices, volumes and money are stored as scaled integers, which the real* and
 * PriceReal methods divide by the configured decimal places, and CloseDb must run before another
 * file is loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EmuPSS
{
    public class Config
    {
        #region Variables

        /// <summary>
        /// The single connection that every database method uses once LoadFromFile has opened it.
        /// CopyDatabase reopens it on the new file, and CloseDb sets it to null, so a persisting
        /// call made before a successful load or after CloseDb has no open connection to work with.
        /// </summary>
        private SQLiteConnection sqLite;

        // Current configuration file
        private string filename;

        // Decimalpoints for price
        private byte decimalPrice;

        // Decimalpoints for volume
        private byte decimalVolume;

        // Decimalpoints for money
        private byte decimalMoney;

        // Current transaction identifier
        private short transId;

        // Default idle behavior
        private bool defaultIdle;

        // Application logging
        private bool logging;

        // Send 0 transaction at nozzle down to pos
        // If this is set to true transaction with 0 liters will be send to PoS at nozzle down event
        private bool zeroTransToPos;

        // Delivery marked fps
        // Id of the fp's that are marked to send delivery report right after nozzle up event
        public bool DeliveryMarked;
        /// <summary>
        /// DeliveryMarked and this list are public fields that no method in this class reads or
        /// writes. Unlike the Options values they are never loaded from or saved to the database,
        /// so each run starts with false and an empty list.
        /// </summary>
        public List<byte> DeliveryMarkedIds = new List<byte>();

        // Next delivery report seqno
        // This is number that is appended to number of pp + 0 + seqno.
        // For example if fsid = 181, this value is 1, then delivery report seqn is 1810001
        // Range from 01 to 99
        private byte deliveryReportSeqNo;

        // Dictionary of grades
        // Key is id of the grade
        private Dictionary<byte, Grade> grades = new Dictionary<byte, Grade>();

        // Dictionary of fuelling points
        // Key is id of the fp
        private Dictionary<byte, FuellingPoint> fuellingPoints = new Dictionary<byte, FuellingPoint>();

        // Dictionary of price poles
        // Key is id of the pole
        private Dictionary<byte, PricePole> pricePoles = new Dictionary<byte, PricePole>();

        // Dictionary of tank gauges
        // Key is id of the tank gauge
        private Dictionary<byte, TankGauge> tankGauges = new Dictionary<byte, TankGauge>();

        // Dictionary of EPTs
        // Key is id of the EPT
        private Dictionary<byte, EPT> epts = new Dictionary<byte, EPT>();

        // Dictionary of wash points
        // Key is id of the wash point
        private Dictionary<byte, WashPoint> washPoints = new Dictionary<byte, WashPoint>();

        // Active FC price set
        // DOMS has it's own dll, so service don't know about active price set name,
        // so we need to store some price set id
        private byte fcPriceSetId;

        /// <summary>
        /// Raised through SignalPriceChanged. As a public delegate field it can also be assigned or
        /// invoked directly by any caller, so subscribers should use += so they do not replace one
        /// another.
        /// </summary>
        public EventHandler PriceChanged;

        /// <summary>
        /// Public field that no method here loads, saves or resets, so its value lasts only as long
        /// as this Config object.
        /// </summary>
        public SiteDeliveryStatus SiteDeliveryStatus;

        #endregion Variables

        // These values are default when PSS app starts.
        // Emulator can change prices and these values are ovverden.
        public string PriceFormat => "0." + new string('0', decimalPrice);
        /// <summary>
        /// Built from decimalVolume on every read, so a change made by SetDecimalPrices or
        /// LoadFromFile shows at once. With 2 decimals it yields "0.00", so 1234 scaled by
        /// realvolume prints as 12.34.
        /// </summary>
        public string VolumeFormat => "0." + new string('0', decimalVolume);
        /// <summary>
        /// Same rule for money: decimalMoney 2 gives "0.00". PriceFormat above gives "0.000" for
        /// the default 3 price decimals, and PriceRealString formats with it.
        /// </summary>
        public string MoneyFormat => "0." + new string('0', decimalMoney);

        // Prices of grades by price group
        private Dictionary<byte, Dictionary<byte, short>> priceGroups = new Dictionary<byte, Dictionary<byte, short>>();

        #region Constructors & destructors

        /// <summary>
        /// Sets the same decimal places that CreateConfigFile writes as default Options rows (price
        /// 3, volume 2, money 2). They apply only until LoadFromFile reads Dp_Price, Dp_Volume and
        /// Dp_Money, and a key missing from the file keeps these values.
        /// </summary>
        public Config()
        {
            decimalPrice = 3;
            decimalVolume = 2;
            decimalMoney = 2;
        }

        #endregion Constructors & destructors


        #region Properties

        /// <summary>
        /// Read-only view of defaultIdle, which only LoadFromFile and SetDecimalPrices change.
        /// </summary>
        public bool DefaultIdle => defaultIdle;

        /// <summary>
        /// The private setter keeps changes inside Config. Outside callers go through SetLog, which
        /// also stores the flag in the Options table.
        /// </summary>
        public bool Logging
        {
            get { return logging; }
            private set { logging = value; }
        }

        /// <summary>
        /// Changed only by LoadFromFile and SetDecimalPrices; SetDecimalPrices also persists it as
        /// the ZeroTransToPos option, with 1 for true and 0 for false.
        /// </summary>
        public bool ZeroTransToPos
        {
            get { return zeroTransToPos; }
            private set { zeroTransToPos = value; }
        }

        /// <summary>
        /// Holds the value last loaded or stored under Delivery_Report_SeqNo.
        /// SetDeliveryReportSeqNo is the only public way to advance or set it, and it persists
        /// every change.
        /// </summary>
        public byte DeliveryReportSeqNo
        {
            get { return deliveryReportSeqNo; }
            private set { deliveryReportSeqNo = value; }
        }

        /// <summary>
        /// Path of the loaded file. It is set only after LoadFromFile succeeds and is moved by
        /// CopyDatabase; CloseDb leaves it unchanged.
        /// </summary>
        public string FileName => filename;

        /// <summary>
        /// Protected virtual so a subclass can add behaviour around raising the event. The
        /// null-conditional call makes raising with no subscribers a no-op.
        /// </summary>
        protected virtual void OnPriceChanged(EventArgs e)
        {
            PriceChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Public trigger for PriceChanged with EventArgs.Empty. None of the price-updating methods
        /// in this class call it, so code that changes prices must call it for listeners to react.
        /// </summary>
        public void SignalPriceChanged()
        {
            OnPriceChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Returns the live field, not a copy, so callers that change the inner dictionaries change
        /// Config's prices without touching the database. UpdatePriceGroups and SetDomsFcPriceSetId
        /// replace the field, so a reference taken earlier stops tracking it.
        /// </summary>
        public Dictionary<byte, Dictionary<byte, short>> PriceGroups => priceGroups;

        /// <summary>
        /// Private setter: only LoadFromFile and SetDomsFcPriceSetId assign it, and the latter also
        /// persists it.
        /// </summary>
        public byte FcPriceSetId
        {
            get { return fcPriceSetId; }
            private set { fcPriceSetId = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Hands one server to each device already present in the five dictionaries. Devices
        /// created by a later LoadFromFile or added through the Add methods are not reached until
        /// this is called again, so it belongs after loading.
        /// </summary>
        public void SetDomsServer(DomsServer doms)
        {
            foreach (FuellingPoint item in fuellingPoints.Values)
                item.SetDomsServer(doms);
            foreach (TankGauge item in tankGauges.Values)
                item.SetDomsServer(doms);
            foreach (PricePole item in pricePoles.Values)
                item.SetDomsServer(doms);
            foreach (EPT item in epts.Values)
                item.SetDomsServer(doms);
            foreach (WashPoint item in washPoints.Values)
                item.SetDomsServer(doms);
        }

        // These grades are loaded from database.
        // They are default grades at app start.
        public Dictionary<byte, Grade> Grades => grades;

        /// <summary>
        /// ToArray takes a snapshot of the dictionary values, so callers can loop over it while
        /// Delete or AddFuellingPoint change the dictionary. Each read allocates a new array.
        /// </summary>
        public FuellingPoint[] Fps => fuellingPoints.Values.ToArray();

        /// <summary>
        /// Pps, Tgs, Epts and Wps return snapshots in the same way as Fps, for price poles, tank
        /// gauges, EPTs and wash points.
        /// </summary>
        public PricePole[] Pps => pricePoles.Values.ToArray();

        public TankGauge[] Tgs => tankGauges.Values.ToArray();

        public EPT[] Epts => epts.Values.ToArray();

        public WashPoint[] Wps => washPoints.Values.ToArray();

        /// <summary>
        /// The byte cast limits the result to 0 to 255; in the default unchecked context a count of
        /// 256 would read as 0. GradeCount below works the same way.
        /// </summary>
        public byte FpCount => (byte)fuellingPoints.Count();

        public byte GradeCount => (byte)grades.Count();

        /// <summary>
        /// Returns null instead of throwing when the id is unknown, so callers must check the
        /// result. GetGrade, GetWp, GetPricePole, GetTankGauge and GetEPT follow the same pattern.
        /// </summary>
        public FuellingPoint GetFp(byte id)
        {
            if (fuellingPoints.ContainsKey(id))
                return fuellingPoints[id];
            return null;
        }

        public Grade GetGrade(byte id)
        {
            if (grades.ContainsKey(id))
                return grades[id];
            return null;
        }

        public WashPoint GetWp(byte id)
        {
            if (washPoints.ContainsKey(id))
                return washPoints[id];
            return null;
        }

        /// <summary>
        /// Raw decimal places as loaded or set. DpPrice feeds PriceReal while realprice reads the
        /// field directly, so both always use the same setting.
        /// </summary>
        public byte DpPrice => decimalPrice;

        public byte DpVolume => decimalVolume;

        public byte DpMoney => decimalMoney;

        /// <summary>
        /// Turns a scaled integer into its real amount by dividing by ten to the power of
        /// decimalMoney: with 2 decimals 1234 gives 12.34, and with 3 it gives 1.234. Any setting
        /// outside 1 to 3, including 0, returns the integer unchanged.
        /// </summary>
        public decimal realmoney(int money)
        {
            switch (decimalMoney)
            {
                case 1:
                    return money / 10m;
                case 2:
                    return money / 100m;
                case 3:
                    return money / 1000m;
                default:
                    return money;
            }
        }

        /// <summary>
        /// Same scaling as realmoney, driven by decimalPrice: with the default 3, a stored price of
        /// 145 becomes 0.145. PriceReal gives the same result for short inputs.
        /// </summary>
        public decimal realprice(int price)
        {
            switch (decimalPrice)
            {
                case 1:
                    return price / 10m;
                case 2:
                    return price / 100m;
                case 3:
                    return price / 1000m;
                default:
                    return price;
            }
        }

        /// <summary>
        /// Same scaling again, driven by decimalVolume: with the default 2, 1234 becomes 12.34, and
        /// settings outside 1 to 3 leave the integer unscaled.
        /// </summary>
        public decimal realvolume(int volume)
        {
            switch (decimalVolume)
            {
                case 1:
                    return volume / 10m;
                case 2:
                    return volume / 100m;
                case 3:
                    return volume / 1000m;
                default:
                    return volume;
            }
        }

        // Close database connection before opening other config file
        public void CloseDb()
        {
            // Close comes first and the later statements only touch in-memory state. The field is
            // set to null so the closed connection is not reused; LoadFromFile creates a fresh
            // one.
            sqLite.Close();
            sqLite = null;
            // Emptying the device, grade and price dictionaries keeps nothing from the old file
            // for the next LoadFromFile. The scalar option fields keep their values until the next
            // file's Options rows overwrite them, and an option missing there stays at the old
            // file's value.
            grades.Clear();
            fuellingPoints.Clear();
            pricePoles.Clear();
            tankGauges.Clear();
            epts.Clear();
            washPoints.Clear();
            priceGroups.Clear();
            PriceGroups.Clear();
        }

        /// <summary>
        /// Updates the in-memory flag first, then upserts the Logging row as 1 or 0. INSERT OR
        /// REPLACE relies on the UNIQUE key column of Options, so an existing row is replaced
        /// rather than duplicated.
        /// </summary>
        public void SetLog(bool active)
        {
            Logging = active;
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO Options VALUES(@key, @value)", sqLite))
            {
                sqLite_cmd.Parameters.Clear();
                sqLite_cmd.Parameters.AddWithValue("@key", "Logging");
                sqLite_cmd.Parameters.AddWithValue("@value", Logging ? 1 : 0);
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // Change some default values
        public void SetDecimalPrices(byte price, byte volume, byte money, bool defidle, bool zerotranstopos)
        {
            // Changing decimals does not rescale stored integers. A price stored as 145 reads as
            // 0.145 with 3 decimals but as 1.45 after switching to 2, so existing prices may need
            // re-entering.
            decimalPrice = price;
            decimalVolume = volume;
            decimalMoney = money;
            defaultIdle = defidle;
            ZeroTransToPos = zerotranstopos;
            // One command is reused for all five rows, and clearing its parameters before each key
            // keeps only the current @key and @value bound. The two flags are stored as 1 or 0,
            // matching how LoadFromFile compares them with 1.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO Options VALUES(@key, @value)", sqLite))
            {
                sqLite_cmd.Parameters.Clear();
                sqLite_cmd.Parameters.AddWithValue("@key", "Dp_Price");
                sqLite_cmd.Parameters.AddWithValue("@value", decimalPrice);
                sqLite_cmd.ExecuteNonQuery();
                sqLite_cmd.Parameters.Clear();
                sqLite_cmd.Parameters.AddWithValue("@key", "Dp_Volume");
                sqLite_cmd.Parameters.AddWithValue("@value", decimalVolume);
                sqLite_cmd.ExecuteNonQuery();
                sqLite_cmd.Parameters.Clear();
                sqLite_cmd.Parameters.AddWithValue("@key", "Dp_Money");
                sqLite_cmd.Parameters.AddWithValue("@value", decimalMoney);
                sqLite_cmd.ExecuteNonQuery();
                sqLite_cmd.Parameters.Clear();
                sqLite_cmd.Parameters.AddWithValue("@key", "defaultIdle");
                sqLite_cmd.Parameters.AddWithValue("@value", (defidle) ? 1 : 0);
                sqLite_cmd.ExecuteNonQuery();
                sqLite_cmd.Parameters.Clear();
                sqLite_cmd.Parameters.AddWithValue("@key", "ZeroTransToPos");
                sqLite_cmd.Parameters.AddWithValue("@value", (zerotranstopos) ? 1 : 0);
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // Update and save delivery report seqno
        public void SetDeliveryReportSeqNo(byte value = 0)
        {
            // A value of 0 means advance by one: 99 becomes 100, which wraps to 1, so the
            // automatic sequence runs 1 to 99 and never yields 0. A nonzero argument is stored as
            // given without a range check; for example 150 stays 150 until the next advance wraps
            // 151 to 1.
            if (value == 0)
            {
                DeliveryReportSeqNo++;
                if (DeliveryReportSeqNo > 99) DeliveryReportSeqNo = 1;
            }
            else
            {
                DeliveryReportSeqNo = value;
            }
            // The new number is upserted under Delivery_Report_SeqNo, so the sequence continues
            // from the same point the next time the file is loaded.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO Options VALUES(@key, @value)", sqLite))
            {
                sqLite_cmd.Parameters.Clear();
                sqLite_cmd.Parameters.AddWithValue("@key", "Delivery_Report_SeqNo");
                sqLite_cmd.Parameters.AddWithValue("@value", DeliveryReportSeqNo);
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // Update price group's prices when grade prices in grades view are changed
        public void UpdateGradePrices(Grade gr, short[] prices)
        {
            // count pairs each price group, in the order the outer dictionary enumerates them,
            // with prices[count]. The caller must supply at least one price per group in that same
            // order or the array index throws; extra prices are ignored. With groups 1 and 2 and
            // prices {150, 130}, group 1 gets 150 and group 2 gets 130 for this grade.
            int count = 0;
            foreach (var item in PriceGroups)
            {
                // The indexer adds the grade if the group lacked it and otherwise overwrites it.
                // Changing the inner dictionary during the loop is allowed because the outer
                // dictionary itself is not modified.
                item.Value[gr.Id] = prices[count];

                // An upsert keyed on the (price_group_id, grade_id) primary key, so the row is
                // created or replaced to match the in-memory change.
                using (SQLiteCommand cmd = new SQLiteCommand("INSERT OR REPLACE INTO PriceGroupDetails (price_group_id, grade_id, price) VALUES (@price_group_id, @grade_id, @price)", sqLite))
                {
                    cmd.Parameters.AddWithValue("@price_group_id", item.Key);
                    cmd.Parameters.AddWithValue("@grade_id", gr.Id);
                    cmd.Parameters.AddWithValue("@price", prices[count]);
                    cmd.ExecuteNonQuery();
                }
                count++;
            }
        }

        // Update price groups after they have been edited in price group view
        public void UpdatePriceGroups(Dictionary<byte, Dictionary<byte, short>> pg)
        {
            // A fresh dictionary with copied inner dictionaries is built instead of keeping pg, so
            // later edits the caller makes to its own dictionaries do not leak into Config. Code
            // that held the old PriceGroups reference keeps seeing the old prices.
            priceGroups = new Dictionary<byte, Dictionary<byte, short>>();
            foreach (var item in pg.Keys)
            {
                byte pgi = item;
                Dictionary<byte, short> pd = new Dictionary<byte, short>();
                // PriceGroups now returns the new field assigned above, so the inner dictionary is
                // registered before it is filled. The key cannot repeat because it comes from pg's
                // own keys.
                PriceGroups.Add(pgi, pd);
                foreach (var item2 in pg[pgi])
                {
                    pd.Add(item2.Key, item2.Value);
                }
            }

            // Write new values to Database
            // First clear table
            using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM PriceGroupDetails", sqLite))
            {
                // The table is emptied first so that groups and grades absent from pg are also
                // removed from the file, not just left unchanged.
                cmd.ExecuteNonQuery();
            }
            // One command is reused, with its parameters cleared for each row. Because the table
            // was just emptied, INSERT OR REPLACE never meets an existing row here.
            using (SQLiteCommand cmd = new SQLiteCommand("INSERT OR REPLACE INTO PriceGroupDetails (price_group_id, grade_id, price) VALUES (@price_group_id, @grade_id, @price)", sqLite))
            {
                foreach (var item in pg.Keys)
                {
                    var pgi = item;
                    foreach (var item2 in pg[pgi])
                    {
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@price_group_id", pgi);
                        cmd.Parameters.AddWithValue("@grade_id", item2.Key);
                        cmd.Parameters.AddWithValue("@price", item2.Value);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        #region Grades

        // Update grade in database and app values (if it's new grade)
        public bool SaveGrade(Grade gr, bool insert = false)
        {
            // For a new grade the dictionary entry is added before the database write. An id that
            // is already present makes Dictionary.Add throw before any SQL runs.
            if (insert)
            {
                grades.Add(gr.Id, gr);
            }

            // The insert follows the Grades column order id, name, density,
            // temperature_coefficient, and the update matches on id. The result is true only when
            // exactly one row changed, so updating an id that is not in the table returns false,
            // even though the Grade object may already hold the new values.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand((insert) ? "INSERT INTO Grades VALUES (@id, @name, @density, @tc)" : "UPDATE Grades SET name = @name, density = @density, temperature_coefficient = @tc WHERE id = @id", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@id", gr.Id);
                sqLite_cmd.Parameters.AddWithValue("@name", gr.Name);
                sqLite_cmd.Parameters.AddWithValue("@density", gr.Density);
                sqLite_cmd.Parameters.AddWithValue("@tc", gr.TC);
                return (sqLite_cmd.ExecuteNonQuery() == 1);
            }
        }

        // Delete grade from database and remove from app
        public void DeleteGrade(Grade gr)
        {
            // The id is copied before anything is removed and is reused for every delete. The
            // dictionary entry goes first, then every nozzle option pointing at the grade is set
            // to null, and only then are the related rows removed, with the grade itself last.
            byte gradeId = gr.Id;
            grades.Remove(gr.Id);
            foreach (FuellingPoint fp in Fps)
            {
                // the nozzles of the grade go with it
                for (int i = 0; i < fp.Options.Length; i++)
                    if (fp.Options[i] != null && fp.Options[i].GradeId == gradeId) fp.Options[i] = null;
                // Every fuelling point is written back, changed or not, so its stored row matches
                // the in-memory one. Looping over Fps works on an array snapshot, so Save cannot
                // disturb the loop.
                Save(fp);
            }
            // Each table that refers to a grade id, whether under grade_id or product_id, is
            // cleared of it so no row keeps pointing at a grade that no longer exists.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM FpGradeOptions WHERE grade_id = @gradeId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@gradeId", gradeId);
                sqLite_cmd.ExecuteNonQuery();
            }
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM Dispensers WHERE grade_id = @gradeId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@gradeId", gradeId);
                sqLite_cmd.ExecuteNonQuery();
            }
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM TGProductSetting WHERE product_id = @gradeId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@gradeId", gradeId);
                sqLite_cmd.ExecuteNonQuery();
            }
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM EPTFpProduct WHERE product_id = @gradeId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@gradeId", gradeId);
                sqLite_cmd.ExecuteNonQuery();
            }
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM EPTHoseProduct WHERE product_id = @gradeId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@gradeId", gradeId);
                sqLite_cmd.ExecuteNonQuery();
            }
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM PriceGroupDetails WHERE grade_id = @gradeId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@gradeId", gradeId);
                sqLite_cmd.ExecuteNonQuery();
            }
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM Grades WHERE id = @gradeId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@gradeId", gradeId);
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region FuellingPoint

        // Fuelling Point
        public bool SaveFuellingPointState(FuellingPoint fp)
        {
            // Writes the main and sub state, lock and the three transaction statuses, and leaves
            // money, modes and JSON alone. The result is true only when exactly one row with this
            // id was updated, so a point never saved returns false.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("UPDATE FuellingPoints SET main_state = @ms, sub_state = @ss, lock_id = @lockId, trans1_status = @t1, trans2_status = @t2, trans3_status = @t3 WHERE id = @id", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@id", fp.Id);
                sqLite_cmd.Parameters.AddWithValue("@ms", fp.MainState);
                sqLite_cmd.Parameters.AddWithValue("@ss", fp.SubState);
                sqLite_cmd.Parameters.AddWithValue("@lockId", fp.LockId);
                sqLite_cmd.Parameters.AddWithValue("@t1", fp.Trans1);
                sqLite_cmd.Parameters.AddWithValue("@t2", fp.Trans2);
                sqLite_cmd.Parameters.AddWithValue("@t3", fp.Trans3);
                return (sqLite_cmd.ExecuteNonQuery() == 1);
            }
        }

        // Update fuelling point nozzle options
        public bool SaveFuellingPointGradeOptions(FuellingPoint fp)
        {
            // Options must have at least five entries, since indexes 0 to 4 are read; the result
            // is true only when exactly one row matched.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("UPDATE FpGradeOptions SET p1 = @p1, p2 = @p2, p3 = @p3, p4 = @p4, p5 = @p5 WHERE grade_id = @id", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@id", fp.Id);
                sqLite_cmd.Parameters.AddWithValue("@p1", fp.Options[0]);
                sqLite_cmd.Parameters.AddWithValue("@p2", fp.Options[1]);
                sqLite_cmd.Parameters.AddWithValue("@p3", fp.Options[2]);
                sqLite_cmd.Parameters.AddWithValue("@p4", fp.Options[3]);
                sqLite_cmd.Parameters.AddWithValue("@p5", fp.Options[4]);
                return (sqLite_cmd.ExecuteNonQuery() == 1);
            }
        }

        // Update fuelling point states in current fuelling point group
        // Because fuelling points are active, their states are updated constantly. We need that data stored to database
        // Current group must be updated too, so that group can be switched without getting back to start or idle state
        public bool SaveFuellingPointStates(FuellingPoint fp)
        {
            // Narrower than SaveFuellingPointState because only main and sub state change, which
            // suits frequent writes while a point is active. Returns true only when one row
            // matched.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("UPDATE FuellingPoints SET main_state = @ms, sub_state = @ss WHERE id = @fpId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@fpId", fp.Id);
                sqLite_cmd.Parameters.AddWithValue("@ms", fp.MainState);
                sqLite_cmd.Parameters.AddWithValue("@ss", fp.SubState);
                return (sqLite_cmd.ExecuteNonQuery() == 1);
            }
        }

        // Delete fuelling point
        public void Delete(FuellingPoint fp)
        {
            // The row is deleted before the dictionary entry is removed. An id missing from either
            // is simply ignored, since neither DELETE nor Dictionary.Remove fails on it.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM FuellingPoints WHERE id = @fpId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@fpId", fp.Id);
                sqLite_cmd.ExecuteNonQuery();
            }
            fuellingPoints.Remove(fp.Id);
        }

        #endregion

        #region Database

        // Load configuration from file and fills services' variables
        public bool LoadFromFile(string filename)
        {
            try
            {
                // The new connection replaces the field before any read, so later methods use this
                // file even if loading fails partway.
                sqLite = new SQLiteConnection(string.Format("Data Source={0};Version=3;", filename));
                sqLite.Open();
                // Options rows are key/value pairs: column 0 holds the key text and column 1 the
                // integer value. Unknown keys are ignored, and absent keys leave the field at its
                // current value, which is the constructor default or whatever an earlier file set.
                using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT * FROM Options", sqLite))
                using (var reader = sqLite_cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        switch (reader.GetString(0))
                        {
                            case "Dp_Price":
                                decimalPrice = reader.GetByte(1);
                                break;

                            case "Dp_Volume":
                                decimalVolume = reader.GetByte(1);
                                break;

                            case "Dp_Money":
                                decimalMoney = reader.GetByte(1);
                                break;

                            case "Trans_Id":
                                transId = reader.GetInt16(1);
                                break;

                            case "defaultIdle":
                                // Booleans are stored as integers and only exactly 1 counts as
                                // true, so a stored 2 reads as false.
                                defaultIdle = reader.GetByte(1) == 1;
                                break;

                            case "FcPriceSetId":
                                FcPriceSetId = reader.GetByte(1);
                                break;

                            case "ZeroTransToPos":
                                ZeroTransToPos = reader.GetByte(1) == 1;
                                break;

                            case "Logging":
                                Logging = reader.GetByte(1) == 1;
                                break;

                            case "Delivery_Report_SeqNo":
                                DeliveryReportSeqNo = reader.GetByte(1);
                                break;
                        }
                    }
                }

                // Each collection is cleared just before its query so a reload does not mix rows.
                // Dictionary.Add throws on a duplicate id, which sends the whole load to the
                // catch.
                grades.Clear();
                using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT id, name, density, temperature_coefficient FROM Grades", sqLite))
                using (var reader = sqLite_cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The grade id is read from column 0 twice, once as the dictionary key and
                        // once for the object, so the key always equals the grade's own id.
                        grades.Add(reader.GetByte(0), new Grade(
                            this,                   // Config
                            reader.GetByte(0),      // Grade id
                            reader.GetString(1),    // Name
                            reader.GetDecimal(2),   // Density
                            reader.GetDecimal(3))); // Temperature Coefficient
                    }
                }
                fuellingPoints.Clear();
                // Columns are read by position, so this SELECT list must stay in step with the
                // constructor arguments below, whatever order the table was created with. SQLite
                // table names are case-insensitive, so the lowercase name finds FuellingPoints,
                // and ORDER BY id sets the order in which points are added.
                using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT id, main_state, sub_state, lock_id, trans1_status, trans2_status, trans3_status, last_money, grade_id, op_id, sm_id, fm_gm_id, pg_id, options_json, op_modes_json FROM fuellingPoints ORDER BY id", sqLite))
                using (var reader = sqLite_cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        fuellingPoints.Add(reader.GetByte(0), new FuellingPoint(
                            this,                       // Config
                            reader.GetByte(0),          // Fp id
                            (FpMainState)reader.GetByte(1),// Main state
                            (FpSubState)reader.GetByte(2), // Sub state
                            reader.GetByte(3),          // Lock id
                            reader.GetInt16(4),         // Trans1 id
                            reader.GetInt16(5),         // Trans2 id
                            reader.GetInt16(6),         // Trans3 id
                            reader.GetInt32(7),         // Money total
                            reader.GetByte(8),          // Grade id
                            reader.GetByte(9),          // Operation mode id
                            reader.GetByte(10),         // Service mode id
                            reader.GetByte(11),         // Fuelling mode group id
                            reader.GetByte(12),         // Price group id
                            reader.GetString(13),       // Grade options (nozzles) json
                            reader.GetString(14)        // Operation modes json
                            ));
                    }
                }

                priceGroups.Clear();
                // price is read as Int32 and narrowed to short, so values above 32767 wrap. A
                // repeated group and grade pair would be skipped, keeping the first, although the
                // table's primary key rules out repeats in files made by CreateConfigFile.
                using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT price_group_id, grade_id, price FROM PriceGroupDetails", sqLite))
                using (var reader = sqLite_cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var pgId = reader.GetByte(0);
                        var gradeId = reader.GetByte(1);
                        var price = (short)reader.GetInt32(2);
                        if (!priceGroups.ContainsKey(pgId)) priceGroups[pgId] = new Dictionary<byte, short>();
                        if (!priceGroups[pgId].ContainsKey(gradeId))
                        {
                            priceGroups[pgId].Add(gradeId, price);
                        }
                    }
                }

                pricePoles.Clear();
                // The option_row column holds the pole's options as JSON text, which is passed
                // unparsed to the PricePole constructor.
                using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT id, main_state, sub_state, option_row FROM pricePoles", sqLite))
                using (var reader = sqLite_cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        pricePoles.Add(reader.GetByte(0), new PricePole(
                            this,                   // Config
                            reader.GetByte(0),      // PP id
                            (PpMainState)reader.GetByte(1), // Main state
                            (PpSubState)reader.GetByte(2),  // Sub state
                            reader.GetString(3)     // OptionRowJson string
                            ));
                    }
                }

                epts.Clear();
                // The three state bytes are cast straight to their enums. C# enum casts do not
                // check values, so a byte with no matching member is kept as its number.
                using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT id, main_state, sub_state, error_state FROM EPT", sqLite))
                using (var reader = sqLite_cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        epts.Add(reader.GetByte(0), new EPT(
                            this,                       // Config
                            reader.GetByte(0),          // EPT id
                            (EptMainState)reader.GetByte(1),    // Main state
                            (EptSubStates)reader.GetByte(2), // Sub state
                            (EptErrorStates)reader.GetByte(3))); // Erro state
                    }
                }

                washPoints.Clear();
                // error_date and options_json are nullable in the schema, but GetDateTime and
                // GetString cannot read a NULL. A wash point row therefore needs both filled to
                // load.
                using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT id, main_state, sub_state, sub_state2, sm_id, lock_id, wash_id, guidance_indicator, error_code, error_date, options_json FROM WashPoints", sqLite))
                using (var reader = sqLite_cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        washPoints.Add(reader.GetByte(0), new WashPoint(
                            this,                       // Config
                            reader.GetByte(0),          // Wp id
                            (MainState)reader.GetByte(1), // Main state
                            (SubStates)reader.GetByte(2), // Sub state
                            (SubStates2)reader.GetByte(3), // Sub state 2
                            reader.GetByte(4),          // SiteModeId
                            reader.GetByte(5),          // LockId
                            reader.GetByte(6),          // WashId
                            reader.GetByte(7),          // Guidance indicator
                            reader.GetByte(8),          // ErrorCode
                            reader.GetDateTime(9),      // Error Date
                            reader.GetString(10)        // Options string
                            ));
                    }
                }

                tankGauges.Clear();
                // alarm_status is read as Int32 before the enum cast, unlike the byte-sized state
                // columns, so it can carry values above 255.
                using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT id, main_state, sub_state, alarm_status, price_board_group_id, grosstemp_group_id, gross_std_vol, gross_volume, net_volume, density_probe_temp," +
                    " tank_height, data_last_update_date_time, options_json FROM TankGauges", sqLite))
                using (var reader = sqLite_cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tankGauges.Add(reader.GetByte(0), new TankGauge(
                            this,                       // Config
                            reader.GetByte(0),          // Tankgauge id
                            (TgMainState)reader.GetByte(1), // Main state
                            (TgSubState)reader.GetByte(2), // Sub state
                            (TgAlarmStatus)reader.GetInt32(3), // Alarm status
                            reader.GetByte(4),          // Price board group id
                            reader.GetByte(5),          // GrossTemp group id
                            reader.GetInt32(6),         // Gross standard volume
                            reader.GetInt32(7),         // Gross volume
                            reader.GetInt32(8),         // Net volume
                            reader.GetInt32(9),         // Density probe temperature
                            reader.GetInt32(10),        // Tank height
                            reader.GetDateTime(11),     // Data last update date and time
                            reader.GetString(12)        // Tank gauge options json string
                            ));
                    }
                }

                // The file name is recorded only after every table has loaded, so FileName keeps
                // the previous path when loading fails.
                this.filename = filename;
                return true;
            }
            catch (Exception Fail)
            {
                // Any exception from opening or reading closes the connection and shows its
                // message in a dialog instead of propagating, so the caller only sees false.
                // Collections filled before the failure keep their rows, so a caller that gets
                // false should load again before relying on them.
                sqLite?.Close();
                MessageBox.Show(Fail.Message);
                return false;
            }
        }

        // Copy database to new file
        // When copy is complete database is actives
        public void CopyDatabase(string newfilename)
        {
            // The connection is closed before copying so the file is not held open during
            // File.Copy, and the copy overwrites newfilename if it exists. Afterwards every write
            // goes to the new file, the original stays as it was at the moment of the copy, and
            // the in-memory data is untouched.
            sqLite.Close();
            File.Copy(filename, newfilename, true);
            filename = newfilename;
            sqLite = new SQLiteConnection(string.Format("Data Source={0};Version=3;", filename));
            sqLite.Open();
        }

        // Add new transaction and returns it's id
        public short AddTransaction(byte grade_id, byte option_no, int price, int money, int volume, DateTime start_time)
        {
            // Ids run from 1 to 9999: a new file's 0 gives 1 first, and 9999 wraps to 1. Because
            // the insert is INSERT OR REPLACE on the unique id, a wrapped id overwrites the
            // earlier transaction with that number.
            transId++;
            if (transId > 9999)
                transId = 1;
            // Positional insert in the Transactions column order. @date fills both start_time and
            // last_update_time, so a new transaction starts with the two equal.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO Transactions VALUES(@id, @grade, @optionNo, @price, @money, @volume," +
                " @date, @date)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@id", transId);
                sqLite_cmd.Parameters.AddWithValue("@grade", grade_id);
                sqLite_cmd.Parameters.AddWithValue("@optionNo", option_no);
                sqLite_cmd.Parameters.AddWithValue("@price", price);
                sqLite_cmd.Parameters.AddWithValue("@money", money);
                sqLite_cmd.Parameters.AddWithValue("@volume", volume);
                sqLite_cmd.Parameters.AddWithValue("@date", start_time);
                sqLite_cmd.ExecuteNonQuery();
            }
            // The counter is persisted after each transaction so the next LoadFromFile resumes
            // from it through the Trans_Id option.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO Options VALUES('Trans_Id', @transid)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@transid", transId);
                sqLite_cmd.ExecuteNonQuery();
            }
            return transId;
        }

        // Load transaction by id
        public Transaction LoadTransaction(short id)
        {
            // Returns null when no row has this id; otherwise the matching row becomes a
            // Transaction carrying the requested id.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("SELECT grade_id, option_no, price, money, volume, start_time, last_update_time FROM Transactions WHERE id = @id", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@id", id);
                using (SQLiteDataReader reader = sqLite_cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return new Transaction(id,                  // Id
                            reader.GetByte(0),                      // Grade id
                            reader.GetByte(1),                      // Option no
                            reader.GetInt32(2),                     // Price
                            reader.GetInt32(3),                     // Money
                            reader.GetInt32(4),                     // Volume
                            reader.GetDateTime(5),                  // Start time
                            reader.GetDateTime(6)                   // Last update time
                            );
                    }
                    return null;
                }
            }
        }

        // Create config file to app's run directory
        public static bool CreateConfigFile(string filename, TemplateNew template)
        {
            // Static and independent of any loaded Config: it opens its own connection on the new
            // file, creates every table, seeds Options, then applies the chosen template.
            // Exceptions are not caught here, and the method returns true whenever it reaches the
            // end.
            SQLiteConnection.CreateFile(filename);
            SQLiteConnection sql = new SQLiteConnection(string.Format("Data Source={0};Version=3;", filename));
            sql.Open();
            // The UNIQUE key is what lets the INSERT OR REPLACE statements elsewhere overwrite a
            // setting instead of adding a second row.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE Options (" +
                "key TEXT UNIQUE NOT NULL," +
                "value INTEGER NOT NULL)", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Insert values to database
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Options" +
                " VALUES('Dp_Price', 3)," +
                "('Dp_Volume', 2)," +
                "('Dp_Money', 2)," +
                "('Trans_Id', 0)," +
                "('defaultIdle', 0)," +
                "('FcPriceSetId', 1)," +
                "('Logging', 0)," +
                "('Delivery_Report_SeqNo', 1)," +
                "('ZeroTransToPos', 0)", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Create tables
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE Transactions (" +
                        "id INTEGER UNIQUE NOT NULL, " +
                        "grade_id INTEGER NOT NULL, " +
                        "option_no INTEGER NOT NULL, " +
                        "price INTEGER NOT NULL, " +
                        "money INTEGER NOT NULL, " +
                        "volume INTEGER NOT NULL, " +
                        "start_time DATETIME NOT NULL, " +
                        "last_update_time DATETIME NOT NULL" +
                    ")", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // density and temperature_coefficient are declared INTEGER, yet the templates insert
            // fractions such as 0.750. SQLite stores a value that cannot convert exactly to an
            // integer as a real, and LoadFromFile reads it back with GetDecimal.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE Grades (" +
                    "id INTEGER UNIQUE NOT NULL, " +
                    "name TEXT NOT NULL, " +
                    "density INTEGER NOT NULL, " +
                    "temperature_coefficient INTEGER NOT NULL" +
                    ")", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // This column order differs from the SELECT list in LoadFromFile and matters only to
            // positional inserts. The template inserts put lock_id, last_money and grade_id before
            // the three transaction statuses, and op_modes_json before options_json.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE FuellingPoints (" +
                        "id INTEGER UNIQUE NOT NULL," +
                        "main_state INTEGER NOT NULL," +
                        "sub_state INTEGER NOT NULL," +
                        "lock_id INTEGER NOT NULL," +
                        "last_money INTEGER NOT NULL," +
                        "grade_id INTEGER NOT NULL," +
                        "op_id INTEGER NOT NULL," +
                        "sm_id INTEGER NOT NULL," +
                        "fm_gm_id INTEGER NOT NULL," +
                        "trans1_status INTEGER NOT NULL," +
                        "trans2_status INTEGER NOT NULL," +
                        "trans3_status INTEGER NOT NULL," +
                        "pg_id INTEGER NOT NULL," +
                        "op_modes_json TEXT NOT NULL," +
                        "options_json TEXT NOT NULL" +
                        ")", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // One row per grade_id, with five p columns that SaveFuellingPointGradeOptions
            // updates; the templates seed them with zeros.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE FpGradeOptions (" +
                        "grade_id INTEGER UNIQUE NOT NULL," +
                        "p1 INTEGER NOT NULL," +
                        "p2 INTEGER NOT NULL," +
                        "p3 INTEGER NOT NULL," +
                        "p4 INTEGER NOT NULL," +
                        "p5 INTEGER NOT NULL" +
                        ")", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Positional template inserts follow this order, with data_last_update_date_time
            // coming before tank_height.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE TankGauges (" +
                                    "id INTEGER UNIQUE NOT NULL," +
                                    "main_state INTEGER NOT NULL," +
                                    "sub_state INTEGER NOT NULL," +
                                    "alarm_status INTEGER NOT NULL," +
                                    "price_board_group_id INTEGER NOT NULL," +
                                    "grosstemp_group_id INTEGER NOT NULL," +
                                    "gross_std_vol INTEGER NOT NULL," +
                                    "gross_volume INTEGER NOT NULL," +
                                    "net_volume INTEGER NOT NULL," +
                                    "density_probe_temp INTEGER NOT NULL," +
                                    "data_last_update_date_time DATETIME NOT NULL," +
                                    "tank_height INTEGER NOT NULL," +
                                    "options_json TEXT NOT NULL)", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Dispensers, TGProductSetting, EPTFpProduct and EPTHoseProduct are created here, but
            // in this class only DeleteGrade touches them, by deleting rows; the templates leave
            // them empty.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE Dispensers (" +
                                    "id INTEGER UNIQUE NOT NULL," +
                                    "grade_id INTEGER NOT NULL," +
                                    "tank_gauge_id INTEGER NOT NULL," +
                                    "option_no INTEGER NOT NULL)", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE TGProductSetting (" +
                                    "tg_id INTEGER NOT NULL," +
                                    "product_id INTEGER NOT NULL," +
                                    "display_name TEXT NOT NULL)", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // The templates and Save(PricePole) insert positionally into id, main_state,
            // sub_state, option_row.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE PricePoles (" +
                                    "id INTEGER UNIQUE NOT NULL," +
                                    "main_state INTEGER NOT NULL," +
                                    "sub_state INTEGER NOT NULL," +
                                    "option_row TEXT NOT NULL)", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // The composite primary key allows one price per grade in each price group, and the
            // INSERT OR REPLACE calls rely on it to overwrite rather than duplicate.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE PriceGroupDetails (" +
                                    "price_group_id INTEGER NOT NULL," +
                                    "grade_id INTEGER NOT NULL, " +
                                    "price INTEGER NOT NULL, " +
                                    "PRIMARY KEY (price_group_id, grade_id))", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Save(EPT) inserts its four values positionally in this order, and the id primary key
            // makes its upsert replace an existing EPT.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE EPT (" +
                                    "id INTEGER NOT NULL, " +
                                    "main_state INTEGER NOT NULL, " +
                                    "sub_state INTEGER NOT NULL, " +
                                    "error_state INTEGER NOT NULL," +
                                    "PRIMARY KEY (id)" +
                                    ")", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE EPTFpProduct (" +
                                    "fp_id INTEGER NOT NULL," +
                                    "product_id INTEGER NOT NULL)", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE EPTHoseProduct (" +
                        "hose_id INTEGER NOT NULL, " +
                        "product_id INTEGER NOT NULL)", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Every column except id is nullable with a default, unlike the other device tables.
            // Save(WashPoint) names its columns, so this order matters only to the template
            // inserts.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("CREATE TABLE WashPoints (" +
                        "id INTEGER NOT NULL, " +
                        "main_state INTEGER NULL DEFAULT 0 , " +
                        "sub_state INTEGER NULL DEFAULT 0 , " +
                        "sub_state2 INTEGER NULL DEFAULT 0 , " +
                        "lock_id INTEGER NULL DEFAULT 0 , " +
                        "sm_id INTEGER NULL DEFAULT 0 , " +
                        "wash_id INTEGER NULL DEFAULT 0 , " +
                        "guidance_indicator INTEGER NULL DEFAULT 0 , " +
                        "error_code INTEGER NULL DEFAULT 0 , " +
                        "error_date DATETIME NULL , " +
                        "options_json TEXT NULL ," +
                        "PRIMARY KEY (id))", sql))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Each template fills the empty tables over the same connection. An unlisted template
            // value leaves only the schema and Options.
            switch (template)
            {
                case TemplateNew.gr1fp1:
                    CreateGr1fp1(sql);
                    break;

                case TemplateNew.gr2fp2t2pp1:
                    CreateGr2fp2T2Pp1(sql);
                    break;

                case TemplateNew.gr3fp4t3wp1:
                    CreateGr3fp4T3Wp1(sql);
                    break;

                case TemplateNew.gr4fp4t4pp2:
                    CreateGr4fp4T4Pp2(sql);
                    break;

                case TemplateNew.gr4fp8t5wp1pp1:
                    CreateGr4fp8T5Wp1Pp1(sql);
                    break;

                default:
                    break;
            }
            // Closed only after the template has run, so the file holds every row before another
            // connection opens it.
            sql.Close();
            return true;
        }

        // 1gr-1fp
        private static void CreateGr1fp1(SQLiteConnection sqLite)
        {
            // Creates one grade, one price group entry and one fuelling point.
            string pumpmodels, optionsjson;
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(1, 'Gasoline 91', 0.750, 0.00095)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Prices are scaled integers: 145 in group 1 reads as 0.145 with the seeded 3 price
            // decimals.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails VALUES(1, 1, 145)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // The modes JSON nests objects under string keys, and its Opmid, SmId, FmgId and PgId
            // match the op_id 1, sm_id 11, fm_gm_id 1 and pg_id 1 columns of the row inserted
            // below. The options list holds one nozzle for grade 1 with TankId 0.
            pumpmodels = "{\"1\":{\"11\":{\"Opmid\":1,\"SmId\":11,\"FmgId\":1,\"PgId\":1}}}";
            optionsjson = "[{\"Id\":1,\"GradeId\":1,\"TankId\":0,\"Total\":0,\"PumpTotal\":0}]";
            // Positional values in FuellingPoints table order: id 1, main_state 0, sub_state 1,
            // lock_id 0, last_money 0, grade_id 0, op_id 1, sm_id 11, fm_gm_id 1, three zero
            // transaction statuses, pg_id 1, then the modes and options JSON.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(1, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            // Grade 1 gets an FpGradeOptions row with all five p columns at zero.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(1, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // 2gr-2fp, 2t, 1pp
        private static void CreateGr2fp2T2Pp1(SQLiteConnection sqLite)
        {
            // Creates two grades priced 145 and 167 in group 1, two fuelling points sharing the
            // same mode and nozzle JSON, one price pole and two tank gauges.
            string pumpmodels, optionsjson;
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(1, 'Gasoline 91', 0.750, 0.00095)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(2, 'Diesel', 0.830, 0.00080)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails VALUES(1, 1, 145), (1, 2, 167)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            pumpmodels = "{\"1\":{\"11\":{\"Opmid\":1,\"SmId\":11,\"FmgId\":1,\"PgId\":1}}}";
            // Two nozzles, each tied to a grade and a tank by its own id, so nozzle 2 draws grade
            // 2 from tank 2.
            optionsjson = "[{\"Id\":1,\"GradeId\":1,\"TankId\":1,\"Total\":0,\"PumpTotal\":0},{\"Id\":2,\"GradeId\":2,\"TankId\":2,\"Total\":0,\"PumpTotal\":0}]";
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(1, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            // Uses the same column values as point 1 apart from the id. The JSON strings are bound
            // as parameters, which avoids escaping their quotes inside the SQL.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(2, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(1, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(2, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // The pole's option row lists one entry per grade, each with GrId and PgId, so both
            // grades show group 1 prices.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PricePoles VALUES(1, 0, 0, '[{\"Id\":1,\"GrId\":1,\"PgId\":1},{\"Id\":2,\"GrId\":2,\"PgId\":1}]')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Positional values in TankGauges table order: states and alarm 0, price board and
            // grosstemp group 1, gross_std_vol 1000000, gross_volume 0, net_volume 2000000,
            // density_probe_temp 200, the current timestamp, tank_height 20000, then delivery JSON
            // with every field zero or null.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(1, 0, 0, 0, 1, 1, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // The second tank uses group ids 2 and otherwise the same values as the first.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(2, 0, 0, 0, 2, 2, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // 3gr-4fp, 3t, 1wp
        private static void CreateGr3fp4T3Wp1(SQLiteConnection sqLite)
        {
            // Creates three grades priced 145, 167 and 177 in group 1, four fuelling points
            // sharing one mode JSON and three-nozzle JSON, grade option rows for grades 1 to 3,
            // one EPT, three tank gauges and one wash point.
            string pumpmodels, optionsjson;
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(1, 'Gasoline 91', 0.750, 0.00095)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(2, 'Diesel', 0.830, 0.00080)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(3, 'Premium', 0.780, 0.00097)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails VALUES(1, 1, 145), (1, 2, 167), (1, 3, 177)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            pumpmodels = "{\"1\":{\"11\":{\"Opmid\":1,\"SmId\":11,\"FmgId\":1,\"PgId\":1}}}";
            optionsjson = "[{\"Id\":1,\"GradeId\":1,\"TankId\":1,\"Total\":0,\"PumpTotal\":0},{\"Id\":2,\"GradeId\":2,\"TankId\":2,\"Total\":0,\"PumpTotal\":0},{\"Id\":3,\"GradeId\":3,\"TankId\":3,\"Total\":0,\"PumpTotal\":0}]";
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(1, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(2, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(3, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(4, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(1, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(2, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(3, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // The EPT row holds id 1 with zero main, sub and error states.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO EPT VALUES(1, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(1, 0, 0, 0, 1, 1, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(2, 0, 0, 0, 2, 2, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(3, 0, 0, 0, 3, 3, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Positional values: id 1, zero for main_state, sub_state, sub_state2, lock_id, sm_id,
            // wash_id, guidance_indicator and error_code, the current timestamp as error_date, and
            // options JSON with zeroed states.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO WashPoints VALUES(1, 0, 0, 0, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, '{\"GuidenceIndicator\":0,\"MainState\":0,\"SubState\":0,\"SubState2\":0,\"WashGuidenceIndicator\":0,\"WashId\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // 4gr-4fp, 4t, 2pp
        private static void CreateGr4fp4T4Pp2(SQLiteConnection sqLite)
        {
            // Creates four grades, four fuelling points, four grade option rows, two price groups,
            // two price poles and four tank gauges. pumpmodels1 and pumpmodels2 hold identical
            // text, so points 1-2 and 3-4 get the same modes.
            string pumpmodels1, pumpmodels2, optionsjson;
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(1, 'Gasoline 91', 0.750, 0.00095)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(2, 'Diesel', 0.830, 0.00080)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(3, 'Premium', 0.780, 0.00097)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(4, 'Gas Oil', 0.840, 0.00080)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            pumpmodels1 = "{\"1\":{\"11\":{\"Opmid\":1,\"SmId\":11,\"FmgId\":1,\"PgId\":1}}}";
            pumpmodels2 = "{\"1\":{\"11\":{\"Opmid\":1,\"SmId\":11,\"FmgId\":1,\"PgId\":1}}}";
            optionsjson = "[{\"Id\":1,\"GradeId\":1,\"TankId\":1,\"Total\":0,\"PumpTotal\":0},{\"Id\":2,\"GradeId\":2,\"TankId\":2,\"Total\":0,\"PumpTotal\":0},{\"Id\":3,\"GradeId\":3,\"TankId\":3,\"Total\":0,\"PumpTotal\":0},{\"Id\":4,\"GradeId\":4,\"TankId\":4,\"Total\":0,\"PumpTotal\":0}]";
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(1, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels1);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(2, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels1);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(3, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels2);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(4, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels2);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(1, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(2, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(3, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(4, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Each statement pairs a grade's group 1 and group 2 prices, with group 2 always 20
            // lower. Grade 1 is 145 and 125, which read as 0.145 and 0.125 with 3 price decimals.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails VALUES(1, 1, 145), (2, 1, 125)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails VALUES(1, 2, 167), (2, 2, 147)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails VALUES(1, 3, 177), (2, 3, 157)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails VALUES(1, 4, 182), (2, 4, 162)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Pole 1 shows all four grades at group 1 prices, and pole 2 below points the same
            // grades at group 2.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PricePoles VALUES(1, 0, 0, '[{\"Id\":1,\"GrId\":1,\"PgId\":1},{\"Id\":2,\"GrId\":2,\"PgId\":1},{\"Id\":3,\"GrId\":3,\"PgId\":1},{\"Id\":4,\"GrId\":4,\"PgId\":1}]')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PricePoles VALUES(2, 0, 0, '[{\"Id\":1,\"GrId\":1,\"PgId\":2},{\"Id\":2,\"GrId\":2,\"PgId\":2},{\"Id\":3,\"GrId\":3,\"PgId\":2},{\"Id\":4,\"GrId\":4,\"PgId\":2}]')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(1, 0, 0, 0, 1, 1, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(2, 0, 0, 0, 2, 2, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(3, 0, 0, 0, 3, 3, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(4, 0, 0, 0, 4, 4, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // 4gr-8fp, 5t, 1wp, 1pp
        private static void CreateGr4fp8T5Wp1Pp1(SQLiteConnection sqLite)
        {
            // Creates four grades priced in group 1 only, eight fuelling points with four-nozzle
            // JSON, grade option rows for grades 1 to 4, one price pole, five tank gauges and one
            // wash point. Points 7 and 8 take pumpmodels2, whose text is the same as pumpmodels1.
            string pumpmodels1, pumpmodels2, optionsjson;
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(1, 'Gasoline 91', 0.750, 0.00095)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(2, 'Diesel', 0.830, 0.00080)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(3, 'Premium', 0.780, 0.00097)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO Grades VALUES(4, 'Gas Oil', 0.840, 0.00080)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails VALUES(1, 1, 145), (1, 2, 167), (1, 3, 177), (1, 4, 182)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            pumpmodels1 = "{\"1\":{\"11\":{\"Opmid\":1,\"SmId\":11,\"FmgId\":1,\"PgId\":1}}}";
            pumpmodels2 = "{\"1\":{\"11\":{\"Opmid\":1,\"SmId\":11,\"FmgId\":1,\"PgId\":1}}}";
            optionsjson = "[{\"Id\":1,\"GradeId\":1,\"TankId\":1,\"Total\":0,\"PumpTotal\":0},{\"Id\":2,\"GradeId\":2,\"TankId\":2,\"Total\":0,\"PumpTotal\":0},{\"Id\":3,\"GradeId\":3,\"TankId\":3,\"Total\":0,\"PumpTotal\":0},{\"Id\":4,\"GradeId\":4,\"TankId\":4,\"Total\":0,\"PumpTotal\":0}]";
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(1, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels1);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(2, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels1);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(3, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels1);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(4, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels1);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(5, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels1);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(6, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels1);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(7, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels2);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FuellingPoints VALUES(8, 0, 1, 0, 0, 0, 1, 11, 1, 0, 0, 0, 1, @pumpmodels, @optionsjson)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pumpmodels", pumpmodels2);
                sqLite_cmd.Parameters.AddWithValue("@optionsjson", optionsjson);
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(1, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(2, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(3, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO FpGradeOptions VALUES(4, 0, 0, 0, 0, 0)", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PricePoles VALUES(1, 0, 0, '[{\"Id\":1,\"GrId\":1,\"PgId\":1},{\"Id\":2,\"GrId\":2,\"PgId\":1},{\"Id\":3,\"GrId\":3,\"PgId\":1},{\"Id\":4,\"GrId\":4,\"PgId\":1}]')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(1, 0, 0, 0, 1, 1, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(2, 0, 0, 0, 2, 2, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(3, 0, 0, 0, 3, 3, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(4, 0, 0, 0, 4, 4, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            // Tank 5 reuses price board group 1 with grosstemp group 5, making it the only tank in
            // this template whose two group ids differ.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges VALUES(5, 0, 0, 0, 1, 5, 1000000, 0, 2000000, 200, CURRENT_TIMESTAMP, 20000, '{\"StartDateAndTime\":null,\"StopDateAndTime\":null,\"TgProductCode\":0,\"SeqNo\":0,\"DeliveryReportSeqNo\":0,\"StartProdVol\":0,\"StartWaterVol\":0,\"StartTemp\":0,\"StopProdVol\":0,\"StopWaterVol\":0,\"StopTemp\":0,\"TankDeliveredVol\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }

            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO WashPoints VALUES(1, 0, 0, 0, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, '{\"GuidenceIndicator\":0,\"MainState\":0,\"SubState\":0,\"SubState2\":0,\"WashGuidenceIndicator\":0,\"WashId\":0}')", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // Update Forecourt price set id to database
        internal void SetDomsFcPriceSetId(byte id)
        {
            // Switching price set discards all prices: the field becomes a new empty dictionary
            // and the table is emptied. SetDomsNewPriceGroups must then be called for each price
            // to rebuild them, and code holding the old PriceGroups reference keeps the old
            // prices.
            FcPriceSetId = id;
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO Options VALUES('FcPriceSetId', @value)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@key", "FcPriceSetId");
                sqLite_cmd.Parameters.AddWithValue("@value", id);
                sqLite_cmd.ExecuteNonQuery();
            }
            priceGroups = new Dictionary<byte, Dictionary<byte, short>>();
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM PriceGroupDetails", sqLite))
            {
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // Update price groups from Doms
        internal void SetDomsNewPriceGroups(byte pgi, byte fgi, short price)
        {
            // Creates the group on first use and sets the grade's price in memory, then adds the
            // row with a plain INSERT. After SetDomsFcPriceSetId has emptied the table, each group
            // and grade pair can be sent once; a second insert of the same pair breaks the primary
            // key and throws after memory has already changed.
            if (!priceGroups.ContainsKey(pgi))
                priceGroups[pgi] = new Dictionary<byte, short>();
            priceGroups[pgi][fgi] = price;
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO PriceGroupDetails (price_group_id, grade_id, price)" +
            " VALUES(@pgi, @fgi, @price)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@pgi", pgi);
                sqLite_cmd.Parameters.AddWithValue("@fgi", fgi);
                sqLite_cmd.Parameters.AddWithValue("@price", price);
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        // Returns (my)price with decimals
        public decimal PriceReal(short price)
        {
            // Same scaling as realprice, reached through the DpPrice property and taking a short:
            // with 3 decimals 1675 gives 1.675, and settings outside 1 to 3 return the value
            // unscaled.
            switch (DpPrice)
            {
                case 1:
                    return price / 10m;
                case 2:
                    return price / 100m;
                case 3:
                    return price / 1000m;
                default:
                    return price;
            }
        }

        // returns (my)price with decimals in string format
        public string PriceRealString(short price)
        {
            // Formats with PriceFormat, padding to the configured decimals with the current
            // culture's separator, so 145 with 3 decimals prints 0.145 and 1450 prints 1.450.
            return PriceReal(price).ToString(PriceFormat);
        }

        internal string PriceGroupsKeys()
        {
            // Each key is followed by a comma and a space, so groups 1 and 2 give "1, 2, " with
            // the trailing separator, and no groups give an empty string.
            return string.Concat(priceGroups.Keys.Select(c => string.Format("{0}, ", c)));
        }

        // Prices of the grade in every price group
        internal string PriceGroupsString(byte fgi)
        {
            // Produces one price per group in the dictionary's enumeration order, separated by
            // single spaces. A group lacking the grade contributes a formatted 0, so with group 1
            // holding 145 for the grade, group 2 lacking it, and 3 decimals, the result is "0.145
            // 0.000" once Trim drops the final space.
            StringBuilder sb = new StringBuilder();
            foreach (var item in priceGroups)
            {
                sb.Append(PriceRealString(item.Value.ContainsKey(fgi) ? item.Value[fgi] : (short)0)).Append(" ");
            }
            return sb.ToString().Trim();
        }

        internal void AddFuellingPoint(FuellingPoint fp)
        {
            // Only adds to the dictionary and throws on a repeated id; Save(FuellingPoint) writes
            // the database row separately.
            fuellingPoints.Add(fp.Id, fp);
        }

        internal PricePole GetPricePole(byte ppId)
        {
            if (pricePoles.ContainsKey(ppId))
                return pricePoles[ppId];
            return null;
        }

        internal void Save(PricePole pp)
        {
            // Upserts the whole pole. PPOptions is serialized with Newtonsoft.Json into
            // option_row, the same text LoadFromFile hands back to the PricePole constructor.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO pricePoles VALUES(@ppId, @mstate, @sstate, @json)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@ppId", pp.Id);
                sqLite_cmd.Parameters.AddWithValue("@mstate", pp.MainState);
                sqLite_cmd.Parameters.AddWithValue("@sstate", pp.SubState);
                sqLite_cmd.Parameters.AddWithValue("@json", Newtonsoft.Json.JsonConvert.SerializeObject(pp.PPOptions));
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        internal void DeletePricePole(PricePole pp)
        {
            // Deletes the database row first, then the dictionary entry; both steps ignore an
            // unknown id.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM pricePoles WHERE id = @ppId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@ppId", pp.Id);
                sqLite_cmd.ExecuteNonQuery();
            }
            pricePoles.Remove(pp.Id);
        }

        internal void DeleteTankGauge(TankGauge tg)
        {
            // Same order as the other deletes: the table row first, then the dictionary entry.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM TankGauges WHERE id = @tgId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@tgId", tg.Id);
                sqLite_cmd.ExecuteNonQuery();
            }
            tankGauges.Remove(tg.Id);
        }

        internal void AddPricePole(PricePole pp)
        {
            // In-memory only; Save(PricePole) writes the row to the file.
            pricePoles.Add(pp.Id, pp);
        }

        internal void Save(EPT ept)
        {
            // A positional upsert keyed on the EPT primary key, so saving an existing id replaces
            // its main, sub and error states.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO EPT VALUES(@eptId, @mstate, @sstate, @estate)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@eptId", ept.Id);
                sqLite_cmd.Parameters.AddWithValue("@mstate", ept.MainState);
                sqLite_cmd.Parameters.AddWithValue("@sstate", ept.SubStates);
                sqLite_cmd.Parameters.AddWithValue("@estate", ept.ErrorStates); // Flags enum
                sqLite_cmd.Parameters.AddWithValue("@estate2", ept.ErrorStates);
                sqLite_cmd.Parameters.AddWithValue("@json", ept.OptionsJson);
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        internal void AddEPT(EPT ept)
        {
            // In-memory only; Save(EPT) or UpdateEptDB writes the row.
            epts.Add(ept.Id, ept);
        }

        internal void DeleteEPT(EPT ept)
        {
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM EPT WHERE id = @eptId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@eptId", ept.Id);
                sqLite_cmd.ExecuteNonQuery();
            }
            epts.Remove(ept.Id);
        }

        internal void UpdateEptDB(EPT ept)
        {
            // The indexer adds or replaces the entry, so this works for new and existing EPTs, and
            // the save then upserts the row to match.
            epts[ept.Id] = ept;
            Save(ept);
        }

        internal void Save(WashPoint wp)
        {
            // The column names are listed, so the statement does not depend on the table's column
            // order. INSERT OR REPLACE on the id primary key adds or overwrites the wash point.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO WashPoints (id, main_state, sub_state, sub_state2, sm_id, lock_id, wash_id, guidance_indicator, error_code, error_date, options_json)" +
                " VALUES(@wpId, @mstate, @sstate, @ss2, @smId, @lockId, @washId, @gi, @error_code, @error_date, @json)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@wpId", wp.Id);
                sqLite_cmd.Parameters.AddWithValue("@mstate", wp.MainState);
                sqLite_cmd.Parameters.AddWithValue("@sstate", wp.SubStates);
                sqLite_cmd.Parameters.AddWithValue("@smId", wp.SmId);
                sqLite_cmd.Parameters.AddWithValue("@lockId", wp.LockId);
                sqLite_cmd.Parameters.AddWithValue("@washId", wp.WashId);
                sqLite_cmd.Parameters.AddWithValue("@gi", wp.GuidanceIndicator);
                sqLite_cmd.Parameters.AddWithValue("@ss2", wp.SubStates2);
                sqLite_cmd.Parameters.AddWithValue("@error_code", wp.ErrorCode);
                sqLite_cmd.Parameters.AddWithValue("@error_date", wp.ErrorDate);
                sqLite_cmd.Parameters.AddWithValue("@json", wp.OptionsJson);
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        internal void DeleteWashPoint(WashPoint wp)
        {
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("DELETE FROM WashPoints WHERE id = @wpId", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@wpId", wp.Id);
                sqLite_cmd.ExecuteNonQuery();
            }
            washPoints.Remove(wp.Id);
        }

        internal void AddWashPoint(WashPoint wp)
        {
            // In-memory only; Save(WashPoint) writes the row.
            washPoints.Add(wp.Id, wp);
        }

        internal void Save(TankGauge tg)
        {
            // A plain UPDATE, so a tank gauge without a row is not written, which is why Tgs_Add
            // inserts a placeholder row first. The column name's case differs from the schema,
            // which SQLite accepts because column names are case-insensitive.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("UPDATE TankGauges SET main_state = @mstate, sub_state = @sstate, alarm_status = @alarmstatus," +
                " price_board_group_id = @pbgid, grosstemp_group_id = @gtgid, gross_std_vol = @grosstandvol, gross_volume = @grossvol, net_volume = @netvol, density_probe_temp = @densitytemp," +
                " data_last_update_Date_time = @date, tank_height = @tankheight, options_json = @deliveryData WHERE id = @id", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@id", tg.Id);
                sqLite_cmd.Parameters.AddWithValue("@mstate", tg.MainStatus);
                sqLite_cmd.Parameters.AddWithValue("@sstate", tg.SubStatus);
                sqLite_cmd.Parameters.AddWithValue("@alarmstatus", tg.AlarmStatus);
                sqLite_cmd.Parameters.AddWithValue("@pbgid", tg.GradeId); // Grade
                sqLite_cmd.Parameters.AddWithValue("@gtgid", tg.TankId); // Tank
                sqLite_cmd.Parameters.AddWithValue("@grosstandvol", tg.GrossStdVol);
                sqLite_cmd.Parameters.AddWithValue("@grossvol", tg.WaterLevel); // Water level
                sqLite_cmd.Parameters.AddWithValue("@netvol", tg.ShellCapacity); // Shell capacity
                sqLite_cmd.Parameters.AddWithValue("@densitytemp", tg.DensityProbeTemp);
                sqLite_cmd.Parameters.AddWithValue("@date", tg.DataLastUpdateDateAndTime);
                sqLite_cmd.Parameters.AddWithValue("@tankheight", tg.TankHeight);
                sqLite_cmd.Parameters.AddWithValue("@deliveryData", tg.DeliveryDataJson);
                sqLite_cmd.ExecuteNonQuery();
            }
        }

        public bool Save(FuellingPoint fp)
        {
            // Upserts the full point, so it serves both new and existing points, including the
            // nozzle and mode JSON.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT OR REPLACE INTO FuellingPoints (id, main_state, sub_state, lock_id," +
                " trans1_status, trans2_status, trans3_status, last_money, grade_id, " +
                " op_id, sm_id, fm_gm_id, pg_id, options_json, op_modes_json)" +
                " VALUES(@id, @ms, @ss, @lockId, @t1, @t2, @t3, @money, @gradeId, @opmId, @smId, @fmgId, @pgId, @json, @models)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@id", fp.Id);
                sqLite_cmd.Parameters.AddWithValue("@ms", fp.MainState);
                sqLite_cmd.Parameters.AddWithValue("@ss", fp.SubState);
                sqLite_cmd.Parameters.AddWithValue("@lockId", fp.LockId);
                sqLite_cmd.Parameters.AddWithValue("@t1", fp.Trans1);
                sqLite_cmd.Parameters.AddWithValue("@t2", fp.Trans2);
                sqLite_cmd.Parameters.AddWithValue("@t3", fp.Trans3);
                sqLite_cmd.Parameters.AddWithValue("@money", fp.MoneyTotal);
                sqLite_cmd.Parameters.AddWithValue("@gradeId", fp.GradeId);
                sqLite_cmd.Parameters.AddWithValue("@opmId", fp.OpmId);
                sqLite_cmd.Parameters.AddWithValue("@smId", fp.SmId);
                sqLite_cmd.Parameters.AddWithValue("@fmgId", fp.FmgId);
                sqLite_cmd.Parameters.AddWithValue("@pgId", fp.PgId);
                sqLite_cmd.Parameters.AddWithValue("@json", fp.OptionsJson);
                sqLite_cmd.Parameters.AddWithValue("@models", fp.OpModesJson);
                // The cached JSON fields are set to the strings being written, before the
                // statement runs, so they match what this save stores.
                fp.JsonOption = fp.OptionsJson;
                fp.JsonOperationModes = fp.OpModesJson;
                // True when the statement reports one changed row.
                return (sqLite_cmd.ExecuteNonQuery() == 1);
            }
        }

        internal void UpdateTankGauge(TankGauge tg)
        {
            // Adds or replaces the dictionary entry; Save's UPDATE then writes it only if the id
            // already has a row.
            tankGauges[tg.Id] = tg;
            Save(tg);
        }

        // Insert a new tank gauge
        internal void Tgs_Add(TankGauge tg)
        {
            // Inserts a zeroed row holding only the id, timestamp and delivery JSON, so the UPDATE
            // in Save below has a row to fill with the gauge's actual values. An existing id
            // breaks the unique constraint and throws before the dictionary changes.
            using (SQLiteCommand sqLite_cmd = new SQLiteCommand("INSERT INTO TankGauges (id, main_state, sub_state, alarm_status, price_board_group_id, grosstemp_group_id, gross_std_vol," +
                " gross_volume, net_volume, density_probe_temp, data_last_update_date_time, tank_height, options_json)" +
                " VALUES(@id, 0, 0, 0, 0, 0, 0, 0, 0, 0, @date, 0, @deliveryData)", sqLite))
            {
                sqLite_cmd.Parameters.AddWithValue("@id", tg.Id);
                sqLite_cmd.Parameters.AddWithValue("@date", tg.DataLastUpdateDateAndTime);
                sqLite_cmd.Parameters.AddWithValue("@deliveryData", tg.DeliveryDataJson);
                sqLite_cmd.ExecuteNonQuery();
            }
            // Dictionary.Add throws on an id already in memory, after the insert has already run.
            tankGauges.Add(tg.Id, tg);
            Save(tg);
        }

        // Update of the tank to the cloud: the cloud service is out of reach, the tank is stored in the configuration file
        internal void UpdateAppwriteJson(TankGauge tg)
        {
            // Saves only gauges already known by id, so an unknown gauge is neither added nor
            // written.
            if (tankGauges.ContainsKey(tg.Id))
                Save(tg);
        }

        // Currency sign shown beside prices
        public string CurrencySign()
        {
            // Read from the current culture on every call rather than from the configuration file,
            // so it follows the machine's regional settings.
            return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
        }

        /// <summary>
        /// Returns null for an unknown id, like GetFp; GetEPT below behaves the same.
        /// </summary>
        internal TankGauge GetTankGauge(byte id)
        {
            if (tankGauges.ContainsKey(id))
                return tankGauges[id];
            return null;
        }

        internal EPT GetEPT(byte id)
        {
            if (epts.ContainsKey(id))
                return epts[id];
            return null;
        }

        #endregion

        #endregion
    }
}
