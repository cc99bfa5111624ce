/*
 * Holds one symbol's price history as separate lists of dates and open, high, low, close and
 * volume values, which callers can fill through the public list properties. The constructor starts
 * every list empty, and the Get methods return array snapshots of their current contents.
 * ShiftDates moves every stored timestamp by a fixed number of minutes in place.
 */
using System;
using System.Collections.Generic;
using QualaTra.Interfaces;

namespace YahooProvider
{
    public class YahooBackfill : IBackfillData
    {
        string symbol;
        string symbolID;
        int timeframe;
        List<DateTime> date;
        List<double> close;
        List<double> open;
        List<double> high;
        List<double> low;
        List<double> volume;
                
        public YahooBackfill(string symbol, string symbolID, int timeframe)
        {
            this.Symbol = symbol;
            this.SymbolID = symbolID;
            this.Timeframe = timeframe;
            // Each series starts empty rather than null, so the Get methods and ShiftDates can run
            // before any bars are added.
            Date = new List<DateTime>();
            Close = new List<double>();
            Open = new List<double>();
            High = new List<double>();
            Low = new List<double>();
            Volume = new List<double>();
        }

        #region Props
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
         public string SymbolID
        {
            get { return symbolID; }
            set { symbolID = value; }
        }
        public int Timeframe
        {
            get { return timeframe; }
            set { timeframe = value; }
        }
        public List<DateTime> Date
        {
            get { return date; }
            set { date = value; }
        }
        public List<double> Close
        {
            get { return close; }
            set { close = value; }
        }
        public List<double> Open
        {
            get { return open; }
            set { open = value; }
        }
        public List<double> High
        {
            get { return high; }
            set { high = value; }
        }
        public List<double> Low
        {
            get { return low; }
            set { low = value; }
        }
        public List<double> Volume
        {
            get { return volume; }
            set { volume = value; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// ToArray copies, so changes to a returned array leave the stored list untouched.
        /// </summary>
        public double[] GetClose() { return this.Close.ToArray();}
        public DateTime[] GetDate() { return this.Date.ToArray();  }
        public double[] GetHigh() { return this.High.ToArray(); }
        public double[] GetLow() { return this.Low.ToArray(); }
        public double[] GetOpen() { return this.Open.ToArray(); }
        public string GetSymbol() { return this.Symbol; }
        public string GetSymbolID() { return this.SymbolID; }
        /// <summary>
        /// Returns a fresh zero-filled array sized to the date count, e.g. three dates give {0, 0,
        /// 0}; no tick data is stored.
        /// </summary>
        public double[] GetTicks() { return new double[Date.Count]; }
        public int GetTimeframe() { return this.Timeframe; }
        public double[] GetVolume() { return this.Volume.ToArray(); }
        #endregion

        /// <summary>
        /// A negative value moves dates earlier, e.g. -60 turns 10:00 into 09:00.
        /// </summary>
        internal void ShiftDates(int minutes)
        {
            for (int i = 0; i < Date.Count; i++)
            {
                // AddMinutes returns a new DateTime, so the shifted value must be written back by
                // index.
                Date[i] = Date[i].AddMinutes(minutes);
            }
        }
    }
}
