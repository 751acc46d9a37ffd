/*
 * Parent kind, branch or dealer. Branch is the zero default.
 */
using ProtoBuf;

namespace Prime
{
    [ProtoContract]
    public enum ParentType
    {
        [ProtoEnum(Name = "BRANCH")]
        Branch           = 0,
        [ProtoEnum(Name = "DEALER")]
        Dealer           = 1
    }
}
