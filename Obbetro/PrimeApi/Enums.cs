/*
 * Binary market-data records of the streaming API, plus the enums that label them. Each record is
 * Sequential with Pack = 1, so fields sit back to back without padding and the layout fixes every
 * byte offset. Each record begins with a one-byte exchange code and an int instrument token.
 * Prices and times are plain ints, with no scaling applied here.
 */
using System;
using System.Runtime.InteropServices;

namespace Obbetro.PrimeApi
{
    public enum MarketDataType
    {
        MarketData = 0,
        DPR = 1,
        OI = 2
    }
    /// <summary>
    /// Marshal.SizeOf gives 101 bytes: 1 for Exchange, 21 ints (84) and two longs (16). Inserting
    /// or reordering a field shifts every later offset.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FullMarketTick
    {
        /// <summary>
        /// This is a raw byte, not an enum. PrimeApi.Exchange puts BSE at 6 but DataStreamExchange
        /// puts it at 5, so any cast must use the numbering the feed follows.
        /// </summary>
        public byte Exchange;
        public int InstrumentToken;
        public int LastTradedPrice;
        public int LastTradeTime;
        public int LastTradeQty;
        public int Volume;
        public int BestBidPrice;
        public int BestBidQty;
        public int BestAskPrice;
        public int BestAskQty;
        public long TotalBuyQty;
        public long TotalSellQty;
        public int AverageTradePrice;
        public int ExchangeTimeStamp;
        public int OpenPrice;
        public int HighPrice;
        public int LowPrice;
        public int ClosePrice;
        public int YearlyHigh;
        public int YearlyLow;
        public int LowCircuitLimit;
        public int HighCircuitLimit;
        public int CurrentOpenInterest;
        public int InitialOpenInterest;
    }
    /// <summary>
    /// Same layout as SnapQuote, 129 bytes: exchange and token (5), six inline arrays of five Int32
    /// (120), then the timestamp (4). They are distinct types, so neither can be assigned to the
    /// other.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FullSnapQuote
    {
        public byte Exchange;
        public int InstrumentToken;
        
        /// <summary>
        /// ByValArray embeds the five elements in the marshalled bytes. The managed field is still
        /// an array reference, and it is null in a default instance.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] Buyers;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] BidPrice;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] BidQty;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] Sellers;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] AskPrice;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] AskQty;
        public int ExchangeTimestamp;
    }
    
    /// <summary>
    /// 17 bytes: one exchange byte and four ints.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DPR
    {
        public byte Exchange;
        public int InstrumentToken;
        public int ExchangeTimeStamp;
        public int HighCircuitLimit;
        public int LowCircuitlimit;
    }
    public enum Exchange
    {
        NSE=1,/**< NSE_NORMAL segment of NSE */
        NFO,/**<NSE_FO segment of NSE */
        CDS,/**<NSE_CURRENCY segment of NSE */
        MCX,/**<MCX segment of MCX */
        BSE = 6,/**<BSE_NORMAL segment of BSE */
        BFO = 7/**<BSE_FO segment of BSE */
    }
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SnapQuote
    {
        public byte Exchange;
        public int InstrumentToken;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] Buyers;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] BidPrice;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] BidQty;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] Sellers;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] AskPrice;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] AskQty;
        public int ExchangeTimestamp;
    }

    /// <summary>
    /// Also 17 bytes, but here the timestamp comes after the two interest counts, unlike in DPR.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct OpenInterest
    {
        public byte Exchange;
        public int InstrumentToken;
        public int CurrentOpenInterest;
        public int InitialOpenInterest;
        public int ExchangeTimeStamp;
    }
    /// <summary>
    /// Members are implicitly numbered 0 to 9, so marketdata is the default and reordering members
    /// changes their values.
    /// </summary>
    public enum Mode
    {
        marketdata,
        compact_marketdata,
        snapquote ,
        full_snapquote,
        spreaddata ,
        spread_snapquote,
        dpr,
        oi,
        market_status,
        exchange_messages
    }
}
