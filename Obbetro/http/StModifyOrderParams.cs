/*
 * Identifies an existing order by client_id and a string oms_order_id, which OrderParams holds as
 * an int, and carries replacement fields; it has no order_side.
 */
namespace Obbetro.http
{
    public struct StModifyOrderParams
    {
        public string client_id;
        public string oms_order_id;
        public int disclosed_quantity;
        public string exchange;
        public int instrument_token;
        public string order_type;
        public double price;
        public string product;
        public int quantity;
        public double trigger_price;
        public string validity;
        public string pro_cli;
        public string execution_type;
    }
}
