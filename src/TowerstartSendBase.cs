/*
 * Request message: single and reconnect, then towerLevel at tag 3.
 */
using ProtoBuf;

[ProtoContract]
public class TowerstartSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int towerLevel;
}
