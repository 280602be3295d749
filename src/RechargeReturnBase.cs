/*
 * Reply message for protobuf-net with the common reply fields under tags 1 to 10, plus orderId,
 * cash and status at tags 11 to 13 and a UserItemDataBase list at tag 14.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

[ProtoContract]
public class RechargeReturnBase : Data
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
	/// Tag numbers belong to each message, so orderId is tag 11 here but tag 4 in RechargeSendBase.
	/// </summary>
	[ProtoMember(11)]
	public string orderId;
	[ProtoMember(12)]
	public int cash;
	[ProtoMember(13)]
	public int status;
	[ProtoMember(7)]
	public List<AnnounDataBase> announ = new List<AnnounDataBase>();
	[ProtoMember(8)]
	public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();
	[ProtoMember(9)]
	public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();
	[ProtoMember(14)]
	public List<UserItemDataBase> userItem = new List<UserItemDataBase>();
}
