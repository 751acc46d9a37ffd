namespace Obbetro.PrimeApi
{
    /// <summary>
    /// A broadcast text from an exchange; Time is epoch seconds.
    /// </summary>
    public class ExchangeMessage
    {
        public int Exchange { get; set; }
        public string Message { get; set; }
        public int Time { get; set; }
    }

    public class MarketStatus
    {
    }
}
