/*
 * Protobuf-net request with id at tag 3 and mid at tag 4.
 */
using ProtoBuf;

[ProtoContract]
public class StrenequipSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int id;
	[ProtoMember(4)]
	public string mid;
}
