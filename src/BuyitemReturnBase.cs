/*
 * Protobuf-net reply carrying a result code and text, server time, notification counts and
 * announcement lists, plus the user's items and a userMystery entry.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class BuyitemReturnBase : Data
{ 
	[ProtoMember(1)]
	public int serverTime;
	[ProtoMember(2)]
	public int ret;
	[ProtoMember(3)]
	public string retmsg;
	/// <summary>
	/// Tag 7, not declaration order, identifies this field on the wire.
	/// </summary>
	[ProtoMember(7)]
	public List<AnnounDataBase> announ = new List<AnnounDataBase>();
	[ProtoMember(4)]
	public int newMailNumber;
	[ProtoMember(5)]
	public int newFSMailNumber;
	[ProtoMember(6)]
	public int newFriendNum;
	[ProtoMember(8)]
	public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();
	[ProtoMember(9)]
	public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();
	[ProtoMember(10)]
	public int newAct;
	[ProtoMember(11)]
	public List<UserItemDataBase> userItem = new List<UserItemDataBase>();
	[ProtoMember(12)]
	public UserMysteryDataBase userMystery;
}
