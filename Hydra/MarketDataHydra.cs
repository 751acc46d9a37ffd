#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Hydra {
  #region Messages

  /// <summary>
  /// SnapquoteData
  /// </summary>
  public sealed class SnapquoteData : pb::IMessage<SnapquoteData> {
    /// <summary>
    /// The factory returns a fresh empty SnapquoteData, and Parser.ParseFrom then runs
    /// MergeFrom(CodedInputStream) on it, so every parsed message starts from zeros and empty
    /// lists.
    /// </summary>
    private static readonly pb::MessageParser<SnapquoteData> _parser = new pb::MessageParser<SnapquoteData>(() => new SnapquoteData());

    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these members when only user code is being
    /// debugged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SnapquoteData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 into the file descriptor's message list; reflection-based features such as
      // ToString rely on this index matching this message's position in the schema.
      get { return global::Hydra.MarketDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SnapquoteData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SnapquoteData(SnapquoteData other) : this() {
      exchange_ = other.exchange_;
      instrumentToken_ = other.instrumentToken_;
      buyers_ = other.buyers_.Clone();
      bidPrices_ = other.bidPrices_.Clone();
      bidQtys_ = other.bidQtys_.Clone();
      sellers_ = other.sellers_.Clone();
      askPrices_ = other.askPrices_.Clone();
      askQtys_ = other.askQtys_.Clone();
      exchangeTimestamp_ = other.exchangeTimestamp_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SnapquoteData Clone() {
      // Deep copy built through the copy constructor above.
      return new SnapquoteData(this);
    }

    /// <summary>Field number for the "Exchange" field.</summary>
    public const int ExchangeFieldNumber = 1;
    /// <summary>
    /// Backing field for field 1; zero means unset under proto3, so a zero here is neither
    /// serialized nor merged.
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

    /// <summary>Field number for the "Buyers" field.</summary>
    public const int BuyersFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2 (3 &lt;&lt; 3 | 2), so this list is written packed: one
    /// tag, a byte length, then each int as a varint.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_buyers_codec
        = pb::FieldCodec.ForInt32(26);
    /// <summary>
    /// Readonly and created once; the property below has no setter, so callers add to or clear this
    /// instance rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<int> buyers_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Buyers {
      get { return buyers_; }
    }

    /// <summary>Field number for the "BidPrices" field.</summary>
    public const int BidPricesFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 packed (4 &lt;&lt; 3 | 2); the remaining list codecs follow the same
    /// formula, giving 42, 50, 58 and 66 for fields 5 to 8.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_bidPrices_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> bidPrices_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> BidPrices {
      get { return bidPrices_; }
    }

    /// <summary>Field number for the "BidQtys" field.</summary>
    public const int BidQtysFieldNumber = 5;
    private static readonly pb::FieldCodec<int> _repeated_bidQtys_codec
        = pb::FieldCodec.ForInt32(42);
    private readonly pbc::RepeatedField<int> bidQtys_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> BidQtys {
      get { return bidQtys_; }
    }

    /// <summary>Field number for the "Sellers" field.</summary>
    public const int SellersFieldNumber = 6;
    private static readonly pb::FieldCodec<int> _repeated_sellers_codec
        = pb::FieldCodec.ForInt32(50);
    private readonly pbc::RepeatedField<int> sellers_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Sellers {
      get { return sellers_; }
    }

    /// <summary>Field number for the "AskPrices" field.</summary>
    public const int AskPricesFieldNumber = 7;
    private static readonly pb::FieldCodec<int> _repeated_askPrices_codec
        = pb::FieldCodec.ForInt32(58);
    private readonly pbc::RepeatedField<int> askPrices_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> AskPrices {
      get { return askPrices_; }
    }

    /// <summary>Field number for the "AskQtys" field.</summary>
    public const int AskQtysFieldNumber = 8;
    private static readonly pb::FieldCodec<int> _repeated_askQtys_codec
        = pb::FieldCodec.ForInt32(66);
    private readonly pbc::RepeatedField<int> askQtys_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> AskQtys {
      get { return askQtys_; }
    }

    /// <summary>Field number for the "ExchangeTimestamp" field.</summary>
    public const int ExchangeTimestampFieldNumber = 9;
    /// <summary>
    /// Field 9; WriteTo marks it with tag 72, which is 9 &lt;&lt; 3 with wire type 0 for a varint.
    /// </summary>
    private int exchangeTimestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ExchangeTimestamp {
      get { return exchangeTimestamp_; }
      set {
        exchangeTimestamp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns a non-SnapquoteData argument into null, and the typed overload returns
      // false for null.
      return Equals(other as SnapquoteData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SnapquoteData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Exchange != other.Exchange) return false;
      if (InstrumentToken != other.InstrumentToken) return false;
      // RepeatedField equality compares counts and then elements in order, so lists [1, 2] and [2,
      // 1] make the messages unequal.
      if(!buyers_.Equals(other.buyers_)) return false;
      if(!bidPrices_.Equals(other.bidPrices_)) return false;
      if(!bidQtys_.Equals(other.bidQtys_)) return false;
      if(!sellers_.Equals(other.sellers_)) return false;
      if(!askPrices_.Equals(other.askPrices_)) return false;
      if(!askQtys_.Equals(other.askQtys_)) return false;
      if (ExchangeTimestamp != other.ExchangeTimestamp) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-zero scalar plus every list's hash, empty or not; equal
      // messages hash alike because Equals compares the same fields.
      int hash = 1;
      if (Exchange != 0) hash ^= Exchange.GetHashCode();
      if (InstrumentToken != 0) hash ^= InstrumentToken.GetHashCode();
      hash ^= buyers_.GetHashCode();
      hash ^= bidPrices_.GetHashCode();
      hash ^= bidQtys_.GetHashCode();
      hash ^= sellers_.GetHashCode();
      hash ^= askPrices_.GetHashCode();
      hash ^= askQtys_.GetHashCode();
      if (ExchangeTimestamp != 0) hash ^= ExchangeTimestamp.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text through the descriptor, so its output depends on the message index
      // returned by Descriptor.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 as a varint (1 << 3 | 0); skipping zero is the proto3 default omission,
      // and a reader gets 0 back for the absent field.
      if (Exchange != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Exchange);
      }
      if (InstrumentToken != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(InstrumentToken);
      }
      // An empty list writes nothing; a non-empty one writes tag 26, the payload length, then the
      // varints, so Buyers [5, 300] becomes 26, 3, 5 and then 300 as the two bytes 0xAC 0x02.
      buyers_.WriteTo(output, _repeated_buyers_codec);
      bidPrices_.WriteTo(output, _repeated_bidPrices_codec);
      bidQtys_.WriteTo(output, _repeated_bidQtys_codec);
      sellers_.WriteTo(output, _repeated_sellers_codec);
      askPrices_.WriteTo(output, _repeated_askPrices_codec);
      askQtys_.WriteTo(output, _repeated_askQtys_codec);
      if (ExchangeTimestamp != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(ExchangeTimestamp);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo field for field: each set scalar costs one tag byte plus its varint
      // length, so Exchange = 300 adds 1 + 2 = 3 bytes, while a negative value adds 1 + 10 because
      // int32 varints are sign-extended to 64 bits.
      int size = 0;
      if (Exchange != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exchange);
      }
      if (InstrumentToken != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InstrumentToken);
      }
      // The packed codec counts tag, length prefix and payload, and 0 for an empty list; Buyers
      // [5, 300] adds 1 + 1 + 3 = 5 bytes.
      size += buyers_.CalculateSize(_repeated_buyers_codec);
      size += bidPrices_.CalculateSize(_repeated_bidPrices_codec);
      size += bidQtys_.CalculateSize(_repeated_bidQtys_codec);
      size += sellers_.CalculateSize(_repeated_sellers_codec);
      size += askPrices_.CalculateSize(_repeated_askPrices_codec);
      size += askQtys_.CalculateSize(_repeated_askQtys_codec);
      if (ExchangeTimestamp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExchangeTimestamp);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SnapquoteData other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-zero scalars overwrite, so merging a message whose Exchange is 0 keeps the
      // current Exchange; a field cannot be reset to 0 through MergeFrom.
      if (other.Exchange != 0) {
        Exchange = other.Exchange;
      }
      if (other.InstrumentToken != 0) {
        InstrumentToken = other.InstrumentToken;
      }
      // Lists are concatenated, not replaced: Buyers [1, 2] merged with [3] becomes [1, 2, 3], and
      // merging the same message twice duplicates its entries.
      buyers_.Add(other.buyers_);
      bidPrices_.Add(other.bidPrices_);
      bidQtys_.Add(other.bidQtys_);
      sellers_.Add(other.sellers_);
      askPrices_.Add(other.askPrices_);
      askQtys_.Add(other.askQtys_);
      if (other.ExchangeTimestamp != 0) {
        ExchangeTimestamp = other.ExchangeTimestamp;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; a scalar that appears more
      // than once keeps the last value read, and truncated input makes the reads throw
      // InvalidProtocolBufferException.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not matched below are skipped, so unknown fields in the input are dropped
            // rather than rejected.
            input.SkipLastField();
            break;
          case 8: {
            Exchange = input.ReadInt32();
            break;
          }
          case 16: {
            InstrumentToken = input.ReadInt32();
            break;
          }
          // Both wire forms of field 3 are accepted: 26 is the packed, length-delimited form and
          // 24 a single unpacked varint; AddEntriesFrom appends in either case, and the other list
          // cases pair their tags the same way.
          case 26:
          case 24: {
            buyers_.AddEntriesFrom(input, _repeated_buyers_codec);
            break;
          }
          case 34:
          case 32: {
            bidPrices_.AddEntriesFrom(input, _repeated_bidPrices_codec);
            break;
          }
          case 42:
          case 40: {
            bidQtys_.AddEntriesFrom(input, _repeated_bidQtys_codec);
            break;
          }
          case 50:
          case 48: {
            sellers_.AddEntriesFrom(input, _repeated_sellers_codec);
            break;
          }
          case 58:
          case 56: {
            askPrices_.AddEntriesFrom(input, _repeated_askPrices_codec);
            break;
          }
          case 66:
          case 64: {
            askQtys_.AddEntriesFrom(input, _repeated_askQtys_codec);
            break;
          }
          // Field 9 is a plain varint with no packed form, so only tag 72 is handled.
          case 72: {
            ExchangeTimestamp = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Dpr
  /// </summary>
  public sealed class Dpr : pb::IMessage<Dpr> {
    /// <summary>
    /// Same parser arrangement as SnapquoteData; Dpr holds five scalar ints and no lists.
    /// </summary>
    private static readonly pb::MessageParser<Dpr> _parser = new pb::MessageParser<Dpr>(() => new Dpr());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Dpr> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 in the descriptor's message list.
      get { return global::Hydra.MarketDataReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Dpr() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Dpr(Dpr other) : this() {
      exchange_ = other.exchange_;
      instrumentToken_ = other.instrumentToken_;
      exchangeTimestamp_ = other.exchangeTimestamp_;
      highPriceRange_ = other.highPriceRange_;
      lowPriceRange_ = other.lowPriceRange_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Dpr Clone() {
      return new Dpr(this);
    }

    /// <summary>Field number for the "Exchange" field.</summary>
    public const int ExchangeFieldNumber = 1;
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

    /// <summary>Field number for the "ExchangeTimestamp" field.</summary>
    public const int ExchangeTimestampFieldNumber = 3;
    private int exchangeTimestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ExchangeTimestamp {
      get { return exchangeTimestamp_; }
      set {
        exchangeTimestamp_ = value;
      }
    }

    /// <summary>Field number for the "HighPriceRange" field.</summary>
    public const int HighPriceRangeFieldNumber = 4;
    /// <summary>
    /// Field 4, written with tag 32 (4 &lt;&lt; 3 | 0) and skipped when zero.
    /// </summary>
    private int highPriceRange_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HighPriceRange {
      get { return highPriceRange_; }
      set {
        highPriceRange_ = value;
      }
    }

    /// <summary>Field number for the "LowPriceRange" field.</summary>
    public const int LowPriceRangeFieldNumber = 5;
    private int lowPriceRange_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LowPriceRange {
      get { return lowPriceRange_; }
      set {
        lowPriceRange_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-Dpr argument becomes null through the cast and compares unequal.
      return Equals(other as Dpr);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Dpr other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Exchange != other.Exchange) return false;
      if (InstrumentToken != other.InstrumentToken) return false;
      if (ExchangeTimestamp != other.ExchangeTimestamp) return false;
      if (HighPriceRange != other.HighPriceRange) return false;
      if (LowPriceRange != other.LowPriceRange) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Seed of 1 with each non-zero field XORed in; an all-zero Dpr hashes to 1.
      int hash = 1;
      if (Exchange != 0) hash ^= Exchange.GetHashCode();
      if (InstrumentToken != 0) hash ^= InstrumentToken.GetHashCode();
      if (ExchangeTimestamp != 0) hash ^= ExchangeTimestamp.GetHashCode();
      if (HighPriceRange != 0) hash ^= HighPriceRange.GetHashCode();
      if (LowPriceRange != 0) hash ^= LowPriceRange.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in number order with tags 8, 16, 24, 32 and 40, so an all-zero Dpr
      // serializes to zero bytes.
      if (Exchange != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Exchange);
      }
      if (InstrumentToken != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(InstrumentToken);
      }
      if (ExchangeTimestamp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ExchangeTimestamp);
      }
      if (HighPriceRange != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(HighPriceRange);
      }
      if (LowPriceRange != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(LowPriceRange);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Example: Exchange 1 and InstrumentToken 300 with the rest zero gives (1 + 1) + (1 + 2) = 5
      // bytes, matching what WriteTo emits.
      int size = 0;
      if (Exchange != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exchange);
      }
      if (InstrumentToken != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InstrumentToken);
      }
      if (ExchangeTimestamp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExchangeTimestamp);
      }
      if (HighPriceRange != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HighPriceRange);
      }
      if (LowPriceRange != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LowPriceRange);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Dpr other) {
      // Same rule as the other types: a null source is ignored and only non-zero source fields
      // overwrite this instance's values.
      if (other == null) {
        return;
      }
      if (other.Exchange != 0) {
        Exchange = other.Exchange;
      }
      if (other.InstrumentToken != 0) {
        InstrumentToken = other.InstrumentToken;
      }
      if (other.ExchangeTimestamp != 0) {
        ExchangeTimestamp = other.ExchangeTimestamp;
      }
      if (other.HighPriceRange != 0) {
        HighPriceRange = other.HighPriceRange;
      }
      if (other.LowPriceRange != 0) {
        LowPriceRange = other.LowPriceRange;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Every field here is a single varint, so each case has one tag and there are no packed
      // alternatives; an unknown tag falls to SkipLastField.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Exchange = input.ReadInt32();
            break;
          }
          case 16: {
            InstrumentToken = input.ReadInt32();
            break;
          }
          case 24: {
            ExchangeTimestamp = input.ReadInt32();
            break;
          }
          case 32: {
            HighPriceRange = input.ReadInt32();
            break;
          }
          case 40: {
            LowPriceRange = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Oi
  /// </summary>
  public sealed class Oi : pb::IMessage<Oi> {
    /// <summary>
    /// Parser factory for Oi; parsing always starts from an empty instance.
    /// </summary>
    private static readonly pb::MessageParser<Oi> _parser = new pb::MessageParser<Oi>(() => new Oi());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Oi> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 in the descriptor's message list.
      get { return global::Hydra.MarketDataReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Oi() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Oi(Oi other) : this() {
      exchange_ = other.exchange_;
      instrumentToken_ = other.instrumentToken_;
      currentOi_ = other.currentOi_;
      initialOi_ = other.initialOi_;
      exchangeTimestamp_ = other.exchangeTimestamp_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Oi Clone() {
      return new Oi(this);
    }

    /// <summary>Field number for the "Exchange" field.</summary>
    public const int ExchangeFieldNumber = 1;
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

    /// <summary>Field number for the "CurrentOi" field.</summary>
    public const int CurrentOiFieldNumber = 3;
    /// <summary>
    /// Field 3, written with tag 24 and omitted when zero.
    /// </summary>
    private int currentOi_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentOi {
      get { return currentOi_; }
      set {
        currentOi_ = value;
      }
    }

    /// <summary>Field number for the "InitialOi" field.</summary>
    public const int InitialOiFieldNumber = 4;
    /// <summary>
    /// Field 4, written with tag 32 and omitted when zero.
    /// </summary>
    private int initialOi_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InitialOi {
      get { return initialOi_; }
      set {
        initialOi_ = value;
      }
    }

    /// <summary>Field number for the "ExchangeTimestamp" field.</summary>
    public const int ExchangeTimestampFieldNumber = 5;
    private int exchangeTimestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ExchangeTimestamp {
      get { return exchangeTimestamp_; }
      set {
        exchangeTimestamp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Oi);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Oi other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the five scalars in field order and returns false at the first difference.
      if (Exchange != other.Exchange) return false;
      if (InstrumentToken != other.InstrumentToken) return false;
      if (CurrentOi != other.CurrentOi) return false;
      if (InitialOi != other.InitialOi) return false;
      if (ExchangeTimestamp != other.ExchangeTimestamp) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Seed of 1 XORed with each non-zero field, so the zero-means-unset rule holds for hashing
      // as well.
      int hash = 1;
      if (Exchange != 0) hash ^= Exchange.GetHashCode();
      if (InstrumentToken != 0) hash ^= InstrumentToken.GetHashCode();
      if (CurrentOi != 0) hash ^= CurrentOi.GetHashCode();
      if (InitialOi != 0) hash ^= InitialOi.GetHashCode();
      if (ExchangeTimestamp != 0) hash ^= ExchangeTimestamp.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields 1 to 5 in number order with tags 8, 16, 24, 32 and 40, each followed by its
      // varint value.
      if (Exchange != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Exchange);
      }
      if (InstrumentToken != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(InstrumentToken);
      }
      if (CurrentOi != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CurrentOi);
      }
      if (InitialOi != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(InitialOi);
      }
      if (ExchangeTimestamp != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ExchangeTimestamp);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each set field contributes between 2 and 11 bytes: one tag byte plus 1 to 10 varint bytes,
      // the maximum being for negative values.
      int size = 0;
      if (Exchange != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Exchange);
      }
      if (InstrumentToken != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InstrumentToken);
      }
      if (CurrentOi != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentOi);
      }
      if (InitialOi != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InitialOi);
      }
      if (ExchangeTimestamp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExchangeTimestamp);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Oi other) {
      // A null source changes nothing; zero-valued source fields leave the current values in
      // place.
      if (other == null) {
        return;
      }
      if (other.Exchange != 0) {
        Exchange = other.Exchange;
      }
      if (other.InstrumentToken != 0) {
        InstrumentToken = other.InstrumentToken;
      }
      if (other.CurrentOi != 0) {
        CurrentOi = other.CurrentOi;
      }
      if (other.InitialOi != 0) {
        InitialOi = other.InitialOi;
      }
      if (other.ExchangeTimestamp != 0) {
        ExchangeTimestamp = other.ExchangeTimestamp;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0; a repeated tag overwrites the earlier value, and a
      // truncated stream throws from the read calls.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Exchange = input.ReadInt32();
            break;
          }
          case 16: {
            InstrumentToken = input.ReadInt32();
            break;
          }
          case 24: {
            CurrentOi = input.ReadInt32();
            break;
          }
          case 32: {
            InitialOi = input.ReadInt32();
            break;
          }
          case 40: {
            ExchangeTimestamp = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion
}

#endregion Designer generated code
