/*
 * Order request keyed by group_id instead of client_id; otherwise it has StPlaceOrderParams's
 * fields minus pro_cli and execution_type.
 */
namespace Obbetro.http
{
    public struct StGrpPlaceOrderParams
    {
        public string exchange;
        public string group_id;
        public int instrument_token;
        public int quantity;
        public int disclosed_quantity;
        public double price;
        public double trigger_price;
        public int market_protection_percentage;
        public string product;
        public string order_side;
        public string validity;
        public string order_type;
        public string user_order_id;
    }
}
