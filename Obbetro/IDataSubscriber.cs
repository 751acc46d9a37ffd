/*
 * Callback contract for a data consumer: it exposes a native handle and receives bar, price and
 * timestamp updates keyed by string.
 */
using System;

namespace Obbetro
{
    public interface IDataSubscriber
    {
        IntPtr GetHandle();
        
        void BarUpdate(string key, DataFeed.Periodicity BarType, int BarSize, DataFeed.BarData Bar, bool IsNewBar);
        
        void PriceUpdate(string key, DateTime TradeDate, double LastPrice, long Volume);
        
        void NewTimeStamp(DateTime TimeStamp);
    }
}
