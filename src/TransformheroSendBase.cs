/*
 * Request message: single and reconnect, then userHeroId, heroInfoId and consume at tags 3 to 5.
 */
using ProtoBuf;

[ProtoContract]
public class TransformheroSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int userHeroId;
	[ProtoMember(4)]
	public int heroInfoId;
	[ProtoMember(5)]
	public int consume;
}
