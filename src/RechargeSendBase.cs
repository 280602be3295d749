/*
 * Request message for protobuf-net: single and reconnect, then an integer goodsId at tag 3 and a
 * string orderId at tag 4.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class RechargeSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int goodsId;
	[ProtoMember(4)]
	public string orderId;
}
