/*
 * Reply message read and written by protobuf-net: tags 1 to 10 hold the same fields as the other
 * replies here, and tag 11 adds a list of UserFriendRequestDataBase entries.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

[ProtoContract]
public class GetrecomfriendReturnBase : Data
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
	/// Declared ahead of tags 7 to 9, but protobuf-net matches fields by tag number, so declaration
	/// order does not change the wire layout.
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
	public List<UserFriendRequestDataBase> userFriendRequest = new List<UserFriendRequestDataBase>();
}
