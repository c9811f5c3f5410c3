/*
 * Shows and recomputes the state of one simulated tank in a form. The read-only properties hand
 * the current values of the numeric controls to callers, with both densities cut to whole numbers
 * and the id narrowed to a byte. Recalculate rebuilds every derived field in a fixed order. It
 * works from the operator's inputs, the TC and Density of _tg, and VolumeAtLevel, the fill curve
 * of a horizontal cylinder whose diameter is the tank height. The alarm list and the main state
 * combo show tips taken by position from TankGauge.AlarmStateTips and TankGauge.MainStateTips.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace EmuPSS
{
    public partial class DlgTank : Form
    {
        public decimal ProductMass
        {
            get { return numProductMassKG.Value; }
        }

        public decimal ProductDensity
        {
            // The int cast drops the fraction before widening back to decimal, so 835.7 reads as
            // 835. A value beyond the int range throws OverflowException.
            get { return (decimal)(int)numProdDensity.Value; }
        }

        public decimal ProductTcDensity
        {
            // Cut to a whole number the same way as ProductDensity.
            get { return (decimal)(int)numProdTcDensity.Value; }
        }

        public decimal DensityProbeTemp
        {
            get { return numDensityProbeTemp.Value; }
        }

        public decimal TempSensor1
        {
            get { return tbGTempSensor1.Value; }
        }

        public decimal TempSensor2
        {
            get { return tbGTempSensor2.Value; }
        }

        public decimal TempSensor3
        {
            get { return tbGTempSensor3.Value; }
        }

        public decimal Vol100
        {
            get { return numVol100.Value; }
        }

        public decimal Vol95
        {
            get { return numVol95.Value; }
        }

        public decimal Vol90
        {
            get { return numVol90.Value; }
        }

        public decimal Vol85
        {
            get { return numVol85.Value; }
        }

        public decimal Vol80
        {
            get { return numVol80.Value; }
        }

        public decimal Vol75
        {
            get { return numVol75.Value; }
        }

        public decimal Vol70
        {
            get { return numVol70.Value; }
        }

        public decimal Vol65
        {
            get { return numVol65.Value; }
        }

        public decimal Vol60
        {
            get { return numVol60.Value; }
        }

        public decimal Vol55
        {
            get { return numVol55.Value; }
        }

        public decimal Vol50
        {
            get { return numVol50.Value; }
        }

        public decimal Vol45
        {
            get { return numVol45.Value; }
        }

        public decimal Vol40
        {
            get { return numVol40.Value; }
        }

        public decimal Vol35
        {
            get { return numVol35.Value; }
        }

        public decimal Vol30
        {
            get { return numVol30.Value; }
        }

        public decimal Vol25
        {
            get { return numVol25.Value; }
        }

        public decimal Vol20
        {
            get { return numVol20.Value; }
        }

        public decimal Vol15
        {
            get { return numVol15.Value; }
        }

        public decimal Vol10
        {
            get { return numVol10.Value; }
        }

        public decimal Vol5
        {
            get { return numVol5.Value; }
        }

        public byte TankId
        {
            // The explicit decimal-to-byte conversion drops any fraction and throws
            // OverflowException outside 0..255.
            get { return (byte)numericUpDown1.Value; }
        }

        private void UpdateAlarmToolTip()
        {
            // _alarmTipIndex caches the item under the pointer. The screen position is turned into
            // list coordinates, and IndexFromPoint gives -1 (ListBox.NoMatches) when no item is
            // there.
            _alarmTipIndex = clbAlarmStatus.IndexFromPoint(clbAlarmStatus.PointToClient(Control.MousePosition));
            if (_alarmTipIndex > -1)
            {
                // Item i of the list is taken to match AlarmStateTips[i], so the tips must hold at
                // least as many entries as the list has items.
                toolTip1.SetToolTip(clbAlarmStatus, TankGauge.AlarmStateTips[_alarmTipIndex].ToString());
            }
        }

        private void AlarmList_MouseMove(object sender, MouseEventArgs e)
        {
            // e.Location is already in list coordinates. The tooltip is reset only when the
            // pointer crosses to another item or off the items, not on every move.
            if (_alarmTipIndex != clbAlarmStatus.IndexFromPoint(e.Location))
            {
                UpdateAlarmToolTip();
            }
        }

        private void MainStateCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbMainStatus.SelectedIndex > -1)
            {
                // Entry i of MainStateTips describes item i of the combo. With no selection (-1)
                // the label keeps its text.
                label5.Text = TankGauge.MainStateTips[cbMainStatus.SelectedIndex].ToString();
            }
        }

        private double VolumeAtLevel(double level)
        {
            // The shell capacity is the volume of the full cylinder. Zero or less falls back to
            // 50000, so the length below stays finite.
            double capacity = (double)numShellCapacity.Value;
            if (capacity <= 0.0)
            {
                capacity = 50000.0;
            }
            // Half the height in mm, scaled by 0.001, is the radius r. The length then follows
            // from capacity × 0.001 = π r² × length.
            double radius = (double)numTankHeightMm.Value * 0.001 * 0.5;
            double length = capacity * 0.001 / (Math.PI * radius * radius);
            // Circular segment area r²·acos((r−h)/r) − (r−h)·√(2rh−h²), times the length, scaled
            // back by 1000. With height 2000 and capacity 50000, r = 1 and length ≈ 15.915. h = 1
            // gives π/2 × 15.915 × 1000 ≈ 25000 (half), and h = 2 gives the full 50000. An h
            // outside 0..2r makes Acos or Sqrt return NaN.
            return (radius * radius * Math.Acos((radius - level) / radius) - (radius - level) * Math.Sqrt(2.0 * radius * level - level * level)) * length * 1000.0;
        }

        private double VolumeDifferenceAtLevel(double level)
        {
            // Zero is replaced with 20000 in the control itself, so the change stays visible after
            // the search.
            if (numTcVolume.Value == decimal.Zero)
            {
                numTcVolume.Value = new decimal(20000);
            }
            // VolumeAtLevel rises with the level, so this difference is positive below the level
            // that holds numTcVolume and negative above it. Its root is that level.
            return (double)numTcVolume.Value - VolumeAtLevel(level);
        }

        /// <summary>
        /// Each step reads controls written by the steps before it, so the order matters: water
        /// volume, then observed volume, then the total used by the free room and the level search.
        /// Every Value assignment throws ArgumentOutOfRangeException when the result lies outside
        /// that control's Minimum..Maximum.
        /// </summary>
        private void Recalculate(object sender, EventArgs e)
        {
            // The water level in mm is scaled by 0.001 into the same units as the radius.
            numWaterVolume.Value = (decimal)VolumeAtLevel((double)numWaterLevelMm.Value * 0.001);
            // The standard volume is scaled by 1 + TC × (probe temperature − 15). With TC 0.001
            // and a probe temperature of 25, 1000 becomes 1010.
            numGrossObsVol.Value = (decimal.One + _tg.TC * (numDensityProbeTemp.Value - new decimal(15))) * numGrossStdVol.Value;
            numTcVolume.Value = numGrossObsVol.Value + numWaterVolume.Value;
            // decimal(95, 0, 0, false, 2) is 0.95, so a shell of 50000 gives 47500.
            numMaxSafeFillCapacity.Value = numShellCapacity.Value * new decimal(95, 0, 0, false, 2);
            // Negative when the total is above the 95% limit.
            numAvailableRoom.Value = numMaxSafeFillCapacity.Value - numTcVolume.Value;
            // decimal(1, 0, 0, false, 3) is 0.001.
            numProductMassKG.Value = numProdDensity.Value * numGrossObsVol.Value * new decimal(1, 0, 0, false, 3);
            // VolumeDifferenceAtLevel is passed with the interval 0 to height × 0.001 and 1E-06.
            // The returned level is scaled by 1000 into mm.
            numProlLevelMm.Value = new decimal(1000) * (decimal)RootFinding.BisectionMethod(new FunctionOfOneVariable(VolumeDifferenceAtLevel), 0.0, (double)numTankHeightMm.Value * 0.001, 1E-06, 0.0);
            // The density from _tg is divided by the same temperature factor and cut to int. For
            // example, 840 / 1.01 ≈ 831.68 gives 831.
            numProdDensity.Value = (int)(_tg.Density / (decimal.One + _tg.TC * (numDensityProbeTemp.Value - new decimal(15))));
            // Uses the density just recomputed together with the standard volume.
            numProductMassKG.Value = numProdDensity.Value * new decimal(1, 0, 0, false, 3) * numGrossStdVol.Value;
            numAverageTemp.Value = numDensityProbeTemp.Value;
            // The three sensors get 1.05, 1.00 and 0.95 of the average, so an average of 20 gives
            // 21, 20 and 19.
            tbGTempSensor1.Value = new decimal(105, 0, 0, false, 2) * numAverageTemp.Value;
            tbGTempSensor2.Value = new decimal(100, 0, 0, false, 2) * numAverageTemp.Value;
            tbGTempSensor3.Value = new decimal(95, 0, 0, false, 2) * numAverageTemp.Value;
            // The table rows give the volume at each 5% of the height, from 5% up to the full
            // height. The full height equals the shell capacity (or the 50000 fallback).
            numVol5.Value = (decimal)VolumeAtLevel(0.05 * (double)numTankHeightMm.Value * 0.001);
            numVol10.Value = (decimal)VolumeAtLevel(0.1 * (double)numTankHeightMm.Value * 0.001);
            numVol15.Value = (decimal)VolumeAtLevel(0.15 * (double)numTankHeightMm.Value * 0.001);
            numVol20.Value = (decimal)VolumeAtLevel(0.2 * (double)numTankHeightMm.Value * 0.001);
            numVol25.Value = (decimal)VolumeAtLevel(0.25 * (double)numTankHeightMm.Value * 0.001);
            numVol30.Value = (decimal)VolumeAtLevel(0.3 * (double)numTankHeightMm.Value * 0.001);
            numVol35.Value = (decimal)VolumeAtLevel(0.35 * (double)numTankHeightMm.Value * 0.001);
            numVol40.Value = (decimal)VolumeAtLevel(0.4 * (double)numTankHeightMm.Value * 0.001);
            numVol45.Value = (decimal)VolumeAtLevel(0.45 * (double)numTankHeightMm.Value * 0.001);
            numVol50.Value = (decimal)VolumeAtLevel(0.5 * (double)numTankHeightMm.Value * 0.001);
            numVol55.Value = (decimal)VolumeAtLevel(0.55 * (double)numTankHeightMm.Value * 0.001);
            numVol60.Value = (decimal)VolumeAtLevel(0.6 * (double)numTankHeightMm.Value * 0.001);
            numVol65.Value = (decimal)VolumeAtLevel(0.65 * (double)numTankHeightMm.Value * 0.001);
            numVol70.Value = (decimal)VolumeAtLevel(0.7 * (double)numTankHeightMm.Value * 0.001);
            numVol75.Value = (decimal)VolumeAtLevel(0.75 * (double)numTankHeightMm.Value * 0.001);
            numVol80.Value = (decimal)VolumeAtLevel(0.8 * (double)numTankHeightMm.Value * 0.001);
            numVol85.Value = (decimal)VolumeAtLevel(0.85 * (double)numTankHeightMm.Value * 0.001);
            numVol90.Value = (decimal)VolumeAtLevel(0.9 * (double)numTankHeightMm.Value * 0.001);
            numVol95.Value = (decimal)VolumeAtLevel(0.95 * (double)numTankHeightMm.Value * 0.001);
            numVol100.Value = (decimal)VolumeAtLevel(1.0 * (double)numTankHeightMm.Value * 0.001);
        }

        /// <summary>
        /// The designer-created components are released only on an explicit dispose, before the
        /// base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
