/*
 * Protobuf-net reply describing a user through the shared result, time, counter and announcement
 * fields, then a UserDataBase, lists of heroes, equipment, formations and skills, and a ua object.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class FriendinfoReturnBase : Data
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
	/// user and ua are single objects left null when their tags are absent, while the four lists at
	/// tags 12 to 15 start empty instead.
	/// </summary>
	[ProtoMember(11)]
	public UserDataBase user;
	[ProtoMember(12)]
	public List<UserHeroDataBase> userHero = new List<UserHeroDataBase>();
	[ProtoMember(13)]
	public List<UserEquipDataBase> userEquip = new List<UserEquipDataBase>();
	[ProtoMember(14)]
	public List<UserFormationDataBase> userFormation = new List<UserFormationDataBase>();
	[ProtoMember(15)]
	public List<UserSkillDataBase> userSkill = new List<UserSkillDataBase>();
	[ProtoMember(16)]
	public UADataBase ua;
}
