/*
 * Protobuf message: the common single and reconnect fields, then hit and forceout.
 */
using ProtoBuf;

[ProtoContract]
public class BossbattleSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int hit;
	[ProtoMember(4)]
	public int forceout;
}
