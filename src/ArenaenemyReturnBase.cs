/*
 * A protobuf-net reply: the shared header at tags 1 to 10, then a UserEnemyInfoDataBase, a
 * formation, and hero, equipment and skill lists at tags 11 to 15.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class ArenaenemyReturnBase : Data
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
	/// The enemy of this challenge, as in BloodstartReturnBase; RpcArenaenemy fights it.
	/// </summary>
	[ProtoMember(11)]
	public UserEnemyInfoDataBase userInfo;
	/// <summary>
	/// formation is a single message, unlike the three lists after it, so it stays null when the
	/// reply omits it, while the lists start out empty.
	/// </summary>
	[ProtoMember(12)]
	public UserFormationDataBase formation;
	[ProtoMember(13)]
	public List<UserHeroDataBase> hero = new List<UserHeroDataBase>();
	[ProtoMember(14)]
	public List<UserEquipDataBase> equip = new List<UserEquipDataBase>();
	[ProtoMember(15)]
	public List<UserSkillDataBase> skill = new List<UserSkillDataBase>();
}
