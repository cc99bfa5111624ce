/*
 * Checks what the provider does without any server: the settings it registers on Initialize, its
 * names, limits and date types, its connect and disconnect callbacks, the Eastern daylight-time
 * rule and its refusal to trade. It also checks the heartbeat of the RTD update event.
 */
using System;
using Excel;
using QualaTra.Interfaces;
using Xunit;

namespace YahooProvider.Tests
{
    public class ProviderTests
    {
        [Fact]
        public void InitializeRegistersTheSettingsWithTheHost()
        {
            Host host = new Host();
            new YahooProvider().Initialize(host);
            // This relies on the dictionary returning values in the order they were added. The
            // expected list therefore fixes both the seven defaults and the order in which
            // Initialize adds them.
            Assert.Equal(new object[] { true, 60, true, true, 1, 1, 50 }, host.Settings.Values);
            Assert.Equal(50, host.GetSetting("TicksBetweenBackfills"));
        }

        [Fact]
        public void NamesAndDescribesItself()
        {
            YahooProvider provider = new YahooProvider();
            Assert.Equal(provider.GetName(), provider.GetProviderIdent());
            Assert.NotEmpty(provider.GetShortName());
            Assert.NotEmpty(provider.GetDescription());
            ProviderInfo info = provider.GetProviderInfo();
            // HeaderPicture must be a real image; a null would fail here with
            // NullReferenceException.
            Assert.True(info.HeaderPicture.Width > 0);
            Assert.StartsWith("https://", info.HelpLink);
            Assert.Equal(100000, provider.GetMaximumNbSymbols());
            Assert.Equal(10, provider.GetMaxSymbolAtOneTimeForHistoricalData());
            Assert.Equal(DateType.UTC, provider.GetTickDateType());
            Assert.Equal(DateType.UTC, provider.GetBackfillDateType());
        }

        [Fact]
        public void ConnectsAndDisconnects()
        {
            Host host = new Host();
            YahooProvider provider = new YahooProvider();
            provider.Initialize(host);
            provider.Connect(null);
            Assert.True(provider.IsConnected());
            Assert.Equal(1, host.Connected);
            provider.Disconnect();
            Assert.False(provider.IsConnected());
            Assert.Equal(1, host.Disconnected);
            provider.Dispose(true);
        }

        [Fact]
        public void EasternDaylightTimeStartsAndEndsAtTheEdgesOfBothRuleSets()
        {
            // Up to 2006: first Sunday of April 2:00 to last Sunday of October 1:00.
            Assert.False(YahooProvider.IsEasternDaylightTime(new DateTime(2006, 4, 2, 1, 59, 0)));
            // 2 April 2006 was the first Sunday of that April, and 29 October the last of October.
            // Each pair of checks sits just before and just after a switch.
            Assert.True(YahooProvider.IsEasternDaylightTime(new DateTime(2006, 4, 2, 3, 0, 0)));
            Assert.True(YahooProvider.IsEasternDaylightTime(new DateTime(2006, 10, 29, 0, 59, 0)));
            Assert.False(YahooProvider.IsEasternDaylightTime(new DateTime(2006, 10, 29, 1, 0, 0)));
            // From 2007: second Sunday of March to first Sunday of November.
            Assert.False(YahooProvider.IsEasternDaylightTime(new DateTime(2026, 3, 1, 12, 0, 0)));
            // 1 March 2026 is the first Sunday of that March, so the check before this one shows
            // that the start waits for the second Sunday, 8 March.
            Assert.False(YahooProvider.IsEasternDaylightTime(new DateTime(2026, 3, 8, 1, 59, 0)));
            Assert.True(YahooProvider.IsEasternDaylightTime(new DateTime(2026, 3, 8, 3, 0, 0)));
            // 1 November 2026 is a Sunday, so daylight time still holds at 0:59 and has ended by
            // 1:00 that morning.
            Assert.True(YahooProvider.IsEasternDaylightTime(new DateTime(2026, 11, 1, 0, 59, 0)));
            Assert.False(YahooProvider.IsEasternDaylightTime(new DateTime(2026, 11, 1, 1, 0, 0)));
        }

        [Fact]
        public void RefusesTrading()
        {
            YahooProvider provider = new YahooProvider();
            Order order = new Order();
            // The refusal comes back as a null id plus a message on the order, without an
            // exception.
            Assert.Null(provider.SubmitOrder(Host.Symbol("AAPL"), order));
            Assert.NotEmpty(order.OrderStatusMessage);
            Assert.False(provider.AllowsTrading());
        }

        [Fact]
        public void RtdUpdateEventKeepsItsHeartbeat()
        {
            IRTDUpdateEvent updateEvent = new UpdateEvent();
            updateEvent.HeartbeatInterval = 10;
            // After 10 is assigned, HeartbeatInterval still reads 1.
            Assert.Equal(1, updateEvent.HeartbeatInterval);
            // These calls only have to return without throwing.
            updateEvent.UpdateNotify();
            updateEvent.Disconnect();
        }
    }
}
