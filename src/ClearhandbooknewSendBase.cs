/*
 * Protobuf-net request with no payload beyond single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class ClearhandbooknewSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
}
