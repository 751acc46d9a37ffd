/*
 * Marks a request as new, modify, cancel or square-off. New is the zero default, and the numbers
 * are serialized.
 */
using ProtoBuf;

namespace Prime
{
    [ProtoContract]
    public enum OrderMode
    {
        [ProtoEnum(Name = "NEW")]
        New      = 0,
        [ProtoEnum(Name = "MODIFY")]
        Modify   = 1,
        [ProtoEnum(Name = "CANCEL")]
        Cancel   = 2,
        [ProtoEnum(Name = "SQUAREOFF")]
        Squareoff  = 3
    }
}
