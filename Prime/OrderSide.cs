/*
 * Order side, serialized by number. Buy is the zero default.
 */
using ProtoBuf;

namespace Prime
{
    [ProtoContract]
    public enum OrderSide
    {
        [ProtoEnum(Name = "BUY")]
        Buy     = 0,
        [ProtoEnum(Name = "SELL")]
        Sell    = 1,
        [ProtoEnum(Name = "NEUTRAL")]
        Neutral = 2
    }
}
