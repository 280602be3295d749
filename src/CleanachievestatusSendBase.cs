/*
 * Protobuf-net request passing a type value with single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class CleanachievestatusSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int type;
}
