/*
 * Request message for protobuf-net: single and reconnect at tags 1 and 2, plus an integer shareId
 * at tag 3.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class GetshareSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int shareId;
}
