/*
 * Holds one order record as plain settable properties with no logic or validation, so each value
 * is whatever the filling code put there; unset strings stay null and unset numbers zero.
 */
namespace Obbetro.PrimeApi
{
    /// <summary>
    /// One order as the order book and the ticker's "order" event carry it. Prices are rupees;
    /// ExchangeTime and OrderEntryTime are epoch seconds.
    /// </summary>
    public class OrderUpdate
    {
        public string userOrderId { get; set; }
        public int RejectionCode { get; set; }
        /// <summary>
        /// The money fields here (TriggerPrice, Deposit, Price, TradePrice, AverageTradePrice) are
        /// double, so rupee amounts carry binary rounding; format them, for example with "0.00",
        /// before showing them.
        /// </summary>
        public double TriggerPrice { get; set; }
        public int RemainingQuantity { get; set; }
        public string OrderType { get; set; }
        public string OrderSide { get; set; }
        public string OrderStatus { get; set; }
        /// <summary>
        /// Epoch seconds held in an int can only reach 2,147,483,647.
        /// </summary>
        public int ExchangeTime { get; set; }
        public string Device { get; set; }
        public int OrderEntryTime { get; set; }
        public string TradingSymbol { get; set; }
        public int FilledQuantity { get; set; }
        public double Deposit { get; set; }
        public double Price { get; set; }
        public int InstrumentToken { get; set; }
        public string LoginId { get; set; }
        public string ClientId { get; set; }
        public string ExchangeOrderId { get; set; }
        public int Quantity { get; set; }
        public string Validity { get; set; }
        public double TradePrice { get; set; }
        public string RejectionReason { get; set; }
        public string Exchange { get; set; }
        public int DisclosedQuantity { get; set; }
        public double AverageTradePrice { get; set; }
        public string OmsOrderId { get; set; }
        public string Product { get; set; }
        public string ExecutionType { get; set; }
        public string Procli { get; set; }
        public string nnfid { get; set; }
    }
}
