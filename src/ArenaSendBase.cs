/*
 * A protobuf-net request: the shared single and reconnect, then win and forceout as ints at tags 3
 * and 4.
 */
using ProtoBuf;

[ProtoContract]
public class ArenaSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int win;
	[ProtoMember(4)]
	public int forceout;
}
