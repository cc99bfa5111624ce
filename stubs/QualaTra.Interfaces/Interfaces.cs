// Stand-in for the trading platform's plug-in SDK, QualaTra.Interfaces: only what the Yahoo provider calls or implements.
using System;

namespace QualaTra.Interfaces
{
    public delegate void ConnectEvent();

    public enum DateType
    {
        UTC
    }

    public interface ICallDataProvider
    {
        void SetSetting(string name, object value);
        void AddSetting(string name, object defaultValue, string description);
        object GetSetting(string name);
        void CallTickPriceVolume(string symbol, DateTime date, int tickType, double price, double volume);
        void CallBackfillCompleted(IBackfillData data);
        void CallConnectedEvent();
        void CallDisconnectedEvent();
        string GetOriginalSymbol(string symbol);
        void AddLogMessage(string symbol, string message);
    }

    public interface IBackfillData
    {
        double[] GetClose();
        DateTime[] GetDate();
        double[] GetHigh();
        double[] GetLow();
        double[] GetOpen();
        string GetSymbol();
        string GetSymbolID();
        double[] GetTicks();
        int GetTimeframe();
        double[] GetVolume();
    }

    public interface IDataProvider
    {
        void Initialize(ICallDataProvider icall);
        DateType GetTickDateType();
        DateType GetBackfillDateType();
        void Connect(ConnectEvent action);
        void Disconnect();
        bool IsConnected();
        void Dispose(bool isClosingApp);
        string RequestMarketData(SymbolInfo symbolInfo);
        void CancelMarketData(string id, SymbolInfo symbolInfo);
        void Backfill(SymbolInfo symbol, string id, DateTime date, int durationMinutes, int timeframe);
        void CancelBackfill(SymbolInfo symbol);
        object GetOrderTypes();
        bool AllowsTrading();
        string SubmitOrder(SymbolInfo symbolInfo, Order order);
        bool ReplaceOrder(string reqID, string orderID, SymbolInfo symbolInfo, Order order);
        void CancelOrder(string id, Order order);
        string RequestMarketDepth(SymbolInfo symbol);
        void CancelMarketDepth(string id, SymbolInfo symbol);
        string GetDescription();
        ProviderInfo GetProviderInfo();
        int GetMaximumNbSymbols();
        int GetMaxSymbolAtOneTimeForHistoricalData();
        string GetName();
        string GetProviderIdent();
        string GetShortName();
    }

    public class SymbolInfo
    {
        public SymbolInfo(string symbol, string name, int type, string exchange, string currency, string expiry, double strike, double tickSize, string right)
        {
            this.Symbol = symbol;
        }

        public string Symbol { get; set; }
    }

    public class Order
    {
        public string OrderStatusMessage { get; set; }
    }

    public class ProviderInfo
    {
        public System.Drawing.Image HeaderPicture { get; set; }
        public string HelpLink { get; set; }
    }
}
