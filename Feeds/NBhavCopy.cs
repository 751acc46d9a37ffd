/*
 * Defines a protobuf-net message for one instrument's record: exchange and contract identifiers,
 * open, high, low and close prices, traded quantity and value, yearly high and low, and open
 * interest with its change. Each property is read and written by its ProtoMember tag number, from
 * 1 to 21. Fields with tags the class does not declare are kept in extension data rather than
 * dropped.
 */
using ProtoBuf;

namespace Feeds
{
	/// <summary>
	/// protobuf-net matches fields by their tag numbers, not by property names or order, so
	/// changing a tag breaks compatibility with payloads already written.
	/// </summary>
	[ProtoContract()]
	public class NBhavCopy : IExtensible
	{
		/// <summary>
		/// Created lazily through GetExtensionObject to hold fields with unknown tags, so a
		/// deserialize and serialize round trip does not lose them.
		/// </summary>
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[global::ProtoBuf.ProtoMember(1, Name = @"exchange")]
		public uint Exchange { get; set; }

		[global::ProtoBuf.ProtoMember(2, Name = @"extimestamp")]
		public int Extimestamp { get; set; }

		[global::ProtoBuf.ProtoMember(3, Name = @"token")]
		public int Token { get; set; }

		[global::ProtoBuf.ProtoMember(4, Name = @"ultoken")]
		public int Ultoken { get; set; }

		/// <summary>
		/// DefaultValue("") matches the initializer, so protobuf-net can skip an empty string when
		/// writing and the property reads back as "" rather than null when the field is absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name = @"instrument_name")]
		[global::System.ComponentModel.DefaultValue("")]
		public string InstrumentName { get; set; } = "";

		[global::ProtoBuf.ProtoMember(6, Name = @"symbol")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Symbol { get; set; } = "";

		[global::ProtoBuf.ProtoMember(7, Name = @"series")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Series { get; set; } = "";

		[global::ProtoBuf.ProtoMember(8, Name = @"expirydate")]
		public int Expirydate { get; set; }

		[global::ProtoBuf.ProtoMember(9, Name = @"strikeprice")]
		public int Strikeprice { get; set; }

		[global::ProtoBuf.ProtoMember(10, Name = @"optiontype")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Optiontype { get; set; } = "";

		[global::ProtoBuf.ProtoMember(11, Name = @"markettype")]
		public int Markettype { get; set; }

		[global::ProtoBuf.ProtoMember(12, Name = @"openprice")]
		public int Openprice { get; set; }

		[global::ProtoBuf.ProtoMember(13, Name = @"highprice")]
		public int Highprice { get; set; }

		[global::ProtoBuf.ProtoMember(14, Name = @"lowprice")]
		public int Lowprice { get; set; }

		[global::ProtoBuf.ProtoMember(15, Name = @"closeprice")]
		public int Closeprice { get; set; }

		[global::ProtoBuf.ProtoMember(16, Name = @"totaltradedqty")]
		public int Totaltradedqty { get; set; }

		/// <summary>
		/// This is the only floating-point field; it is written with protobuf's 64-bit double wire
		/// type, unlike the integer fields around it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, Name = @"totaltradedvalue")]
		public double Totaltradedvalue { get; set; }

		[global::ProtoBuf.ProtoMember(18, Name = @"yearlyhighprice")]
		public int Yearlyhighprice { get; set; }

		[global::ProtoBuf.ProtoMember(19, Name = @"yearlylowprice")]
		public int Yearlylowprice { get; set; }

		[global::ProtoBuf.ProtoMember(20, Name = @"openinterest")]
		public int Openinterest { get; set; }

		[global::ProtoBuf.ProtoMember(21, Name = @"openinterestchange")]
		public int Openinterestchange { get; set; }

	}
}
