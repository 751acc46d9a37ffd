namespace Obbetro.PrimeApi
{
    /// <summary>
    /// The latest merged quote of one contract, kept by DataFeedWrapper and handed to the boards.
    /// Prices are in paise like FullMarketTick; TradingSymbol is a field because it is resized in
    /// place to 30 characters.
    /// </summary>
    public class MarketData
    {
        public int Exchange;
        public int InstrumentCode;
        public char[] TradingSymbol;
        public int BidPrice;
        public int BidQty;
        public int AskPrice;
        public int AskQty;
        public int LastTradePrice;
        public int LastTradeQuantity;
        public int ExchangeTimestamp;
        public int LastTradeTime;
        public int OpenPrice;
        public int HighPrice;
        public int LowPrice;
        public int ClosePrice;
        public long TotalBuyQty;
        public long TotalSellQty;
        public int YearlyHigh;
        public int YearlyLow;
        public int AvgTradePrice;
        public int TradeVolume;
        public double HighDpr;
        public double LowDpr;
        public int CurrentOpenInterest;
        public int InitialOpenInterest;
        public int ChangeOpenInterest;
        public int Precision;
    }
}
