/*
 * Builds, once per process, the protobuf file descriptor for the Hydra market-data messages and
 * exposes it through a read-only static property. The static constructor turns an embedded base64
 * text into the serialized descriptor bytes. It then passes those bytes to FromGeneratedCode with
 * a table that ties each message to its C# type, its parser and the C# property names of its
 * fields. The warnings disabled here are the compiler's missing-XML-comment, obsolete-member and
 * CLS-compliance-attribute warnings, which the message classes would otherwise raise in bulk.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Hydra {

/// <summary>Holder for reflection information generated from hydra_umbrella/apps/hydra/priv/protos/market_data.proto</summary>
public static class MarketDataReflection {

  #region Descriptor
  /// <summary>
  /// Gives the descriptor for the whole file, including every message listed in the static
  /// constructor. C# runs the static constructor before this getter is first used, so callers never
  /// see the field before it is assigned. If construction threw, each access raises
  /// TypeInitializationException instead.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Written only by the static constructor and read only by the Descriptor getter, so after type
  /// initialization it holds one shared instance for the process.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, before any static member of this class is used, so the descriptor is built lazily
  /// on first demand and not at program start.
  /// </summary>
  static MarketDataReflection() {
    // The concatenated pieces form one base64 text, and only the joined text is valid input for
    // FromBase64String. Editing or reordering a single piece corrupts the bytes, and parsing then
    // fails inside this constructor.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CjdoeWRyYV91bWJyZWxsYS9hcHBzL2h5ZHJhL3ByaXYvcHJvdG9zL21hcmtl",
          "dF9kYXRhLnByb3RvEgVoeWRyYSLxAgoKTWFya2V0RGF0YRIQCghleGNoYW5n",
          "ZRgBIAEoBRIYChBpbnN0cnVtZW50X3Rva2VuGAIgASgFEgsKA2x0cBgDIAEo",
          "BRILCgNsdHQYBCABKAUSDgoGdm9sdW1lGAUgASgFEhEKCWJpZF9wcmljZRgG",
          "IAEoBRIRCglhc2tfcHJpY2UYByABKAUSCwoDdHNxGAggASgDEgsKA3RicRgJ",
          "IAEoAxITCgtjbG9zZV9wcmljZRgKIAEoBRILCgNsdHEYCyABKAUSGwoTYXZl",
          "cmFnZV90cmFkZV9wcmljZRgMIAEoBRIaChJleGNoYW5nZV90aW1lc3RhbXAY",
          "DSABKAUSDAoEb3BlbhgOIAEoBRIMCgRoaWdoGA8gASgFEgsKA2xvdxgQIAEo",
          "BRIPCgdiaWRfcXR5GBEgASgFEg8KB2Fza19xdHkYEiABKAUSEwoLeWVhcmx5",
          "X2hpZ2gYEyABKAUSEgoKeWVhcmx5X2xvdxgUIAEoBSLEAQoNU25hcHF1b3Rl",
          "RGF0YRIQCghleGNoYW5nZRgBIAEoBRIYChBpbnN0cnVtZW50X3Rva2VuGAIg",
          "ASgFEg4KBmJ1eWVycxgDIAMoBRISCgpiaWRfcHJpY2VzGAQgAygFEhAKCGJp",
          "ZF9xdHlzGAUgAygFEg8KB3NlbGxlcnMYBiADKAUSEgoKYXNrX3ByaWNlcxgH",
          "IAMoBRIQCghhc2tfcXR5cxgIIAMoBRIaChJleGNoYW5nZV90aW1lc3RhbXAY",
          "CSABKAUigAEKA0RwchIQCghleGNoYW5nZRgBIAEoBRIYChBpbnN0cnVtZW50",
          "X3Rva2VuGAIgASgFEhoKEmV4Y2hhbmdlX3RpbWVzdGFtcBgDIAEoBRIYChBo",
          "aWdoX3ByaWNlX3JhbmdlGAQgASgFEhcKD2xvd19wcmljZV9yYW5nZRgFIAEo",
          "BSJ0CgJPaRIQCghleGNoYW5nZRgBIAEoBRIYChBpbnN0cnVtZW50X3Rva2Vu",
          "GAIgASgFEhIKCmN1cnJlbnRfb2kYAyABKAUSEgoKaW5pdGlhbF9vaRgEIAEo",
          "BRIaChJleGNoYW5nZV90aW1lc3RhbXAYBSABKAUiUAoPRXhjaGFuZ2VNZXNz",
          "YWdlEhAKCGV4Y2hhbmdlGAEgASgFEg8KB21lc3NhZ2UYAiABKAkSGgoSZXhj",
          "aGFuZ2VfdGltZXN0YW1wGAMgASgFImEKDE1hcmtldFN0YXR1cxIQCghleGNo",
          "YW5nZRgBIAEoBRIOCgZzdGF0dXMYAiABKAkSGgoSZXhjaGFuZ2VfdGltZXN0",
          "YW1wGAMgASgFEhMKC21hcmtldF90eXBlGAQgASgJIn0KC0luZGljZXNMaXN0",
          "EikKB2luZGljZXMYASADKAsyGC5oeWRyYS5JbmRpY2VzTGlzdC5JbmRleBpD",
          "CgVJbmRleBIOCgZzeW1ib2wYASABKAkSGAoQaW5zdHJ1bWVudF90b2tlbhgC",
          "IAEoBRIQCghleGNoYW5nZRgDIAEoBSKXAwoQTGF0ZXN0TWFya2V0RGF0YRIQ",
          "CghiaWRQcmljZRgBIAEoBRIOCgZiaWRRdHkYAiABKAUSEAoIYXNrUHJpY2UY",
          "AyABKAUSDgoGYXNrUXR5GAQgASgFEhAKCGV4Y2hhbmdlGAUgASgFEhIKCmlu",
          "c3RydUNvZGUYBiABKAUSFgoObGFzdFRyYWRlUHJpY2UYByABKAUSFQoNbGFz",
          "dFRyYWRlZFF0eRgIIAEoBRIZChFleGNoYW5nZXRpbWVTdGFtcBgJIAEoBRIV",
          "Cg1sYXN0VHJhZGVUaW1lGAogASgFEgwKBG9wZW4YCyABKAUSDAoEaGlnaBgM",
          "IAEoBRILCgNsb3cYDSABKAUSDQoFY2xvc2UYDiABKAUSEwoLdG90YWxCdXlR",
          "dHkYDyABKAMSFAoMdG90YWxTZWxsUXR5GBAgASgDEhIKCnllYXJseUhpZ2gY",
          "ESABKAUSEQoJeWVhcmx5TG93GBIgASgFEhkKEWF2ZXJhZ2VUcmFkZVByaWNl",
          "GBMgASgFEhMKC3RyYWRlVm9sdW1lGBQgASgFIroBChNMYXRlc3RTbmFwUXVv",
          "dGVEYXRhEg4KBmJ1eWVycxgBIAMoBRIQCghiaWRQcmljZRgCIAMoBRIOCgZi",
          "aWRRdHkYAyADKAUSDgoGc2VsbGVyGAQgAygFEhAKCGFza1ByaWNlGAUgAygF",
          "Eg4KBmFza1F0eRgGIAMoBRIQCghleGNoYW5nZRgHIAEoBRISCgppbnN0cnVD",
          "b2RlGAggASgFEhkKEWV4Y2hhbmdldGltZVN0YW1wGAkgASgFImgKCUxhdGVz",
          "dERwchIOCgZsb3dEcHIYASABKAMSDwoHaGlnaERwchgCIAEoAxIQCghleGNo",
          "YW5nZRgDIAEoBRINCgV0b2tlbhgEIAEoBRIZChFleGNoYW5nZVRpbWVTdGFt",
          "cBgFIAEoBSKAAQoITGF0ZXN0T0kSEAoIZXhjaGFuZ2UYASABKAUSGwoTY3Vy",
          "cmVudE9wZW5JbnRlcmVzdBgCIAEoBRIbChNpbml0aWFsT3BlbkludGVyZXN0",
          "GAMgASgFEg0KBXRva2VuGAQgASgFEhkKEWV4Y2hhbmdlVGltZVN0YW1wGAUg",
          "ASgFYgZwcm90bzM="));
    // The empty array means the descriptor depends on no other proto files. In each
    // GeneratedClrTypeInfo, the first null means there are no file-level enums, and the trailing
    // nulls leave oneofs, enums and nested types empty. The one exception is IndicesList, whose
    // nested-type array carries Index with its own parser and property names. The entries are
    // matched by position to the messages in the serialized bytes, and each name array to that
    // message's fields. Reordering, adding or dropping an entry therefore binds the wrong type or
    // property. For example, swapping Dpr and Oi would pair the Dpr fields with the Oi class.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.MarketData), global::Hydra.MarketData.Parser, new[]{ "Exchange", "InstrumentToken", "Ltp", "Ltt", "Volume", "BidPrice", "AskPrice", "Tsq", "Tbq", "ClosePrice", "Ltq", "AverageTradePrice", "ExchangeTimestamp", "Open", "High", "Low", "BidQty", "AskQty", "YearlyHigh", "YearlyLow" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.SnapquoteData), global::Hydra.SnapquoteData.Parser, new[]{ "Exchange", "InstrumentToken", "Buyers", "BidPrices", "BidQtys", "Sellers", "AskPrices", "AskQtys", "ExchangeTimestamp" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.Dpr), global::Hydra.Dpr.Parser, new[]{ "Exchange", "InstrumentToken", "ExchangeTimestamp", "HighPriceRange", "LowPriceRange" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.Oi), global::Hydra.Oi.Parser, new[]{ "Exchange", "InstrumentToken", "CurrentOi", "InitialOi", "ExchangeTimestamp" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.ExchangeMessage), global::Hydra.ExchangeMessage.Parser, new[]{ "Exchange", "Message", "ExchangeTimestamp" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.MarketStatus), global::Hydra.MarketStatus.Parser, new[]{ "Exchange", "Status", "ExchangeTimestamp", "MarketType" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.IndicesList), global::Hydra.IndicesList.Parser, new[]{ "Indices" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.IndicesList.Types.Index), global::Hydra.IndicesList.Types.Index.Parser, new[]{ "Symbol", "InstrumentToken", "Exchange" }, null, null, null)}),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.LatestMarketData), global::Hydra.LatestMarketData.Parser, new[]{ "BidPrice", "BidQty", "AskPrice", "AskQty", "Exchange", "InstruCode", "LastTradePrice", "LastTradedQty", "ExchangetimeStamp", "LastTradeTime", "Open", "High", "Low", "Close", "TotalBuyQty", "TotalSellQty", "YearlyHigh", "YearlyLow", "AverageTradePrice", "TradeVolume" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.LatestSnapQuoteData), global::Hydra.LatestSnapQuoteData.Parser, new[]{ "Buyers", "BidPrice", "BidQty", "Seller", "AskPrice", "AskQty", "Exchange", "InstruCode", "ExchangetimeStamp" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.LatestDpr), global::Hydra.LatestDpr.Parser, new[]{ "LowDpr", "HighDpr", "Exchange", "Token", "ExchangeTimeStamp" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Hydra.LatestOI), global::Hydra.LatestOI.Parser, new[]{ "Exchange", "CurrentOpenInterest", "InitialOpenInterest", "Token", "ExchangeTimeStamp" }, null, null, null)
        }));
  }
  #endregion

}

}
#endregion Designer generated code
