/*
 * Request message: single and reconnect, then num and buyNum at tags 3 and 4.
 */
using ProtoBuf;

[ProtoContract]
public class TreasureSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int num;
	[ProtoMember(4)]
	public int buyNum;
}
