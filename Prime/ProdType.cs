/*
 * Product type Nrml, Cnc, Mis or Btst, serialized as its number. Nrml is the default.
 */
using ProtoBuf;

namespace Prime
{
	[ProtoContract]
	public enum ProdType
	{
		[ProtoEnum(Name = "NRML")]
		Nrml    = 0,
		[ProtoEnum(Name = "CNC")]
		Cnc     = 1,
		[ProtoEnum(Name = "MIS")]
		Mis     = 2,
		[ProtoEnum(Name = "BTST")]
		Btst    = 3
	}
}
