/*
 * A request: the shared single and reconnect, then heroBuffs at tag 3 and cost at tag 4.
 */
using ProtoBuf;

[ProtoContract]
public class ArenaenemySendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public string heroBuffs;
	[ProtoMember(4)]
	public int cost;
}
