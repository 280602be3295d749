/*
 * Protobuf-net reply with the shared fields plus newSkill, a single UserSkillDataBase at tag 11.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class ComposeskillReturnBase : Data
{ 
	[ProtoMember(1)]
	public int serverTime;
	[ProtoMember(2)]
	public int ret;
	[ProtoMember(3)]
	public string retmsg;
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
	/// <summary>
	/// Null unless the reply carries tag 11, since no instance is created here, unlike the lists
	/// above.
	/// </summary>
	[ProtoMember(11)]
	public UserSkillDataBase newSkill;
}
