namespace Obbetro.PrimeApi
{
    /// <summary>
    /// One position pushed by the ticker's "position" event. prod_type holds the product text
    /// (for example "MIS"), the same text AdminPosition.Product keeps.
    /// </summary>
    public class PositionUpdate
    {
        public string client_id { get; set; }
        public string exchange { get; set; }
        public int token { get; set; }
        public string symbol { get; set; }
        public string prod_type { get; set; }
        public string pro_cli { get; set; }
        public int net_buy_quantity { get; set; }
        public double net_buy_value { get; set; }
        public int net_sell_quantity { get; set; }
        public double net_sell_value { get; set; }
        public int cf_buy_quantity { get; set; }
        public double cf_buy_value { get; set; }
        public int cf_sell_quantity { get; set; }
        public double cf_sell_value { get; set; }
        public double buy_average_price { get; set; }
        public double sell_average_price { get; set; }
        public int net_quantity { get; set; }
        public double net_value { get; set; }
        public decimal ltp { get; set; }
    }
}
