/*
 * Order placement request: prices are double, quantities and MarketProtectionPercentage are int,
 * and side, product, validity and type are strings.
 */
namespace Obbetro
{
    public class PlaceOrderParams
    {
        public string Exchange;

        public string UserOrderId;

        public string ClientId;

        public int InstrumentToken;

        public int Quantity;

        public int DisclosedQuantity;

        public double Price;

        public double TriggerPrice;

        public int MarketProtectionPercentage;

        public string Product;

        public string OrderSide;

        public string Validity;

        public string OrderType;

        /// <summary>
        /// OmsOrderId is an int here, whereas Order uses long and OrderDetail uses string.
        /// </summary>
        public int OmsOrderId;

        public ContractDescription Description;

        public string OrderMode;

        public string Series;

        public string TradingSymbol;

        public string ProCli;

        public string ExecType;
    }
}
