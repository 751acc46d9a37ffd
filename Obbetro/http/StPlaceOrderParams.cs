/*
 * Carries a new order for one client, with prices as double and side, type, product and validity
 * as strings.
 */
namespace Obbetro.http
{
    public struct StPlaceOrderParams
    {
        public string exchange;
        public string client_id;
        #region instrumentIdentifier
        /// <summary>
        /// The instrument is given by this token alone; no trading symbol field exists here.
        /// </summary>
        public int instrument_token;
        #endregion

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
        /// <summary>
        /// pro_cli is a string here, while OrderParams stores it as an int.
        /// </summary>
        public string pro_cli;
        public string execution_type;
    }
}
