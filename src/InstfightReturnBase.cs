/*
 * Reply message for protobuf-net with the common reply fields under tags 1 to 10, plus a
 * UserAdventureDataBase at tag 12 and two UserItemDataBase lists, userItem at tag 11 and userProp
 * at tag 13.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

[ProtoContract]
public class InstfightReturnBase : Data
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
	[ProtoMember(12)]
	public UserAdventureDataBase userAdventure;
	[ProtoMember(7)]
	public List<AnnounDataBase> announ = new List<AnnounDataBase>();
	[ProtoMember(8)]
	public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();
	[ProtoMember(9)]
	public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();
	/// <summary>
	/// userItem and userProp have the same element type, so only their tag numbers, 11 and 13, keep
	/// them apart on the wire.
	/// </summary>
	[ProtoMember(11)]
	public List<UserItemDataBase> userItem = new List<UserItemDataBase>();
	[ProtoMember(13)]
	public List<UserItemDataBase> userProp = new List<UserItemDataBase>();
}
