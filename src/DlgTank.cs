/*
 * Shows one tank gauge's readings, status flags, alarms and volume table in editable Windows Forms
 * controls, and hands the edited values back to the caller. The two-argument constructor copies
 * each gauge value into its control, binds the grade list from the configuration, ticks the status
 * and alarm boxes, and adds tooltips. Only after all that does it attach Recalculate to six
 * controls, so filling the form does not raise those handlers. The caller then reads the results
 * through the read-only properties, and each of them queries its control at the moment it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace EmuPSS
{
	public partial class DlgTank : Form
	{
		/// <summary>
		/// Gauge the dialog was built from; the parameterless constructor leaves it null.
		/// </summary>
		private TankGauge _tg;
		private int _alarmTipIndex = -1;
		/// <summary>
		/// Configuration whose Grades collection fills the grade combo box.
		/// </summary>
		private Config _cfg;
		/// <summary>
		/// Created in the constructor with the designer's components container, so it is disposed
		/// together with that container.
		/// </summary>
		private ToolTip tip;

		private IContainer components;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private ComboBox cbGrade;
		private Label label1;
		private TabPage tabPage2;
		private Button buttonOk;
		private Button buttonCancel;
		private Label label2;
		private CheckedListBox clbSubStatus;
		private ComboBox cbMainStatus;
		private Label label3;
		private PictureBox pictureBox1;
		private Label label4;
		private CheckedListBox clbAlarmStatus;
		private TabPage tabPage3;
		private DateTimePicker dtpTimestamp;
		private NumericUpDown numAverageTemp;
		private NumericUpDown numAvailableRoom;
		private NumericUpDown numGrossStdVol;
		private NumericUpDown numProductMassKG;
		private NumericUpDown numGrossObsVol;
		private Label label5;
		private Label label6;
		private Label label7;
		private NumericUpDown numShellCapacity;
		private NumericUpDown numWaterVolume;
		private Label label8;
		private Label label9;
		private Label label10;
		private Label label11;
		private Label label12;
		private Label label13;
		private Label label14;
		private Label label15;
		private Label label16;
		private Label label17;
		private NumericUpDown numMaxSafeFillCapacity;
		private NumericUpDown numTcVolume;
		private Label label18;
		private Label label19;
		private Label label20;
		private Label label21;
		private Label label22;
		private Label label23;
		private NumericUpDown numWaterLevelMm;
		private Label label24;
		private Label label25;
		private NumericUpDown numProlLevelMm;
		private Label label26;
		private Label label27;
		private NumericUpDown numDensityProbeTemp;
		private Label label28;
		private NumericUpDown numProdTcDensity;
		private NumericUpDown numProdDensity;
		private Label label29;
		private Label label30;
		private Label label31;
		private Label label32;
		private Label label33;
		private Panel panel1;
		private Label label34;
		private NumericUpDown tbGTempSensor3;
		private NumericUpDown tbGTempSensor2;
		private NumericUpDown tbGTempSensor1;
		private Label label35;
		private Label label36;
		private Label label37;
		private Label label38;
		private Label label39;
		private Label label40;
		private TabPage tabPage4;
		private Label label41;
		private NumericUpDown numVol100;
		private Label label42;
		private Label label43;
		private NumericUpDown numVol60;
		private Label label44;
		private Label label45;
		private NumericUpDown numVol65;
		private Label label46;
		private Label label47;
		private NumericUpDown numVol70;
		private Label label48;
		private Label label49;
		private NumericUpDown numVol75;
		private Label label50;
		private Label label51;
		private NumericUpDown numVol80;
		private Label label52;
		private Label label53;
		private NumericUpDown numVol85;
		private Label label54;
		private Label label55;
		private NumericUpDown numVol90;
		private Label label56;
		private Label label57;
		private NumericUpDown numVol95;
		private Label label58;
		private Label label59;
		private NumericUpDown numTankHeightMm;
		private Label label60;
		private Label label61;
		private NumericUpDown numVol50;
		private Label label62;
		private Label label63;
		private NumericUpDown numVol5;
		private Label label64;
		private NumericUpDown numVol10;
		private Label label65;
		private Label label66;
		private Label label67;
		private NumericUpDown numVol15;
		private Label label68;
		private Label label69;
		private NumericUpDown numVol20;
		private Label label70;
		private Label label71;
		private NumericUpDown numVol25;
		private Label label72;
		private Label label73;
		private NumericUpDown numVol30;
		private Label label74;
		private Label label75;
		private NumericUpDown numVol35;
		private Label label76;
		private Label label77;
		private NumericUpDown numVol40;
		private Label label78;
		private Label label79;
		private NumericUpDown numVol45;
		private Label label80;
		private Label label81;
		private NumericUpDown numVol55;
		private Label label82;
		private Label label83;
		private NumericUpDown numericUpDown1;
		private ToolTip toolTip1;

		/// <summary>
		/// Leaves every control at its designer default, with no gauge, no grade or status lists
		/// and no Recalculate handlers attached.
		/// </summary>
		public DlgTank()
		{
			InitializeComponent();
		}

		/// <summary>
		/// constructor sets the initial values of the various controls to mirror the TankGauge
		/// </summary>
		/// <param name="tg">tank gauge to query</param>
		public DlgTank(TankGauge tg, Config cfg)
		{
			InitializeComponent();
			_tg = tg;
			_cfg = cfg;

			// NumericUpDown.Value throws ArgumentOutOfRangeException for values outside the
			// control's Minimum..Maximum, so every gauge value copied here must fit the range set
			// in the designer.
			numericUpDown1.Value = tg.Id;
			numProlLevelMm.Value = tg.ProductLevelMM;
			numTcVolume.Value = tg.TotalObservedVolL;
			numWaterVolume.Value = tg.WaterVolL;
			numGrossObsVol.Value = tg.GrossObservedVolL;
			numGrossStdVol.Value = tg.GrossStdVolL;
			numAvailableRoom.Value = tg.AvailableRoomL;
			numMaxSafeFillCapacity.Value = tg.MaxSafeFillCapacityL;
			numProductMassKG.Value = tg.ProductMassKG;
			// The density values need an explicit cast to decimal before they can go into the
			// controls.
			numProdDensity.Value = (decimal)tg.ProductDensity;
			numProdTcDensity.Value = (decimal)tg.ProductTcDensity;
			numDensityProbeTemp.Value = tg.DensityProbeTempC;
			numAverageTemp.Value = tg.AverageTempC;
			numWaterLevelMm.Value = tg.WaterLevelMM;
			numTankHeightMm.Value = tg.TankHeightMM;

			tbGTempSensor1.Value = tg.TempSensor1C;
			tbGTempSensor2.Value = tg.TempSensor2C;
			tbGTempSensor3.Value = tg.TempSensor3C;

			// Wrapping Grades.Values in a BindingSource lets the combo box show each grade's Name
			// while SelectedValue yields its Id, which the GradeId property reads back.
			cbGrade.DataSource = new BindingSource(cfg.Grades.Values, null);
			cbGrade.DisplayMember = "Name";
			cbGrade.ValueMember = "Id";
			cbGrade.SelectedValue = tg.GradeId;


			// The list items are the boxed enum values in Enum.GetValues order, so the gauge's
			// current state can be selected directly as an item.
			cbMainStatus.DataSource = Enum.GetValues(typeof(TgMainState));
			cbMainStatus.SelectedItem = tg.MainStatus;

			// The check loops below assume that item i of each list describes the i-th value
			// returned by Enum.GetValues. A string array with fewer entries than the enum makes
			// SetItemChecked throw.
			clbSubStatus.Items.Clear();
			clbSubStatus.Items.AddRange(TankGauge.SubStateStrings);

			clbAlarmStatus.Items.Clear();
			clbAlarmStatus.Items.AddRange(TankGauge.AlarmStateStrings);


			Text = $"Tank {tg.Id}";
			// A box is ticked when the flag's bit is set in the gauge's mask. For example, a mask
			// holding only the first enum value ticks item 0 alone, and an enum member with value
			// 0 can never be ticked.
			TgSubState[] subStates = (TgSubState[])Enum.GetValues(typeof(TgSubState));
			for (int i = 0; i < subStates.Length; i++)
				clbSubStatus.SetItemChecked(i, (tg.SubStatus & subStates[i]) > 0);
			TgAlarmStatus[] alarms = (TgAlarmStatus[])Enum.GetValues(typeof(TgAlarmStatus));
			for (int i = 0; i < alarms.Length; i++)
				clbAlarmStatus.SetItemChecked(i, (tg.AlarmStatus & alarms[i]) > 0);


			// Delays are in milliseconds: a tip appears after 1 s, stays for 5 s and takes 0.5 s
			// when moving between controls. ShowAlways displays tips even when the dialog is not
			// the active window.
			tip = new ToolTip(components);
			tip.AutoPopDelay = 5000;
			tip.InitialDelay = 1000;
			tip.ReshowDelay = 500;
			tip.ShowAlways = true;
			tip.SetToolTip(numAvailableRoom, "Challenge only allows value < .25 MaxSafeFillCapacity");
			tip.SetToolTip(numAverageTemp, "0=average, 1-3 are internal temperature thermometers");
			tip.SetToolTip(numGrossObsVol, "GrossStd = has pump on");
			tip.SetToolTip(numGrossStdVol, "should be same as GrossSTD");
			tip.SetToolTip(numMaxSafeFillCapacity, "Just Below high-high is by rule, normal tank");
			tip.SetToolTip(numShellCapacity, "");
			tip.SetToolTip(numProductMassKG, "should be same as TCVolume");
			tip.SetToolTip(numWaterLevelMm, "> 500 = could be water (??250MM)");
			tip.SetToolTip(numWaterVolume, "given by water density");
			tip.SetToolTip(numTcVolume, "total observed volume");
			tip.SetToolTip(numProdTcDensity, "true corrected");
			tip.SetToolTip(numProdDensity, "observed");
			tip.SetToolTip(numProlLevelMm, "");
			tip.SetToolTip(numDensityProbeTemp, "10 - 50 C ");
			tip.SetToolTip(tbGTempSensor1, "0 - 2000 mm");
			tip.SetToolTip(tbGTempSensor2, "0 - 2000 mm");
			tip.SetToolTip(tbGTempSensor3, "0 - 2000 mm");
			tip.SetToolTip(dtpTimestamp, "Last update Date & time");
			// These are set before the handlers are attached, so filling shell capacity does not
			// raise Recalculate. Each numVolN control receives the gauge's matching VolNL value.
			numShellCapacity.Value = tg.ShellCapacityL;
			numVol100.Value = tg.Vol100L;
			numVol95.Value = tg.Vol95L;
			numVol90.Value = tg.Vol90L;
			numVol85.Value = tg.Vol85L;
			numVol80.Value = tg.Vol80L;
			numVol75.Value = tg.Vol75L;
			numVol70.Value = tg.Vol70L;
			numVol65.Value = tg.Vol65L;
			numVol60.Value = tg.Vol60L;
			numVol55.Value = tg.Vol55L;
			numVol50.Value = tg.Vol50L;
			numVol45.Value = tg.Vol45L;
			numVol40.Value = tg.Vol40L;
			numVol35.Value = tg.Vol35L;
			numVol30.Value = tg.Vol30L;
			numVol25.Value = tg.Vol25L;
			numVol20.Value = tg.Vol20L;
			numVol15.Value = tg.Vol15L;
			numVol10.Value = tg.Vol10L;
			numVol5.Value = tg.Vol5L;

			// Attached last so that only user edits, not the initial load above, raise
			// Recalculate.
			numDensityProbeTemp.ValueChanged += Recalculate;
			numGrossStdVol.ValueChanged += Recalculate;
			numTcVolume.ValueChanged += Recalculate;
			numWaterLevelMm.ValueChanged += Recalculate;
			numShellCapacity.ValueChanged += Recalculate;
			numTankHeightMm.ValueChanged += Recalculate;
		}
		
		/// <summary>
		/// Converts the list position straight into the enum. That is right only when the enum's
		/// values run consecutively from 0 in list order, and with no selection the result is
		/// (TgMainState)-1. MainStatus below avoids this by parsing the selected item instead.
		/// </summary>
		public TgMainState MainState{ get { return (TgMainState)cbMainStatus.SelectedIndex; } }
		/// <summary>
		/// Rebuilds the flag mask from fixed check positions 0 to 7, so the order of
		/// SubStateStrings must match this mapping. For example, ticking items 0 and 2 gives
		/// IsOnline | ErrorActive, and ticking nothing gives 0.
		/// </summary>
		public TgSubState SubState
		{
			get
			{
				TgSubState res = 0;

				if (clbSubStatus.GetItemChecked(0))
					res |= TgSubState.IsOnline;
				if (clbSubStatus.GetItemChecked(1))
					res |= TgSubState.AlarmActive;
				if (clbSubStatus.GetItemChecked(2))
					res |= TgSubState.ErrorActive;
				if (clbSubStatus.GetItemChecked(3))
					res |= TgSubState.TicketedDeliveryInProgress;
				if (clbSubStatus.GetItemChecked(4))
					res |= TgSubState.TicketedDeliveryDataReady;
				if (clbSubStatus.GetItemChecked(5))
					res |= TgSubState.DeliveryInProgress;
				if (clbSubStatus.GetItemChecked(6))
					res |= TgSubState.DeliveryDataReady;
				if (clbSubStatus.GetItemChecked(7))
					res |= TgSubState.AllAvailableInventoryDataReady;
				return res;
			}
		}
		/// <summary>
		/// Same approach over ten positions, 0 to 9. Ticking items 1 and 5 gives HighHighLevelAlarm
		/// | TankLeakAlarm.
		/// </summary>
		public TgAlarmStatus AlarmStatus
		{
			get
			{
				TgAlarmStatus res = 0;
				if (clbAlarmStatus.GetItemChecked(0))
					res |= TgAlarmStatus.HighLevelAlarm;
				if (clbAlarmStatus.GetItemChecked(1))
					res |= TgAlarmStatus.HighHighLevelAlarm;
				if (clbAlarmStatus.GetItemChecked(2))
					res |= TgAlarmStatus.LowLevelAlarm;
				if (clbAlarmStatus.GetItemChecked(3))
					res |= TgAlarmStatus.LowLowLevelAlarm;
				if (clbAlarmStatus.GetItemChecked(4))
					res |= TgAlarmStatus.HighWaterAlarm;
				if (clbAlarmStatus.GetItemChecked(5))
					res |= TgAlarmStatus.TankLeakAlarm;
				if (clbAlarmStatus.GetItemChecked(6))
					res |= TgAlarmStatus.TankDataMissingAlarm;
				if (clbAlarmStatus.GetItemChecked(7))
					res |= TgAlarmStatus.TicketedDeliveryDataLost;
				if (clbAlarmStatus.GetItemChecked(8))
					res |= TgAlarmStatus.DeliveryDataLost;
				if (clbAlarmStatus.GetItemChecked(9))
					res |= TgAlarmStatus.OtherAlarm;
				return res;
			}
		}
		/// <summary>
		/// Resolves the state by the selected item's name rather than its position, so it does not
		/// depend on how the enum is numbered.
		/// </summary>
		public TgMainState MainStatus
		{
			get
			{
				TgMainState mstate;
				// The TryParse result is ignored; if parsing fails, mstate keeps its default value
				// of 0.
				Enum.TryParse<TgMainState>(cbMainStatus.SelectedValue.ToString(), out mstate);
				return mstate;
			}
		}
		public byte GradeId
		{
			get
			{
				// SelectedValue is the grade's Id through the ValueMember binding.
				object o = cbGrade.SelectedValue;
				// The pattern test succeeds only when Id is boxed as a byte. Another Id type, or
				// no selection, falls through to 0.
				if (o is byte)
				{
					byte gradeId = (byte)o;
					return gradeId;
				}
				else
					return 0;
			}
		}
		/// <summary>
		/// Each of these returns the control's current value at the time it is read, including any
		/// changes made after the dialog opened.
		/// </summary>
		public decimal TankHeight { get { return numTankHeightMm.Value; } }
		public decimal ProductLevel { get { return numProlLevelMm.Value; } }
		public decimal WaterLevel { get { return numWaterLevelMm.Value; } }
		public decimal TotalObservedVol { get { return numTcVolume.Value; } }
		public decimal WaterVol { get { return numWaterVolume.Value; } }
		public decimal GrossObservedVol { get { return numGrossObsVol.Value; } }
		public decimal GrossStdVol { get { return numGrossStdVol.Value; } }
		public decimal AvailableRoom { get { return numAvailableRoom.Value; } }
		public decimal AverageTemp { get { return numAverageTemp.Value; } }
		/// <summary>
		/// The constructor never sets this picker from the gauge, so it returns the designer
		/// default unless the user changes it.
		/// </summary>
		public DateTime DataLastUpdateDateAndTime { get { return dtpTimestamp.Value; } }
		public decimal MaxSafeFillCapacity { get { return numMaxSafeFillCapacity.Value; } }
		public decimal ShellCapacity { get { return numShellCapacity.Value; } }

	}
}
