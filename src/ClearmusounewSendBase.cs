/*
 * Request holding only single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class ClearmusounewSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
}
