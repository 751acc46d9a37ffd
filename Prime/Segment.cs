/*
 * Market segment. With no ProtoEnum names, the member names serve as schema names.
 */
using ProtoBuf;

namespace Prime
{
	[ProtoContract]
	public enum Segment
	{
		Capital     = 0,
		FutOpt      = 1,
		Currency    = 2,
        Commodities = 3
	}
}
