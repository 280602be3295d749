/*
 * Reply message for protobuf-net with the common reply fields under tags 1 to 10, plus a
 * UserItemDataBase list at tag 11 and a string received at tag 12.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

[ProtoContract]
public class ReceivemailReturnBase : Data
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
	[ProtoMember(10)]
	public int newAct;
	/// <summary>
	/// Declared before the lists, but its tag 12 is what places it after tag 11 in the numbering.
	/// </summary>
	[ProtoMember(12)]
	public string received;
	[ProtoMember(7)]
	public List<AnnounDataBase> announ = new List<AnnounDataBase>();
	[ProtoMember(8)]
	public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();
	[ProtoMember(9)]
	public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();
	[ProtoMember(11)]
	public List<UserItemDataBase> userItem = new List<UserItemDataBase>();
}
