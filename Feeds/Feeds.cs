/*
 * Protobuf contracts for market feed messages. MarketMessageCode wraps a single enum field, and
 * NewCompactMarketDataMessage is a flat record of integer fields under tags 1 to 11. Each class
 * keeps any tags it does not declare in a private extension slot, so a message that is read and
 * written again still carries them.
 */
namespace Feeds
{
	[global::ProtoBuf.ProtoContract()]
	public class MarketMessageCode : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The enum is written as its underlying integer under tag 1. Any renumbering of this tag
		/// breaks reading of streams written before it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1)]
		public global::Feeds.HydraMsgCode marketData { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public class NewCompactMarketDataMessage : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(1, Name = @"exchange")]
		public int Exchange { get; set; }

		[global::ProtoBuf.ProtoMember(2, Name = @"instrument_token")]
		public int InstrumentToken { get; set; }

		[global::ProtoBuf.ProtoMember(3, Name = @"ltp")]
		public int Ltp { get; set; }

		[global::ProtoBuf.ProtoMember(4, Name = @"change")]
		public int Change { get; set; }

		[global::ProtoBuf.ProtoMember(5, Name = @"ltt")]
		public int Ltt { get; set; }

		[global::ProtoBuf.ProtoMember(6)]
		public int lowDpr { get; set; }

		[global::ProtoBuf.ProtoMember(7)]
		public int highDpr { get; set; }

		[global::ProtoBuf.ProtoMember(8)]
		public int currentOpenInterest { get; set; }

		[global::ProtoBuf.ProtoMember(9)]
		public int initialOpenInterest { get; set; }

		/// <summary>
		/// ZigZag maps signed values to small unsigned ones (0→0, -1→1, 1→2, -2→3), so a value of
		/// -1 costs one byte instead of ten. The reader must use the same ZigZag format for tags 10
		/// and 11.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, Name = @"bid_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int BidPrice { get; set; }

		[global::ProtoBuf.ProtoMember(11, Name = @"ask_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int AskPrice { get; set; }
	}
}
