namespace Obbetro.PrimeApi
{
    /// <summary>
    /// One MTM alert, from the alert history list or the ticker's "mtm_alert" event. created_at
    /// is epoch seconds.
    /// </summary>
    public class MTMAlerts
    {
        public string alert_type { get; set; }
        public string client_id { get; set; }
        public bool client_status { get; set; }
        public int created_at { get; set; }
        public string message { get; set; }
        public double mtm_value { get; set; }
        public double net_balance { get; set; }
        public double percent_value { get; set; }
    }
}
