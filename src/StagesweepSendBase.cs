/*
 * Protobuf-net request naming a stage, with num at tag 4.
 */
using ProtoBuf;

[ProtoContract]
public class StagesweepSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int stageId;
	[ProtoMember(4)]
	public int num;
}
