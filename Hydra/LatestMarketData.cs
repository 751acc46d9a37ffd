/*
 * Holds one market-data snapshot of twenty numeric fields and converts it to and from the protocol
 * buffers binary format. The fields are bid and ask price and quantity, exchange, instrument code,
 * last trade data, open/high/low/close, buy and sell totals, yearly range, average price and
 * volume. Parsing goes through Parser, which creates an empty instance and fills it with
 * MergeFrom(CodedInputStream). Writing uses CalculateSize for the byte count and WriteTo for the
 * bytes, so the two must agree field by field. Every field follows the proto3 rule that zero is
 * the default: zero values are never written, hashed or copied by MergeFrom(LatestMarketData).
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Hydra {

  #region Messages
  /// <summary>
  /// Each of the 20 values has a private backing field, a public property and a field-number
  /// constant. The numbers, not the names, identify values on the wire, so renaming a property
  /// keeps existing data readable, but renumbering a field does not.
  /// </summary>
  public sealed class LatestMarketData : pb::IMessage<LatestMarketData> {
    /// <summary>
    /// The parser is one static instance, and its factory lambda gives each parse a new empty
    /// message that MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<LatestMarketData> _parser = new pb::MessageParser<LatestMarketData>(() => new LatestMarketData());

    /// <summary>
    /// DebuggerNonUserCode, repeated on each member, makes the debugger step over these members
    /// when Just My Code is enabled.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LatestMarketData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 picks this message's entry from the MarketDataReflection file descriptor's message
      // list. It must match the position of LatestMarketData there, or reflection-based code such
      // as the JSON formatter will describe the wrong message.
      get { return global::Hydra.MarketDataReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at zero, which is the empty encoding: CalculateSize returns 0 and WriteTo
    /// writes no bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LatestMarketData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LatestMarketData(LatestMarketData other) : this() {
      // Plain assignment gives a full, independent copy because every field is an int or long, so
      // nothing is shared with the source.
      bidPrice_ = other.bidPrice_;
      bidQty_ = other.bidQty_;
      askPrice_ = other.askPrice_;
      askQty_ = other.askQty_;
      exchange_ = other.exchange_;
      instruCode_ = other.instruCode_;
      lastTradePrice_ = other.lastTradePrice_;
      lastTradedQty_ = other.lastTradedQty_;
      exchangetimeStamp_ = other.exchangetimeStamp_;
      lastTradeTime_ = other.lastTradeTime_;
      open_ = other.open_;
      high_ = other.high_;
      low_ = other.low_;
      close_ = other.close_;
      totalBuyQty_ = other.totalBuyQty_;
      totalSellQty_ = other.totalSellQty_;
      yearlyHigh_ = other.yearlyHigh_;
      yearlyLow_ = other.yearlyLow_;
      averageTradePrice_ = other.averageTradePrice_;
      tradeVolume_ = other.tradeVolume_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LatestMarketData Clone() {
      // Relies on the copy constructor, so a later change to the clone never affects the original.
      return new LatestMarketData(this);
    }

    /// <summary>Field number for the "BidPrice" field.</summary>
    public const int BidPriceFieldNumber = 1;
    /// <summary>
    /// Setters store any value, negatives included, without checks. Setting a field to zero is the
    /// same as leaving it unset on the wire.
    /// </summary>
    private int bidPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BidPrice {
      get { return bidPrice_; }
      set {
        bidPrice_ = value;
      }
    }

    /// <summary>Field number for the "BidQty" field.</summary>
    public const int BidQtyFieldNumber = 2;
    private int bidQty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BidQty {
      get { return bidQty_; }
      set {
        bidQty_ = value;
      }
    }

    /// <summary>Field number for the "AskPrice" field.</summary>
    public const int AskPriceFieldNumber = 3;
    private int askPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AskPrice {
      get { return askPrice_; }
      set {
        askPrice_ = value;
      }
    }

    /// <summary>Field number for the "AskQty" field.</summary>
    public const int AskQtyFieldNumber = 4;
    private int askQty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AskQty {
      get { return askQty_; }
      set {
        askQty_ = value;
      }
    }

    /// <summary>Field number for the "Exchange" field.</summary>
    public const int ExchangeFieldNumber = 5;
    private int exchange_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Exchange {
      get { return exchange_; }
      set {
        exchange_ = value;
      }
    }

    /// <summary>Field number for the "InstruCode" field.</summary>
    public const int InstruCodeFieldNumber = 6;
    private int instruCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InstruCode {
      get { return instruCode_; }
      set {
        instruCode_ = value;
      }
    }

    /// <summary>Field number for the "LastTradePrice" field.</summary>
    public const int LastTradePriceFieldNumber = 7;
    private int lastTradePrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastTradePrice {
      get { return lastTradePrice_; }
      set {
        lastTradePrice_ = value;
      }
    }

    /// <summary>Field number for the "LastTradedQty" field.</summary>
    public const int LastTradedQtyFieldNumber = 8;
    private int lastTradedQty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastTradedQty {
      get { return lastTradedQty_; }
      set {
        lastTradedQty_ = value;
      }
    }

    /// <summary>Field number for the "ExchangetimeStamp" field.</summary>
    public const int ExchangetimeStampFieldNumber = 9;
    private int exchangetimeStamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ExchangetimeStamp {
      get { return exchangetimeStamp_; }
      set {
        exchangetimeStamp_ = value;
      }
    }

    /// <summary>Field number for the "LastTradeTime" field.</summary>
    public const int LastTradeTimeFieldNumber = 10;
    private int lastTradeTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastTradeTime {
      get { return lastTradeTime_; }
      set {
        lastTradeTime_ = value;
      }
    }

    /// <summary>Field number for the "Open" field.</summary>
    public const int OpenFieldNumber = 11;
    private int open_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Open {
      get { return open_; }
      set {
        open_ = value;
      }
    }

    /// <summary>Field number for the "High" field.</summary>
    public const int HighFieldNumber = 12;
    private int high_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int High {
      get { return high_; }
      set {
        high_ = value;
      }
    }

    /// <summary>Field number for the "Low" field.</summary>
    public const int LowFieldNumber = 13;
    private int low_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Low {
      get { return low_; }
      set {
        low_ = value;
      }
    }

    /// <summary>Field number for the "Close" field.</summary>
    public const int CloseFieldNumber = 14;
    private int close_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Close {
      get { return close_; }
      set {
        close_ = value;
      }
    }

    /// <summary>Field number for the "TotalBuyQty" field.</summary>
    public const int TotalBuyQtyFieldNumber = 15;
    /// <summary>
    /// TotalBuyQty and TotalSellQty are the only 64-bit fields. They use WriteInt64, ReadInt64 and
    /// ComputeInt64Size, and the other eighteen use the Int32 forms.
    /// </summary>
    private long totalBuyQty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long TotalBuyQty {
      get { return totalBuyQty_; }
      set {
        totalBuyQty_ = value;
      }
    }

    /// <summary>Field number for the "TotalSellQty" field.</summary>
    public const int TotalSellQtyFieldNumber = 16;
    private long totalSellQty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long TotalSellQty {
      get { return totalSellQty_; }
      set {
        totalSellQty_ = value;
      }
    }

    /// <summary>Field number for the "YearlyHigh" field.</summary>
    public const int YearlyHighFieldNumber = 17;
    private int yearlyHigh_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int YearlyHigh {
      get { return yearlyHigh_; }
      set {
        yearlyHigh_ = value;
      }
    }

    /// <summary>Field number for the "YearlyLow" field.</summary>
    public const int YearlyLowFieldNumber = 18;
    private int yearlyLow_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int YearlyLow {
      get { return yearlyLow_; }
      set {
        yearlyLow_ = value;
      }
    }

    /// <summary>Field number for the "AverageTradePrice" field.</summary>
    public const int AverageTradePriceFieldNumber = 19;
    private int averageTradePrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AverageTradePrice {
      get { return averageTradePrice_; }
      set {
        averageTradePrice_ = value;
      }
    }

    /// <summary>Field number for the "TradeVolume" field.</summary>
    public const int TradeVolumeFieldNumber = 20;
    private int tradeVolume_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TradeVolume {
      get { return tradeVolume_; }
      set {
        tradeVolume_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument or an object of another type becomes null through the as cast, and the
      // typed overload then returns false.
      return Equals(other as LatestMarketData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LatestMarketData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference is equal to itself, so the field-by-field comparison is skipped.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all 20 fields by value and stops at the first difference. A field added to the
      // class must also be added here, to GetHashCode, WriteTo, CalculateSize and both MergeFrom
      // overloads.
      if (BidPrice != other.BidPrice) return false;
      if (BidQty != other.BidQty) return false;
      if (AskPrice != other.AskPrice) return false;
      if (AskQty != other.AskQty) return false;
      if (Exchange != other.Exchange) return false;
      if (InstruCode != other.InstruCode) return false;
      if (LastTradePrice != other.LastTradePrice) return false;
      if (LastTradedQty != other.LastTradedQty) return false;
      if (ExchangetimeStamp != other.ExchangetimeStamp) return false;
      if (LastTradeTime != other.LastTradeTime) return false;
      if (Open != other.Open) return false;
      if (High != other.High) return false;
      if (Low != other.Low) return false;
      if (Close != other.Close) return false;
      if (TotalBuyQty != other.TotalBuyQty) return false;
      if (TotalSellQty != other.TotalSellQty) return false;
      if (YearlyHigh != other.YearlyHigh) return false;
      if (YearlyLow != other.YearlyLow) return false;
      if (AverageTradePrice != other.AverageTradePrice) return false;
      if (TradeVolume != other.TradeVolume) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-zero field. Equal messages therefore get
      // equal hashes. Example with only BidPrice 5 and BidQty 3 set: Int32 hashes are the values
      // themselves, so 1 ^ 5 = 4, then 4 ^ 3 = 7.
      int hash = 1;
      if (BidPrice != 0) hash ^= BidPrice.GetHashCode();
      if (BidQty != 0) hash ^= BidQty.GetHashCode();
      if (AskPrice != 0) hash ^= AskPrice.GetHashCode();
      if (AskQty != 0) hash ^= AskQty.GetHashCode();
      if (Exchange != 0) hash ^= Exchange.GetHashCode();
      if (InstruCode != 0) hash ^= InstruCode.GetHashCode();
      if (LastTradePrice != 0) hash ^= LastTradePrice.GetHashCode();
      if (LastTradedQty != 0) hash ^= LastTradedQty.GetHashCode();
      if (ExchangetimeStamp != 0) hash ^= ExchangetimeStamp.GetHashCode();
      if (LastTradeTime != 0) hash ^= LastTradeTime.GetHashCode();
      if (Open != 0) hash ^= Open.GetHashCode();
      if (High != 0) hash ^= High.GetHashCode();
      if (Low != 0) hash ^= Low.GetHashCode();
      if (Close != 0) hash ^= Close.GetHashCode();
      if (TotalBuyQty != 0L) hash ^= TotalBuyQty.GetHashCode();
      if (TotalSellQty != 0L) hash ^= TotalSellQty.GetHashCode();
      if (YearlyHigh != 0) hash ^= YearlyHigh.GetHashCode();
      if (YearlyLow != 0) hash ^= YearlyLow.GetHashCode();
      if (AverageTradePrice != 0) hash ^= AverageTradePrice.GetHashCode();
      if (TradeVolume != 0) hash ^= TradeVolume.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Formats the message as JSON text with the protobuf diagnostic formatter, for logging and
      // debugging rather than parsing.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields in field-number order. Each raw tag is the field number shifted left three
      // bits, with wire type 0 (varint) in the low bits. For example, Exchange, field 5, gives 5
      // << 3 = 40.
      if (BidPrice != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(BidPrice);
      }
      if (BidQty != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(BidQty);
      }
      if (AskPrice != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(AskPrice);
      }
      if (AskQty != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(AskQty);
      }
      if (Exchange != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Exchange);
      }
      if (InstruCode != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(InstruCode);
      }
      if (LastTradePrice != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(LastTradePrice);
      }
      if (LastTradedQty != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(LastTradedQty);
      }
      if (ExchangetimeStamp != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(ExchangetimeStamp);
      }
      if (LastTradeTime != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(LastTradeTime);
      }
      if (Open != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Open);
      }
      if (High != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(High);
      }
      if (Low != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(Low);
      }
      if (Close != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(Close);
      }
      if (TotalBuyQty != 0L) {
        // Field 15 gives tag 120, the largest tag under 128, so it is the last field with a
        // one-byte tag.
        output.WriteRawTag(120);
        output.WriteInt64(TotalBuyQty);
      }
      if (TotalSellQty != 0L) {
        // Field 16 gives tag 128, which needs two varint bytes, 0x80 and 0x01, written here as
        // 128, 1. Fields 17 to 20 follow the same pattern, for example 136, 1 for field 17.
        output.WriteRawTag(128, 1);
        output.WriteInt64(TotalSellQty);
      }
      if (YearlyHigh != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(YearlyHigh);
      }
      if (YearlyLow != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(YearlyLow);
      }
      if (AverageTradePrice != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(AverageTradePrice);
      }
      if (TradeVolume != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(TradeVolume);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Adds the tag length plus the varint length of each non-zero field and skips zero fields,
      // as WriteTo does. For example, BidPrice 150 costs 1 tag byte plus 2 value bytes, 3 in all.
      // A negative Int32 is sign-extended and always takes 10 value bytes.
      int size = 0;
      if (BidPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BidPrice);
      }
      if (BidQty != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BidQty);
      }
      if (AskPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AskPrice);
      }
      if (AskQty != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AskQty);
      }
      if (Exchange != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exchange);
      }
      if (InstruCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InstruCode);
      }
      if (LastTradePrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastTradePrice);
      }
      if (LastTradedQty != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastTradedQty);
      }
      if (ExchangetimeStamp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExchangetimeStamp);
      }
      if (LastTradeTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LastTradeTime);
      }
      if (Open != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Open);
      }
      if (High != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(High);
      }
      if (Low != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Low);
      }
      if (Close != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Close);
      }
      if (TotalBuyQty != 0L) {
        // TotalBuyQty still has a one-byte tag, so it adds 1 plus its Int64 varint length.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalBuyQty);
      }
      if (TotalSellQty != 0L) {
        // Fields 16 to 20 add 2 for their two-byte tags, matching the two-byte WriteRawTag calls
        // in WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(TotalSellQty);
      }
      if (YearlyHigh != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(YearlyHigh);
      }
      if (YearlyLow != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(YearlyLow);
      }
      if (AverageTradePrice != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AverageTradePrice);
      }
      if (TradeVolume != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TradeVolume);
      }
      // The result is the exact number of bytes WriteTo will emit, so callers can allocate a
      // buffer of this size up front.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LatestMarketData other) {
      // Merging null leaves this instance unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // A zero in the source cannot be told apart from unset, so it never overwrites. Merging a
      // message with BidPrice 0 into one with BidPrice 42 leaves 42, so merge alone cannot clear a
      // field.
      if (other.BidPrice != 0) {
        BidPrice = other.BidPrice;
      }
      if (other.BidQty != 0) {
        BidQty = other.BidQty;
      }
      if (other.AskPrice != 0) {
        AskPrice = other.AskPrice;
      }
      if (other.AskQty != 0) {
        AskQty = other.AskQty;
      }
      if (other.Exchange != 0) {
        Exchange = other.Exchange;
      }
      if (other.InstruCode != 0) {
        InstruCode = other.InstruCode;
      }
      if (other.LastTradePrice != 0) {
        LastTradePrice = other.LastTradePrice;
      }
      if (other.LastTradedQty != 0) {
        LastTradedQty = other.LastTradedQty;
      }
      if (other.ExchangetimeStamp != 0) {
        ExchangetimeStamp = other.ExchangetimeStamp;
      }
      if (other.LastTradeTime != 0) {
        LastTradeTime = other.LastTradeTime;
      }
      if (other.Open != 0) {
        Open = other.Open;
      }
      if (other.High != 0) {
        High = other.High;
      }
      if (other.Low != 0) {
        Low = other.Low;
      }
      if (other.Close != 0) {
        Close = other.Close;
      }
      // The 64-bit totals follow the same rule and are tested against 0L.
      if (other.TotalBuyQty != 0L) {
        TotalBuyQty = other.TotalBuyQty;
      }
      if (other.TotalSellQty != 0L) {
        TotalSellQty = other.TotalSellQty;
      }
      if (other.YearlyHigh != 0) {
        YearlyHigh = other.YearlyHigh;
      }
      if (other.YearlyLow != 0) {
        YearlyLow = other.YearlyLow;
      }
      if (other.AverageTradePrice != 0) {
        AverageTradePrice = other.AverageTradePrice;
      }
      if (other.TradeVolume != 0) {
        TradeVolume = other.TradeVolume;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Fields absent from the stream
      // keep their current values, so parsing into a used instance merges rather than replaces.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any unrecognized tag is skipped and nothing is stored, so WriteTo will not write it
            // back out. This includes a known field number with an unexpected wire type: field 1
            // sent length-delimited arrives as tag 10 instead of 8.
            input.SkipLastField();
            break;
          case 8: {
            // If the same tag appears more than once, each read overwrites the last, so the final
            // value in the stream wins.
            BidPrice = input.ReadInt32();
            break;
          }
          case 16: {
            BidQty = input.ReadInt32();
            break;
          }
          case 24: {
            AskPrice = input.ReadInt32();
            break;
          }
          case 32: {
            AskQty = input.ReadInt32();
            break;
          }
          case 40: {
            Exchange = input.ReadInt32();
            break;
          }
          case 48: {
            InstruCode = input.ReadInt32();
            break;
          }
          case 56: {
            LastTradePrice = input.ReadInt32();
            break;
          }
          case 64: {
            LastTradedQty = input.ReadInt32();
            break;
          }
          case 72: {
            ExchangetimeStamp = input.ReadInt32();
            break;
          }
          case 80: {
            LastTradeTime = input.ReadInt32();
            break;
          }
          case 88: {
            Open = input.ReadInt32();
            break;
          }
          case 96: {
            High = input.ReadInt32();
            break;
          }
          case 104: {
            Low = input.ReadInt32();
            break;
          }
          case 112: {
            Close = input.ReadInt32();
            break;
          }
          case 120: {
            // Reads a 64-bit varint. A value from a writer that used 32 bits still fits, because
            // the field is wider.
            TotalBuyQty = input.ReadInt64();
            break;
          }
          case 128: {
            // Case 128 is the whole decoded tag value, which is the two bytes 128, 1 written by
            // WriteTo for field 16.
            TotalSellQty = input.ReadInt64();
            break;
          }
          case 136: {
            // Fields 17 to 20 use the decoded tags 136, 144, 152 and 160, each of which took two
            // bytes on the wire.
            YearlyHigh = input.ReadInt32();
            break;
          }
          case 144: {
            YearlyLow = input.ReadInt32();
            break;
          }
          case 152: {
            AverageTradePrice = input.ReadInt32();
            break;
          }
          case 160: {
            // TradeVolume is the last known field. Any later field number falls to the default
            // branch and is skipped.
            TradeVolume = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
