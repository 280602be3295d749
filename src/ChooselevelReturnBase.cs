/*
 * Protobuf-net reply with only the shared fields: server time, result code and text, mail, friend
 * and act counts, and announcement lists.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class ChooselevelReturnBase : Data
{ 
	[ProtoMember(1)]
	public int serverTime;
	[ProtoMember(2)]
	public int ret;
	[ProtoMember(3)]
	public string retmsg;
	/// <summary>
	/// Tag 7 on the wire, so reordering declarations is harmless but renumbering is not.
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
}
