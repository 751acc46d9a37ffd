/*
 * Limit, market, Sl and Slm order types. The ProtoEnum names are schema names, and the numbers go
 * on the wire.
 */
using ProtoBuf;

namespace Prime
{
    [ProtoContract]
    public enum OrderType
    {
        [ProtoEnum(Name = "LIMIT")]
        Limit    = 0,
        [ProtoEnum(Name = "MARKET")]
        Market   = 1,
        [ProtoEnum(Name = "SL")]
        Sl       = 2,
        [ProtoEnum(Name = "SLM")]
        Slm      = 3
    }
}
