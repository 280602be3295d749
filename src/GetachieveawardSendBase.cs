/*
 * Protobuf-net request passing achieveIds as a single string.
 */
using ProtoBuf;

[ProtoContract]
public class GetachieveawardSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public string achieveIds;
}
