/*
 * Names a position by exchange, token, client and product, with the new_product and quantity to
 * convert.
 */
namespace Obbetro.http
{
    public struct StConvertPosition
    {
        public string exchange;
        public int instrument_token;
        public string client_id;
        public string product;
        public string new_product;
        public int quantity;
        public string validity;
        public string order_side;
    }
}
