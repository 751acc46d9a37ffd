/*
 * Enums for exchange, feed message code and market segment, all used in protobuf-net messages.
 * Protobuf carries each value as its integer, so renumbering or reordering members changes how
 * incoming data decodes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace Feeds
{       
    [ProtoContract]
    public enum Exchange
    {
        /// <summary>
        /// ProtoEnum sets the protobuf name for each value. The numbers count from 0, so
        /// UnknownExchange is 0 and Ncdex is 10.
        /// </summary>
        [ProtoEnum(Name = "UNKNOWN_EXCHANGE")]
        UnknownExchange,
        [ProtoEnum(Name = "NSE")]
        Nse,
        [ProtoEnum(Name = "NFO")]
        Nfo,
        [ProtoEnum(Name = "CDS")]
        Cds,
        [ProtoEnum(Name = "MCX")]
        Mcx,
        [ProtoEnum(Name = "MCXSX")]
        Mcxsx,
        [ProtoEnum(Name = "BSE")]
        Bse,
        [ProtoEnum(Name = "BFO")]
        Bfo,
        [ProtoEnum(Name = "BCD")]
        Bcd,
        [ProtoEnum(Name = "NSE_INDICES")]
        NseIndices,
        [ProtoEnum(Name = "NCDEX")]
        Ncdex
    }

    [ProtoContract]
    public enum HydraMsgCode
    {
        TrbOhlcData = 15001,
        NotUsed = 0,
        FeedsHeartbeat = 9000,
        /// <summary>
        /// Members without an initializer take the previous value plus one, so FeedsSubscription is
        /// 11002 and MarketDataD is 11012.
        /// </summary>
        MarketData = 11001,
        FeedsSubscription,
        SnapQuote,
        indicesData,
        MktStatus,
        DprUpdate,
        OIUpdate,
        BhavCopyData,
        SpreadMarketUpdate,
        ExchangeMessagesUpdate,
        TbtUpdate,
        MarketDataD,
        NewCompactMarketData = 12001,
        NewDetailMarketData = 12012,
        TempFullSnapquoteData = 12003
    }

    [ProtoContract]
    public enum Segment
    {
        Capital,
        FutOpt,
        Currency,
        Commodities
    }
}
