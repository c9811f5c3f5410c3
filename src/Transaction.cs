/*
 * Holds one stored fuelling transaction's price, money and volume, which can be set only by the
 * constructor.
 */
using System;

namespace EmuPSS
{
    // Stored fuelling transaction (table Transactions)
    public class Transaction
    {
        /// <summary>
        /// Of its arguments, only price, money and volume are kept.
        /// </summary>
        public Transaction(short id, byte gradeId, byte optionNo, int price, int money, int volume, DateTime start, DateTime lastUpdate)
        {
            this.Price = price;
            this.Money = money;
            this.Volume = volume;
        }

        public int Price { get; private set; }
        public int Money { get; private set; }
        public int Volume { get; private set; }
    }
}
