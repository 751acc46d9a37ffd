/*
 * Part of the Main form that holds static lists of index names and subscribed exchanges, two lock
 * objects, a packed class that copies one quote into fixed-width fields, and a struct of two
 * unsigned counters.
 */
using System;
using System.Collections.Generic;
using Hydra;
using Nevron.UI.WinForm.Controls;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Obbetro.Forms
{
    public partial class Main : NForm
    {
        public static List<string> IndexList = new List<string>();
        public static List<Exchange> SubscribedExchangeList = new List<Exchange>();
        static readonly object _object = new object();
        static readonly object locker = new object();

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the fields in declared order with no padding
        /// between them, and ByValArray stores each char array inline at its fixed length.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        [Serializable]
        public class MarketDataToExcel
        {
            public int Divisor;
            public int Precision;
            public double BidPrice;
            public long BidQty;
            public double AskPrice;
            public long AskQty;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] Exchange;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public char[] TradingSymbol;
            public double LastTradePrice;
            public long LastTradeQuantity;
            public double LowDpr;
            public double HighDpr;
            public double OpenPrice;
            public double ClosePrice;
            public double HighPrice;
            public double LowPrice;
            public double AvgTradePrice;
            public long TradeVolume;

            /// <summary>
            /// Divisor, Precision, LowDpr, HighDpr, AvgTradePrice and TradeVolume are not set here,
            /// so they stay zero.
            /// </summary>
            public MarketDataToExcel(MarketData data, string tradingSymbol)
            {
                BidPrice = data.BidPrice;
                BidQty = data.BidQty;
                AskPrice = data.AskPrice;
                AskQty = data.AskQty;
                // Parses data.Exchange's text as an Exchange value and takes that value's text;
                // Enum.Parse throws if the text does not parse.
                string exch = Enum.Parse(typeof(Exchange), data.Exchange.ToString()).ToString();
                Exchange = new char[3];
                // Longer text is cut to three chars; shorter text leaves the remaining slots as
                // '\0'.
                exch.CopyTo(0, Exchange, 0, Math.Min(exch.Length, 3));
                TradingSymbol = new char[30];
                // Symbols over 30 chars are cut to 30.
                tradingSymbol.CopyTo(0, TradingSymbol, 0, Math.Min(tradingSymbol.Length, 30));
                LastTradePrice = data.Ltp;
                LastTradeQuantity = data.Ltq;
                OpenPrice = data.Open;
                HighPrice = data.High;
                LowPrice = data.Low;
                ClosePrice = data.ClosePrice;
            }

        }

        private struct Lastinputinfo
        {
            public uint CbSize;
            public uint DwTime;
        }
    }
}
