/*
 * Protobuf-net request naming a goods id, a number and an adventure id.
 */
using ProtoBuf;

[ProtoContract]
public class BuyitemSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int goodsId;
	[ProtoMember(4)]
	public int number;
	[ProtoMember(5)]
	public int adventureId;
}
