/*
 * Request sending the cdkey string alongside single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class CdkeyawardSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public string cdkey;
}
