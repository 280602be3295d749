/*
 * Request with nothing beyond single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class DismasterSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
}
