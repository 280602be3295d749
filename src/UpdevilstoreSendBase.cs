/*
 * A protobuf-net message whose ProtoMember numbers are its wire tags and must match the
 * receiver's.
 */
using ProtoBuf;

[ProtoContract]
public class UpdevilstoreSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int index;
	[ProtoMember(4)]
	public int num;
	[ProtoMember(5)]
	public int cost;
}
