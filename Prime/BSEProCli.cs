/*
 * Tags a BSE participant category for protobuf-net. The wire carries the numbers, not the names,
 * so values 20 to 90 must stay fixed.
 */
using ProtoBuf;

namespace Prime
{
	[ProtoContract]
	public enum BSEProCli
	{
		[ProtoEnum(Name = "UNKNOWN")]
        Unknown            = 0,
		[ProtoEnum(Name = "OWN")]
        Own                = 20,
		[ProtoEnum(Name = "BSE_CLIENT")]
        BseClient          = 30,
		[ProtoEnum(Name = "SPECIAL_CLIENT")]
        SpecialClient      = 40,
		[ProtoEnum(Name = "INSTITUTION")]
        Institution        = 90
	}
}
