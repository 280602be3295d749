/*
 * Request message for protobuf-net: single and reconnect, plus an integer type at tag 3.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class IspopSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int type;
}
