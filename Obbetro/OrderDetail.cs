/*
 * Flat order snapshot with a copy constructor that duplicates all 25 fields and an empty
 * constructor. Unlike Order, it keeps status, type, side and product as strings, and OmsOrderId
 * and ExchangeOrderId as strings too. ExchangeTime and OrderEntryTime are long rather than
 * DateTime. Moving values between this type and Order therefore needs explicit parsing or
 * conversion.
 */
namespace Obbetro
{
    public class OrderDetail
    {
        public string Validity;

        /// <summary>
        /// UserOrderId is an int here but a string in PlaceOrderParams and PlaceGroupOrderParams.
        /// </summary>
        public int UserOrderId;

        public double TriggerPrice;

        public string TradingSymbol;

        public double TradePrice;

        public int RemQuantity;

        public string RejectionReason;

        public int Quantity;

        public string Product;

        public double Price;

        public string OrderType;

        public string OrderStatus;

        public string OrderSide;

        public string OmsOrderId;

        public string LoginId;

        public int InstrumentToken;

        public int FilledQty;

        /// <summary>
        /// A long, not a DateTime; nothing here fixes its unit or epoch.
        /// </summary>
        public long ExchangeTime;

        public string ExchangeOrderId;

        public string Exchange;

        public int DisclosedQuantity;

        public string ClientId;

        public long OrderEntryTime;
        public string propOrClient;
        public double avgTradePrice;

        /// <summary>
        /// Assigns every field in turn, and a null source throws NullReferenceException. A field
        /// added to the class has to be added here too.
        /// </summary>
        public OrderDetail(OrderDetail order)
        {
            this.Validity = order.Validity;
            this.UserOrderId = order.UserOrderId;
            this.TriggerPrice = order.TriggerPrice;
            this.TradingSymbol = order.TradingSymbol;
            this.TradePrice = order.TradePrice;
            this.RemQuantity = order.RemQuantity;
            this.RejectionReason = order.RejectionReason;
            this.Quantity = order.Quantity;
            this.Product = order.Product;
            this.Price = order.Price;
            this.OrderType = order.OrderType;
            this.OrderStatus = order.OrderStatus;
            this.OrderSide = order.OrderSide;
            this.OmsOrderId = order.OmsOrderId;
            this.LoginId = order.LoginId;
            this.InstrumentToken = order.InstrumentToken;
            this.FilledQty = order.FilledQty;
            this.ExchangeTime = order.ExchangeTime;
            this.ExchangeOrderId = order.ExchangeOrderId;
            this.Exchange = order.Exchange;
            this.DisclosedQuantity = order.DisclosedQuantity;
            this.ClientId = order.ClientId;
            this.OrderEntryTime = order.OrderEntryTime;
            this.propOrClient = order.propOrClient;
            this.avgTradePrice = order.avgTradePrice;
        }

        public OrderDetail()
        {

        }
    }
}
