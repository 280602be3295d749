/*
 * Serializable cdkey usage record, holding string cdkeys and batch alongside int counters and a
 * time under tags 1 to 5.
 */
using ProtoBuf;

[ProtoContract]
public class UserCdkeyDataBase : Data
{
	
	[ProtoMember(1)]
	public string cdkeys;
	[ProtoMember(2)]
	public int number;
	[ProtoMember(3)]
	public string batch;
	[ProtoMember(4)]
	public int lastTime;
	[ProtoMember(5)]
	public int dayNumber;
}
