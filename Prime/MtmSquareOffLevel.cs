/*
 * Selects the level for Mtm square-off: netwise, daywise, holdings alone, or holdings combined
 * with netwise or daywise. Netwise is the zero default.
 */
using ProtoBuf;

namespace Prime
{
    [ProtoContract]
    public enum MtmSquareOffLevel
    {
        [ProtoEnum(Name = "NETWISE")]
        Netwise         = 0,
        [ProtoEnum(Name = "DAYWISE")]
        Daywise         = 1,
        [ProtoEnum(Name = "HOLDINGS")]
        Holdings        = 2,
        [ProtoEnum(Name = "HOLDINGS_NETWISE")]
        HoldingsNetwise = 3,
        [ProtoEnum(Name = "HOLDINGS_DAYWISE")]
        HoldingsDaywise = 4
    }
}
