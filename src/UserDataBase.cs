/*
 * Serializable main user profile: currencies, energy, VIP, formation ids per mode, bag limits,
 * sign-in and guide progress, all as flat int or string fields under protobuf-net tags 1 to 59.
 * The static readonly values beside them are shared constants and code tables. They carry no
 * ProtoMember attribute, so they are never written into the record, and changing one leaves stored
 * data untouched.
 */
using ProtoBuf;

[ProtoContract]
public class UserDataBase : Data
{
	/// <summary>
	/// Taken together, one increment of 1 per interval of 300 would need 100 × 300 = 30000 to go
	/// from 0 to MAX_ENERGY.
	/// </summary>
	public static readonly int ENERGY_INCREASE_INTERVAL		= 	300;
	public static readonly int ENERGY_INCREASE_VALUE		=  	1;
	public static readonly int MAX_GODSHIP_LEVEL			=	100;
	/// <summary>
	/// This is the only float constant here; at 1f, multiplying by it leaves a value unchanged.
	/// </summary>
	public static readonly float VIPPOINT_RATE				=	1f;
	public static readonly int CHANGE_CONSUME				=		10;
	public static readonly int GROW_ADD         =   31;
	public static readonly int SIGN_CIRCLE = 60;
	public static readonly int BAG_LIMIT = 50;
	public static readonly int MAX_ENERGY = 100;
	public static readonly int REC_ENERGY = 40;
	public static readonly int SWEEP_NUM = 15;
	
	/// <summary>
	/// Guide step codes run from 1 to 16 as plain sequence numbers, unlike the FIRST_JOIN_ codes
	/// below.
	/// </summary>
	public static readonly int GUIDE_FIGHT_AWARD					=		1;
	public static readonly int GUIDE_SETNAME						=		2;
	public static readonly int GUIDE_HERO_TRANS						=		3;
	public static readonly int GUIDE_SETFORMATION					=		4;
	public static readonly int GUIDE_AWARD_XIAOBO					=		5;
	public static readonly int GUIDE_HERO_SPE						=		6;
	public static readonly int GUIDE_AWARD_MONKEY					=		7;
	public static readonly int GUIDE_HERO_STREN						=		8;
	public static readonly int GUIDE_STAGE							=		9;
	public static readonly int GUIDE_EQUIP_SET						=		10;
	public static readonly int GUIDE_STAGE_SECOND					=		11;
	public static readonly int GUIDE_GODSHIP_AWARD					=		12;
	public static readonly int GUIDE_AWARD_SKILL					=		13;
	public static readonly int GUIDE_SKILL_SET						=		14;
	public static readonly int GUIDE_AWARD_MOGUTOU					=		15;
	public static readonly int GUIDE_HERO_COMPOSE					=		16;
	
	/// <summary>
	/// Each FIRST_JOIN_ value is a distinct power of two (1, 2, 4, 8), so they can be OR-ed into
	/// one int and tested with &amp;. For example, 1 | 4 = 5 has the tower and boss bits set.
	/// </summary>
	public static readonly int FIRST_JOIN_TOWER					=		1;
	public static readonly int FIRST_JOIN_ARENA					=		2;
	public static readonly int FIRST_JOIN_BOSS					=		4;
	public static readonly int FIRST_JOIN_BLOOD					=		8;
	
	/// <summary>
	/// Tags 1 to 59 are consecutive. A new field needs an unused tag such as 60, because reusing a
	/// number would decode old data into the wrong field. protobuf-net writes only tag numbers, not
	/// field names.
	/// </summary>
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string name;
	[ProtoMember(3)]
	public string icon;
	[ProtoMember(4)]
	public int gold;
	[ProtoMember(5)]
	public int cash;
	[ProtoMember(6)]
	public int registerTime;
	[ProtoMember(7)]
	public string userSign;
	[ProtoMember(8)]
	public int lastLoginTime;
	[ProtoMember(9)]
	public int increaseId;
	[ProtoMember(10)]
	public int newFSMailNumber;
	[ProtoMember(11)]
	public int energy;
	[ProtoMember(12)]
	public int maxEnergy;
	[ProtoMember(13)]
	public int lastModify;
	[ProtoMember(14)]
	public int newMailNumber;
	[ProtoMember(15)]
	public int lastPayTime;
	[ProtoMember(16)]
	public int consume;
	[ProtoMember(17)]
	public int serverId;
	[ProtoMember(18)]
	public int runStage;
	[ProtoMember(19)]
	public int stageFormationId;
	[ProtoMember(20)]
	public int towerForamtionId;
	[ProtoMember(21)]
	public int godshipLevel;
	[ProtoMember(22)]
	public int spiritNum;
	[ProtoMember(23)]
	public int badge;
	[ProtoMember(24)]
	public int friendShip;
	[ProtoMember(25)]
	public int bloodForamtionId;
	[ProtoMember(26)]
	public int bossForamtionId;
	[ProtoMember(27)]
	public int vipPoint;
	[ProtoMember(28)]
	public int vipLevel;
	[ProtoMember(29)]
	public int friendUpdateTime;
	[ProtoMember(30)]
	public int arenaFormationId;
	[ProtoMember(31)]
	public int instFormationId;
	[ProtoMember(32)]
	public int ibadge;
	[ProtoMember(33)]
	public int cbadge;
	[ProtoMember(34)]
	public int sbadge;
	[ProtoMember(35)]
	public int gbadge;
	[ProtoMember(36)]
	public int changeTime;
	[ProtoMember(37)]
	public int growTime;
	[ProtoMember(38)]
	public int signId;
	[ProtoMember(39)]
	public int signFlag;
	[ProtoMember(40)]
	public int heroLimit;
	[ProtoMember(41)]
	public int equipLimit;
	[ProtoMember(42)]
	public int skillLimit;
	[ProtoMember(43)]
	public int fbossNum;
	[ProtoMember(44)]
	public int fbossLastModify;
	[ProtoMember(45)]
	public int growFlag;
	[ProtoMember(46)]
	public int combatFormationId;
	[ProtoMember(47)]
	public int lastStageId;
	[ProtoMember(48)]
	public int nextGodship;
	[ProtoMember(49)]
	public int newGuide;
	[ProtoMember(50)]
	public int energyGetTime;
	[ProtoMember(51)]
	public int firstJoin;
	[ProtoMember(52)]
	public int newFriendNum;
	/// <summary>
	/// payGoodsIds and continueGet are stored as strings, and this class does not define their
	/// format.
	/// </summary>
	[ProtoMember(53)]
	public string payGoodsIds;
	[ProtoMember(54)]
	public int sweepNum;
	[ProtoMember(55)]
	public int medal;
	[ProtoMember(56)]
	public int continueNum;
	[ProtoMember(57)]
	public string continueGet;
	[ProtoMember(58)]
	public int continueTime;
	[ProtoMember(59)]
	public int actTime;
}
