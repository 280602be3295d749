/*
 * Request naming a friend by an int friendId.
 */
using ProtoBuf;

[ProtoContract]
public class FriendinfoSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int friendId;
}
