/*
 * Keeps a cache of the latest market data per instrument by merging ticks from the Octopus market
 * data source into MarketData objects keyed as exchange name, underscore and instrument code. The
 * price event handler converts each tick and drops ticks for contracts missing from the main
 * form's contract dictionary. It then either stores the tick as a new entry or copies its positive
 * fields onto the existing one. GetLastPriceAndVolume reads this cache, and on a miss for a known
 * contract it inserts an empty entry that later ticks fill in place. Within this file,
 * PriceUpdates and FeedFirstPacket are only changed under _priceLock.
 */
using System;
using System.Collections.Generic;
using Obbetro.PrimeApi;

namespace Obbetro
{
    public class DataFeedWrapper : DataFeed
    {
        /// <summary>
        /// Set by GetInstance; after the first call, later calls return it and their arguments are
        /// not used.
        /// </summary>
        private static DataFeedWrapper _instance;
        private Forms.Main _main;
        private Octopus _octopus;
        private readonly object _priceLock = new object();
        /// <summary>
        /// Holds one shared, mutable MarketData object per key, so callers holding a returned
        /// object see later ticks merged into it.
        /// </summary>
        public readonly Dictionary<string, MarketData> PriceUpdates = new Dictionary<string, MarketData>();
        /// <summary>
        /// Marks keys that have received at least one real tick, as opposed to placeholders added
        /// by GetLastPriceAndVolume; it points at the same objects as PriceUpdates.
        /// </summary>
        public readonly Dictionary<string, MarketData> FeedFirstPacket = new Dictionary<string, MarketData>();
        public readonly Dictionary<string, List<BarData>> _ohlcBarData = new Dictionary<string, List<BarData>>();
      
        /// <summary>
        /// Subscribes to price updates at construction, so ticks start arriving as soon as the
        /// first GetInstance call creates the object.
        /// </summary>
        private DataFeedWrapper(Forms.Main main, Octopus _octopusInstance)
        {
            _main = main;
            _octopus = _octopusInstance;
            _octopus.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
        }

        private void LetsLog(string exchangeToken)
        {
            Global.LogFile("Exchange_Token " + exchangeToken, "MarketFeedSubsLog");
        }

        /// <summary>
        /// Ticks with a zero exchange or instrument code are ignored, as are ticks for contracts
        /// not in the contract dictionary.
        /// </summary>
        private void MarketDataSource_PriceUpdateEvent(FullMarketTick priceFeedDetail)
        {
            var data = PricefeedStructToPriceFeedClassConversion(priceFeedDetail);

            if (data.Exchange == 0) return;
            if (data.InstrumentCode == 0)
            {
                return;
            }

            var exchange = data.Exchange;
            var exchangeNm = (Obbetro.Exchange) exchange;
            // For example, an exchange whose enum name is cdefo and instrument code 1234 give the
            // key "cdefo_1234", the same format GetLastPriceAndVolume splits.
            var key = exchangeNm + "_" + data.InstrumentCode;

            if (!_main.ContractDictionary.ContainsKey((Obbetro.Exchange) data.Exchange)) return;
            if (!_main.ContractDictionary[(Obbetro.Exchange)data.Exchange].ContainsKey(data.InstrumentCode)) return;
            var currentContract = _main.ContractDictionary[(Obbetro.Exchange)data.Exchange][data.InstrumentCode];
            var fractinoalUpto = currentContract.Precision == 4 ? "{0:0.0000}":"{0:0.00}";
            // The symbol is padded with '\0' or cut to exactly 30 characters.
            data.TradingSymbol = currentContract.TrdSymbol.ToCharArray();
            Array.Resize(ref data.TradingSymbol, 30);
                
            lock (_priceLock)
            {
                // A key seen for the first time stores the converted tick whole, zeros included,
                // and the same object goes into both dictionaries.
                if (!PriceUpdates.ContainsKey(key))
                {
                    PriceUpdates.Add(key, data);
                    FeedFirstPacket.Add(key, data);
                    LetsLog(key);
                }
                else
                {
                    // The key exists only as a placeholder from GetLastPriceAndVolume, so the
                    // identity fields are stamped onto that object before it is marked as fed.
                    if (!FeedFirstPacket.ContainsKey(key))
                    {
                        PriceUpdates[key].Exchange = data.Exchange;
                        PriceUpdates[key].InstrumentCode = data.InstrumentCode;
                        PriceUpdates[key].TradingSymbol = data.TradingSymbol;
                        FeedFirstPacket.Add(key, PriceUpdates[key]);
                        LetsLog(key);
                    }
                    // Only positive values overwrite, so a tick that leaves a field at zero keeps
                    // the earlier value. YearlyHigh and YearlyLow are not merged here and keep
                    // whatever the stored object first held.
                    if (data.LastTradePrice > 0)
                        PriceUpdates[key].LastTradePrice = data.LastTradePrice;
                    if (data.AskPrice > 0)
                        PriceUpdates[key].AskPrice = data.AskPrice;
                    if (data.AskQty > 0)
                        PriceUpdates[key].AskQty = data.AskQty;
                    if (data.BidPrice > 0)
                        PriceUpdates[key].BidPrice = data.BidPrice;
                    if (data.BidQty > 0)
                        PriceUpdates[key].BidQty = data.BidQty;
                    if (data.OpenPrice > 0)
                        PriceUpdates[key].OpenPrice = data.OpenPrice;
                    if (data.ClosePrice > 0)
                        PriceUpdates[key].ClosePrice = data.ClosePrice;
                    if (data.LowPrice > 0)
                        PriceUpdates[key].LowPrice = data.LowPrice;
                    if (data.HighPrice > 0)
                        PriceUpdates[key].HighPrice = data.HighPrice;
                    if (data.TradeVolume > 0)
                        PriceUpdates[key].TradeVolume = data.TradeVolume;
                    if (data.LastTradeQuantity > 0)
                        PriceUpdates[key].LastTradeQuantity = data.LastTradeQuantity;
                    if (data.TotalBuyQty > 0)
                        PriceUpdates[key].TotalBuyQty = data.TotalBuyQty;
                    if (data.TotalSellQty > 0)
                        PriceUpdates[key].TotalSellQty = data.TotalSellQty;
                    if (data.AvgTradePrice > 0)
                        PriceUpdates[key].AvgTradePrice = data.AvgTradePrice;
                    if (data.LastTradeTime > 0)
                        PriceUpdates[key].LastTradeTime = data.LastTradeTime;
                    if (data.ExchangeTimestamp > 0)
                        PriceUpdates[key].ExchangeTimestamp = data.ExchangeTimestamp;
                    if (data.HighDpr > 0)
                    {
                        // The price band is also written onto the contract, converted through int
                        // so any fractional part is dropped there, while the cache keeps the raw
                        // value.
                        currentContract.HighDpr = (decimal) ((int) data.HighDpr);
                        PriceUpdates[key].HighDpr = (data.HighDpr);
                    }
                    if (data.LowDpr > 0)
                    {
                        currentContract.LowDpr = (decimal)((int)data.LowDpr);
                        PriceUpdates[key].LowDpr = (data.LowDpr);
                    }
                    // Open interest is copied even when zero, unlike the fields above.
                    PriceUpdates[key].CurrentOpenInterest = data.CurrentOpenInterest;
                    PriceUpdates[key].InitialOpenInterest = data.InitialOpenInterest;
                }
            }
        }

        public static DataFeedWrapper GetInstance(Forms.Main main, Octopus _octopusInstance)
        {
            DataFeedWrapper instance = _instance;
            if (instance == null)
            {
                instance = new DataFeedWrapper(main, _octopusInstance);
            }
            _instance = instance;
            return instance;
        }

        /// <summary>
        /// Copies the tick field by field into a new MarketData object. The circuit limits become
        /// HighDpr and LowDpr, and TradingSymbol is left for the caller to fill.
        /// </summary>
        private static MarketData PricefeedStructToPriceFeedClassConversion(FullMarketTick feed)
        {
            var data = new MarketData
            {
                Exchange = feed.Exchange,
                InstrumentCode = feed.InstrumentToken,
                BidPrice = feed.BestBidPrice,
                BidQty = feed.BestBidQty,
                AskPrice = feed.BestAskPrice,
                AskQty = feed.BestAskQty,
                LastTradePrice = feed.LastTradedPrice,
                LastTradeQuantity = feed.LastTradeQty,
                ExchangeTimestamp = feed.ExchangeTimeStamp,
                LastTradeTime = feed.LastTradeTime,
                OpenPrice = feed.OpenPrice,
                HighPrice = feed.HighPrice,
                LowPrice = feed.LowPrice,
                ClosePrice = feed.ClosePrice,
                TotalBuyQty = feed.TotalBuyQty,
                TotalSellQty = feed.TotalSellQty,
                YearlyHigh = feed.YearlyHigh,
                YearlyLow = feed.YearlyLow,
                AvgTradePrice = feed.AverageTradePrice,
                TradeVolume = feed.Volume,
                HighDpr = feed.HighCircuitLimit,
                LowDpr = feed.LowCircuitLimit,
                CurrentOpenInterest = feed.CurrentOpenInterest,
                InitialOpenInterest = feed.InitialOpenInterest,
            };

            return data;
        }

        public MarketData GetLastPriceAndVolume(string key)
        {
            return GetLastPriceAndVolume(key, false);
        }

        /// <summary>
        /// Returns the cached object if present; otherwise creates an empty entry for a contract
        /// found in the contract dictionary, or returns null if the contract is not there.
        /// Enum.Parse and Convert.ToInt32 throw on a key not in exchange_code form.
        /// </summary>
        public MarketData GetLastPriceAndVolume(string key, bool SystemWatch = false)
        {
            lock (_priceLock)
            {
                if (PriceUpdates.ContainsKey(key)) return PriceUpdates[key];
            }
            var args = key.Split('_');
            var exchange = (Obbetro.Exchange)Enum.Parse(typeof(Obbetro.Exchange), args[0]);
            var code = Convert.ToInt32(args[1]);
            if (!_main.ContractDictionary.ContainsKey(exchange)) return null;
            if (!_main.ContractDictionary[exchange].ContainsKey(code)) return null;

            NewContract scrip = null;
            if (_main.ContractDictionary.ContainsKey(exchange) && _main.ContractDictionary[exchange].ContainsKey(code))
                scrip= _main.ContractDictionary[exchange][code];
            if (scrip == null) return null;
            var result = new MarketData();
            exchange = scrip.Exchange;
            code = scrip.Token1;
            // Stamps seconds elapsed since the fixed epoch given in the code, as an int, so the
            // placeholder has a current time before any tick arrives.
            result.ExchangeTimestamp = (int)(DateTime.Now.Subtract(new DateTime(1980, 1, 1))).TotalSeconds;
            result.Precision = scrip.Exchange.ToString()=="cdefo"?4:2;
            // Checked again under the lock, because a tick may have added the key since the first
            // check; that stored object is returned instead of the new one.
            lock (_priceLock)
            {
                if (PriceUpdates.ContainsKey(key)) return PriceUpdates[key];
                PriceUpdates.Add(key, result);
            }

            var start = DateTime.Now;
            var timeout = false;
            // Unless SystemWatch is set, spins for up to about two seconds waiting for the event
            // handler to merge a last trade price into the placeholder. Even if none arrives, the
            // placeholder is returned with a zero price.
            if (!SystemWatch)
            {
                while (result.LastTradePrice == 0)
                {
                    if ((DateTime.Now - start).TotalSeconds > 2) { timeout = true; break; }
                    if (result.LastTradePrice > 0) break;
                }
            }
            return result;
        }
    }

}
