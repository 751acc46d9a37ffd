/*
 * Holds one market-data record of twenty numeric fields and converts it to and from the protobuf
 * binary wire format through the Google.Protobuf runtime. Each field is a plain private value with
 * a public property; the field-number constants, the tag bytes in WriteTo, the sizes in
 * CalculateSize and the case labels in MergeFrom(CodedInputStream) must all agree for every field.
 * Serialization omits fields that are zero, and both merge paths overwrite only the fields
 * actually present or nonzero in the source. Equality, hashing and copying all walk the same
 * twenty fields, and they must be kept in step when a field is added.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code
namespace Hydra {

  /// <summary>
  /// Instances are mutable and have no internal locking, so sharing one across threads while
  /// setting properties or merging needs outside synchronization.
  /// </summary>
  public sealed class MarketData : pb::IMessage<MarketData> {
    /// <summary>
    /// The factory lambda gives the parser an empty instance; the library's Parse methods then fill
    /// that fresh object through MergeFrom(CodedInputStream), so a parsed message starts with every
    /// field at zero.
    /// </summary>
    private static readonly pb::MessageParser<MarketData> _parser = new pb::MessageParser<MarketData>(() => new MarketData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MarketData> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the first message type from the file descriptor exposed by MarketDataReflection;
      // reflection-based tools such as the JSON formatter rely on this index matching this
      // message's schema entry.
      get { return global::Hydra.MarketDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MarketData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MarketData(MarketData other) : this() {
      exchange_ = other.exchange_;
      instrumentToken_ = other.instrumentToken_;
      ltp_ = other.ltp_;
      ltt_ = other.ltt_;
      volume_ = other.volume_;
      bidPrice_ = other.bidPrice_;
      askPrice_ = other.askPrice_;
      tsq_ = other.tsq_;
      tbq_ = other.tbq_;
      closePrice_ = other.closePrice_;
      ltq_ = other.ltq_;
      averageTradePrice_ = other.averageTradePrice_;
      exchangeTimestamp_ = other.exchangeTimestamp_;
      open_ = other.open_;
      high_ = other.high_;
      low_ = other.low_;
      bidQty_ = other.bidQty_;
      askQty_ = other.askQty_;
      yearlyHigh_ = other.yearlyHigh_;
      yearlyLow_ = other.yearlyLow_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MarketData Clone() {
      return new MarketData(this);
    }

    /// <summary>Field number for the "Exchange" field.</summary>
    public const int ExchangeFieldNumber = 1;
    /// <summary>
    /// Zero doubles as "not set" for every field here: WriteTo, CalculateSize and
    /// MergeFrom(MarketData) all skip a zero value, so an explicit zero cannot be told apart from
    /// an absent one after a round trip.
    /// </summary>
    private int exchange_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Exchange {
      get { return exchange_; }
      set {
        exchange_ = value;
      }
    }

    /// <summary>Field number for the "InstrumentToken" field.</summary>
    public const int InstrumentTokenFieldNumber = 2;
    private int instrumentToken_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InstrumentToken {
      get { return instrumentToken_; }
      set {
        instrumentToken_ = value;
      }
    }

    /// <summary>Field number for the "Ltp" field.</summary>
    public const int LtpFieldNumber = 3;
    private int ltp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Ltp {
      get { return ltp_; }
      set {
        ltp_ = value;
      }
    }

    /// <summary>Field number for the "Ltt" field.</summary>
    public const int LttFieldNumber = 4;
    private int ltt_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Ltt {
      get { return ltt_; }
      set {
        ltt_ = value;
      }
    }

    /// <summary>Field number for the "Volume" field.</summary>
    public const int VolumeFieldNumber = 5;
    private int volume_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Volume {
      get { return volume_; }
      set {
        volume_ = value;
      }
    }

    /// <summary>Field number for the "BidPrice" field.</summary>
    public const int BidPriceFieldNumber = 6;
    private int bidPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BidPrice {
      get { return bidPrice_; }
      set {
        bidPrice_ = value;
      }
    }

    /// <summary>Field number for the "AskPrice" field.</summary>
    public const int AskPriceFieldNumber = 7;
    private int askPrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AskPrice {
      get { return askPrice_; }
      set {
        askPrice_ = value;
      }
    }

    /// <summary>Field number for the "Tsq" field.</summary>
    public const int TsqFieldNumber = 8;
    /// <summary>
    /// Tsq and Tbq are the only 64-bit fields; they are written with WriteInt64, sized with
    /// ComputeInt64Size and read with ReadInt64, and all three calls must stay 64-bit or values
    /// above the int range would be cut off.
    /// </summary>
    private long tsq_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Tsq {
      get { return tsq_; }
      set {
        tsq_ = value;
      }
    }

    /// <summary>Field number for the "Tbq" field.</summary>
    public const int TbqFieldNumber = 9;
    private long tbq_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Tbq {
      get { return tbq_; }
      set {
        tbq_ = value;
      }
    }

    /// <summary>Field number for the "ClosePrice" field.</summary>
    public const int ClosePriceFieldNumber = 10;
    private int closePrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClosePrice {
      get { return closePrice_; }
      set {
        closePrice_ = value;
      }
    }

    /// <summary>Field number for the "Ltq" field.</summary>
    public const int LtqFieldNumber = 11;
    private int ltq_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Ltq {
      get { return ltq_; }
      set {
        ltq_ = value;
      }
    }

    /// <summary>Field number for the "AverageTradePrice" field.</summary>
    public const int AverageTradePriceFieldNumber = 12;
    private int averageTradePrice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AverageTradePrice {
      get { return averageTradePrice_; }
      set {
        averageTradePrice_ = value;
      }
    }

    /// <summary>Field number for the "ExchangeTimestamp" field.</summary>
    public const int ExchangeTimestampFieldNumber = 13;
    private int exchangeTimestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ExchangeTimestamp {
      get { return exchangeTimestamp_; }
      set {
        exchangeTimestamp_ = value;
      }
    }

    /// <summary>Field number for the "Open" field.</summary>
    public const int OpenFieldNumber = 14;
    private int open_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Open {
      get { return open_; }
      set {
        open_ = value;
      }
    }

    /// <summary>Field number for the "High" field.</summary>
    public const int HighFieldNumber = 15;
    private int high_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int High {
      get { return high_; }
      set {
        high_ = value;
      }
    }

    /// <summary>Field number for the "Low" field.</summary>
    public const int LowFieldNumber = 16;
    private int low_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Low {
      get { return low_; }
      set {
        low_ = value;
      }
    }

    /// <summary>Field number for the "BidQty" field.</summary>
    public const int BidQtyFieldNumber = 17;
    private int bidQty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BidQty {
      get { return bidQty_; }
      set {
        bidQty_ = value;
      }
    }

    /// <summary>Field number for the "AskQty" field.</summary>
    public const int AskQtyFieldNumber = 18;
    private int askQty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AskQty {
      get { return askQty_; }
      set {
        askQty_ = value;
      }
    }

    /// <summary>Field number for the "YearlyHigh" field.</summary>
    public const int YearlyHighFieldNumber = 19;
    private int yearlyHigh_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int YearlyHigh {
      get { return yearlyHigh_; }
      set {
        yearlyHigh_ = value;
      }
    }

    /// <summary>Field number for the "YearlyLow" field.</summary>
    public const int YearlyLowFieldNumber = 20;
    private int yearlyLow_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int YearlyLow {
      get { return yearlyLow_; }
      set {
        yearlyLow_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any object that is not a MarketData, including null, becomes null through the "as" cast
      // and so compares unequal.
      return Equals(other as MarketData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MarketData other) {
      // Null is never equal, and comparing an instance with itself returns true at once without
      // reading any fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the twenty fields in field-number order and returns false at the first
      // difference; two instances are equal only when every value matches, so equality means the
      // same wire content.
      if (Exchange != other.Exchange) return false;
      if (InstrumentToken != other.InstrumentToken) return false;
      if (Ltp != other.Ltp) return false;
      if (Ltt != other.Ltt) return false;
      if (Volume != other.Volume) return false;
      if (BidPrice != other.BidPrice) return false;
      if (AskPrice != other.AskPrice) return false;
      if (Tsq != other.Tsq) return false;
      if (Tbq != other.Tbq) return false;
      if (ClosePrice != other.ClosePrice) return false;
      if (Ltq != other.Ltq) return false;
      if (AverageTradePrice != other.AverageTradePrice) return false;
      if (ExchangeTimestamp != other.ExchangeTimestamp) return false;
      if (Open != other.Open) return false;
      if (High != other.High) return false;
      if (Low != other.Low) return false;
      if (BidQty != other.BidQty) return false;
      if (AskQty != other.AskQty) return false;
      if (YearlyHigh != other.YearlyHigh) return false;
      if (YearlyLow != other.YearlyLow) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each nonzero field, so an all-zero instance hashes
      // to 1. Equal instances always produce equal hashes because both methods read the same
      // fields. Example: with only Exchange = 3 set, Int32.GetHashCode returns 3 and the result is
      // 1 ^ 3 = 2.
      int hash = 1;
      if (Exchange != 0) hash ^= Exchange.GetHashCode();
      if (InstrumentToken != 0) hash ^= InstrumentToken.GetHashCode();
      if (Ltp != 0) hash ^= Ltp.GetHashCode();
      if (Ltt != 0) hash ^= Ltt.GetHashCode();
      if (Volume != 0) hash ^= Volume.GetHashCode();
      if (BidPrice != 0) hash ^= BidPrice.GetHashCode();
      if (AskPrice != 0) hash ^= AskPrice.GetHashCode();
      if (Tsq != 0L) hash ^= Tsq.GetHashCode();
      if (Tbq != 0L) hash ^= Tbq.GetHashCode();
      if (ClosePrice != 0) hash ^= ClosePrice.GetHashCode();
      if (Ltq != 0) hash ^= Ltq.GetHashCode();
      if (AverageTradePrice != 0) hash ^= AverageTradePrice.GetHashCode();
      if (ExchangeTimestamp != 0) hash ^= ExchangeTimestamp.GetHashCode();
      if (Open != 0) hash ^= Open.GetHashCode();
      if (High != 0) hash ^= High.GetHashCode();
      if (Low != 0) hash ^= Low.GetHashCode();
      if (BidQty != 0) hash ^= BidQty.GetHashCode();
      if (AskQty != 0) hash ^= AskQty.GetHashCode();
      if (YearlyHigh != 0) hash ^= YearlyHigh.GetHashCode();
      if (YearlyLow != 0) hash ^= YearlyLow.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message with the library's JSON formatter, which leaves out zero-valued fields
      // and writes the two 64-bit fields as quoted strings, so logged output may not show every
      // field.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes the nonzero fields in ascending field-number order, each as a varint tag followed
      // by a varint value. The tag is the field number shifted left by three with wire type 0 in
      // the low bits; for Exchange, field 1, that gives (1 << 3) | 0 = 8.
      if (Exchange != 0) {
        // Example: Exchange = 150 produces the tag byte 8 and then the two-byte varint 150, three
        // bytes in total, which matches the 1 + 2 that CalculateSize counts for it.
        output.WriteRawTag(8);
        output.WriteInt32(Exchange);
      }
      if (InstrumentToken != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(InstrumentToken);
      }
      if (Ltp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Ltp);
      }
      if (Ltt != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Ltt);
      }
      if (Volume != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Volume);
      }
      if (BidPrice != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(BidPrice);
      }
      if (AskPrice != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(AskPrice);
      }
      if (Tsq != 0L) {
        // A negative value in any of these int32 or int64 fields is still written as a ten-byte
        // varint, because negative numbers keep their high bits set once widened to 64 bits.
        output.WriteRawTag(64);
        output.WriteInt64(Tsq);
      }
      if (Tbq != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(Tbq);
      }
      if (ClosePrice != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(ClosePrice);
      }
      if (Ltq != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Ltq);
      }
      if (AverageTradePrice != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(AverageTradePrice);
      }
      if (ExchangeTimestamp != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(ExchangeTimestamp);
      }
      if (Open != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(Open);
      }
      if (High != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(High);
      }
      if (Low != 0) {
        // Field 16 gives tag 16 << 3 = 128, which is too large for one varint byte, so it is
        // written as 128 and 1; fields 16 to 20 all need two tag bytes for this reason.
        output.WriteRawTag(128, 1);
        output.WriteInt32(Low);
      }
      if (BidQty != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(BidQty);
      }
      if (AskQty != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(AskQty);
      }
      if (YearlyHigh != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(YearlyHigh);
      }
      if (YearlyLow != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(YearlyLow);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must return the exact byte count WriteTo produces, because the library uses it to size
      // buffers and length prefixes; a mismatch in any field breaks the output. Each nonzero field
      // adds its tag length plus the varint length of its value, so an all-zero message has size
      // 0.
      int size = 0;
      if (Exchange != 0) {
        // The leading 1 is the one-byte tag for fields 1 to 15; ComputeInt32Size returns 1 for
        // values 1 to 127, 2 for 128 to 16383, and 10 for any negative value.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exchange);
      }
      if (InstrumentToken != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InstrumentToken);
      }
      if (Ltp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ltp);
      }
      if (Ltt != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ltt);
      }
      if (Volume != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Volume);
      }
      if (BidPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BidPrice);
      }
      if (AskPrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AskPrice);
      }
      if (Tsq != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Tsq);
      }
      if (Tbq != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Tbq);
      }
      if (ClosePrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClosePrice);
      }
      if (Ltq != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ltq);
      }
      if (AverageTradePrice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AverageTradePrice);
      }
      if (ExchangeTimestamp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExchangeTimestamp);
      }
      if (Open != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Open);
      }
      if (High != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(High);
      }
      if (Low != 0) {
        // Fields 16 to 20 add 2 for their two-byte tags. Example: Low = 5 counts 2 + 1 = 3 bytes,
        // matching the bytes 128, 1 and 5 written by WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Low);
      }
      if (BidQty != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BidQty);
      }
      if (AskQty != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AskQty);
      }
      if (YearlyHigh != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(YearlyHigh);
      }
      if (YearlyLow != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(YearlyLow);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MarketData other) {
      // A null source is ignored, so merging null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only nonzero source values are copied, so a zero in the source never clears an existing
      // value here. Example: merging a source with Ltp = 0 and Volume = 7 into a target with Ltp =
      // 100 leaves Ltp at 100 and sets Volume to 7.
      if (other.Exchange != 0) {
        Exchange = other.Exchange;
      }
      if (other.InstrumentToken != 0) {
        InstrumentToken = other.InstrumentToken;
      }
      if (other.Ltp != 0) {
        Ltp = other.Ltp;
      }
      if (other.Ltt != 0) {
        Ltt = other.Ltt;
      }
      if (other.Volume != 0) {
        Volume = other.Volume;
      }
      if (other.BidPrice != 0) {
        BidPrice = other.BidPrice;
      }
      if (other.AskPrice != 0) {
        AskPrice = other.AskPrice;
      }
      if (other.Tsq != 0L) {
        Tsq = other.Tsq;
      }
      if (other.Tbq != 0L) {
        Tbq = other.Tbq;
      }
      if (other.ClosePrice != 0) {
        ClosePrice = other.ClosePrice;
      }
      if (other.Ltq != 0) {
        Ltq = other.Ltq;
      }
      if (other.AverageTradePrice != 0) {
        AverageTradePrice = other.AverageTradePrice;
      }
      if (other.ExchangeTimestamp != 0) {
        ExchangeTimestamp = other.ExchangeTimestamp;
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
      if (other.BidQty != 0) {
        BidQty = other.BidQty;
      }
      if (other.AskQty != 0) {
        AskQty = other.AskQty;
      }
      if (other.YearlyHigh != 0) {
        YearlyHigh = other.YearlyHigh;
      }
      if (other.YearlyLow != 0) {
        YearlyLow = other.YearlyLow;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; the message has no length
      // of its own here, so everything up to the end of the stream or the current length limit is
      // read as one message.
      while ((tag = input.ReadTag()) != 0) {
        // If a field number appears more than once, each read overwrites the last, so the final
        // value in the stream wins; fields absent from the input keep whatever value they held
        // before the merge.
        switch(tag) {
          default:
            // Tags not listed below, such as unknown field numbers or a known field arriving with
            // another wire type, are skipped over. They are not stored anywhere, so writing the
            // message back out drops them.
            input.SkipLastField();
            break;
          // The case labels are decoded tag numbers, not raw bytes: tag 8 means field 1 sent as a
          // varint.
          case 8: {
            Exchange = input.ReadInt32();
            break;
          }
          case 16: {
            InstrumentToken = input.ReadInt32();
            break;
          }
          case 24: {
            Ltp = input.ReadInt32();
            break;
          }
          case 32: {
            Ltt = input.ReadInt32();
            break;
          }
          case 40: {
            Volume = input.ReadInt32();
            break;
          }
          case 48: {
            BidPrice = input.ReadInt32();
            break;
          }
          case 56: {
            AskPrice = input.ReadInt32();
            break;
          }
          case 64: {
            // Tags 64 and 72 are the only ones read as 64-bit values; reading them with ReadInt32
            // would silently lose the high bits of large quantities.
            Tsq = input.ReadInt64();
            break;
          }
          case 72: {
            Tbq = input.ReadInt64();
            break;
          }
          case 80: {
            ClosePrice = input.ReadInt32();
            break;
          }
          case 88: {
            Ltq = input.ReadInt32();
            break;
          }
          case 96: {
            AverageTradePrice = input.ReadInt32();
            break;
          }
          case 104: {
            ExchangeTimestamp = input.ReadInt32();
            break;
          }
          case 112: {
            Open = input.ReadInt32();
            break;
          }
          case 120: {
            High = input.ReadInt32();
            break;
          }
          // ReadTag has already decoded the two bytes 128 and 1 written for field 16 into the
          // single number 128, so the two-byte tags of fields 16 to 20 appear here as 128, 136,
          // 144, 152 and 160.
          case 128: {
            Low = input.ReadInt32();
            break;
          }
          case 136: {
            BidQty = input.ReadInt32();
            break;
          }
          case 144: {
            AskQty = input.ReadInt32();
            break;
          }
          case 152: {
            YearlyHigh = input.ReadInt32();
            break;
          }
          case 160: {
            // Field 20 is the last field this class knows about, and any higher field number in
            // the input falls through to the default skip.
            YearlyLow = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
