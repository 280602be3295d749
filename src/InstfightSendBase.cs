/*
 * Request message for protobuf-net: single and reconnect at tags 1 and 2, then six integers,
 * stageId through forceout, under tags 3 to 8.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class InstfightSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int stageId;
	[ProtoMember(4)]
	public int win;
	[ProtoMember(5)]
	public int score;
	[ProtoMember(6)]
	public int exp;
	[ProtoMember(7)]
	public int spirit;
	[ProtoMember(8)]
	public int forceout;
}
