/*
 * Protobuf-net contract of four tagged fields: two strings and two ints.
 */
using ProtoBuf;
[ProtoContract]
public class IdsDataBase : Data {
	[ProtoMember(1)]
    public string id;
	[ProtoMember(2)]
    public string sid;
	[ProtoMember(3)]
    public int serverId;
	[ProtoMember(4)]
    public int ct;
}
