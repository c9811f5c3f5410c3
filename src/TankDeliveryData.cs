using System;

namespace EmuPSS
{
    // Tank delivery report data (stored as JSON in TankGauges.options_json)
    public class TankDeliveryData
    {
        public DateTime? StartDateAndTime { get; set; }
        public DateTime? StopDateAndTime { get; set; }
        public byte TgProductCode { get; set; }
        public byte SeqNo { get; set; }
        public byte DeliveryReportSeqNo { get; set; }
        public int StartProdVol { get; set; }
        public int StartWaterVol { get; set; }
        public int StartTemp { get; set; }
        public int StopProdVol { get; set; }
        public int StopWaterVol { get; set; }
        public int StopTemp { get; set; }
        public int TankDeliveredVol { get; set; }

        // Delivery starts: take the tank's readings before the product comes in
        public void Start(TankGauge tg, byte seqNo)
        {
            StartDateAndTime = DateTime.Now;
            StopDateAndTime = null;
            TgProductCode = tg.GradeId;
            SeqNo = seqNo;
            // Both sequence numbers start from the same seqNo.
            DeliveryReportSeqNo = seqNo;
            StartProdVol = tg.GrossStdVol;
            StartWaterVol = tg.WaterVol;
            StartTemp = tg.AverageTemp;
            // Stop readings are cleared so the previous delivery's values do not remain until
            // Stop.
            StopProdVol = 0;
            StopWaterVol = 0;
            StopTemp = 0;
            TankDeliveredVol = 0;
            // Stays in delivery until Stop sets the tank back to idle.
            tg.status = SiteState.SiteDeliveryInProgress;
        }

        // Delivery stops: readings after the product came in and the delivered volume (liters)
        public void Stop(TankGauge tg, decimal delivered)
        {
            StopDateAndTime = DateTime.Now;
            StopProdVol = tg.GrossStdVol;
            StopWaterVol = tg.WaterVol;
            StopTemp = tg.AverageTemp;
            // Stored in hundredths of a liter: 1234.567 l gives 123457. Math.Round rounds
            // midpoints to even, so 0.125 l gives 12.
            TankDeliveredVol = (int)Math.Round(delivered * 100.0M);
            tg.status = SiteState.SiteIdle;
        }
    }
}
