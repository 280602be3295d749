/*
 * A protobuf-net request: the shared single and reconnect, then heroId at tag 3 and type at tag 4.
 */
using ProtoBuf;

[ProtoContract]
public class AddinstexpSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int heroId;
	[ProtoMember(4)]
	public int type;
}
