/*
 * Shorter reply for protobuf-net: tags 1 to 4 match the other replies, but tag 5 is a
 * UserMusouDataBase list, not an integer.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

[ProtoContract]
public class GetuserhandbookReturnBase : Data
{
	[ProtoMember(1)]
	public int serverTime;
	[ProtoMember(2)]
	public int ret;
	[ProtoMember(3)]
	public string retmsg;
	[ProtoMember(4)]
	public int newMailNumber;
	[ProtoMember(5)]
	public List<UserMusouDataBase> userMusou = new List<UserMusouDataBase>();
}
