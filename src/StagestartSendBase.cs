/*
 * Protobuf-net request carrying stageId, friendId and adventureId; tags 1 to 5 must match the
 * server's.
 */
using ProtoBuf;

[ProtoContract]
public class StagestartSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int stageId;
	[ProtoMember(4)]
	public int friendId;
	[ProtoMember(5)]
	public int adventureId;
}
