/*
 * Declares the protobuf-net contracts for the feed messages: ticks at three levels of detail,
 * order-book snapshots, index values, contract details, feed requests, spread data, price ranges,
 * open interest, market status, exchange messages, yearly highs and lows, and candles. Each class
 * is a plain property bag that protobuf-net reads and writes by the tag numbers in its ProtoMember
 * attributes. The tag and data format of each member fix the wire layout that both ends must
 * share; its name and position do not. Every class implements IExtensible, so fields it does not
 * declare are kept in its extension store. DprData is the only class that holds another contract,
 * as a list of Dpr.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Version = System.Version;

namespace Feeds
{
  #region NewDetailMarketDataMessage
  /// <summary>
  /// Tags 1 to 20 match MarketDataDetailed tag for tag and format for format, and tags 21 to 24 add
  /// the price range and open-interest values. A MarketDataDetailed reader that parses these bytes
  /// therefore keeps tags 21 to 24 as extension data.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class NewDetailMarketDataMessage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they are written
    /// back out when the same instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Explicit implementation, so it is reached only through an IExtensible reference, which is
    /// how protobuf-net calls it. With createIfMissing false, a message that never met an unknown
    /// field leaves the store null.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"instrument_token")]
    public int InstrumentToken { get; set; }
    /// <summary>
    /// Plain varint: values from 0 upward cost one to five bytes, while any negative value costs
    /// ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"exchange_timestamp")]
    public int ExchangeTimestamp { get; set; }
    /// <summary>
    /// ZigZag maps signed values to small varints (0→0, -1→1, 1→2, -2→3), so a small negative price
    /// takes one byte instead of ten. The sender must use the same format, because the same bytes
    /// decode to a different number under plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"bid_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int BidPrice { get; set; }
    [global::ProtoBuf.ProtoMember(5, Name=@"bid_qty")]
    public int BidQty { get; set; }
    [global::ProtoBuf.ProtoMember(6, Name=@"ask_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int AskPrice { get; set; }
    [global::ProtoBuf.ProtoMember(7, Name=@"ask_qty")]
    public int AskQty { get; set; }
    [global::ProtoBuf.ProtoMember(8, Name=@"last_trade_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int LastTradePrice { get; set; }
    [global::ProtoBuf.ProtoMember(9, Name=@"last_trade_qty")]
    public int LastTradeQty { get; set; }
    [global::ProtoBuf.ProtoMember(10, Name=@"last_trade_time")]
    public int LastTradeTime { get; set; }
    [global::ProtoBuf.ProtoMember(11, Name=@"open_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int OpenPrice { get; set; }
    [global::ProtoBuf.ProtoMember(12, Name=@"close_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int ClosePrice { get; set; }
    [global::ProtoBuf.ProtoMember(13, Name=@"high_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int HighPrice { get; set; }
    [global::ProtoBuf.ProtoMember(14, Name=@"low_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int LowPrice { get; set; }
    /// <summary>
    /// 64-bit, so a total above int.MaxValue (2,147,483,647) is not cut off. On the wire it is
    /// still a varint, so a small total costs no more bytes than an int would.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name=@"total_buy_qty")]
    public long TotalBuyQty { get; set; }
    [global::ProtoBuf.ProtoMember(16, Name=@"total_sell_qty")]
    public long TotalSellQty { get; set; }
    [global::ProtoBuf.ProtoMember(17, Name=@"yearly_high", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int YearlyHigh { get; set; }
    [global::ProtoBuf.ProtoMember(18, Name=@"yearly_low", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int YearlyLow { get; set; }
    [global::ProtoBuf.ProtoMember(19, Name=@"average_trade_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int AverageTradePrice { get; set; }
    [global::ProtoBuf.ProtoMember(20, Name=@"trade_volume")]
    public int TradeVolume { get; set; }
    /// <summary>
    /// Tags 21 to 24 carry no Name, so any schema uses the property name. Only the number 21
    /// matters on the wire, and renaming the property leaves the binary layout unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21)]
    public int lowDpr { get; set; }

    [global::ProtoBuf.ProtoMember(22)]
    public int highDpr { get; set; }

    [global::ProtoBuf.ProtoMember(23)]
    public int currentOpenInterest { get; set; }

    [global::ProtoBuf.ProtoMember(24)]
    public int initialOpenInterest { get; set; }
  }

  #endregion
  #region MarketDataMessage
  /// <summary>
  /// Has five fields, none ZigZag, so a negative Change goes out as a ten-byte varint. It shares
  /// tags 1 and 2 with the detailed messages but gives tags 3 to 5 other meanings. Its bytes parsed
  /// as MarketDataDetailed would put Ltp into ExchangeTimestamp.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class MarketDataMessage : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"instrument_token")]
    public int InstrumentToken { get; set; }
    [global::ProtoBuf.ProtoMember(3, Name=@"ltp")]
    public int Ltp { get; set; }
    [global::ProtoBuf.ProtoMember(4, Name=@"change")]
    public int Change { get; set; }
    [global::ProtoBuf.ProtoMember(5, Name=@"ltt")]
    public int Ltt { get; set; }
  }

  #endregion
  #region MarketDataDetailed
  /// <summary>
  /// Bytes written from this class also parse as NewDetailMarketDataMessage, which then reads its
  /// last four properties as zero because those tags are absent.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class MarketDataDetailed : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"instrument_token")]
    public int InstrumentToken { get; set; }
    [global::ProtoBuf.ProtoMember(3, Name=@"exchange_timestamp")]
    public int ExchangeTimestamp { get; set; }
    [global::ProtoBuf.ProtoMember(4, Name=@"bid_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int BidPrice { get; set; }
    [global::ProtoBuf.ProtoMember(5, Name=@"bid_qty")]
    public int BidQty { get; set; }
    [global::ProtoBuf.ProtoMember(6, Name=@"ask_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int AskPrice { get; set; }
    [global::ProtoBuf.ProtoMember(7, Name=@"ask_qty")]
    public int AskQty { get; set; }
    [global::ProtoBuf.ProtoMember(8, Name=@"last_trade_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int LastTradePrice { get; set; }
    [global::ProtoBuf.ProtoMember(9, Name=@"last_trade_qty")]
    public int LastTradeQty { get; set; }
    [global::ProtoBuf.ProtoMember(10, Name=@"last_trade_time")]
    public int LastTradeTime { get; set; }
    [global::ProtoBuf.ProtoMember(11, Name=@"open_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int OpenPrice { get; set; }
    [global::ProtoBuf.ProtoMember(12, Name=@"close_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int ClosePrice { get; set; }
    [global::ProtoBuf.ProtoMember(13, Name=@"high_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int HighPrice { get; set; }
    [global::ProtoBuf.ProtoMember(14, Name=@"low_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int LowPrice { get; set; }
    [global::ProtoBuf.ProtoMember(15, Name=@"total_buy_qty")]
    public long TotalBuyQty { get; set; }
    [global::ProtoBuf.ProtoMember(16, Name=@"total_sell_qty")]
    public long TotalSellQty { get; set; }
    [global::ProtoBuf.ProtoMember(17, Name=@"yearly_high", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int YearlyHigh { get; set; }
    [global::ProtoBuf.ProtoMember(18, Name=@"yearly_low", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int YearlyLow { get; set; }
    [global::ProtoBuf.ProtoMember(19, Name=@"average_trade_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int AverageTradePrice { get; set; }
    [global::ProtoBuf.ProtoMember(20, Name=@"trade_volume")]
    public int TradeVolume { get; set; }
  }

  #endregion
  #region SnapquoteDataMessage
  /// <summary>
  /// The buy side is Buyers, BidPrices and BidQtys, and the sell side is Sellers, AskPrices and
  /// AskQtys. These are parallel arrays matched only by index, and the class keeps no rule that
  /// they have equal lengths.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class SnapquoteDataMessage : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"instrument_token")]
    public int InstrumentToken { get; set; }
    /// <summary>
    /// IsPacked writes all elements as one length-delimited run of varints under a single key
    /// instead of one key per element. For example, buyers 5, 2, 1 go out as key 0x1A (tag 3, wire
    /// type 2), length 3, then bytes 05 02 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"buyers", IsPacked=true)]
    public int[] Buyers { get; set; }
    /// <summary>
    /// Packed but not ZigZag, so a negative entry takes ten bytes inside the run.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"bid_prices", IsPacked=true)]
    public int[] BidPrices { get; set; }
    [global::ProtoBuf.ProtoMember(5, Name=@"bid_qtys", IsPacked=true)]
    public int[] BidQtys { get; set; }
    [global::ProtoBuf.ProtoMember(6, Name=@"sellers", IsPacked=true)]
    public int[] Sellers { get; set; }
    [global::ProtoBuf.ProtoMember(7, Name=@"ask_prices", IsPacked=true)]
    public int[] AskPrices { get; set; }
    [global::ProtoBuf.ProtoMember(8, Name=@"ask_qtys", IsPacked=true)]
    public int[] AskQtys { get; set; }
    /// <summary>
    /// These scalars are plain varints, whereas the matching fields in MarketDataDetailed use
    /// ZigZag. The two classes therefore encode the same negative price differently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"average_trade_price")]
    public int AverageTradePrice { get; set; }
    [global::ProtoBuf.ProtoMember(10, Name=@"open")]
    public int Open { get; set; }
    [global::ProtoBuf.ProtoMember(11, Name=@"high")]
    public int High { get; set; }
    [global::ProtoBuf.ProtoMember(12, Name=@"low")]
    public int Low { get; set; }
    [global::ProtoBuf.ProtoMember(13, Name=@"close")]
    public int Close { get; set; }
    [global::ProtoBuf.ProtoMember(14, Name=@"total_buy_qty")]
    public long TotalBuyQty { get; set; }
    [global::ProtoBuf.ProtoMember(15, Name=@"total_sell_qty")]
    public long TotalSellQty { get; set; }
    [global::ProtoBuf.ProtoMember(16, Name=@"volume")]
    public int Volume { get; set; }
  }

  #endregion
  #region IndexDataMessage
  /// <summary>
  /// The token is tag 3 and the timestamp tag 2, the reverse of the instrument messages. None of
  /// its ints uses ZigZag.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class IndexDataMessage : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"exchange_timestamp")]
    public int ExchangeTimestamp { get; set; }
    [global::ProtoBuf.ProtoMember(3, Name=@"token")]
    public int Token { get; set; }
    /// <summary>
    /// DefaultValue("") and the matching initializer make the empty string the default.
    /// protobuf-net then leaves an empty name off the wire, and a read that lacks the field leaves
    /// it empty rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"index_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string IndexName { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(5, Name=@"last_trade_price")]
    public int LastTradePrice { get; set; }
    [global::ProtoBuf.ProtoMember(6, Name=@"close_price")]
    public int ClosePrice { get; set; }
    [global::ProtoBuf.ProtoMember(7, Name=@"last_trade_time")]
    public int LastTradeTime { get; set; }
    [global::ProtoBuf.ProtoMember(8, Name=@"change")]
    public int Change { get; set; }
    [global::ProtoBuf.ProtoMember(9, Name=@"open_price")]
    public int OpenPrice { get; set; }
    [global::ProtoBuf.ProtoMember(10, Name=@"high_price")]
    public int HighPrice { get; set; }
    [global::ProtoBuf.ProtoMember(11, Name=@"low_price")]
    public int LowPrice { get; set; }
  }

  #endregion
  #region ContractDetails
  /// <summary>
  /// Its twenty-six fields mix named and unnamed tags and use neither ZigZag nor packing. Every
  /// int, including Strike and prevClose, is therefore a plain varint that costs ten bytes when
  /// negative.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ContractDetails : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"token1")]
    public int Token1 { get; set; }
    [global::ProtoBuf.ProtoMember(3, Name=@"token2")]
    public int Token2 { get; set; }
    [global::ProtoBuf.ProtoMember(4)]
    public int ulToken { get; set; }

    /// <summary>
    /// String tags 5, 6, 7, 11, 18, 19 and 20 all default to empty. Each is omitted when empty and
    /// is not null on a fresh instance or after a read that lacks it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5)]
    [global::System.ComponentModel.DefaultValue("")]
    public string instName { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(6, Name=@"symbol")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Symbol { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(7, Name=@"series")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Series { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(8, Name=@"expiry1")]
    public int Expiry1 { get; set; }
    [global::ProtoBuf.ProtoMember(9, Name=@"expiry2")]
    public int Expiry2 { get; set; }
    [global::ProtoBuf.ProtoMember(10, Name=@"strike")]
    public int Strike { get; set; }
    [global::ProtoBuf.ProtoMember(11)]
    [global::System.ComponentModel.DefaultValue("")]
    public string optionType { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(12)]
    public int lotSize { get; set; }

    [global::ProtoBuf.ProtoMember(13)]
    public int tickSize { get; set; }

    [global::ProtoBuf.ProtoMember(14)]
    public int lowDpr { get; set; }

    [global::ProtoBuf.ProtoMember(15)]
    public int highDpr { get; set; }

    [global::ProtoBuf.ProtoMember(16, Name=@"multiplier")]
    public int Multiplier { get; set; }
    [global::ProtoBuf.ProtoMember(17, Name=@"precision")]
    public int Precision { get; set; }
    [global::ProtoBuf.ProtoMember(18, Name=@"name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(19)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tradingSymbol { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(20, Name=@"isin")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Isin { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(21)]
    public int yearlyLow { get; set; }

    [global::ProtoBuf.ProtoMember(22)]
    public int yearlyHigh { get; set; }

    [global::ProtoBuf.ProtoMember(23)]
    public int openInterest { get; set; }

    [global::ProtoBuf.ProtoMember(24)]
    public int changeOI { get; set; }

    [global::ProtoBuf.ProtoMember(25)]
    public int prevClose { get; set; }

    [global::ProtoBuf.ProtoMember(26, Name=@"first")]
    public int First { get; set; }
  }

  #endregion
  #region LatestFeedsReq
  /// <summary>
  /// Request naming one instrument by Exchange and Token1, plus an enum field whose values are
  /// Unknown, Marketfeed and Snapquote.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class LatestFeedsReq : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"token1")]
    public int Token1 { get; set; }
    /// <summary>
    /// The property type resolves to the nested enum below, not System.Type, because C# finds a
    /// nested type before one brought in by using System.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3)]
    public Type type { get; set; }

    [global::ProtoBuf.ProtoContract()]
    public enum Type
    {
            /// <summary>
            /// Only Unknown carries a ProtoEnum name. The wire holds the numbers 0, 1 and 2, and a
            /// request that leaves the field unset reads back as Unknown, value 0.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN")]
      Unknown = 0,
      Marketfeed = 1,
      Snapquote = 2
    }

  }

  #endregion
  #region LatestSpreadData
  /// <summary>
  /// Exchange sits at tag 21 while Token1 is tag 1; only the tag number fixes the layout, not the
  /// declaration order. Token2 is a 64-bit varint, unlike Token1.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class LatestSpreadData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(21, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(1, Name=@"token1")]
    public int Token1 { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"token2")]
    public long Token2 { get; set; }
    [global::ProtoBuf.ProtoMember(3)]
    public int totalNoOfBuyers { get; set; }

    [global::ProtoBuf.ProtoMember(4)]
    public int totalNoOfSellers { get; set; }

    [global::ProtoBuf.ProtoMember(5)]
    public int lastActiveTime { get; set; }

    [global::ProtoBuf.ProtoMember(6)]
    public int totalOrderVolume { get; set; }

    /// <summary>
    /// The Name differs from the property (totalBuyVol against totalBuyVols). Name only labels the
    /// field in a schema; the binary layout uses tag 7 alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"totalBuyVol", IsPacked=true)]
    public int[] totalBuyVols { get; set; }
    [global::ProtoBuf.ProtoMember(8, Name=@"totalBuyPrice", IsPacked=true)]
    public int[] totalBuyPrices { get; set; }
    /// <summary>
    /// The three buy arrays and the three sell arrays are separate packed fields, so nothing here
    /// ties their lengths together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsPacked=true)]
    public int[] noOfBuyOrders { get; set; }
    [global::ProtoBuf.ProtoMember(10, Name=@"totalSellVol", IsPacked=true)]
    public int[] totalSellVols { get; set; }
    [global::ProtoBuf.ProtoMember(11, Name=@"totalSellPrice", IsPacked=true)]
    public int[] totalSellPrices { get; set; }
    [global::ProtoBuf.ProtoMember(12, IsPacked=true)]
    public int[] noOfSellOrders { get; set; }
    /// <summary>
    /// Doubles travel as fixed 64-bit values, always eight bytes, unlike the varint ints around
    /// them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13)]
    public double totalTradeVal { get; set; }

    [global::ProtoBuf.ProtoMember(14)]
    public double totalBuyOrderVolume { get; set; }

    [global::ProtoBuf.ProtoMember(15)]
    public double totalSellOrderVolume { get; set; }

    [global::ProtoBuf.ProtoMember(16)]
    public int openPriceDifference { get; set; }

    [global::ProtoBuf.ProtoMember(17)]
    public int dayHighPriceDifference { get; set; }

    [global::ProtoBuf.ProtoMember(18)]
    public int dayLowPriceDifference { get; set; }

    [global::ProtoBuf.ProtoMember(19)]
    public int lastTradePriceDifference { get; set; }

    [global::ProtoBuf.ProtoMember(20)]
    public int lastUpdateTime { get; set; }
  }

  #endregion
  #region Dpr
  /// <summary>
  /// lowDpr and highDpr are 64-bit here, while NewDetailMarketDataMessage and ContractDetails carry
  /// the same names as 32-bit ints. Assigning these values to those properties needs an explicit
  /// narrowing cast.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class Dpr : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1)]
    public long lowDpr { get; set; }

    [global::ProtoBuf.ProtoMember(2)]
    public long highDpr { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(4, Name=@"token")]
    public int Token { get; set; }
    [global::ProtoBuf.ProtoMember(5)]
    public int exchangeTimeStamp { get; set; }
  }

  #endregion
  #region DprData
  /// <summary>
  /// Carries many Dpr entries in one message, each encoded as a nested message under repeated tag
  /// 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class DprData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// The list is created once and has no setter, so protobuf-net adds decoded entries to this
    /// existing list. Deserializing into an instance that already holds entries appends to them
    /// rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Dpr> _dprDetails = new global::System.Collections.Generic.List<Dpr>();
    [global::ProtoBuf.ProtoMember(1)]
    public global::System.Collections.Generic.List<Dpr> dprDetails
    {
      get => _dprDetails;
    }

  }

  #endregion
  #region OpenInterests
  /// <summary>
  /// changeOpenInterest is sent as its own field, and the class does not check it against the other
  /// two counts. All three are plain varints, so a negative change costs ten bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class OpenInterests : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2)]
    public int currentOpenInterest { get; set; }

    [global::ProtoBuf.ProtoMember(3)]
    public int initialOpenInterest { get; set; }

    [global::ProtoBuf.ProtoMember(4)]
    public int changeOpenInterest { get; set; }

    [global::ProtoBuf.ProtoMember(5, Name=@"token")]
    public int Token { get; set; }
    [global::ProtoBuf.ProtoMember(6)]
    public int exchangeTimeStamp { get; set; }
  }

  #endregion
  #region MarktStatus
  /// <summary>
  /// messageLength is a separate field that the class never compares with Message. Message travels
  /// as UTF-8, so its byte count can exceed its character count.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class MarktStatus : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1)]
    [global::System.ComponentModel.DefaultValue("")]
    public string marketType { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(2, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(3)]
    public int messageLength { get; set; }

    [global::ProtoBuf.ProtoMember(4, Name=@"message")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Message { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(5)]
    public int exchangeTimeStamp { get; set; }
  }

  #endregion
  #region ExchangeMessage
  /// <summary>
  /// Shares messageLength and Message at tags 3 and 4 with MarktStatus, but tags 1, 2 and 5 differ.
  /// Tag 2 is exchangeTimeStamp here but Exchange there, so one class's bytes do not parse
  /// correctly as the other.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ExchangeMessage : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2)]
    public int exchangeTimeStamp { get; set; }

    [global::ProtoBuf.ProtoMember(3)]
    public int messageLength { get; set; }

    [global::ProtoBuf.ProtoMember(4, Name=@"message")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Message { get; set; } = @"";
    [global::ProtoBuf.ProtoMember(5, Name=@"exchange_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string ExchangeName { get; set; } = @"";
  }

  #endregion
  #region YearlyHighLow
  /// <summary>
  /// yearlyHigh and yearlyLow are plain varints here, while the detailed tick messages send their
  /// YearlyHigh and YearlyLow as ZigZag. The same value is therefore encoded differently in each.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class YearlyHighLow : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"token")]
    public int Token { get; set; }
    [global::ProtoBuf.ProtoMember(3)]
    public int yearlyHigh { get; set; }

    [global::ProtoBuf.ProtoMember(4)]
    public int yearlyLow { get; set; }

    [global::ProtoBuf.ProtoMember(5, Name=@"series")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Series { get; set; } = @"";
  }

  #endregion
  #region MulticastTRBohlc
  /// <summary>
  /// Extime, Open, High, Low, Close and Volume are 64-bit plain varints, while candleType, Token
  /// and Color stay 32-bit. The class does not check how Open, High, Low and Close relate to one
  /// another.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class MulticastTRBohlc : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"exchange")]
    public int Exchange { get; set; }
    [global::ProtoBuf.ProtoMember(2, Name=@"extime")]
    public long Extime { get; set; }
    [global::ProtoBuf.ProtoMember(3)]
    public int candleType { get; set; }

    [global::ProtoBuf.ProtoMember(4, Name=@"token")]
    public int Token { get; set; }
    [global::ProtoBuf.ProtoMember(5, Name=@"open")]
    public long Open { get; set; }
    [global::ProtoBuf.ProtoMember(6, Name=@"high")]
    public long High { get; set; }
    [global::ProtoBuf.ProtoMember(7, Name=@"low")]
    public long Low { get; set; }
    [global::ProtoBuf.ProtoMember(8, Name=@"close")]
    public long Close { get; set; }
    [global::ProtoBuf.ProtoMember(9, Name=@"volume")]
    public long Volume { get; set; }
    [global::ProtoBuf.ProtoMember(10, Name=@"color")]
    public int Color { get; set; }
  }

  #endregion
}
