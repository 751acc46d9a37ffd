/*
 * Client, prop or warehouse account category. Client is the zero default.
 */
using ProtoBuf;

namespace Prime
{
    [ProtoContract]
    public enum ProCli
    {
        [ProtoEnum(Name = "CLIENT")]
        Client     = 0,
        [ProtoEnum(Name = "PROP")]
        Prop       = 1,
        [ProtoEnum(Name = "WAREHOUSE")]
        Warehouse  = 2
    }
}
