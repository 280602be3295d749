/*
 * Request message for protobuf-net, carrying single and reconnect under tags 1 and 2.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class GetusermailSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
}
