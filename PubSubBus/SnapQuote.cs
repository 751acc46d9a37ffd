namespace PubSubBus
{
    /// <summary>
    /// Market depth of one instrument as PhoenixOne caches and raises it: depth levels of best buy/sell
    /// prices, quantities and order counts. Lives in PubSubBus (imported only by PhoenixOne.cs) so it does not
    /// hide Obbetro.PrimeApi.SnapQuote in Obbetro.* files.
    /// </summary>
    public class SnapQuote
    {
        public string StrExchange;
        public int InstrumentCode;
        public string StrExchTimeStamp;
        public double[] BestBuyPrice;
        public double[] BestSellPrice;
        public int[] BestBuyQuan;
        public int[] BestSellQuan;
        public int[] BestBuySize;
        public int[] BestSellSize;

        public SnapQuote(int depth)
        {
            BestBuyPrice = new double[depth];
            BestSellPrice = new double[depth];
            BestBuyQuan = new int[depth];
            BestSellQuan = new int[depth];
            BestBuySize = new int[depth];
            BestSellSize = new int[depth];
        }
    }
}
