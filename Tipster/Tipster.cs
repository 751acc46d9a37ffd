/*
 * Protobuf contracts for order updates, trade updates and a single-text admin message. Unlike the
 * Prime records, exchange, status, product, order type, validity and transaction type arrive as
 * strings, and the wire names are snake_case. Each class stores tags it does not declare in a
 * private extension slot, so they survive a read and rewrite.
 */
namespace Tipster
{
	[global::ProtoBuf.ProtoContract()]
	public class OrderUpdate : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Numeric members are declared first and strings after, but the tag numbers interleave
		/// them, for example Qty under 6 and ClientId under 1. Wire identity follows the tag, and
		/// OrderUpdate uses every tag from 1 to 24 exactly once.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name = @"qty")]
		public int Qty { get; set; }

		[global::ProtoBuf.ProtoMember(7, Name = @"disclosed_qty")]
		public int DisclosedQty { get; set; }

		[global::ProtoBuf.ProtoMember(8, Name = @"filled_qty")]
		public int FilledQty { get; set; }

		[global::ProtoBuf.ProtoMember(9, Name = @"token")]
		public int Token { get; set; }

		[global::ProtoBuf.ProtoMember(10, Name = @"nest_req_id")]
		public int NestReqId { get; set; }

		[global::ProtoBuf.ProtoMember(13, Name = @"remaining_qty")]
		public int RemainingQty { get; set; }

		/// <summary>
		/// Times are long varints. Zero is not written, so an update without tag 15 or 16 reads
		/// back 0 rather than an error.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, Name = @"order_entry_time")]
		public long OrderEntryTime { get; set; }

		[global::ProtoBuf.ProtoMember(16, Name = @"exchange_time")]
		public long ExchangeTime { get; set; }

		/// <summary>
		/// Prices are doubles here, as in Prime.Order, and each is written as a fixed 8-byte value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, Name = @"trigger_price")]
		public double TriggerPrice { get; set; }

		[global::ProtoBuf.ProtoMember(20, Name = @"price")]
		public double Price { get; set; }

		[global::ProtoBuf.ProtoMember(23, Name = @"avg_price")]
		public double AvgPrice { get; set; }

		[global::ProtoBuf.ProtoMember(24, Name = @"event_timestamp")]
		public long EventTimestamp { get; set; }

		[global::ProtoBuf.ProtoMember(1, Name = @"client_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string ClientId { get; set; } = "";

		[global::ProtoBuf.ProtoMember(2, Name = @"oms_order_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string OmsOrderId { get; set; } = "";

		/// <summary>
		/// Status is free text. Comparisons depend on exact spelling and case, and an absent tag
		/// gives "", not null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name = @"status")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Status { get; set; } = "";

		[global::ProtoBuf.ProtoMember(4, Name = @"exchange")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Exchange { get; set; } = "";

		[global::ProtoBuf.ProtoMember(5, Name = @"exchange_order_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string ExchangeOrderId { get; set; } = "";

		[global::ProtoBuf.ProtoMember(11, Name = @"product")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Product { get; set; } = "";

		/// <summary>
		/// Stays "" when tag 12 is absent, so an empty value, not null, marks an update without a
		/// reason.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, Name = @"rejection_reason")]
		[global::System.ComponentModel.DefaultValue("")]
		public string RejectionReason { get; set; } = "";

		[global::ProtoBuf.ProtoMember(14, Name = @"trading_symbol")]
		[global::System.ComponentModel.DefaultValue("")]
		public string TradingSymbol { get; set; } = "";

		[global::ProtoBuf.ProtoMember(17, Name = @"order_type")]
		[global::System.ComponentModel.DefaultValue("")]
		public string OrderType { get; set; } = "";

		[global::ProtoBuf.ProtoMember(19, Name = @"validity")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Validity { get; set; } = "";

		[global::ProtoBuf.ProtoMember(21, Name = @"user_order_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string UserOrderId { get; set; } = "";

		[global::ProtoBuf.ProtoMember(22, Name = @"transaction_type")]
		[global::System.ComponentModel.DefaultValue("")]
		public string TransactionType { get; set; } = "";
	}

	/// <summary>
	/// Trade-side counterpart of OrderUpdate. It shares the client, order-id, exchange, symbol and
	/// product fields, adds TradeId and TradePrice, and uses every tag from 1 to 13 once. The same
	/// string names carry different numbers than in OrderUpdate, for example exchange_order_id is 7
	/// here but 5 there.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class TradeUpdate : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(6, Name = @"exchange_time")]
		public long ExchangeTime { get; set; }

		[global::ProtoBuf.ProtoMember(8, Name = @"filled_qty")]
		public int FilledQty { get; set; }

		/// <summary>
		/// A double written as a fixed 8-byte value. A price of 0 matches the default and is
		/// omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, Name = @"trade_price")]
		public double TradePrice { get; set; }

		[global::ProtoBuf.ProtoMember(13, Name = @"event_timestamp")]
		public long EventTimestamp { get; set; }

		[global::ProtoBuf.ProtoMember(1, Name = @"client_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string ClientId { get; set; } = "";

		[global::ProtoBuf.ProtoMember(2, Name = @"oms_order_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string OmsOrderId { get; set; } = "";

		[global::ProtoBuf.ProtoMember(3, Name = @"exchange")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Exchange { get; set; } = "";

		[global::ProtoBuf.ProtoMember(4, Name = @"trading_symbol")]
		[global::System.ComponentModel.DefaultValue("")]
		public string TradingSymbol { get; set; } = "";

		[global::ProtoBuf.ProtoMember(5, Name = @"user_order_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string UserOrderId { get; set; } = "";

		[global::ProtoBuf.ProtoMember(7, Name = @"exchange_order_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string ExchangeOrderId { get; set; } = "";

		[global::ProtoBuf.ProtoMember(9, Name = @"product")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Product { get; set; } = "";

		[global::ProtoBuf.ProtoMember(10, Name = @"trade_id")]
		[global::System.ComponentModel.DefaultValue("")]
		public string TradeId { get; set; } = "";

		[global::ProtoBuf.ProtoMember(12, Name = @"transaction_type")]
		[global::System.ComponentModel.DefaultValue("")]
		public string TransactionType { get; set; } = "";
	}

	/// <summary>
	/// Only tag 1 is declared. An admin message with empty text writes no fields at all, because ""
	/// matches the default and is skipped.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class AdminMessage : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(1, Name = @"message")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Message { get; set; } = "";
	}

}
