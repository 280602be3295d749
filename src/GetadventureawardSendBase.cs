/*
 * Protobuf-net request with an id, a heroId and a cost, plus single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class GetadventureawardSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int id;
	[ProtoMember(4)]
	public int heroId;
	[ProtoMember(5)]
	public int cost;
}
