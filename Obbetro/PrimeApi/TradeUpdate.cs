namespace Obbetro.PrimeApi
{
    /// <summary>
    /// One trade as the trade book and the ticker's "trade" event carry it. The exchange-side
    /// times and volumes stay text as the server sends them; TradeTime is epoch seconds.
    /// </summary>
    public class TradeUpdate
    {
        public string BookType { get; set; }
        public string BrokerId { get; set; }
        public string ClientId { get; set; }
        public string DisclosedVaol { get; set; }
        public string DisclosedVolRemaining { get; set; }
        public string Exchange { get; set; }
        public string ExchangeTime { get; set; }
        public int FilledQty { get; set; }
        public string GoodTillDate { get; set; }
        public string OmsOrderId { get; set; }
        public string OrderEntryTime { get; set; }
        public double OrderPrice { get; set; }
        public string OrderSide { get; set; }
        public string OriginalVol { get; set; }
        public string PAN { get; set; }
        public string ProCli { get; set; }
        public string Product { get; set; }
        public int RemQty { get; set; }
        public string TradeNumber { get; set; }
        public double TradePrice { get; set; }
        public int TradeQuantity { get; set; }
        public string VolFilledToday { get; set; }
        public string ExchangeOrderId { get; set; }
        public int InstrumentToken { get; set; }
        public string LoginId { get; set; }
        public string OrderType { get; set; }
        public int TradeTime { get; set; }
        public string TradingSymbol { get; set; }
        public double TriggerPrice { get; set; }
    }
}
