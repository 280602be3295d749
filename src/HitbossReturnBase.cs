/*
 * Reply message for protobuf-net with the common reply fields under tags 1 to 10, plus four
 * integers, hithp, lefthp, live and award, at tags 11 to 14.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

[ProtoContract]
public class HitbossReturnBase : Data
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
	/// Tags 11 to 14 are numbered after tag 10, so they do not clash with the announcement lists at
	/// 7 to 9.
	/// </summary>
	[ProtoMember(11)]
	public int hithp;
	[ProtoMember(12)]
	public int lefthp;
	[ProtoMember(13)]
	public int live;
	[ProtoMember(14)]
	public int award;
	[ProtoMember(7)]
	public List<AnnounDataBase> announ = new List<AnnounDataBase>();
	[ProtoMember(8)]
	public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();
	[ProtoMember(9)]
	public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();
}
