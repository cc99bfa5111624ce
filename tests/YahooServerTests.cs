using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using QualaTra.Interfaces;
using Xunit;

namespace YahooProvider.Tests
{
    // Quotes and backfills through the Yahoo stand-in server of stubs/, started once on a free loopback port.
    public class YahooServerTests
    {
        static YahooServerTests()
        {
            // Port 0 lets the system choose a free port. The listener is stopped at once so the
            // server can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            YahooServer.Program.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bars.csv"), port);
            // Set once the server is listening. Guard.Text reads it on each call, so every
            // provider built afterwards uses it.
            Environment.SetEnvironmentVariable("YAHOO_URL", "http://localhost:" + port);
        }

        static YahooProvider Start(Host host, params string[] symbols)
        {
            YahooProvider provider = new YahooProvider();
            provider.Initialize(host);
            foreach (string symbol in symbols)
            {
                // The ids returned are dropped; the tests cancel by symbol.
                provider.RequestMarketData(Host.Symbol(symbol));
            }
            return provider;
        }

        [Fact]
        public void PollsQuotesAndSendsTicksOfTheSubscribedSymbols()
        {
            Host host = new Host();
            // XOM's quote, first in the reply, has no time.
            YahooProvider provider = Start(host, "XOM", "AAPL", "MSFT", "ZZZ", "IBM");
            // IBM is cancelled before Connect, so it must yield no ticks.
            provider.CancelMarketData("IBM", Host.Symbol("IBM"));
            provider.Connect(null);
            // Waits up to 30 seconds (300 × 100 ms) for five ticks. The extra 5 seconds afterwards
            // let any surplus tick show up in the count.
            for (int i = 0; i < 300 && host.Ticks.Count < 5; i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            System.Threading.Thread.Sleep(5000);
            provider.Dispose(true);
            // The quote's UTC time, + 1 ms.
            Assert.Equal(new[] { "AAPL 14:30:00.001 230.4 1200", "AAPL 14:30:30.001 230.8 800", "AAPL 14:31:00.001 231 1500" },
                host.Ticks.Where(tick => tick.StartsWith("AAPL")));
            Assert.Equal(new[] { "MSFT 14:30:00.001 410.5 900", "MSFT 14:31:00.001 410.9 700" }, host.Ticks.Where(tick => tick.StartsWith("MSFT")));
            // Five in all: three for AAPL and two for MSFT. XOM, ZZZ and the cancelled IBM add
            // none.
            Assert.Equal(5, host.Ticks.Count);
        }

        [Fact]
        public void AsksForABackfillEveryNTicks()
        {
            Host host = new Host();
            YahooProvider provider = Start(host, "IBM");
            // Zero makes the first tick request a backfill. The provider reads the value from the
            // host, so setting it after Initialize still takes effect.
            host.SetSetting("TicksBetweenBackfills", 0);
            provider.Connect(null);
            IBackfillData data = host.NextBackfill();
            provider.Dispose(true);
            Assert.Equal("IBM", data.GetSymbol());
            // A backfill started by a tick carries the host's GetOriginalSymbol id, not an id from
            // RequestMarketData.
            Assert.Equal("id:IBM", data.GetSymbolID());
            // Only the bars up to the tick that asked for it.
            Assert.Equal(new[] { 250.2 }, data.GetClose());
        }

        [Fact]
        public void BackfillsOneMinuteBarsFromTheChartAndLogsErrors()
        {
            Host host = new Host();
            YahooProvider provider = Start(host);
            // The lower-case msft comes back as MSFT, while the id passed in is kept as given.
            provider.Backfill(Host.Symbol("msft"), "msft-1", DateTime.Now, 0, 0);
            IBackfillData data = host.NextBackfill();
            Assert.Equal("MSFT", data.GetSymbol());
            Assert.Equal("msft-1", data.GetSymbolID());
            // 60 is reported although the timeframe passed was 0.
            Assert.Equal(60, data.GetTimeframe());
            // The third bar has no close and is left out.
            Assert.Equal(new[] { new DateTime(2026, 12, 9, 14, 30, 0), new DateTime(2026, 12, 9, 14, 31, 0) }, data.GetDate());
            Assert.Equal(new[] { 410.0, 410.5 }, data.GetOpen());
            Assert.Equal(new[] { 410.6, 411.0 }, data.GetHigh());
            Assert.Equal(new[] { 409.8, 410.2 }, data.GetLow());
            Assert.Equal(new[] { 410.5, 410.9 }, data.GetClose());
            Assert.Equal(new[] { 900.0, 700.0 }, data.GetVolume());

            provider.Backfill(Host.Symbol("ZZZ"), "zzz-1", DateTime.Now, 0, 0);
            string log;
            // Backfill errors reach the host as a log line, not as an exception to the caller.
            Assert.True(host.Log.TryTake(out log, TimeSpan.FromSeconds(30)));
            // Host joins the symbol and the message with a space, and the message starts with
            // Guard's "Backfill error: " text.
            Assert.StartsWith("ZZZ Backfill error: ", log);
        }

        [Fact]
        public void LegacyBackfillMergesTheBarsOfOneMinute()
        {
            Host host = new Host();
            YahooProvider provider = Start(host);
            // Calls the legacy backfill path directly, with the symbol as key and the id as value.
            provider.BackfillThread_old(new KeyValuePair<string, string>("aapl", "aapl-1"));
            IBackfillData data = host.NextBackfill();
            Assert.Equal("AAPL", data.GetSymbol());
            Assert.Equal(new[] { new DateTime(2026, 12, 9, 14, 30, 0), new DateTime(2026, 12, 9, 14, 31, 0) }, data.GetDate());
            Assert.Equal(new[] { 230.1, 230.8 }, data.GetOpen());
            Assert.Equal(new[] { 230.9, 231.2 }, data.GetHigh());
            Assert.Equal(new[] { 229.9, 230.6 }, data.GetLow());
            Assert.Equal(new[] { 230.8, 231.0 }, data.GetClose());
            // Example: the AAPL rows at 14:30:00 and 14:30:30 have volumes 1200 and 800, and the
            // later one closes at 230.8, as the tick test shows. Merged, they give one 14:30 bar
            // with volume 2000 and close 230.8. The 14:31 row, with volume 1500 and close 231,
            // stays a bar of its own.
            Assert.Equal(new[] { 2000.0, 1500.0 }, data.GetVolume());
        }
    }
}
