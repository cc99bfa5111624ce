// Stand-in for the trading platform that loads the plug-in: it hosts YahooProvider as the platform would and prints what it is sent.
using System;
using System.Collections.Generic;
using QualaTra.Interfaces;

namespace Example
{
    /// <summary>
    /// Passed to YahooProvider.Initialize as the host. Settings live only in memory, and every
    /// callback writes one console line.
    /// </summary>
    public class Program : ICallDataProvider
    {
        /// <summary>
        /// Backs the three setting methods. AddSetting drops its description and overwrites any
        /// earlier value, so adding a setting again resets it to its default.
        /// </summary>
        private readonly Dictionary<string, object> settings = new Dictionary<string, object>();

        /// <summary>
        /// Each command-line argument is one symbol. With no arguments the provider still connects,
        /// but nothing is subscribed or backfilled.
        /// </summary>
        public static void Main(string[] args)
        {
            YahooProvider.YahooProvider provider = new YahooProvider.YahooProvider();
            // Initialize registers the provider's settings through this host's AddSetting, and it
            // runs before Connect.
            provider.Initialize(new Program());
            Console.WriteLine("{0}: {1}", provider.GetName(), provider.GetDescription());
            // No callback is passed; the connection is reported through CallConnectedEvent, which
            // prints "connected".
            provider.Connect(null);
            List<SymbolInfo> symbols = new List<SymbolInfo>();
            foreach (string symbol in args)
            {
                SymbolInfo symbolInfo = new SymbolInfo(symbol, symbol, 0, string.Empty, string.Empty, string.Empty, 0.0, 0.01, string.Empty);
                symbols.Add(symbolInfo);
                // The id returned by RequestMarketData goes straight to Backfill, and a backfill
                // reports the id it was given as its symbol id. A duration and timeframe of 0
                // still give 60-second bars, as the tests show.
                provider.Backfill(symbolInfo, provider.RequestMarketData(symbolInfo), DateTime.Now, 0, 0);
            }
            // Blocks until Enter is pressed, while quotes and backfills keep arriving from the
            // provider.
            Console.ReadLine();
            foreach (SymbolInfo symbolInfo in symbols)
            {
                provider.CancelMarketData(symbolInfo.Symbol, symbolInfo);
            }
            provider.Disconnect();
            provider.Dispose(true);
        }

        public void SetSetting(string name, object value) { settings[name] = value; }
        public void AddSetting(string name, object defaultValue, string description) { settings[name] = defaultValue; }
        /// <summary>
        /// A name that was never added or set throws KeyNotFoundException.
        /// </summary>
        public object GetSetting(string name) { return settings[name]; }
        /// <summary>
        /// Returns the symbol unchanged, so backfills started by ticks report the plain symbol as
        /// their id.
        /// </summary>
        public string GetOriginalSymbol(string symbol) { return symbol; }
        public void CallConnectedEvent() { Console.WriteLine("connected"); }
        public void CallDisconnectedEvent() { Console.WriteLine("disconnected"); }
        public void AddLogMessage(string symbol, string message) { Console.WriteLine("log {0}: {1}", symbol, message); }

        /// <summary>
        /// tickType is not printed. The u format writes the date as given, without converting it to
        /// UTC.
        /// </summary>
        public void CallTickPriceVolume(string symbol, DateTime date, int tickType, double price, double volume)
        {
            Console.WriteLine("tick {0} {1:u} {2} x {3}", symbol, date, price, volume);
        }

        public void CallBackfillCompleted(IBackfillData data)
        {
            List<string> bars = new List<string>();
            // All six arrays are read with the same index, so they must be of equal length; a
            // shorter one throws IndexOutOfRangeException.
            for (int i = 0; i < data.GetDate().Length; i++)
            {
                bars.Add(string.Format("{0:u} O {1} H {2} L {3} C {4} V {5}", data.GetDate()[i], data.GetOpen()[i], data.GetHigh()[i], data.GetLow()[i], data.GetClose()[i], data.GetVolume()[i]));
            }
            Console.WriteLine("backfill {0} (id {1}): {2}", data.GetSymbol(), data.GetSymbolID(), string.Join("; ", bars));
        }
    }
}
