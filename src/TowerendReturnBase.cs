/*
 * Reply message with the same header fields at tags 1 to 10 as the other replies, then userItem at
 * tag 11. Tag numbers are what protobuf-net matches on the wire, so renaming a field is harmless
 * but renumbering breaks decoding of the server's replies.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class TowerendReturnBase : Data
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
	[ProtoMember(7)]
	public List<AnnounDataBase> announ = new List<AnnounDataBase>();
	[ProtoMember(8)]
	public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();
	[ProtoMember(9)]
	public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();
	[ProtoMember(10)]
	public int newAct;
	/// <summary>
	/// The chest of a cleared floor (Profile.towerLastLayerAwards), as in TowerawardReturnBase.
	/// </summary>
	[ProtoMember(11)]
	public List<UserItemDataBase> userItem = new List<UserItemDataBase>();
}
