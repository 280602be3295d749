/*
 * Reply message for protobuf-net with the common reply fields under tags 1 to 10, plus a list of
 * UserFriendDataBase entries at tag 11.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

[ProtoContract]
public class GetuserfriendReturnBase : Data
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
	public int newFSMailNumber;
	[ProtoMember(6)]
	public int newFriendNum;
	/// <summary>
	/// Declared before tags 7 to 9; protobuf-net goes by tag number, so this order has no effect on
	/// the wire layout.
	/// </summary>
	[ProtoMember(10)]
	public int newAct;
	[ProtoMember(7)]
	public List<AnnounDataBase> announ = new List<AnnounDataBase>();
	[ProtoMember(8)]
	public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();
	[ProtoMember(9)]
	public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();
	[ProtoMember(11)]
	public List<UserFriendDataBase> userFriend = new List<UserFriendDataBase>();
}
