/*
 * Request message for protobuf-net: single and reconnect, plus a string ids at tag 3.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class ReceivemailSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public string ids;
}
