/*
 * Implements the platform callbacks for the tests. Ticks, backfills and log lines go into
 * concurrent collections, so test code can read them or wait on them while the provider sends from
 * other threads. NextBackfill waits a bounded time for one backfill and fails the test if none
 * comes. Symbol builds a SymbolInfo from a ticker alone.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using QualaTra.Interfaces;
using Xunit;

namespace YahooProvider.Tests
{
    // The test's own ICallDataProvider: records what the provider sends to the platform.
    public class Host : ICallDataProvider
    {
        public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
        public readonly ConcurrentQueue<string> Ticks = new ConcurrentQueue<string>();
        public readonly BlockingCollection<IBackfillData> Backfills = new BlockingCollection<IBackfillData>();
        public readonly BlockingCollection<string> Log = new BlockingCollection<string>();
        /// <summary>
        /// Plain counters that tests read after Connect or Disconnect has returned.
        /// </summary>
        public int Connected, Disconnected;

        public void SetSetting(string name, object value) { Settings[name] = value; }
        public void AddSetting(string name, object defaultValue, string description) { Settings[name] = defaultValue; }
        public object GetSetting(string name) { return Settings[name]; }
        /// <summary>
        /// The id: prefix lets a test tell this id from one passed to Backfill, as in "id:IBM"
        /// against "msft-1".
        /// </summary>
        public string GetOriginalSymbol(string symbol) { return "id:" + symbol; }
        public void CallConnectedEvent() { Connected++; }
        public void CallDisconnectedEvent() { Disconnected++; }
        public void AddLogMessage(string symbol, string message) { Log.Add(symbol + " " + message); }
        public void CallBackfillCompleted(IBackfillData data) { Backfills.Add(data); }

        public void CallTickPriceVolume(string symbol, DateTime date, int tickType, double price, double volume)
        {
            // Times keep their milliseconds. Invariant culture writes prices and volumes like
            // 230.4 and 1200 whatever the machine's locale is.
            Ticks.Enqueue(string.Format(CultureInfo.InvariantCulture, "{0} {1:HH:mm:ss.fff} {2} {3}", symbol, date, price, volume));
        }

        public IBackfillData NextBackfill()
        {
            IBackfillData data;
            // TryTake removes what it returns, so successive calls yield backfills in arrival
            // order.
            Assert.True(Backfills.TryTake(out data, TimeSpan.FromSeconds(30)), "no backfill reached the host");
            return data;
        }

        public static SymbolInfo Symbol(string symbol)
        {
            return new SymbolInfo(symbol, symbol, 0, string.Empty, string.Empty, string.Empty, 0.0, 0.01, string.Empty);
        }
    }
}
