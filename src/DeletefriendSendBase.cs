/*
 * Request identifying a friend by a string friendId.
 */
using ProtoBuf;

[ProtoContract]
public class DeletefriendSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public string friendId;
}
