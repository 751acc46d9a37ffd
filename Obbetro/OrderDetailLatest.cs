namespace Obbetro
{
    /// <summary>
    /// The fields of an order that a modify request sends back to the server.
    /// </summary>
    public class OrderDetailLatest
    {
        public string ClientId { get; set; }
        public string OmsOrderId { get; set; }
        public int DisclosedQuantity { get; set; }
        public string Exchange { get; set; }
        public int InstrumentToken { get; set; }
        public string OrderType { get; set; }
        public double Price { get; set; }
        public string Product { get; set; }
        public int Quantity { get; set; }
        public double TriggerPrice { get; set; }
        public string Validity { get; set; }
        public string Procli { get; set; }
        public string ExecutionType { get; set; }
    }
}
