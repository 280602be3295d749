/*
 * Request carrying only version and single.
 */
using ProtoBuf;

[ProtoContract]
public class GetachievementsSendBase : Data
{ 
	[ProtoMember(1)]
	public string version;
	[ProtoMember(2)]
	public string single;
}
