/*
 * Request message for protobuf-net with single, reconnect, klsso, klperson and serverId under tags
 * 1 to 5.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class LoginSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public string klsso;
	[ProtoMember(4)]
	public string klperson;
	[ProtoMember(5)]
	public int serverId;
}
