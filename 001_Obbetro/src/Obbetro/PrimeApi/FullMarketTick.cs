namespace Obbetro.PrimeApi
{
    /// <summary>
    /// One price tick of the ticker's "price" event. Prices are in paise (price × 100), times are
    /// epoch seconds, and Exchange follows Obbetro.Exchange (NSE = 1 … BFO = 7).
    /// </summary>
    public struct FullMarketTick
    {
        public int Exchange;
        public int InstrumentToken;
        public int LastTradedPrice;
        public int LastTradeTime;
        public int LastTradeQty;
        public int Volume;
        public int BestBidPrice;
        public int BestBidQty;
        public int BestAskPrice;
        public int BestAskQty;
        public int TotalBuyQty;
        public int TotalSellQty;
        public int AverageTradePrice;
        public int ExchangeTimeStamp;
        public int OpenPrice;
        public int HighPrice;
        public int LowPrice;
        public int ClosePrice;
        public int YearlyHigh;
        public int YearlyLow;
        public int HighCircuitLimit;
        public int LowCircuitLimit;
        public int CurrentOpenInterest;
        public int InitialOpenInterest;
    }
}
