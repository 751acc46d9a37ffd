/*
 * Protobuf contracts for order and trade records, with smaller types for errors, alerts,
 * instrument descriptions and parent users. Order nests a ContractDescription, an Error and a list
 * of ParentUser, so reading one Order fills all of them from the same stream. Each class stores
 * tags it does not declare in its own extension slot, so fields a sender adds pass through
 * unchanged. String members start as "", and DefaultValue("") tells the serializer that "" means
 * absent: empty strings are not written, and missing strings read back as "".
 */
namespace Prime
{
	[global::ProtoBuf.ProtoContract()]
	public class Error : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds wire fields whose tags no member claims. GetExtensionObject creates it only when
		/// createIfMissing is true, so a message without unknown tags keeps it null.
		/// </summary>
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(1)]
		public global::Prime.ErrorCode Code { get; set; }

		/// <summary>
		/// The attribute and the initializer must agree. The attribute makes the serializer skip ""
		/// on write, and the initializer makes an absent tag 2 read back as "" rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Message { get; set; } = "";
	}

    /// <summary>
    /// Alert record made of a client, a message text and a double under tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MtmClientAlert : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Declared first but numbered 3. Declaration order has no effect on the wire, where fields
        /// are matched only by tag number. Doubles travel as fixed 8-byte values and round-trip
        /// exactly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"mtm")]
        public double Mtm { get; set; }

        [global::ProtoBuf.ProtoMember(1, Name = @"client")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Client { get; set; } = "";

        [global::ProtoBuf.ProtoMember(2, Name = @"message")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Message { get; set; } = "";
    }

	/// <summary>
	/// Instrument description with tags 1 to 13, each used once. Order embeds it under tag 57, so
	/// changing a tag here changes how every Order reads.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class ContractDescription : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(1)]
		[global::System.ComponentModel.DefaultValue("")]
		public string instrumentName { get; set; } = "";

		[global::ProtoBuf.ProtoMember(2, Name = @"symbol")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Symbol { get; set; } = "";

		[global::ProtoBuf.ProtoMember(3)]
		[global::System.ComponentModel.DefaultValue("")]
		public string tradingSymbol { get; set; } = "";

		/// <summary>
		/// Plain int32 with no ZigZag format. A zero value is not written and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4)]
		public int expiryDate { get; set; }

		[global::ProtoBuf.ProtoMember(5)]
		public int strikePrice { get; set; }

		[global::ProtoBuf.ProtoMember(6)]
		[global::System.ComponentModel.DefaultValue("")]
		public string optionType { get; set; } = "";

		[global::ProtoBuf.ProtoMember(7)]
		public int caLevel { get; set; }

		[global::ProtoBuf.ProtoMember(8)]
		public int underlyingTokenID { get; set; }

		[global::ProtoBuf.ProtoMember(9, Name = @"isin")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Isin { get; set; } = "";

		[global::ProtoBuf.ProtoMember(10)]
		public int boardLotQty { get; set; }

		[global::ProtoBuf.ProtoMember(11)]
		public double tradingUnitFactor { get; set; }

		/// <summary>
		/// Sent as varint 0 or 1. False matches the default, so it is left out of the stream.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12)]
		public bool tradeToTrade { get; set; }

		[global::ProtoBuf.ProtoMember(13)]
		public int surveillanceIndicator { get; set; }
	}

	/// <summary>
	/// Pairs a string Id with an enum. Order holds a repeated list of these under tag 101.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class ParentUser : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(1, Name = @"id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Id { get; set; } = "";

		[global::ProtoBuf.ProtoMember(2)]
		public global::Prime.ParentType parentType { get; set; }
	}

	/// <summary>
	/// Order uses tags 1 to 34 for scalars and strings, 51 to 62 for enums and nested messages, and
	/// 101 for the repeated list. Any new field needs a number that no sender already uses,
	/// whichever range it goes in.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class Order : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(1)]
		[global::System.ComponentModel.DefaultValue("")]
		public string orderID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(2)]
		[global::System.ComponentModel.DefaultValue("")]
		public string clientOrderID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(3)]
		[global::System.ComponentModel.DefaultValue("")]
		public string exchangeOrderID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(4)]
		[global::System.ComponentModel.DefaultValue("")]
		public string loginID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(5)]
		[global::System.ComponentModel.DefaultValue("")]
		public string clientID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(6)]
		[global::System.ComponentModel.DefaultValue("")]
		public string accountID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(7)]
		public int tokenID { get; set; }

		/// <summary>
		/// Price, avgPrice and triggerPrice are doubles, written as fixed 8 bytes each, unlike the
		/// integer-scaled prices of the feed messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name = @"price")]
		public double Price { get; set; }

		[global::ProtoBuf.ProtoMember(9)]
		public double avgPrice { get; set; }

		[global::ProtoBuf.ProtoMember(10)]
		public double triggerPrice { get; set; }

		/// <summary>
		/// Quantities are int32 here, while Trade holds the matching volumes as long. Moving values
		/// from Trade into Order needs a narrowing cast.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, Name = @"quantity")]
		public int Quantity { get; set; }

		[global::ProtoBuf.ProtoMember(12)]
		public int fillQuantity { get; set; }

		[global::ProtoBuf.ProtoMember(13)]
		public int remainingQuantity { get; set; }

		[global::ProtoBuf.ProtoMember(14)]
		public int volFilledToday { get; set; }

		[global::ProtoBuf.ProtoMember(15)]
		public int disclosedQuantity { get; set; }

		/// <summary>
		/// Long fields use plain varints. A zero value is not written, so an order that was never
		/// cancelled or modified sends nothing under tags 17 and 18 when those stay 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16)]
		public long createdAt { get; set; }

		[global::ProtoBuf.ProtoMember(17)]
		public long canceledAt { get; set; }

		[global::ProtoBuf.ProtoMember(18)]
		public long modifiedAt { get; set; }

		[global::ProtoBuf.ProtoMember(19, Name = @"pan")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Pan { get; set; } = "";

		[global::ProtoBuf.ProtoMember(20, Name = @"nnfid")]
		public double Nnfid { get; set; }

		[global::ProtoBuf.ProtoMember(21, Name = @"device")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Device { get; set; } = "";

		[global::ProtoBuf.ProtoMember(22)]
		public long marketProtectionPercentage { get; set; }

		[global::ProtoBuf.ProtoMember(23)]
		public long lastActivityReference { get; set; }

		[global::ProtoBuf.ProtoMember(24)]
		public long omsEntryTime { get; set; }

		[global::ProtoBuf.ProtoMember(25)]
		[global::System.ComponentModel.DefaultValue("")]
		public string ctclID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(26)]
		[global::System.ComponentModel.DefaultValue("")]
		public string brokerID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(27)]
		[global::System.ComponentModel.DefaultValue("")]
		public string dealerID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(28)]
		public long gtcGtdTime { get; set; }

		[global::ProtoBuf.ProtoMember(29)]
		public int cpMemberID { get; set; }

		[global::ProtoBuf.ProtoMember(30)]
		[global::System.ComponentModel.DefaultValue("")]
		public string participantID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(31)]
		[global::System.ComponentModel.DefaultValue("")]
		public string memberClientCode { get; set; } = "";

		[global::ProtoBuf.ProtoMember(32)]
		public int orderPlacedBy { get; set; }

		[global::ProtoBuf.ProtoMember(33)]
		public int remDisclosedQty { get; set; }

		[global::ProtoBuf.ProtoMember(34)]
		[global::System.ComponentModel.DefaultValue("")]
		public string vendorCode { get; set; } = "";

		/// <summary>
		/// Enum tags start at 51. Each value is written as its integer, and a value equal to 0 is
		/// left out of the stream.
		/// </summary>
		[global::ProtoBuf.ProtoMember(51, Name = @"procli")]
		public global::Prime.ProCli Procli { get; set; }

		[global::ProtoBuf.ProtoMember(52, Name = @"side")]
		public global::Prime.OrderSide Side { get; set; }

		[global::ProtoBuf.ProtoMember(53, Name = @"type")]
		public global::Prime.OrderType Type { get; set; }

		[global::ProtoBuf.ProtoMember(54, Name = @"mode")]
		public global::Prime.OrderMode Mode { get; set; }

		[global::ProtoBuf.ProtoMember(55, Name = @"validity")]
		public global::Prime.Validity Validity { get; set; }

		[global::ProtoBuf.ProtoMember(56)]
		public global::Prime.ProdType prodType { get; set; }

		/// <summary>
		/// This nested message stays null when tag 57 is absent. When set, it is written as a
		/// length-prefixed sub-message carrying its own extension slot.
		/// </summary>
		[global::ProtoBuf.ProtoMember(57, Name = @"description")]
		public global::Prime.ContractDescription Description { get; set; }

		[global::ProtoBuf.ProtoMember(58, Name = @"exchange")]
		public global::Prime.Exchange Exchange { get; set; }

		[global::ProtoBuf.ProtoMember(59, Name = @"segment")]
		public global::Prime.Segment Segment { get; set; }

		[global::ProtoBuf.ProtoMember(60, Name = @"series")]
		public global::Prime.Series Series { get; set; }

		[global::ProtoBuf.ProtoMember(61, Name = @"status")]
		public global::Prime.Status Status { get; set; }

		/// <summary>
		/// Null means the stream carried no tag 62. Callers must check it before reading Code or
		/// Message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(62, Name = @"error")]
		public global::Prime.Error Error { get; set; }

		/// <summary>
		/// Get-only and created with the object, so the deserializer appends each tag-101 entry to
		/// this list instead of replacing it. The list is never null. Reading into an Order that
		/// already holds entries adds to them. The wire name "parentUser" differs from the property
		/// name but does not affect the binary format.
		/// </summary>
		[global::ProtoBuf.ProtoMember(101, Name = @"parentUser")]
		public global::System.Collections.Generic.List<global::Prime.ParentUser> parentUsers { get; } = new global::System.Collections.Generic.List<global::Prime.ParentUser>();
	}

	/// <summary>
	/// Trade keeps identifier strings under tags 1 to 8, scalars under 51 to 78, and enums under
	/// 101 to 105. Tags are scoped to each message type, so tag 101 here holding an enum does not
	/// clash with Order's list under tag 101.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class Trade : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(1)]
		[global::System.ComponentModel.DefaultValue("")]
		public string TradeID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(2)]
		[global::System.ComponentModel.DefaultValue("")]
		public string OrderID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(3)]
		[global::System.ComponentModel.DefaultValue("")]
		public string ExchangeOrderID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(4)]
		[global::System.ComponentModel.DefaultValue("")]
		public string ClientOrderID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(5)]
		[global::System.ComponentModel.DefaultValue("")]
		public string ClientID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(6)]
		[global::System.ComponentModel.DefaultValue("")]
		public string BrokerID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(7)]
		[global::System.ComponentModel.DefaultValue("")]
		public string AccountID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(8)]
		[global::System.ComponentModel.DefaultValue("")]
		public string LoginID { get; set; } = "";

		/// <summary>
		/// Volumes and quantities are long varints. A value copied into Order's int fields must fit
		/// in 32 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(51)]
		public long RemainingVolume { get; set; }

		[global::ProtoBuf.ProtoMember(52)]
		public long VolFilledToday { get; set; }

		[global::ProtoBuf.ProtoMember(53)]
		public long DisclosedVolume { get; set; }

		[global::ProtoBuf.ProtoMember(54)]
		public long GoodTillDate { get; set; }

		[global::ProtoBuf.ProtoMember(55)]
		public long ExchangeTime { get; set; }

		[global::ProtoBuf.ProtoMember(56)]
		public double FillPrice { get; set; }

		[global::ProtoBuf.ProtoMember(57)]
		public long FillQty { get; set; }

		[global::ProtoBuf.ProtoMember(58)]
		public long Token { get; set; }

		[global::ProtoBuf.ProtoMember(59)]
		[global::System.ComponentModel.DefaultValue("")]
		public string BookType { get; set; } = "";

		[global::ProtoBuf.ProtoMember(60)]
		public double Price { get; set; }

		/// <summary>
		/// The name "PAN" differs in case from Order's "pan". Binary encoding uses only the tag
		/// number, so the two types differ here only in schema names.
		/// </summary>
		[global::ProtoBuf.ProtoMember(61, Name = @"PAN")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Pan { get; set; } = "";

		/// <summary>
		/// BuySell, ProClient and OrderType are plain ints here, while Order carries the matching
		/// data as enums. These types define no conversion between the two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(62)]
		public int BuySell { get; set; }

		[global::ProtoBuf.ProtoMember(63)]
		public long OriginalVol { get; set; }

		[global::ProtoBuf.ProtoMember(64)]
		public long DisclosedVolRemaining { get; set; }

		[global::ProtoBuf.ProtoMember(65)]
		public int ProClient { get; set; }

		[global::ProtoBuf.ProtoMember(66)]
		public int OrderType { get; set; }

		[global::ProtoBuf.ProtoMember(67)]
		public long OmsEntryTime { get; set; }

		[global::ProtoBuf.ProtoMember(68)]
		public long UnderlyingToken { get; set; }

		[global::ProtoBuf.ProtoMember(69)]
		public long LastActivityReference { get; set; }

		[global::ProtoBuf.ProtoMember(70)]
		[global::System.ComponentModel.DefaultValue("")]
		public string TradingSymbol { get; set; } = "";

		[global::ProtoBuf.ProtoMember(71)]
		[global::System.ComponentModel.DefaultValue("")]
		public string ctclID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(72)]
		[global::System.ComponentModel.DefaultValue("")]
		public string dealerID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(73)]
		public int cpMemberID { get; set; }

		[global::ProtoBuf.ProtoMember(74)]
		[global::System.ComponentModel.DefaultValue("")]
		public string participantID { get; set; } = "";

		[global::ProtoBuf.ProtoMember(75)]
		[global::System.ComponentModel.DefaultValue("")]
		public string memberClientCode { get; set; } = "";

		[global::ProtoBuf.ProtoMember(76)]
		public int orderPlacedBy { get; set; }

		[global::ProtoBuf.ProtoMember(77)]
		public int remDisclosedQty { get; set; }

		[global::ProtoBuf.ProtoMember(78)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Isin { get; set; } = "";

		/// <summary>
		/// Enum fields live in the 101 range here, whereas Order puts its enums in 51 to 62. Each
		/// type must be read with its own numbering.
		/// </summary>
		[global::ProtoBuf.ProtoMember(101, Name = @"exchange")]
		public global::Prime.Exchange Exchange { get; set; }

		[global::ProtoBuf.ProtoMember(102, Name = @"segment")]
		public global::Prime.Segment Segment { get; set; }

		[global::ProtoBuf.ProtoMember(103)]
		public global::Prime.ProdType prodType { get; set; }

		[global::ProtoBuf.ProtoMember(104, Name = @"side")]
		public global::Prime.OrderSide Side { get; set; }

		[global::ProtoBuf.ProtoMember(105, Name = @"series")]
		public global::Prime.Series Series { get; set; }
	}
}
