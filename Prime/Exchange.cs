/*
 * Identifies an exchange in protobuf messages. Nse is the zero default, and numbers go on the
 * wire.
 */
using ProtoBuf;

namespace Prime
{
	[ProtoContract]
	public enum Exchange
	{
		[ProtoEnum(Name = "NSE")]
        Nse    = 0,
        [ProtoEnum(Name = "BSE")]
        Bse    = 1,
		[ProtoEnum(Name = "MCX")]
        Mcx    = 2,
        [ProtoEnum(Name = "NEPSE")]
        Nepse  = 3
	}
}
