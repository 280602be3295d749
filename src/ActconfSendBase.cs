/*
 * A protobuf-net request with only the shared single and reconnect fields, at tags 1 and 2.
 */
using ProtoBuf;

[ProtoContract]
public class ActconfSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
}
