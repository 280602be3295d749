/*
 * Request message for protobuf-net: single and reconnect at tags 1 and 2, then friendId,
 * adventureId and property as integers at tags 3 to 5.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class HitbossSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int friendId;
	[ProtoMember(4)]
	public int adventureId;
	[ProtoMember(5)]
	public int property;
}
