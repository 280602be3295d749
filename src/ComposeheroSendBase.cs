/*
 * Protobuf-net request naming two hero ids, heroId_1 and heroId_2, with single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class ComposeheroSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int heroId_1;
	[ProtoMember(4)]
	public int heroId_2;
}
