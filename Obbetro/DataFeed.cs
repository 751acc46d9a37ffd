/*
 * Builds open-high-low-close bars for each watched symbol key, from live price ticks or from
 * incoming bars, and pushes price and bar updates to subscribers. MWatchList maps a key to its
 * watch items. Each item holds one subscriber, the bar unit and size it wants, and its own bar
 * list. AddWatch must create that entry before RealTimeUpdate or RealTimeBarUpdate do anything for
 * the key. RealTimeUpdate drops repeated ticks through Cached, turns cumulative volume into
 * per-tick volume through GetTickVolume, extends or opens bars, and then notifies subscribers
 * under a lock. NewTimeStamp replays the last cached tick of each symbol so that bars keep
 * advancing when prices stop changing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obbetro
{
    public partial class DataFeed : UserControl
    {
        #region Public Types

        /// <summary>
        /// Bar units. Secondly starts at 1 and each later member is one higher, up to Yearly at 7.
        /// </summary>
        public enum Periodicity
        {
            Secondly = 1,
            Minutely,
            Hourly,
            Daily,
            Weekly,
            Monthly,
            Yearly
        }

        /// <summary>
        /// Fields are public and mutable. The builder edits the latest bar in place, so a BarData
        /// already handed to a subscriber keeps changing while later ticks fall into the same bar.
        /// </summary>
        public class BarData  // Holds the output of the bar builder for the latest bar
        {
            public DateTime TradeDate;
            public double OpenPrice;
            public double HighPrice;
            public double LowPrice;
            public double ClosePrice;
            public double Volume;

            public override string ToString()
            {
                return string.Format("TradeDate: {0}, OpenPrice: {1}, HighPrice: {2}, LowPrice: {3}, ClosePrice: {4}, Volume: {5}", TradeDate, OpenPrice, HighPrice, LowPrice, ClosePrice, Volume);
            }

            /// <summary>
            /// Leaves every field at its default. RealTimeUpdate relies on this when it adds the
            /// first tick's volume to a Volume of zero.
            /// </summary>
            public BarData()
            {
                
            }

            public BarData(DateTime barDateTime, double openPrice, double highPrice, double lowPrice, double closePrice, double volume)
            {
                TradeDate = barDateTime;
                OpenPrice = openPrice;
                HighPrice = highPrice;
                LowPrice = lowPrice;
                ClosePrice = closePrice;
                Volume = volume;
            }
        }

        #endregion Public Types

        #region Protected Types

        /// <summary>
        /// One subscription: a subscriber, the bar unit and size it wants, and its own bar list, so
        /// two subscribers on the same key build separate bars. IsNewBar records whether the last
        /// update opened a bar, and both update methods pass it on to BarUpdate.
        /// </summary>
        protected class WatchItem
        {
            public Periodicity BarType;
            public int BarSize;
            public IDataSubscriber Subscriber;
            public List<BarData> Bars;
            public bool IsNewBar;
            public DateTime RTLastTradeTime;
        }

        #endregion Protected Types

        #region Private Classes

        /// <summary>
        /// Per-key state for GetTickVolume: the last cumulative daily volume seen and the last
        /// difference computed from it.
        /// </summary>
        private class VolumeCache
        {
            public string Key;
            public long LastDailyVolume;
            public long LastTickVolume;
        }

        #endregion Private Classes

        #region Internal Types

        /// <summary>
        /// Last price and volume seen for a key. Cached writes it, and NewTimeStamp reads it to
        /// replay that tick.
        /// </summary>
        internal class SymbolCache
        {
            internal string Key;
            internal double Price;
            internal long Volume;
            internal bool StandardHours = false;

            public SymbolCache(string key, double price, long volume, bool standardHours)
            {
                Key = key;
                Price = price;
                Volume = volume;
                StandardHours = standardHours;
            }
        }

        #endregion Internal Types

        #region Public Fields

        public DateTime m_LastHistoryTimeStamp;

        #endregion Public Fields

        #region Private Fields

        private readonly List<SymbolCache> _mCache = new List<SymbolCache>();
        /// <summary>
        /// Keyed by symbol key. Only the two notification passes lock on this dictionary; the
        /// bar-building loops do not.
        /// </summary>
        protected readonly Dictionary<string, List<WatchItem>> MWatchList = new Dictionary<string, List<WatchItem>>();
        private readonly List<VolumeCache> m_VolumeCache = new List<VolumeCache>();
        /// <summary>
        /// Starting at MinValue lets the first call to NewTimeStamp pass the 15-second check.
        /// </summary>
        private DateTime m_lastRefreshTimeStamp = DateTime.MinValue;
        private readonly TimeSpan _startTimeMcx = new TimeSpan(10, 0, 0);
        private readonly TimeSpan _startTimeNse = new TimeSpan(9, 15, 0);

        #endregion Private Fields

        #region Public Constructors

        public DataFeed()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Appends one line to a .log file named fileName in the application's startup folder,
        /// creating the file first if needed. Any exception is swallowed, so logging never fails
        /// the caller.
        /// </summary>
        public static void LogFile(string item, string fileName)
        {
            try
            {
                if (!System.IO.File.Exists(Application.StartupPath + "\\" + fileName + ".log"))
                    System.IO.File.Create(Application.StartupPath + "\\" + fileName + ".log").Dispose();
                var file = System.IO.File.AppendText(Application.StartupPath + "\\" + fileName + ".log");
                file.WriteLine(item);
                file.Close();
            }
            catch
            {
            }

            return;
        }

        /// <summary>
        /// Replays the cached last price and volume of every symbol with Refresh set, which skips
        /// Cached so that an unchanged price still moves bars forward in time. A stamp less than 15
        /// seconds after the last accepted one, or earlier than it, is ignored: after 10:00:00, a
        /// stamp of 10:00:14 is dropped and 10:00:15 is taken. As long as the cached volume is
        /// positive, GetTickVolume turns the repeated volume into a tick volume of zero.
        /// </summary>
        public void NewTimeStamp(DateTime TimeStamp)
        {
            if ((TimeStamp - m_lastRefreshTimeStamp).TotalSeconds < 15)
                return;

            m_lastRefreshTimeStamp = TimeStamp;

            for (int index = 0; index < _mCache.Count; index++)
            {
                // Symbols flagged for standard hours are replayed only from 09:00:00 through
                // 16:00:00. A stamp of 16:00:00 passes, while 16:00:15 and 08:59:59 are skipped.
                if (_mCache[index].StandardHours)
                {
                    if (TimeStamp.Hour == 16 && (TimeStamp.Minute != 0 || TimeStamp.Second != 0))
                        continue;

                    if (TimeStamp.Hour > 16 || TimeStamp.Hour < 9)
                        continue;
                }

                // Exchange is null here, so no lot division happens and Minutely and Hourly
                // alignment counts from midnight.
                RealTimeUpdate(_mCache[index].Key, TimeStamp, _mCache[index].Price, _mCache[index].Volume,
                    _mCache[index].StandardHours, null, 0, true);
            }
        }

        /// <summary>
        /// Feeds one tick into every watch item of the key and returns the bar list of the last
        /// item processed. It returns null when the tick is a repeat, has a zero price, the key is
        /// not watched or the key contains lowercase letters. It can also return a bar list early,
        /// without notifying anyone, when the price jumps or when a list is still empty and no bar
        /// can be opened yet.
        /// </summary>
        public List<BarData> RealTimeUpdate(string key, DateTime TradeDateTime, double LastPrice, long Volume, bool StandardHours, string exchange, int lotqty, bool Refresh = false)
        {
        	// Cached also stores this tick's price and volume, so NewTimeStamp replays them later.
        	// With Refresh set, the repeat check is skipped.
        	if (!Refresh) if (Cached(key, LastPrice, Volume, StandardHours)) return null;
            List<BarData> retVal = null;
            // Prices with a magnitude below 0.0001 count as zero and are dropped after the cache
            // update.
            if (Math.Abs(LastPrice) < 0.0001)
                return null;
            // Volume arrives as the day's cumulative total and leaves as the increase since the
            // previous tick of this key.
            Volume = GetTickVolume(key, Volume);

            // Any exchange containing "mcx" gets its volume in lots by integer division: 250 with
            // lotqty 100 gives 2. A lotqty of zero throws DivideByZeroException.
            if (exchange != null && exchange.Contains("mcx"))
                Volume = Volume / lotqty;

            var lastCacheDate = DateTime.MaxValue;
            if (!MWatchList.ContainsKey(key)) return null;

            for (int j = 0; j < MWatchList[key].Count; j++)
            {
                // The test does not depend on j, so a key with lowercase letters skips every item
                // and also every notification below.
                if (key.ToUpper() != key)
                    continue;

                DateTime barDataDate = DateTime.MaxValue;
                List<BarData> barCacheInstance = MWatchList[key][j].Bars;
                // Session start, used only by Minutely and Hourly alignment. Any exchange not
                // listed, including null, keeps midnight.
                var startTime = new TimeSpan(0,0,0);
                switch (exchange)
                {
                    case "cde_fo":
                        startTime = new TimeSpan(9, 0, 0);
                        break;
                    case "bse_cm":
                    case "bse_fo":
                    case "nse_cm":
                    case "nse_fo":
                        startTime = new TimeSpan(9, 15, 0);
                        break;
                    case "mcx_fo":
                        startTime = new TimeSpan(10, 0, 0);
                        break;
                }
                double barsSinceCache = 0.0;
                if (barCacheInstance.Count > 0)
                {
                    barsSinceCache = 0.0;
                    // Strips the seconds from the latest bar's time in place, for every bar type
                    // except Secondly, before it becomes the base for the next boundary.
                    if (MWatchList[key][j].BarType != Periodicity.Secondly)
                        barCacheInstance[barCacheInstance.Count - 1].TradeDate =
                                barCacheInstance[barCacheInstance.Count - 1].TradeDate.AddSeconds(-barCacheInstance[barCacheInstance.Count - 1].TradeDate.Second); //For Forming Candle
                    lastCacheDate = barCacheInstance[barCacheInstance.Count - 1].TradeDate;
                    var lastprice = barCacheInstance[barCacheInstance.Count - 1].ClosePrice;
                    // Price jumps are filtered out. With a last close of 100, prices above 180 or
                    // below 20 return the list untouched, before later watch items are processed
                    // and before any subscriber hears of the tick.
                    if (LastPrice >lastprice*1.8 || LastPrice < lastprice*.2) return barCacheInstance;
                }
                else
                {
                    barsSinceCache = 0.0;
                    // With no bars, the previous bar is dated one day back, so the count covers
                    // one day. For Daily with BarSize 1 the count is exactly 1 and a bar opens,
                    // while Weekly gets 0.2 and the method returns the empty list below.
                    lastCacheDate = TradeDateTime.AddDays(-1);
                }

                switch (MWatchList[key][j].BarType)
                {
                    case Periodicity.Secondly:
                        // Counts whole BarSize steps after the last bar. With the last bar at
                        // 10:00:00, BarSize 5 and a tick at 10:00:12, the count is 2.4 and the new
                        // bar is dated 10:00:10.
                        barsSinceCache = (TradeDateTime - lastCacheDate).TotalSeconds/MWatchList[key][j].BarSize;
                        barDataDate = lastCacheDate.AddSeconds((int) barsSinceCache*MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Minutely:
                        // Whole minutes from session start to the tick's time of day. The TimeSpan
                        // constructor accepts a negative minute part, so a 09:15 start and a tick
                        // at 10:07:30 give 1 hour minus 8 minutes plus 30 seconds, which truncates
                        // to 52 minutes.
                        var minutes = (int) (new TimeSpan(TradeDateTime.Hour - startTime.Hours, TradeDateTime.Minute - startTime.Minutes, TradeDateTime.Second).TotalMinutes);
                        if (minutes%MWatchList[key][j].BarSize == 0)
                        {
                            // On a boundary, the bar is dated at the tick's minute with the
                            // seconds dropped. The count is measured from the tick itself, so a
                            // tick at 10:05:20 after a bar at 10:00:00 with BarSize 5 gives 1.07
                            // and opens a 10:05 bar.
                            barsSinceCache = (TradeDateTime - lastCacheDate).TotalMinutes/MWatchList[key][j].BarSize;
                            barDataDate = TradeDateTime;
                            barDataDate = barDataDate.AddSeconds(-barDataDate.Second);
                        }
                        else
                        {
                        // Off a boundary, the tick is moved back by the remainder. 52 minutes with
                        // BarSize 5 leaves 2, so a tick at 10:07:30 gives 10:05:30, whose seconds
                        // are stripped on the next call. After a bar at 10:00:00, the count is
                        // 1.5.
                        int minits = minutes%MWatchList[key][j].BarSize;
                        var datetobe = TradeDateTime.AddMinutes(-minits);
                        barsSinceCache = (TradeDateTime - lastCacheDate).TotalMinutes/MWatchList[key][j].BarSize;
                        barDataDate = datetobe;
                        }
                        break;

                    case Periodicity.Hourly:
                        // Whole hours from session start, truncated like minutes: a 09:15 start
                        // and a tick at 11:40 give 2.
                        var hours = (int)(new TimeSpan(TradeDateTime.Hour - startTime.Hours, TradeDateTime.Minute - startTime.Minutes, TradeDateTime.Second).TotalHours);
                        if (hours % MWatchList[key][j].BarSize == 0)
                        {
                            barsSinceCache = (TradeDateTime - lastCacheDate).TotalHours / MWatchList[key][j].BarSize;
                            // The aligned case dates the bar at session start plus the whole
                            // hours. The 11:40 tick with BarSize 1 is dated 11:15 and, after a bar
                            // at 10:15, counts 1.42 and opens that bar.
                            barDataDate = TradeDateTime.Date.Add(startTime).AddHours(hours);
                        }
                        else
                        {
                            // Off a boundary, the tick moves back by the remainder hours but keeps
                            // its minutes, and the count is measured from that moved time. With a
                            // 09:15 start, BarSize 2 and a tick at 12:40, this gives 3 hours,
                            // remainder 1 and a bar time of 11:40.
                            var hrs = hours % MWatchList[key][j].BarSize;
                            var datetobe = TradeDateTime.AddHours(-hrs);
                            barsSinceCache = (datetobe - lastCacheDate).TotalHours / MWatchList[key][j].BarSize;
                            barDataDate = datetobe;
                        }
                        break;

                    case Periodicity.Daily:
                        // Counts whole days from the last bar. A tick 1.5 days after it with
                        // BarSize 1 opens a bar exactly one day after the last bar, at the same
                        // time of day.
                        barsSinceCache = (TradeDateTime - lastCacheDate).TotalDays/MWatchList[key][j].BarSize;
                        barDataDate = lastCacheDate.AddDays((int) barsSinceCache*MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Weekly:
                        // Weekly, Monthly and Yearly take 5, 20 and 252 calendar days per unit of
                        // BarSize. The date moves by that span per whole count:
                        // 12 days with BarSize 1 gives a count of 2.4 and a bar 10 days after the
                        // last.
                        barsSinceCache = (TradeDateTime - lastCacheDate).TotalDays/(5*MWatchList[key][j].BarSize);
                        barDataDate =
                            lastCacheDate.AddDays((int) barsSinceCache*5*
                                                  MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Monthly:
                        barsSinceCache = (TradeDateTime - lastCacheDate).TotalDays/(20*MWatchList[key][j].BarSize);
                        barDataDate =
                            lastCacheDate.AddDays((int) barsSinceCache*20*
                                                  MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Yearly:
                        barsSinceCache = (TradeDateTime - lastCacheDate).TotalDays/(252*MWatchList[key][j].BarSize);
                        barDataDate =
                            lastCacheDate.AddDays((int) barsSinceCache*252*
                                                  MWatchList[key][j].BarSize);
                        break;
                }

                // A count of at least one opens a bar with all four prices at the tick price.
                // Volume starts at zero, so += sets it to this tick's volume.
                if (barsSinceCache >= 1)
                {
                    barCacheInstance.Add(new BarData());
                    barCacheInstance[barCacheInstance.Count - 1].TradeDate = barDataDate;
                    barCacheInstance[barCacheInstance.Count - 1].OpenPrice = LastPrice;
                    barCacheInstance[barCacheInstance.Count - 1].HighPrice = LastPrice;
                    barCacheInstance[barCacheInstance.Count - 1].LowPrice = LastPrice;
                    barCacheInstance[barCacheInstance.Count - 1].ClosePrice = LastPrice;
                    barCacheInstance[barCacheInstance.Count - 1].Volume += Volume;
                    MWatchList[key][j].IsNewBar = true;
                    MWatchList[key][j].Bars = barCacheInstance;
                    // This flag is used during the history for bar building, to keep track of last time the bar was opened.
                    MWatchList[key][j].RTLastTradeTime = barDataDate;
                }
                else
                {
                    // Otherwise the tick falls into the last bar: the close is replaced, the high
                    // and low are widened and the volume is added.
                    if (barCacheInstance.Count > 0)
                    {
                        barCacheInstance[barCacheInstance.Count - 1].ClosePrice = LastPrice;
                        if (LastPrice > barCacheInstance[barCacheInstance.Count - 1].HighPrice)
                            barCacheInstance[barCacheInstance.Count - 1].HighPrice = LastPrice;
                        if (LastPrice < barCacheInstance[barCacheInstance.Count - 1].LowPrice)
                            barCacheInstance[barCacheInstance.Count - 1].LowPrice = LastPrice;
                        barCacheInstance[barCacheInstance.Count - 1].Volume += Volume;
                        MWatchList[key][j].IsNewBar = false;
                        MWatchList[key][j].Bars = barCacheInstance;
                    }
                    else
                    {
                        // History data is not yet fetched.

                        return barCacheInstance;
                    }
                }
                // Overwritten on each item, so with several watch items the last one's list is
                // returned.
                retVal = barCacheInstance;
            }


            lock (MWatchList)
            {
                // Subscribers whose handle is IntPtr.Zero are dropped, and i-- keeps the following
                // item from being skipped after RemoveAt. Every other subscriber gets the tick
                // with its per-tick volume, then its own last bar and IsNewBar.
                for (int i = 0; i < MWatchList[key].Count; i++)
                {
                    if (key.ToUpper() != key)
                        continue;

                    if (MWatchList[key][i].Subscriber.GetHandle() == IntPtr.Zero)
                    {
                        MWatchList[key].RemoveAt(i--);
                        continue;
                    }

                    MWatchList[key][i].Subscriber.PriceUpdate(key, TradeDateTime, LastPrice, Volume);
                    MWatchList[key][i].Subscriber.BarUpdate(key, MWatchList[key][i].BarType, MWatchList[key][i].BarSize,
                    MWatchList[key][i].Bars[MWatchList[key][i].Bars.Count - 1], MWatchList[key][i].IsNewBar);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Merges a finished bar, not a tick, into every watch item of the key. There is no repeat
        /// check, zero-price or jump filter, and no session alignment; boundaries count from the
        /// last bar's time for every unit. A new bar copies the incoming prices and volume, while a
        /// bar that falls into the current one widens it and adds its volume. An empty list that
        /// cannot open a bar returns at once without notifying anyone.
        /// </summary>
        public void RealTimeBarUpdate(string key, BarData bar)
        {
            if (!MWatchList.ContainsKey(key))
                return;

            for (int j = 0; j < MWatchList[key].Count; j++)
            {
                if (j >= MWatchList[key].Count)
                    break;

                if (key.ToUpper() != key)
                    continue;

                DateTime lastCacheDate = DateTime.MaxValue;
                DateTime barDataDate = DateTime.MaxValue;
                List<BarData> barCacheInstance = MWatchList[key][j].Bars;
                double barsSinceCache = 0.0;
                if (barCacheInstance.Count > 0)
                {
                    barsSinceCache = 0.0;
                    lastCacheDate = barCacheInstance[barCacheInstance.Count - 1].TradeDate;
                }
                else
                {
                    barsSinceCache = 0.0;
                    // With no bars, the previous bar is dated one day before the incoming one, as
                    // in RealTimeUpdate.
                    lastCacheDate = bar.TradeDate.AddDays(-1);
                }

                switch (MWatchList[key][j].BarType)
                {
                    case Periodicity.Secondly:
                        barsSinceCache = (bar.TradeDate - lastCacheDate).TotalSeconds / MWatchList[key][j].BarSize;
                        barDataDate = lastCacheDate.AddSeconds((int)barsSinceCache * MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Minutely:
                        // Unlike in RealTimeUpdate, minute and hour bars step from the last bar
                        // time. With the last bar at 10:00, BarSize 5 and an incoming bar at
                        // 10:12, the count is 2.4 and the new bar is dated 10:10.
                        barsSinceCache = (bar.TradeDate - lastCacheDate).TotalMinutes / MWatchList[key][j].BarSize;
                        barDataDate = lastCacheDate.AddMinutes((int)barsSinceCache * MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Hourly:
                        barsSinceCache = (bar.TradeDate - lastCacheDate).TotalHours / MWatchList[key][j].BarSize;
                        barDataDate = lastCacheDate.AddHours((int)barsSinceCache * MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Daily:
                        barsSinceCache = (bar.TradeDate - lastCacheDate).TotalDays / MWatchList[key][j].BarSize;
                        barDataDate = lastCacheDate.AddDays((int)barsSinceCache * MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Weekly:
                        barsSinceCache = (bar.TradeDate - lastCacheDate).TotalDays / 5;
                        barDataDate = lastCacheDate.AddDays((int)((bar.TradeDate - lastCacheDate).TotalDays / 5) * MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Monthly:
                        barsSinceCache = (bar.TradeDate - lastCacheDate).TotalDays / 20;
                        barDataDate = lastCacheDate.AddDays((int)((bar.TradeDate - lastCacheDate).TotalDays / 20) * MWatchList[key][j].BarSize);
                        break;

                    case Periodicity.Yearly:
                        barsSinceCache = (bar.TradeDate - lastCacheDate).TotalDays / 252;
                        barDataDate = lastCacheDate.AddDays((int)((bar.TradeDate - lastCacheDate).TotalDays / 252) * MWatchList[key][j].BarSize);
                        break;
                }

                if (barsSinceCache >= 1)
                {
                    barCacheInstance.Add(new BarData());
                    barCacheInstance[barCacheInstance.Count - 1].TradeDate = barDataDate;
                    barCacheInstance[barCacheInstance.Count - 1].OpenPrice = bar.OpenPrice;
                    barCacheInstance[barCacheInstance.Count - 1].HighPrice = bar.HighPrice;
                    barCacheInstance[barCacheInstance.Count - 1].LowPrice = bar.LowPrice;
                    barCacheInstance[barCacheInstance.Count - 1].ClosePrice = bar.ClosePrice;
                    barCacheInstance[barCacheInstance.Count - 1].Volume = bar.Volume;
                    MWatchList[key][j].IsNewBar = true;
                    MWatchList[key][j].Bars = barCacheInstance;
                }
                else
                {
                    if (barCacheInstance.Count == 0)
                        return;
                    barCacheInstance[barCacheInstance.Count - 1].ClosePrice = bar.ClosePrice;
                    if (bar.HighPrice > barCacheInstance[barCacheInstance.Count - 1].HighPrice)
                        barCacheInstance[barCacheInstance.Count - 1].HighPrice = bar.HighPrice;
                    if (bar.LowPrice < barCacheInstance[barCacheInstance.Count - 1].LowPrice)
                        barCacheInstance[barCacheInstance.Count - 1].LowPrice = bar.LowPrice;
                    barCacheInstance[barCacheInstance.Count - 1].Volume += bar.Volume;
                    MWatchList[key][j].IsNewBar = false;
                    MWatchList[key][j].Bars = barCacheInstance;
                }

            }
            lock (MWatchList)
            {
                for (int i = 0; i < MWatchList[key].Count; i++)
                {
                    if (key.ToUpper() != key)
                        continue;

                    if (MWatchList[key][i].Subscriber.GetHandle() == IntPtr.Zero)
                    {
                        MWatchList[key].RemoveAt(i--);
                        continue;
                    }

                    // Volume is truncated to long for PriceUpdate.
                    MWatchList[key][i].Subscriber.PriceUpdate(key, bar.TradeDate, bar.ClosePrice, (long)bar.Volume);
                    MWatchList[key][i].Subscriber.BarUpdate(key, MWatchList[key][i].BarType, MWatchList[key][i].BarSize,
                    MWatchList[key][i].Bars[MWatchList[key][i].Bars.Count - 1], MWatchList[key][i].IsNewBar);
                }
            }
        }

        /// <summary>
        /// Turns a cumulative daily volume into the increase since the previous call for the key. A
        /// new key gets an entry and 0 without its volume being stored, and the second call stores
        /// the volume without computing a difference. Daily volumes of 1000, 1200 and 1500
        /// therefore return 0, 0 and 300. When either volume is zero, the last difference is
        /// returned again. A drop such as 1500 to 200 stores -1300 but returns 0.
        /// </summary>
        private long GetTickVolume(string key, long CurrentDailyVolume)
        {
            for (int i = 0; i < m_VolumeCache.Count; i++)
            {
                if (m_VolumeCache[i].Key == key)
                {
                    if (m_VolumeCache[i].LastDailyVolume > 0 && CurrentDailyVolume > 0)
                    {
                        m_VolumeCache[i].LastTickVolume = CurrentDailyVolume - m_VolumeCache[i].LastDailyVolume;
                    }

                    m_VolumeCache[i].LastDailyVolume = CurrentDailyVolume;
                    return Math.Max(m_VolumeCache[i].LastTickVolume, 0);
                }
            }
            var tt = new VolumeCache { Key = key };
            m_VolumeCache.Add(tt);
            return 0;
        }

        /// <summary>
        /// A null subscriber is ignored. Each call adds a separate watch item, even for a
        /// subscriber already present, starting with an empty bar list.
        /// </summary>
        public void AddWatch(string key, IDataSubscriber Subscriber, Periodicity BarType, int BarSize)
        {
            if (Subscriber == null)
                return;

            if (MWatchList.ContainsKey(key))
            {
                MWatchList[key].Add(new WatchItem()
                {
                    BarType = BarType,
                    BarSize = BarSize,
                    Subscriber = Subscriber,
                    Bars = new List<BarData>()
                });
            }
            else
                MWatchList[key] = new List<WatchItem>() { new WatchItem() { 
                        BarType = BarType, 
                        BarSize = BarSize, 
                        Subscriber = Subscriber, 
                        Bars = new List<BarData>() } };
        }

        /// <summary>
        /// Seeds the item with a new list holding the same BarData objects, so later updates to the
        /// last bar also change the caller's object. A null bars list throws ArgumentNullException.
        /// </summary>
        public void AddWatch(string key, IDataSubscriber Subscriber, Periodicity BarType, int BarSize,
            List<BarData> bars)
        {
            if (Subscriber == null)
                return;

            if (MWatchList.ContainsKey(key))
            {
                MWatchList[key].Add(new WatchItem()
                {
                    BarType = BarType,
                    BarSize = BarSize,
                    Subscriber = Subscriber,
                    Bars = new List<BarData>(bars)
                });
            }
            else
                MWatchList[key] = new List<WatchItem>() { new WatchItem() { 
                        BarType = BarType, 
                        BarSize = BarSize, 
                        Subscriber = Subscriber, 
                        Bars = new List<BarData>(bars) } };
        }

        /// <summary>
        /// Removes every item of the key whose subscriber handle equals the given one, iterating a
        /// snapshot so that removal is allowed. Returns true for an unknown key, and otherwise only
        /// when something was removed. The key stays in the dictionary even if its list becomes
        /// empty.
        /// </summary>
        public bool RemoveWatch(string key, IDataSubscriber Subscriber)
        {
            bool match = false;
            if (!MWatchList.ContainsKey(key)) return true;
            foreach (var t in MWatchList[key].ToList())
            {
                if (t.Subscriber != null)
                {
                    if (t.Subscriber.GetHandle() == Subscriber.GetHandle())
                    {
                        MWatchList[key].Remove(t);
                        match = true;
                    }
                }
            }
            return match;
        }

        public bool IsWatched(string key)
        {
            // Stored keys are uppercased but the argument is not, so an argument with lowercase
            // letters never matches. A key whose list is empty still counts as watched.
            return MWatchList.Any(t => t.Key.ToUpper() == key);
        }

        public List<BarData> GetAllBars(string key, long BarSize, Periodicity BarType)
        {
            // Returns the live bar list of the first item with this size and unit, or null if
            // there is none. An unknown key throws KeyNotFoundException.
            return MWatchList[key].Where(t => t.BarSize == BarSize && t.BarType == BarType).Select(t => t.Bars).FirstOrDefault();
        }

        /// <summary>
        /// Truncates to the start of the second, minute, hour or day, dropping milliseconds:
        /// 10:07:45.300 with Minutely gives 10:07:00. Weekly, Monthly and Yearly return
        /// default(DateTime), and every result has Kind Unspecified.
        /// </summary>
        public DateTime RoundTime(DateTime d, Periodicity rt)
        {
            DateTime retVal = new DateTime();
            switch (rt)
            {
                case Periodicity.Secondly:
                    retVal = new DateTime(d.Year, d.Month, d.Day,
                        d.Hour, d.Minute, d.Second);
                    break;

                case Periodicity.Minutely:
                    retVal = new DateTime(d.Year, d.Month, d.Day,
                        d.Hour, d.Minute, 0);
                    break;

                case Periodicity.Hourly:
                    retVal = new DateTime(d.Year, d.Month, d.Day,
                        d.Hour, 0, 0);
                    break;

                case Periodicity.Daily:
                    retVal = new DateTime(d.Year, d.Month, d.Day,
                       0, 0, 0);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Adds numBars whole units, not numBars bars of some size. Weekly, Monthly and Yearly
        /// throw InvalidOperationException.
        /// </summary>
        public DateTime NextBarTime(DateTime d, int numBars, Periodicity rt)
        {
            switch (rt)
            {
                case Periodicity.Secondly:
                    return d.AddSeconds(numBars);

                case Periodicity.Minutely:
                    return d.AddMinutes(numBars);

                case Periodicity.Hourly:
                    return d.AddHours(numBars);

                case Periodicity.Daily:
                    return d.AddDays(numBars);

                default:
                    throw new InvalidOperationException();
            }
        }

        #endregion Public Methods

        /// <summary>
        /// Returns true only when both price and volume equal the stored ones exactly, and updates
        /// the stored entry either way, so a tick counts as a repeat only against its immediate
        /// predecessor. A key not yet cached is appended and returns false.
        /// </summary>
        private bool Cached(string key, double Price, long Volume, bool StandardHours)
        {
            for (int i = 0; i < _mCache.Count; i++)
            {
                if (_mCache[i].Key.ToUpper() != key) continue;
                _mCache[i].StandardHours = StandardHours;
                bool equal = (_mCache[i].Price == Price) && (_mCache[i].Volume == Volume);
                _mCache[i].Price = Price;
                _mCache[i].Volume = Volume;
                return equal;
            }
            _mCache.Add(new SymbolCache(key, Price, Volume, StandardHours));
            return false;
        }
    }
}
