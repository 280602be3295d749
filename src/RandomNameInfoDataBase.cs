/*
 * Protobuf-net contract holding prefix, middle and postfix strings under one id.
 */
using ProtoBuf;
[ProtoContract]
public class RandomNameInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string prefix;
	[ProtoMember(3)]
    public string middle;
	[ProtoMember(4)]
    public string postfix;
}
