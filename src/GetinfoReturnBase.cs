/*
 * Defines the largest reply contract here: the status fields, objects such as UserDataBase and
 * ModuleDataBase, four scalar extras and many user lists. Its tags cover 1 to 46 with each number
 * used once. All non-list members are declared before the lists, so declaration order is not tag
 * order. An absent object reads as null and an absent repeated field reads as an empty list.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract()]
public class GetinfoReturnBase : Data
{

		[ProtoMember(1)]
		public int serverTime = default(int);

		[ProtoMember(2)]
		public int ret = default(int);

		[ProtoMember(3)]
		public string retmsg = default(string);

		[ProtoMember(4)]
		public int newMailNumber = default(int);

		[ProtoMember(5)]
		public int newFSMailNumber = default(int);

		[ProtoMember(6)]
		public int newFriendNum = default(int);

		[ProtoMember(10)]
		public int newAct = default(int);

		/// <summary>
		/// Tag 11 is an object; tags 12 to 14 are lists declared further down.
		/// </summary>
		[ProtoMember(11)]
		public UserDataBase user = default(UserDataBase);

		[ProtoMember(15)]
		public UserArenaDataBase userArena = default(UserArenaDataBase);

		[ProtoMember(16)]
		public UserTowerDataBase userTower = default(UserTowerDataBase);

		[ProtoMember(17)]
		public UserRefreshHeroDataBase userRefreshHero = default(UserRefreshHeroDataBase);

		[ProtoMember(20)]
		public UserBossDataBase userBoss = default(UserBossDataBase);

		[ProtoMember(21)]
		public BossDataBase boss = default(BossDataBase);

		[ProtoMember(22)]
		public UserBloodDataBase userBlood = default(UserBloodDataBase);

		[ProtoMember(32)]
		public UserMysteryDataBase userMystery = default(UserMysteryDataBase);

		[ProtoMember(36)]
		public UserMasterDataBase userMaster = default(UserMasterDataBase);

		[ProtoMember(38)]
		public ModuleDataBase module = default(ModuleDataBase);

		/// <summary>
		/// Separate from newMailNumber at tag 4. Both are ints, so swapping their tags would
		/// exchange the two values silently instead of failing.
		/// </summary>
		[ProtoMember(39)]
		public int userMailNum = default(int);

		[ProtoMember(40)]
		public int userFSMailNum = default(int);

		/// <summary>
		/// Has the same member name as the request's tag 1 string but sits at tag 41 here; only
		/// numbers go on the wire, not names.
		/// </summary>
		[ProtoMember(41)]
		public string single = default(string);

		[ProtoMember(43)]
		public UserTreasureDataBase treasure = default(UserTreasureDataBase);

		/// <summary>
		/// A null string is not written, so a reader gets null rather than an empty string when tag
		/// 44 is absent.
		/// </summary>
		[ProtoMember(44)]
		public string actConf = default(string);

		[ProtoMember(45)]
		public UADataBase ua = default(UADataBase);

		[ProtoMember(46)]
		public UserDevilStoreDataBase userDevilStore = default(UserDevilStoreDataBase);

		/// <summary>
		/// Tags 7 to 9 are declared among the lists, although their numbers fall among the header
		/// fields.
		/// </summary>
		[ProtoMember(7)]
		public List<AnnounDataBase> announ = new List<AnnounDataBase>();

		[ProtoMember(8)]
		public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();

		[ProtoMember(9)]
		public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();

		[ProtoMember(12)]
		public List<UserHeroDataBase> userHero = new List<UserHeroDataBase>();

		[ProtoMember(13)]
		public List<UserEquipDataBase> userEquip = new List<UserEquipDataBase>();

		[ProtoMember(14)]
		public List<UserStageDataBase> userStage = new List<UserStageDataBase>();

		[ProtoMember(18)]
		public List<UserFormationDataBase> userFormation = new List<UserFormationDataBase>();

		[ProtoMember(19)]
		public List<UserSkillDataBase> userSkill = new List<UserSkillDataBase>();

		[ProtoMember(23)]
		public List<UserEnemyInfoDataBase> userEnemyInfo = new List<UserEnemyInfoDataBase>();

		[ProtoMember(24)]
		public List<UserFriendDataBase> userFriend = new List<UserFriendDataBase>();

		[ProtoMember(25)]
		public List<UserAchievementDayDataBase> userAchievementDay = new List<UserAchievementDayDataBase>();

		[ProtoMember(26)]
		public List<UserAchievementWeekDataBase> userAchievementWeek = new List<UserAchievementWeekDataBase>();

		[ProtoMember(27)]
		public List<UserAchievementOtherDataBase> userAchievementOther = new List<UserAchievementOtherDataBase>();

		[ProtoMember(28)]
		public List<UserLimitGoodsDataBase> userLimitGoods = new List<UserLimitGoodsDataBase>();

		[ProtoMember(29)]
		public List<LimitGoodsDataBase> limitGoods = new List<LimitGoodsDataBase>();

		[ProtoMember(30)]
		public List<UserFriendRequestDataBase> userFriendRequest = new List<UserFriendRequestDataBase>();

		/// <summary>
		/// Tag 31 holds the same element type as userProp at tag 42. Only their tag numbers keep
		/// the two lists apart.
		/// </summary>
		[ProtoMember(31)]
		public List<UserItemDataBase> userItem = new List<UserItemDataBase>();

		[ProtoMember(33)]
		public List<UserMusouDataBase> userMusou = new List<UserMusouDataBase>();

		[ProtoMember(34)]
		public List<UserAdventureDataBase> userAdventure = new List<UserAdventureDataBase>();

		[ProtoMember(35)]
		public List<UserInstDataBase> userInst = new List<UserInstDataBase>();

		[ProtoMember(37)]
		public List<UserSlaveDataBase> userSlave = new List<UserSlaveDataBase>();

		/// <summary>
		/// Has the same element type as userItem. Moving entries between the two lists changes
		/// which tag they are sent under, not how each entry is encoded.
		/// </summary>
		[ProtoMember(42)]
		public List<UserItemDataBase> userProp = new List<UserItemDataBase>();



}
