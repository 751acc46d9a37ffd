/*
 * Group order request that shares its twelve other members with PlaceOrderParams and adds GrpId.
 */
namespace Obbetro
{
    public class PlaceGroupOrderParams
    {
        public string Exchange;

        public string GrpId;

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

        public string UserOrderId;
    }
}
