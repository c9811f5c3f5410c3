using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Data.SQLite;

namespace EmuPSS
{
	/// <summary>
	/// Simulated tank gauge. Quantities are held as decimals in litres, millimetres and °C, and
	/// each int twin carries the same value scaled for SPCI1. Status changes are saved and sent out
	/// through SetStatusData.
	/// </summary>
	public class TankGauge
	{
		private Config _config;
		private TgControl _control;
		private DomsServer _doms;
		private Grade grade;
		private byte _tankId;
		private TgMainState _main;
		private TgSubState _sub;
		private TgAlarmStatus _alarm;
		private decimal _productVol;
		private DateTime _latestUpdate;
		private decimal _shellCap;
		private byte _gradeId;
		private decimal _tankHeightMM;
		private TankDeliveryData _deliveryData;
		private decimal _waterLevelMM = 10M;
		private decimal _densityProbeTempC = 18.7M;
		// Delivery state of the tank for the site delivery commands
		internal SiteState? status = SiteState.SiteIdle;

		public TankGauge(Config config, byte id, TgMainState tgMainState, TgSubState tgSubState, TgAlarmStatus tgAlarmStatus, byte gradeId, byte tankId, int productVol, int waterLev, int shellCap, int productTemp, int tankHeight, DateTime lastUpdate, string deliveryDataJson)
		{
			// _config must be assigned before GradeId, whose setter looks up the grade through it.
			_config = config;
			Id = id;
			MainStatus = tgMainState;
			SubStatus = tgSubState;
			AlarmStatus = tgAlarmStatus;
			GradeId = gradeId;
			TankId = tankId;
			// Stored values are scaled integers: volumes in hundredths of a litre, heights and
			// temperature in tenths. Example: shellCap 2000000 gives 20000 L, and tankHeight 20000
			// gives 2000 mm.
			ShellCapacityL = (decimal)(shellCap * 0.01);
			TankHeightMM = (decimal)(tankHeight * 0.1);
			WaterLevelMM = (decimal)(waterLev * 0.1);
			DensityProbeTempC = (decimal)(productTemp * 0.1);
			DataLastUpdateDateAndTime = lastUpdate;
			GrossStdVolL = (decimal)(productVol * 0.01);

			grade = _config.GetGrade(GradeId);
			// A null deserialization result is replaced with an empty TankDeliveryData.
			DeliveryData = JsonConvert.DeserializeObject<TankDeliveryData>(deliveryDataJson) ?? new TankDeliveryData();
		}

		public TankGauge(Config cfg, byte id)
		{
			_config = cfg;
			Id = id;
			MainStatus = TgMainState.Operative;
			SubStatus = TgSubState.IsOnline;
			// FirstOrDefault yields 0 when no grades are configured. Product volume starts at zero
			// and the alarm status at its default.
			GradeId = cfg.Grades.Keys.FirstOrDefault();
			TankHeightMM = 2000.0M; // 2000mm or 200cm
			WaterLevelMM = 5.0M;
			ShellCapacityL = 20000M;
			DeliveryData = new TankDeliveryData();
		}

		private static readonly decimal HighHighLevelOfSafeVolume = 0.98M;
		private static readonly decimal HighLevelOfSafeVolume = 0.95M;
		private static readonly decimal LowLevelOfSafeVolume = 0.06M;
		private static readonly decimal LowLowLevelOfSafeVolume = 0.05M;
		private static readonly decimal HighWaterAlarmLimit = 0.01M;

		public static readonly string[] MainStateStrings = new[]
		{"unconfigured", "operative", "alarm", "error"};
		public static readonly string[] SubStateStrings = new[]
		{"isOnline", "alarmActive", "errorActive", "ticketedDeliveryInProgress", "ticketedDeliveryDataReady", "deliveryInProgress", "deliveryDataReady", "allAvailableInventoryDataReady"};
		public static readonly string[] AlarmStateStrings = new[]
		{"highLevelAlarm", "highHighLevelAlarm", "lowLevelAlarm", "lowLowLevelAlarm", "highWaterAlarm", "tankLeakAlarm", "tankDataMissingAlarm", "ticketedDeliveryDataLost", "deliveryDataLost", "otherAlarm"};
		public static readonly string[] AlarmStateTips = new[]
		{"High product level alarm", "High high product level (overfill) alarm", "Low product level alarm", "Low low product level alarm", "High water level alarm", "Tank leak alarm", "Tank data missing", "Ticketed delivery data lost", "Delivery data lost", "Other alarm"};
		public static readonly string[] MainStateTips = new[]
		{"Not configured", "Online and normal", "Alarm(s) active", "Error(s) active"};

		public decimal TC
		{
			// Fallback thermal coefficient when no grade is resolved.
			get { if (grade != null) return grade.TC; return 0.0012M; }
		}

		public decimal Density
		{
			// Grade density is scaled by 1000, e.g. 0.73 gives 730, and 730 is also the fallback
			// when no grade is resolved.
			get { if (grade != null) return grade.Density * 1000; return 730; }
		}

		public byte Id { get; }

		public byte TankId
		{
			get
			{
				return _tankId;
			}
			set
			{
				_tankId = value;
			}
		}
		public void SetDomsServer(DomsServer doms)
		{
			_doms = doms;
		}

		public void SetControl(TgControl control)
		{
			_control = control;
		}


		private void CalculateAlarmAndStatus()
		{
			// Works on copies and commits through SetStatusData, so nothing is saved or sent
			// unless a value changes. Alarm bits not recalculated here (leak, missing data,
			// delivery lost, other) are carried over and still force the Alarm state.
			TgMainState main = MainStatus;
			TgSubState sub = SubStatus;
			TgAlarmStatus alarm = AlarmStatus;
			// The ratio is to the 95 % safe fill, not the shell, so HighHigh trips above 0.98 ·
			// 0.95 = 93.1 % of shell. For 20000 L the safe fill is 19000 L: High above 18050 L,
			// HighHigh above 18620 L, Low below 1140 L, LowLow below 950 L. Only standard product
			// volume counts, not water. ShellCapacityL must be non-zero, because decimal division
			// by zero throws.
			decimal volumeLevelValue = GrossStdVolL / MaxSafeFillCapacityL;
			if (volumeLevelValue > HighHighLevelOfSafeVolume)
				alarm |= TgAlarmStatus.HighHighLevelAlarm;
			else
				alarm &= ~TgAlarmStatus.HighHighLevelAlarm;

			// Update alarm settings based on the tank parameters.
			if (volumeLevelValue > HighLevelOfSafeVolume)
				alarm |= TgAlarmStatus.HighLevelAlarm;
			else
				alarm &= ~TgAlarmStatus.HighLevelAlarm;

			if (volumeLevelValue < LowLowLevelOfSafeVolume)
				alarm |= TgAlarmStatus.LowLowLevelAlarm;
			else
				alarm &= ~TgAlarmStatus.LowLowLevelAlarm;

			if (volumeLevelValue < LowLevelOfSafeVolume)
				alarm |= TgAlarmStatus.LowLevelAlarm;
			else
				alarm &= ~TgAlarmStatus.LowLevelAlarm;

			// Water above 1 % of tank height raises the alarm, which is 20 mm on a 2000 mm tank.
			// TankHeightMM must be non-zero.
			if ((WaterLevelMM / TankHeightMM) > HighWaterAlarmLimit)
				alarm |= TgAlarmStatus.HighWaterAlarm;
			else
				alarm &= ~TgAlarmStatus.HighWaterAlarm;


			// MainStatus must be in alarm status if any alarms are active.
			if (alarm > 0)
			{
				if (main != TgMainState.Alarm)
				{
					main = TgMainState.Alarm;
				}
				sub |= TgSubState.AlarmActive;
			}
			else
				sub &= ~TgSubState.AlarmActive;

			// If there are no alarms, then MainStatus must be operative or error.
			if (alarm == 0)
			{
				// With no alarms, any earlier main state, including Unconfigured, is replaced by
				// Error or Operative.
				if (sub.HasFlag(TgSubState.ErrorActive))
                {
					main = TgMainState.Error;
                } else
				{
					main = TgMainState.Operative;
				}
			}

			// Update the database immediately.
			SetStatusData(main, sub, alarm);
		}

		/// <summary>
		/// Liquid volume in litres for a fill height in metres, treating the tank as a horizontal
		/// cylinder sized by ShellCapacityL and TankHeightMM.
		/// </summary>
		private double WaterLevelToVol(double waterLevel)
		{
			double c = (double)ShellCapacityL;
			// A zero shell capacity falls back to 20000 L so the geometry still yields volumes.
			if (c == 0.0)
			{
				c = 20000;
			}
			// The radius in metres is half the tank height, so the tank height serves as the
			// diameter.
			double r = (double)TankHeightMM * 0.001 * 0.5;
			// The cylinder length in metres is the capacity in m³ over the circular end area. For
			// 20000 L and r = 1 m, a = 20/π ≈ 6.37 m.
			double a = c * 0.001 / (Math.PI * r * r);
			// Cross-section of a horizontal cylinder filled to height h, r²·acos((r−h)/r) −
			// (r−h)·√(2rh−h²), times the length a, then m³ to litres. It is valid only for 0 ≤ h ≤
			// 2r; outside that range acos and the root give NaN. Example: a 2000 mm, 20000 L tank
			// filled to h = 1 m gives π/2 · 20/π · 1000 = 10000 L.
			return (r * r * Math.Acos((r - waterLevel) / r) - (r - waterLevel) * Math.Sqrt(2 * r * waterLevel - waterLevel * waterLevel)) * a * 1000;
		}

		/// <summary>
		/// Returns false and does nothing when all three values match the current ones. Otherwise
		/// the properties are set first, so the state message and the database write see the new
		/// values.
		/// </summary>
		internal bool SetStatusData(TgMainState newMain, TgSubState newSub, TgAlarmStatus newAlarm)
		{
			// No update.
			if ((newMain == MainStatus) && (newSub == SubStatus) && (newAlarm == AlarmStatus))
				return false;

			// Update and save, we had a change.
			MainStatus = newMain;
			SubStatus = newSub;
			AlarmStatus = newAlarm;
			_doms?.StateChange(this); // Sends the STATERSP
			_config.UpdateTankGauge(this); // Saves in the database
			// Invoke runs UpdateStatus on the control's UI thread and blocks until it returns.
			_control?.Invoke(new MethodInvoker(() => _control.UpdateStatus()));
			return true;
		}

		public override string ToString()
		{
			if (grade == null)
				return string.Format("Tank #{0}: [null] ({1:n0} L)", Id, ShellCapacityL);
			return string.Format("Tank #{0}: {1} ({2:n0} L)", Id, grade.Name, ShellCapacityL);
		}

		internal void UpdateInDatabase()
		{
			_config.UpdateTankGauge(this);
		}

		// The tank's cloud copy; the cloud is out of reach, the tank is stored in the configuration file
		internal void UpdateAppwriteJson()
		{
			_config.UpdateAppwriteJson(this);
		}

		/// <summary>
		/// TankGauge Main Status.
		/// </summary>
		public TgMainState MainStatus
		{
			get
			{
				return _main;
			}
			set
			{
				_main = value;
			}
		}

		/// <summary>
		/// TankGauge Sub Status.
		/// </summary>
		public TgSubState SubStatus
		{
			get
			{
				return _sub;
			}
			set
			{
				_sub = value;
			}
		}

		/// <summary>
		/// TankGauge Alarm Status.
		/// </summary>
		public TgAlarmStatus AlarmStatus
		{
			get
			{
				return _alarm;
			}
			set
			{
				_alarm = value;
			}
		}

		/// <summary>
		/// This is zero where the geometric volume at this height equals water plus observed
		/// product, so its root is the product surface height.
		/// </summary>
		private double ProductVolToWaterLevel(double level)
		{
			return (double)TotalObservedVolL - WaterLevelToVol(level);
		}

		/// <summary>
		/// Adds this amount of volume (a negative is removal) to the tank gauge and returns if this was possible or if it would overfill.
		/// </summary>
		internal bool AddProductVolume(decimal totalAmountLiters)
		{
			// The new total must stay strictly below the safe fill, and room here counts water
			// plus standard product volume.
			if (GrossStdVolL + WaterVolL + totalAmountLiters >= MaxSafeFillCapacityL) return false;
			// Rejects changes that leave the tank with nothing in it. Product may reach exactly
			// zero only while water is present.
			if (GrossStdVolL + WaterVolL + totalAmountLiters <= 0) return false;
			if (GrossStdVolL + totalAmountLiters < 0) return false;

			GrossStdVolL += totalAmountLiters;
			// CalculateAlarmAndStatus saves and refreshes only on a status change, so the calls
			// below are still needed to persist and show the new volume.
			CalculateAlarmAndStatus();

			_control?.Invoke(new MethodInvoker(() => _control.UpdateStatus()));

			// Update in the database.
			_config.UpdateTankGauge(this);

			return true;
		}

		/// <summary>
		/// After a tank delivery has taken place, we finish the UpdateStatus that was waiting.
		/// </summary>
		public void DeliverMarkedFinished()
		{
			_control?.Invoke(new MethodInvoker(() => _control.EnableDelivery()));
		}

		/// <summary>
		/// Product level in millimeter.
		/// </summary>
		public decimal ProductLevelMM
		{
			get
			{
				// Bisects from 0 to the tank height in metres with a 1e-6 m tolerance, and the
				// result is converted from metres to millimetres.
				FunctionOfOneVariable f = ProductVolToWaterLevel;
				return 1000.0M *
					(decimal)RootFinding.BisectionMethod(
					f, 0, (double)TankHeightMM * 0.001,
					0.000001, 0);
			}
		}
		/// <summary>
		/// Tenths of a millimetre, the same scale as the constructor's tankHeight and waterLev.
		/// </summary>
		public int ProductLevel
		{
			get
			{
				return (int)Math.Round(ProductLevelMM * 10.0M);
			}
		}

		/// <summary>
		/// Water level in millimeter.
		/// </summary>
		public decimal WaterLevelMM
		{
			get { return _waterLevelMM; }
			set { _waterLevelMM = value; }
		}
		/// <summary>
		/// Water level in SPCI1 units.
		/// </summary>
		public int WaterLevel
		{
			get
			{
				return (int)Math.Round(WaterLevelMM * 10.0M);
			}
		}


		public decimal TotalObservedVolL
		{
			get
			{
				return GrossObservedVolL + WaterVolL;
			}
		}
		/// <summary>
		/// Hundredths of a litre, the same scale as the constructor's productVol and shellCap, and
		/// the other volume ints use it too.
		/// </summary>
		public int TotalObservedVol
		{
			get
			{
				return (int)Math.Round(TotalObservedVolL * 100.0M);
			}
		}

		public decimal WaterVolL
		{
			get { return (decimal)WaterLevelToVol((double)WaterLevelMM * 0.001); }
		}
		public int WaterVol
		{
			get
			{
				return (int)Math.Round(WaterVolL * 100.0M);
			}
		}
		public decimal GrossObservedVolL
		{
			get
			{
				// Expands standard volume (reference 15 °C) to the probe temperature. Example:
				// 10000 L at 18.7 °C with TC 0.0012 gives 1.00444 · 10000 = 10044.4 L.
				return (1.0M + TC * (DensityProbeTempC - 15)) * GrossStdVolL;
			}
		}
		public int GrossObservedVol
		{
			get
			{
				return (int)Math.Round(GrossObservedVolL * 100.0M);
			}
		}
		public decimal GrossStdVolL
		{
			get { return _productVol; }
			set { _productVol = value; }
		}
		public int GrossStdVol
		{
			get
			{
				return (int)Math.Round(GrossStdVolL * 100.0M);
			}
		}
		public decimal AvailableRoomL
		{
			get
			{
				return MaxSafeFillCapacityL - TotalObservedVolL;
			}
		}
		public int AvailableRoom
		{
			get
			{
				return (int)Math.Round(AvailableRoomL * 100.0M);
			}
		}

		/// <summary>
		/// Tank temperature in Celcius.
		/// 
		/// For a 2m high tank, at 40C, we measured the following.
		/// DensityProbeTemp, Temp Sensor 1, 2, 3: 404-407
		/// 
		/// For our simulator, we will simulate: Density Probe Temperature, and Temp Sensor #2.
		/// </summary>
		public decimal AverageTempC
		{
			get
			{
				return DensityProbeTempC;
			}
		}
		/// <summary>
		/// Tank temperature in SPCI1 units.
		/// </summary>
		public int AverageTemp
		{
			get
			{
				return (int)Math.Round(AverageTempC * 10.0M);
			}
		}

		/// <summary>
		/// Get/Set the current date and time in the database.
		/// </summary>
		public DateTime DataLastUpdateDateAndTime
		{
			get { return _latestUpdate; }
			set { _latestUpdate = value; }
		}

		/// <summary>
		/// Tank maximum safe fill capacity, 95% tank capacity for light fuels (e.g. gasoline, diesel), in liters.
		/// 
		/// The standard formula for calculating the maximum safe capacity of an atmospheric aboveground fuel storage tank is that 90% of the total tank volume is the maximum capacity that must not be exceeded when filling the tank. This is true of full-containment tanks –both API and ULC – as well as tanks equipped with spill containment, diked and sumped tanks, and diked tanks equipped with sumps. For single wall tanks with no secondary spill containment, the maximum safe capacity is 95% of the total tank volume.
		///	API 650 (American Petroleum Institute) and ULC S650 (Underwriters Laboratory) Tanks should be filled to 95% of total tank capacity. This allows for expansion of the product with temperature changes. If a TPSextra does not exist, follow the level guidelines on the required components tab. Currently there is no standard in the United States regarding maximum fill volumes. State and municipal requirements vary.
		/// 
		/// Changed to 0.95 because of rules for Denmark and for the safety of the spill basins.
		/// Remember to decrease the fillings accordingly to the 95%.
		/// </summary>
		public decimal MaxSafeFillCapacityL
		{
			get { return ShellCapacityL * 0.95M; }
		}
		/// <summary>
		/// Tank maximum safe fill capacity, 95% tank capacity for light fuels (e.g. gasoline, diesel), in SPCI1 units.
		/// </summary>
		public int MaxSafeFillCapacity
		{
			get
			{
				return (int)Math.Round(MaxSafeFillCapacityL * 100.0M);
			}
		}

		/// <summary>
		/// Tank 100% theoretic capacity, in liters.
		/// </summary>
		public decimal ShellCapacityL
		{
			get { return _shellCap; }
			set { _shellCap = value; }
		}
		/// <summary>
		/// Tank 100% theoretic capacity, in SPCI1 units.
		/// </summary>
		public int ShellCapacity
		{
			get { return (int)Math.Round(ShellCapacityL * 100.0M); }
		}

		/// <summary>
		/// Product mass in kilos. We are getting the mass from the Density and the gross standard volume.
		/// </summary>
		public decimal ProductMassKG
		{
			get
			{
				// Example: 726 · 0.001 · 10000 L = 7260 kg, sent as 72600.
				return (decimal)ProductDensity * 0.001M * GrossStdVolL;
			}
		}
		/// <summary>
		/// Product mass in SPCI1 units.
		/// </summary>
		public int ProductMass
		{
			get
			{
				return (int)Math.Round(ProductMassKG * 10.0M);
			}
		}
		/// <summary>
		/// Product density in kilos per/L
		/// </summary>
		public int ProductDensity
		{
			get
			{
				// Reverses the same expansion and truncates instead of rounding. Example: 730 /
				// 1.00444 = 726.77, which becomes 726.
				return (int)(Density / (1.0M + TC * (DensityProbeTempC - 15)));
			}
		}
		/// <summary>
		/// Product TC density in kilos per/L
		/// </summary>
		public int ProductTcDensity
		{
			get
			{
				return (int)Density;
			}
		}
		/// <summary>
		/// Density2 LP ATG temperature (Celsius).
		/// </summary>
		public decimal DensityProbeTempC
		{
			get { return _densityProbeTempC; }
			set { _densityProbeTempC = value; }
		}
		public int DensityProbeTemp
		{
			get
			{
				return (int)Math.Round(DensityProbeTempC * 10.0M);
			}
		}
		/// <summary>
		/// Product temperature across three sensors, Sensor 1, in Celcius.
		/// </summary>
		public decimal TempSensor1C
		{
			// Sensors 1 and 3 are derived as 95 % and 105 % of the probe temperature: 18.7 °C
			// gives 17.765 and 19.635 °C, sent as 178 and 196.
			get { return AverageTempC * 0.95M; }
		}
		public int TempSensor1
		{
			get
			{
				return (int)Math.Round(TempSensor1C * 10.0M);
			}
		}
		/// <summary>
		/// Product temperature across three sensors, Sensor 2, in Celcius.
		/// </summary>
		public decimal TempSensor2C
		{
			get { return AverageTempC; }
		}
		public int TempSensor2
		{
			get
			{
				return (int)Math.Round(TempSensor2C * 10.0M);
			}
		}
		/// <summary>
		/// Product temperature across three sensors, Sensor 3, in Celcius.
		/// </summary>
		public decimal TempSensor3C
		{
			get { return AverageTempC * 1.05M; }
		}
		public int TempSensor3
		{
			get
			{
				return (int)Math.Round(TempSensor3C * 10.0M);
			}
		}

		/// <summary>
		/// TankGauge Grade ID.
		/// </summary>
		public byte GradeId
		{
			get { return _gradeId; }
			// Refreshes grade so TC and Density follow the new grade, which needs _config already
			// set.
			internal set { _gradeId = value; grade = _config.GetGrade(value); }
		}

		/// <summary>
		/// Height of the tank, in millimeter.
		/// </summary>
		public decimal TankHeightMM
		{
			get { return _tankHeightMM; }
			internal set { _tankHeightMM = value; }
		}
		/// <summary>
		/// Height of the tank, in SPCI1 uniforms.
		/// </summary>
		public int TankHeight
		{
			get
			{
				return (int)Math.Round(TankHeightMM * 10.0M);
			}
		}

		/// <summary>
		/// Tank volume at 100% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol100L
		{
			get
			{
				// At full height the whole circle is filled, so this equals ShellCapacityL
				// whenever that is non-zero.
				return (decimal)WaterLevelToVol(1.0 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol100
		{
			get
			{
				return (int)Math.Round(Vol100L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 95% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol95L
		{
			get
			{
				// This is a percent of height, not of volume. On a 2000 mm, 20000 L tank, 95 %
				// height holds about 19626 L (98.1 %), more than the 19000 L MaxSafeFillCapacityL.
				return (decimal)WaterLevelToVol(0.95 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol95
		{
			get
			{
				return (int)Math.Round(Vol95L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 90% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol90L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.90 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol90
		{
			get
			{
				return (int)Math.Round(Vol90L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 85% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol85L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.85 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol85
		{
			get
			{
				return (int)Math.Round(Vol85L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 80% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol80L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.8 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol80
		{
			get
			{
				return (int)Math.Round(Vol80L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 75% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol75L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.75 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol75
		{
			get
			{
				return (int)Math.Round(Vol75L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 70% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol70L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.7 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol70
		{
			get
			{
				return (int)Math.Round(Vol70L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 65% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol65L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.65 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol65
		{
			get
			{
				return (int)Math.Round(Vol65L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 60% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol60L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.6 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol60
		{
			get
			{
				return (int)Math.Round(Vol60L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 55% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol55L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.55 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol55
		{
			get
			{
				return (int)Math.Round(Vol55L * 100.0M);
			}
		}


		/// <summary>
		/// Tank volume at 50% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol50L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.5 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol50
		{
			get
			{
				return (int)Math.Round(Vol50L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 45% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol45L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.45 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol45
		{
			get
			{
				return (int)Math.Round(Vol45L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 40% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol40L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.4 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol40
		{
			get
			{
				return (int)Math.Round(Vol40L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 35% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol35L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.35 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol35
		{
			get
			{
				return (int)Math.Round(Vol35L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 30% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol30L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.3 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol30
		{
			get
			{
				return (int)Math.Round(Vol30L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 25% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol25L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.25 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol25
		{
			get
			{
				return (int)Math.Round(Vol25L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 20% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol20L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.2 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol20
		{
			get
			{
				return (int)Math.Round(Vol20L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 15% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol15L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.15 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol15
		{
			get
			{
				return (int)Math.Round(Vol15L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 10% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol10L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.1 * (double)TankHeightMM * 0.001);
			}
		}
		public int Vol10
		{
			get
			{
				return (int)Math.Round(Vol10L * 100.0M);
			}
		}

		/// <summary>
		/// Tank volume at 5% fullness, liters.
		/// This uses the TankHeight elements to do the calculation.
		/// </summary>
		public decimal Vol5L
		{
			get
			{
				return (decimal)WaterLevelToVol(0.05 * (double)TankHeightMM * 0.001);
			}
		}
		/// <summary>
		/// Tank volume at 5% fullness, in SPCI1 units.
		/// </summary>
		public int Vol5
		{
			get
			{
				return (int)Math.Round(Vol5L * 100.0M);
			}
		}

		/// <summary>
		/// TankGauge wih delivery, in Emu service.
		/// </summary>
		public TankDeliveryData DeliveryData
		{
			get { return _deliveryData; }
			internal set { _deliveryData = value; }
		}
		public string DeliveryDataJson
		{
			// Serialized on every read, so each read reflects the current DeliveryData.
			get { return JsonConvert.SerializeObject(DeliveryData); }
		}
	}
}
