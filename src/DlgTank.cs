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
            get { return c9ca0518dacb3835deb1bdc556fc46b3e.Value; }
        }

        public decimal ProductDensity
        {
            get { return (decimal)(int)c483554f853e2adee1466e9f4ce0fdcf2.Value; }
        }

        public decimal ProductTcDensity
        {
            get { return (decimal)(int)c092d09138320ba791f7cf0949364a262.Value; }
        }

        public decimal DensityProbeTemp
        {
            get { return cd7a8857fdf647c62d2512c408238eae9.Value; }
        }

        public decimal TempSensor1
        {
            get { return c091c0e6c94d757d109d34eb7d8a20a25.Value; }
        }

        public decimal TempSensor2
        {
            get { return c225ba4478cc4beb2851dab726386ce18.Value; }
        }

        public decimal TempSensor3
        {
            get { return c37fbbdae0ef0697e33c31dca0fd9cffb.Value; }
        }

        public decimal Vol100
        {
            get { return c0fef626e55e80a582afa72a12e00ad2c.Value; }
        }

        public decimal Vol95
        {
            get { return c327815a1ed281f0b89592db48d287782.Value; }
        }

        public decimal Vol90
        {
            get { return cc0d1525bfaea2ac85d0d932a6b3f3682.Value; }
        }

        public decimal Vol85
        {
            get { return ce0628f1719df902a1998affc6a234ab9.Value; }
        }

        public decimal Vol80
        {
            get { return c3715da26089f70948a39f2d619df4ab4.Value; }
        }

        public decimal Vol75
        {
            get { return cd12986031bdba7217447796cc9c0a63f.Value; }
        }

        public decimal Vol70
        {
            get { return c03ac6a53ee69ea3dec7147805bac4056.Value; }
        }

        public decimal Vol65
        {
            get { return cdbae8f1273427aa5eee7d888b8ad81bc.Value; }
        }

        public decimal Vol60
        {
            get { return cf71a1d44dc9a5d84d4980ca5c89934f7.Value; }
        }

        public decimal Vol55
        {
            get { return cc44934e0f7e75048fd5735f654b1323e.Value; }
        }

        public decimal Vol50
        {
            get { return c225309e9e05ccca61d27f594bf817eb3.Value; }
        }

        public decimal Vol45
        {
            get { return cde760186e7b4bfe75c7299ddcfc36e8b.Value; }
        }

        public decimal Vol40
        {
            get { return c2eaf1c5317cc9995f29d128abbfd9785.Value; }
        }

        public decimal Vol35
        {
            get { return c4f0eeb5db4442e191c80fc51bbb14ca2.Value; }
        }

        public decimal Vol30
        {
            get { return c63a4a57211d07c68c610e31a4a8dbbb0.Value; }
        }

        public decimal Vol25
        {
            get { return ca315cde35772115d13996a7723656d52.Value; }
        }

        public decimal Vol20
        {
            get { return c01a28a2c3a836fb888ed18e6d870c093.Value; }
        }

        public decimal Vol15
        {
            get { return cc5461aa8ed703404523dfc398c4e90f5.Value; }
        }

        public decimal Vol10
        {
            get { return c78821da646acd10f26200d41bee4fc11.Value; }
        }

        public decimal Vol5
        {
            get { return c649c845afadd042bd571efdcba10d0dc.Value; }
        }

        public byte TankId
        {
            get { return (byte)c516d6094c3d73835f4000ff7638b0eb7.Value; }
        }

        private void UpdateAlarmToolTip()
        {
            c9f5f7945e29e724d1ad120db8c0015e9 = c44e29d04d81356b134e9946667149ffb.IndexFromPoint(c44e29d04d81356b134e9946667149ffb.PointToClient(Control.MousePosition));
            if (c9f5f7945e29e724d1ad120db8c0015e9 > -1)
            {
                Point point = base.PointToClient(Control.MousePosition);
                ccd94f3ee8f25fa6c8d15d4711a430322.SetToolTip(c44e29d04d81356b134e9946667149ffb, TankGauge.AlarmStateTips[c9f5f7945e29e724d1ad120db8c0015e9].ToString());
            }
        }

        private void AlarmList_MouseMove(object sender, MouseEventArgs e)
        {
            if (c9f5f7945e29e724d1ad120db8c0015e9 != c44e29d04d81356b134e9946667149ffb.IndexFromPoint(e.Location))
            {
                UpdateAlarmToolTip();
            }
        }

        private void MainStateCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (c0e2903d812d5fb44664bb3ef77e155e1.SelectedIndex > -1)
            {
                c17348690dc20da90d82066331792473a.Text = TankGauge.MainStateTips[c0e2903d812d5fb44664bb3ef77e155e1.SelectedIndex].ToString();
            }
        }

        private double VolumeAtLevel(double level)
        {
            double capacity = (double)c249070f24e02a970f5da51d2d3d660b5.Value;
            if (capacity <= 0.0)
            {
                capacity = 50000.0;
            }
            double diameter = (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value;
            double radius = (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001 * 0.5;
            double length = capacity * 0.001 / (Math.PI * radius * radius);
            return (radius * radius * Math.Acos((radius - level) / radius) - (radius - level) * Math.Sqrt(2.0 * radius * level - level * level)) * length * 1000.0;
        }

        private double VolumeDifferenceAtLevel(double level)
        {
            if (c3c594290ae58c2876dd5f40fa2d18eeb.Value == decimal.Zero)
            {
                c3c594290ae58c2876dd5f40fa2d18eeb.Value = new decimal(20000);
            }
            return (double)c3c594290ae58c2876dd5f40fa2d18eeb.Value - VolumeAtLevel(level);
        }

        private void Recalculate(object sender, EventArgs e)
        {
            ca76d9bd4b38b15d2d0fe7ae4b54d9cad.Value = (decimal)VolumeAtLevel((double)(decimal)c7fab5394b12846ab80bdb2cef1dd8ee2.Value * 0.001);
            c8b24d669b0258001cf04a63b396ba173.Value = (decimal.One + cb76cbfc0e9ad5a419133a3f87a52b1a4.TC * (cd7a8857fdf647c62d2512c408238eae9.Value - new decimal(15))) * ceed8b5d88d9f5bf128b3a7d823c76ba2.Value;
            c3c594290ae58c2876dd5f40fa2d18eeb.Value = c8b24d669b0258001cf04a63b396ba173.Value + ca76d9bd4b38b15d2d0fe7ae4b54d9cad.Value;
            c4d84e1fc3d25bfd60d4ea1eebae1d33f.Value = c249070f24e02a970f5da51d2d3d660b5.Value * new decimal(95, 0, 0, false, 2);
            c2af6cea77035f745c4f3d5702314103d.Value = c4d84e1fc3d25bfd60d4ea1eebae1d33f.Value - c3c594290ae58c2876dd5f40fa2d18eeb.Value;
            c9ca0518dacb3835deb1bdc556fc46b3e.Value = c483554f853e2adee1466e9f4ce0fdcf2.Value * c8b24d669b0258001cf04a63b396ba173.Value * new decimal(1, 0, 0, false, 3);
            cac85d2b5a4f51c8effb0d6b3731588c4.Value = new decimal(1000) * (decimal)A.c3728609aeaa0b30e4677d174d2782734.c3be83a48c839cd5e758ef6961ce0da42(new FunctionOfOneVariable(VolumeDifferenceAtLevel), 0.0, (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001, 1E-06, 0.0);
            c483554f853e2adee1466e9f4ce0fdcf2.Value = cb76cbfc0e9ad5a419133a3f87a52b1a4.Density * (decimal.One + cb76cbfc0e9ad5a419133a3f87a52b1a4.TC * (cd7a8857fdf647c62d2512c408238eae9.Value - new decimal(15)));
            c9ca0518dacb3835deb1bdc556fc46b3e.Value = c483554f853e2adee1466e9f4ce0fdcf2.Value * new decimal(1, 0, 0, false, 3) * ceed8b5d88d9f5bf128b3a7d823c76ba2.Value;
            c63a6d49e5d43d82763b639d36cdecf81.Value = cd7a8857fdf647c62d2512c408238eae9.Value;
            c091c0e6c94d757d109d34eb7d8a20a25.Value = new decimal(105, 0, 0, false, 2) * c63a6d49e5d43d82763b639d36cdecf81.Value;
            c225ba4478cc4beb2851dab726386ce18.Value = new decimal(100, 0, 0, false, 2) * c63a6d49e5d43d82763b639d36cdecf81.Value;
            c37fbbdae0ef0697e33c31dca0fd9cffb.Value = new decimal(95, 0, 0, false, 2) * c63a6d49e5d43d82763b639d36cdecf81.Value;
            c649c845afadd042bd571efdcba10d0dc.Value = (decimal)VolumeAtLevel(0.05 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c78821da646acd10f26200d41bee4fc11.Value = (decimal)VolumeAtLevel(0.1 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            cc5461aa8ed703404523dfc398c4e90f5.Value = (decimal)VolumeAtLevel(0.15 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c01a28a2c3a836fb888ed18e6d870c093.Value = (decimal)VolumeAtLevel(0.2 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            ca315cde35772115d13996a7723656d52.Value = (decimal)VolumeAtLevel(0.25 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c63a4a57211d07c68c610e31a4a8dbbb0.Value = (decimal)VolumeAtLevel(0.3 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c4f0eeb5db4442e191c80fc51bbb14ca2.Value = (decimal)VolumeAtLevel(0.35 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c2eaf1c5317cc9995f29d128abbfd9785.Value = (decimal)VolumeAtLevel(0.4 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            cde760186e7b4bfe75c7299ddcfc36e8b.Value = (decimal)VolumeAtLevel(0.45 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c225309e9e05ccca61d27f594bf817eb3.Value = (decimal)VolumeAtLevel(0.5 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            cc44934e0f7e75048fd5735f654b1323e.Value = (decimal)VolumeAtLevel(0.55 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            cf71a1d44dc9a5d84d4980ca5c89934f7.Value = (decimal)VolumeAtLevel(0.6 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            cdbae8f1273427aa5eee7d888b8ad81bc.Value = (decimal)VolumeAtLevel(0.65 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c03ac6a53ee69ea3dec7147805bac4056.Value = (decimal)VolumeAtLevel(0.7 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            cd12986031bdba7217447796cc9c0a63f.Value = (decimal)VolumeAtLevel(0.75 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c3715da26089f70948a39f2d619df4ab4.Value = (decimal)VolumeAtLevel(0.8 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            ce0628f1719df902a1998affc6a234ab9.Value = (decimal)VolumeAtLevel(0.85 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            cc0d1525bfaea2ac85d0d932a6b3f3682.Value = (decimal)VolumeAtLevel(0.9 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c327815a1ed281f0b89592db48d287782.Value = (decimal)VolumeAtLevel(0.95 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
            c0fef626e55e80a582afa72a12e00ad2c.Value = (decimal)VolumeAtLevel(1.0 * (double)c2030d80f2b62b9be2c8185cdf3eb921c.Value * 0.001);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (c985e5f3dfc7e4dd378a42cece06a235e != null))
            {
                c985e5f3dfc7e4dd378a42cece06a235e.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
