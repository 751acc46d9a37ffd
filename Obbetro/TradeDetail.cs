/*
 * Flat record of auto-properties with no copy code of its own, so whatever fills it must set each
 * property; unset strings stay null and unset numbers zero.
 */
namespace Obbetro
{
    /// <summary>
    /// A trade record for display, copied from a Phoenix trade update.
    /// </summary>
    public class TradeDetail
    {
        public double TriggerPrice { get; set; }
        public string TradingSymbol { get; set; }
        /// <summary>
        /// Same int type as TradeUpdate.TradeTime, so that value can be assigned without
        /// conversion.
        /// </summary>
        public int TradeTime { get; set; }
        public int TradeQuantity { get; set; }
        public double TradePrice { get; set; }
        public string TradeNumber { get; set; }
        public int RemQty { get; set; }
        public string Product { get; set; }
        public string OrderType { get; set; }
        public string OrderSide { get; set; }
        public string OmsOrderId { get; set; }
        public string LoginId { get; set; }
        public int FilledQty { get; set; }
        public int InstrumentToken { get; set; }
        public string ExchangeOrderId { get; set; }
        public string Exchange { get; set; }
        public string ClientId { get; set; }
        public string propOrClient { get; set; }
    }
}
