/*
 * Request message carrying only the single string and a reconnect value.
 */
using ProtoBuf;

[ProtoContract]
public class BuyspiritSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
}
