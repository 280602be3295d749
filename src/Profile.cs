using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using SimpleJSON;

#pragma warning disable
public partial class Profile : Data
{
	private static Profile msInstance = null;
	/// <summary>
	/// Lazily creates the shared profile on first read. The setter replaces it, and setting null
	/// makes the next read create an empty profile.
	/// </summary>
	public static Profile Instance
	{
		get{
			if(msInstance == null)
			{		
				msInstance = new Profile();
			}
			return msInstance;
		}
		set{
			msInstance = value;
		}
	}
	
	public string c;
	public string single;
	public int serverId = 1;
	public string serverName="全职猎人";	
	#region config data
	/// <summary>
	/// Config, module and user sections all start as empty objects, so code can read them before
	/// any server data has been copied in.
	/// </summary>
	public ConfigData localConfig = new ConfigData();
	public ModuleData module = new ModuleData();
	#endregion
	#region user data
	public UserData user = new UserData();
	public UAData ua = new UAData();
	public UserArenaData userArena = new UserArenaData();
	public UserTowerData userTower = new UserTowerData();
	public UserRefreshHeroData userRefreshHero = new UserRefreshHeroData();
	public UserBossData userBoss = new UserBossData();
	public BossData boss = new BossData();
	public UserBloodData userBlood = new UserBloodData();
	public List<UserHeroData> userHero = new List<UserHeroData>(); 
	public List<UserSkillData> userSkill = new List<UserSkillData>();
	public List<UserEquipData> userEquip = new List<UserEquipData>();
	/// <summary>
	/// Keyed by object, so lookups such as stagePassed only match keys stored as boxed int; a long
	/// or string key with the same digits never equals an int key.
	/// </summary>
	public Dictionary<object, UserStageData> userStage = new Dictionary<object, UserStageData>();
	public List<UserFormationData> userFormation = new List<UserFormationData>();
	public List<UserMailData> userMail = new List<UserMailData>();
	public List<BossRankData> bossRankSelf = new List<BossRankData>();
	public List<BossRankData> bossRankTop = new List<BossRankData>();
	public List<ArenaRankData> arenaRankSelf = new List<ArenaRankData>();
	public List<ArenaRankData> arenaRankTop = new List<ArenaRankData>();
	public List<UserEnemyInfoData> userEnemyInfo = new List<UserEnemyInfoData>();
	public List<UserMusouData> userMusou = new List<UserMusouData>();
	public List<TowerRankData> towerRankSelf = new List<TowerRankData>();
	public List<TowerRankData> towerRankTop = new List<TowerRankData>();
	/// <summary>
	/// Rush (total stock) and per-user limit purchase counts, both keyed by goods id;
	/// UpdateStoreUserData creates entries on demand and GetGoodsNumber reads rush first.
	/// </summary>
	public Dictionary<object, LimitGoodsData> userStoreRushData = new Dictionary<object, LimitGoodsData>();
	public Dictionary<object, UserLimitGoodsData> userStoreLimitData = new Dictionary<object, UserLimitGoodsData>();
	public List<UserFriendData> userFriendData = new List<UserFriendData>();
	public List<UserFriendRequestData> userFriendRequestData = new List<UserFriendRequestData>();
	public List<UserFriendRequestData> userRecommendFriendData = new List<UserFriendRequestData>();
	public List<UserItemData> towerLastLayerAwards = new List<UserItemData>();
	public List<UserItemData> userItem = new List<UserItemData>();
	public List<UserAdventureData> userAdventureData = new List<UserAdventureData>();
	public List<UserInstData> userInstData = new List<UserInstData>();
	public UserMasterData userMaster = new UserMasterData();
	public List<UserSlaveData> userSlave = new List<UserSlaveData>();
	public List<UserItemData> userProp = new List<UserItemData>();
	public UserMysteryData userMystery = new UserMysteryData();
	public UserDevilStoreData userDevilStore = new UserDevilStoreData();
	public List<AnnounData> announ =new List<AnnounData>();
	public List<AnnounData> loopAnnoun = new List<AnnounData>();
	public List<AnnounData> treasureAnnoun = new List<AnnounData>();
	public UserTreasureData userTreasure = new UserTreasureData();
    /// <summary>
    /// Four new-item counters indexed by (int)ItemType - 1, so ItemType values 1 to 4 map to slots
    /// 0 to 3; written by AddCollectionInfo, GetNewNumInCollection and the clear methods.
    /// </summary>
    public int[] newItemInCollections = new int[4];
    public int serverTime = 0;
	
    public int ret = 0;
    public int retmsg = 0;
    public int newMailNumber = 0;
    public int newFSMailNumber = 0;
    public int newFriendNumber = 0;
    public int newAct = 0;
    public string actConf = null;
    public int newHeroCount = 0;
    public int newEquipCount = 0;
    public int newSkillCount = 0;
    public int newMusouCount = 0;
    public int newHeroMaxCount = 0;
    /// <summary>
    /// Running total of the four newItemInCollections slots; the add and remove methods adjust it
    /// alongside a slot, and CalcAllNewNumInCollection recomputes it from scratch.
    /// </summary>
    public int totalItemInCollection = 0;
    public int newActivityCount = 0;
    public int arenaEnemyId = 0;
    public int arenaEnemyScore = 0;
    public bool visitEnemy = false;
    public int allMailNum = 0;
    public int allMailFSNum = 0;
    public bool showSellPopup = true;
    public int awardRank = 0;
    public float awardPercent = 0;
    public int awardTimes = 0;
	#endregion
	#region
    /// <summary>
    /// One list per star rating, indexed star - 1. The slots stay null until InitCollectionInfo
    /// allocates them, so reading them earlier throws.
    /// </summary>
    public List<IPackageData>[] equipDataLists = new List<IPackageData>[Const.TOP_STAR];
    public List<IPackageData>[] skillDataLists = new List<IPackageData>[Const.TOP_STAR];
    public List<IPackageData>[] musouDataLists = new List<IPackageData>[Const.TOP_STAR];
    public List<IPackageData>[] heroDataLists = new List<IPackageData>[Const.TOP_STAR];
    /// <summary>
    /// Catalogue totals filled by InitCollectionInfo: slot 0 heroes, 1 musou skills, 2 type-4
    /// skills, 3 equipment.
    /// </summary>
    public int[] totalCount = new int[] { 0, 0, 0, 0 };
	#endregion
    /// <summary>
    /// Set by GetSkillByJob just before sorting so SkillSort, which has the fixed comparison
    /// signature, can weigh skills for that hero.
    /// </summary>
    private UserHeroData skillSortHero;

    /// <summary>
    /// Shared between CheckBagLimit and its ExpandBag callback: the callback writes the player's
    /// choice, and the coroutine reads it and resets both flags to true when done.
    /// </summary>
    private bool DoChallenge = true;
    private bool DoExpand = true;

    /// <summary>
    /// Builds a standalone profile for another player from full server lists; it never touches
    /// Instance, and user.root is pointed at the new profile so user data resolves against it
    /// rather than the local player.
    /// </summary>
    public static Profile CreateFriendProfile(UserDataBase user, UADataBase ua, List<UserFormationDataBase> enemyFormation, List<UserHeroDataBase> enemyHero, List<UserEquipDataBase> enemyEquip, List<UserSkillDataBase> enemySkill)
    {
        Profile p = new Profile();
        p.user = new UserData();
        p.user.CopyFrom(user);
        p.user.root = p;

        p.ua = Data.CreateObject<UAData>(ua);

        SetOthers(p, enemyFormation, enemyHero, enemyEquip, enemySkill);

        return p;
    }

    /// <summary>
    /// Builds a profile around a single hero: a formation is made with that hero's id in the first
    /// slot and the hero is wrapped in a one-item list, so SetOthers can treat it like a full team.
    /// </summary>
    public static Profile CreateFriendProfile(UserFriendData friendData, UADataBase ua, UserHeroDataBase enemyHero, List<UserEquipDataBase> enemyEquip, List<UserSkillDataBase> enemySkill)
    {
        Profile p = new Profile();
        p.user = new UserData();
        p.user.CopyFrom(friendData);
        p.user.root = p;

        p.ua = Data.CreateObject<UAData>(ua);

        // add a formation data and a hero for user enemy info display use
        List<UserFormationDataBase> enemyFormation = new List<UserFormationDataBase>();
        UserFormationData uf = new UserFormationData();
        uf.heroId_1 = enemyHero.id;
        enemyFormation.Add(uf);
        List<UserHeroDataBase> enemyHeroList = new List<UserHeroDataBase>();
        enemyHeroList.Add(enemyHero);
        
        SetOthers(p, enemyFormation, enemyHeroList, enemyEquip, enemySkill);

        return p;
    }

    /// <summary>
    /// Used when only enemy summary data is known: a fresh UAData gets just the zodiac level, and
    /// the single formation is wrapped in a list for SetOthers.
    /// </summary>
    public static Profile CreateFriendProfile(UserEnemyInfoDataBase user, UserFormationDataBase enemyFormation, List<UserHeroDataBase> enemyHero, List<UserEquipDataBase> enemyEquip, List<UserSkillDataBase> enemySkill)
    {
        Profile p = new Profile();
        p.user = new UserData();
        p.user.CopyFrom(user);
        p.user.root = p;
        p.ua = new UAData();
        p.ua.zodiacLevel = user.zodiacLevel;

        List<UserFormationDataBase> enemyFormationList = new List<UserFormationDataBase>();
        enemyFormationList.Add(enemyFormation);

        SetOthers(p, enemyFormationList, enemyHero, enemyEquip, enemySkill);

        return p;
    }

    /// <summary>
    /// Converts the base lists into the client data types, then SetRoot points every created object
    /// at p before the base-property passes run, so those passes run on objects already attached to
    /// this profile. Equipment is computed before heroes.
    /// </summary>
    private static void SetOthers(Profile p, List<UserFormationDataBase> enemyFormation, List<UserHeroDataBase> enemyHero, List<UserEquipDataBase> enemyEquip, List<UserSkillDataBase> enemySkill)
    {
        p.userFormation = Data.CreateList<UserFormationData>(enemyFormation);
        p.userHero = Data.CreateList<UserHeroData>(enemyHero); 
        p.userEquip = Data.CreateList<UserEquipData>(enemyEquip);
        p.userSkill = Data.CreateList<UserSkillData>(enemySkill);

        p.SetRoot(p.userFormation, p.userHero, p.userEquip, p.userSkill);

        foreach (UserEquipData equip in p.userEquip)
        {
            equip.CalBaseProperty();
        }

        foreach (UserHeroData hero in p.userHero)
        {
            hero.CalBaseProperty();
        }
    }

    /// <summary>
    /// Builds a display-only profile from space-separated strings in the enemy summary. heroId,
    /// level and strenLevel are parallel lists read by the same index, so all three need at least
    /// as many entries as heroId; int.Parse throws FormatException on any non-numeric entry.
    /// </summary>
    public static Profile CreateFriendProfile(UserEnemyInfoDataBase user)
    {
        Profile p = new Profile();
        p.user = new UserData();
        p.user.CopyFrom(user);
        p.ua = new UAData();
        p.ua.zodiacLevel = user.zodiacLevel;

        // Split on single spaces: "101 205 33" gives three ids. An empty string gives one empty
        // entry, which int.Parse rejects.
        string[] heroIdArray = user.heroId.Split(' ');
        string[] levelArray = user.level.Split(' ');
        string[] strenLevelArray = user.strenLevel.Split(' ');

        p.userHero = new List<UserHeroData>();
        for (int i = 0; i < heroIdArray.Length; ++i)
        {
            UserHeroData hero = new UserHeroData();
            hero.root = p;
            hero.heroId = int.Parse(heroIdArray[i]);
            hero.level = int.Parse(levelArray[i]);
            hero.strLevel = int.Parse(strenLevelArray[i]);
            p.userHero.Add(hero);
        }
        p.userFormation = new List<UserFormationData>();
        p.userFormation.Add(new UserFormationData());
        // The formation reads indices 0, 1 and 2 directly, so fewer than three hero ids throws
        // IndexOutOfRangeException.
        p.userFormation[0].heroId_1 = int.Parse(heroIdArray[0]);
        p.userFormation[0].heroId_2 = int.Parse(heroIdArray[1]);
        p.userFormation[0].heroId_3 = int.Parse(heroIdArray[2]);

        // p.user was not given a root above; it gets it here together with the formation and
        // heroes.
        p.SetRoot(p.user, p.userFormation, p.userHero);

        return p;
    }

    /// <summary>
    /// Rebuilds the per-star catalogue lists from the static tables. Each entry goes to index
    /// GetStar() - 1, so a star outside 1..Const.TOP_STAR throws. totalCount is only added to,
    /// never reset, so each call adds the catalogue sizes onto what is already there.
    /// </summary>
    public void InitCollectionInfo()
    {
        for (int i = 0; i < Const.TOP_STAR; i++)
        {
            equipDataLists[i] = new List<IPackageData>();
            skillDataLists[i] = new List<IPackageData>();
            musouDataLists[i] = new List<IPackageData>();
            heroDataLists[i] = new List<IPackageData>();
        }

        foreach (IPackageData equip in StaticData.Instance.EquipInfoDataDictionary.Values)
        {
            totalCount[3]++;
            equipDataLists[equip.GetStar() - 1].Add(equip);
        }

        foreach (SkillInfoData skill in StaticData.Instance.SkillInfoDataDictionary.Values)
        {
            // Skills split two ways: type 4 entries at level 0 are counted as skills, type 3
            // entries whose id equals their baseId (one per base skill) as musou; other skills are
            // left out.
            if (skill.type == 4 && skill.level == 0)
            {
                totalCount[2]++;
                skillDataLists[skill.GetStar() - 1].Add(skill as IPackageData);
            }
            else if (skill.type == 3 && skill.id == skill.baseId)
            {
                totalCount[1]++;
                musouDataLists[skill.GetStar() - 1].Add(skill as IPackageData);
            }
        }

        foreach (IPackageData hero in StaticData.Instance.HeroInfoDataDictionary.Values)
        {
            totalCount[0]++;
            heroDataLists[hero.GetStar() - 1].Add(hero);
        }

        // Only the hero lists are sorted; equipment, skill and musou lists keep dictionary order.
        for (int i = 0; i < heroDataLists.Length; ++i)
        {
            heroDataLists[i].Sort(SortByOrder);
        }
    }

    /// <summary>
    /// Both arguments are swapped on the way in and swapped back in the comparison, so the net
    /// effect is ascending order: orders 3 and 5 compare as -1 and the order-3 hero comes first.
    /// The casts throw if a non-hero is ever passed.
    /// </summary>
    private int SortByOrder(IPackageData s1,IPackageData s2)
    { 
        HeroInfoData hero1 = (HeroInfoData)s2;
        HeroInfoData hero2 = (HeroInfoData)s1;
        return hero2.order.CompareTo(hero1.order);
    }

    /// <summary>
    /// Each argument may be a single Data object or any nesting of enumerables; all are walked by
    /// SetRootList.
    /// </summary>
    public void SetRoot(params object[] list)
    {
        foreach (object o in list)
        {
            SetRootList(o);
        }
    }

    /// <summary>
    /// Recursive: an enumerable is walked item by item, and a Data item gets this profile as its
    /// root; anything else is ignored.
    /// </summary>
    public void SetRootList(object list)
    {
        if (list is IEnumerable)
        {
            foreach (object l in list as IEnumerable)
                SetRootList(l);
        }
        else if (list is Data)
        {
            (list as Data).root = this;
        }
    }

    /// <summary>
    /// Linear search by the per-instance id from getIncreaseId, not by the catalogue heroId;
    /// returns the first match or null.
    /// </summary>
    public UserHeroData GetHeroById(int id)
    {
        foreach (UserHeroData hero in userHero)
        {
            if (hero.id == id)
            {
                return hero;
            }
        }
        return null;
    }

    public UserEquipData GetEquipById(int id)
    {
        foreach (UserEquipData equip in userEquip)
        {
            if (equip.id == id)
            {
                return equip;
            }
        }
        return null;
    }

    public UserSkillData GetSkillById(int id)
    {
        foreach (UserSkillData skill in userSkill)
        {
            if (skill.id == id)
            {
                return skill;
            }
        }
        return null;
    }

    /// <summary>
    /// The lookups above with the flag the hero's slot getters pass (always false); the flag
    /// changes nothing in the lookup.
    /// </summary>
    public UserHeroData GetHeroById(int id, bool flag)
    {
        return GetHeroById(id);
    }

    public UserEquipData GetEquipById(int id, bool flag)
    {
        return GetEquipById(id);
    }

    public UserSkillData GetSkillById(int id, bool flag)
    {
        return GetSkillById(id);
    }

    /// <summary>
    /// Musou entries are matched on skillId since they carry no separate instance id.
    /// </summary>
    public UserMusouData GetMusouById(int skillId)
    {
        foreach (UserMusouData musou in userMusou)
        {
            if (musou.skillId == skillId)
            {
                return musou;
            }
        }
        return null;
    }

    public UserAdventureData GetAdventureById(int id)
    {
        foreach (UserAdventureData adventure in userAdventureData)
        {
            if (adventure.id == id)
            {
                return adventure;
            }
        }
        return null;
    }

    /// <summary>
    /// Removes only the first adventure with the id and stops; unknown ids leave the list
    /// unchanged.
    /// </summary>
    public void DeleteAdventureById(int id)
    {
        for (int i = 0; i < userAdventureData.Count; ++i)
        {
            if (userAdventureData[i].id == id)
            {
                userAdventureData.Remove(userAdventureData[i]);
                return;
            }
        }
    }

    /// <summary>
    /// Before the hero leaves the list it drops its equipment and skills and clears its new tag, so
    /// those items are freed rather than left pointing at a missing hero. Afterwards every TYPE_1
    /// and TYPE_2 adventure tied to the hero is removed as well.
    /// </summary>
    public void DeleteHeroById(int id)
    {
        for (int i = 0; i < userHero.Count; ++i)
        {
            if (userHero[i].id == id)
            {
                userHero[i].TakeOffAllEquip();
                userHero[i].TakeOffAllSkill();
                userHero[i].ClearNewTag();
                userHero.Remove(userHero[i]); 
                // The loop steps k back after each removal because List.Remove shifts later items
                // down; without it the item that moved into slot k would be skipped.
                for (int k = 0; k < userAdventureData.Count; ++k)
                {
                    AdventureInfoData info = userAdventureData[k].GetInfo();
                    if (info.type == AdventureInfoDataBase.TYPE_1 || info.type == AdventureInfoDataBase.TYPE_2)
                    {
                        if (userAdventureData[k].heroId == id)
                        {
                            userAdventureData.Remove(userAdventureData[k]);
                            --k;
                        }
                    }
                }

                return;
            }
        }
    }

    public void DeleteEquipById(int id)
    {
        for (int i = 0; i < userEquip.Count; ++i)
        {
            if (userEquip[i].id == id)
            {
                // A heroId of 0 means unequipped; otherwise the owning hero takes it off by its
                // slot first so the hero does not keep a reference to the deleted item.
                if (userEquip[i].heroId != 0)
                {
                    userEquip[i].GetHost().TakeOffEquipment(userEquip[i].GetInfo().slot);
                }
                userEquip[i].ClearNewTag();
                userEquip.Remove(userEquip[i]);
                return;
            }
        }
    }

    public void DeleteSkillById(int id)
    {
        for (int i = 0; i < userSkill.Count; ++i)
        {
            if (userSkill[i].id == id)
            {
                // Same as equipment: a worn skill is removed from its host before deletion.
                if (userSkill[i].heroId != 0)
                {
                    userSkill[i].GetHost().TakeOffSkill(userSkill[i]);
                }
                userSkill[i].ClearNewTag();
                userSkill.Remove(userSkill[i]);
                return;
            }
        }
    }
	
	public UserFormationData GetFormationById(int id)
	{
		foreach(UserFormationData formation in userFormation)
		{
			if(formation.formationId == id)
			{
                return formation;
			}
		}
		return null;
	}

    /// <summary>
    /// Picks the stored formation id for the battle mode; an unset id of 0 and any unlisted mode
    /// both fall back to formation 1. Example: a tower formation id of 0 returns
    /// GetFormationById(1). The result is null when no formation has that id.
    /// </summary>
    public UserFormationData GetCurFormation(BattleMode index)
    {
        int defaultFormationId = 0;
        switch (index)
        {
            case BattleMode.STAGE:
                defaultFormationId = user.stageFormationId;
                break;
            case BattleMode.TOWER:
                defaultFormationId = user.towerForamtionId;
                break;
            case BattleMode.BLOOD:
                defaultFormationId = user.bloodForamtionId;
                break;
            case BattleMode.BOSS:
                defaultFormationId = user.bossForamtionId;
                break;
            case BattleMode.ARENA:
                defaultFormationId = user.arenaFormationId;
                break;
            case BattleMode.NONE:
                defaultFormationId = user.formationId;
                break;
            case BattleMode.TIME:
                defaultFormationId = user.instFormationId;
                break;
            case BattleMode.COMBAT:
                defaultFormationId = user.combatFormationId;
                break;
            default:
                defaultFormationId = 1;
                break;
        }
        if (defaultFormationId == 0)
            defaultFormationId = 1;

        return GetFormationById(defaultFormationId);
    }
	
	/// <summary>
	/// Mirrors GetCurFormation's mode-to-field mapping; a mode not listed is ignored silently.
	/// </summary>
	public void SetDefaultformation(BattleMode index,int formationID)
	{
		switch (index)
        {
            case BattleMode.STAGE:
                user.stageFormationId = formationID;
                break;
            case BattleMode.TOWER:
                user.towerForamtionId = formationID;
                break;
            case BattleMode.BLOOD:
                user.bloodForamtionId = formationID;
                break;
            case BattleMode.BOSS:
                user.bossForamtionId = formationID;
                break;
            case BattleMode.ARENA:
                user.arenaFormationId = formationID;
                break;
            case BattleMode.TIME:
                user.instFormationId = formationID;
                break;
            case BattleMode.COMBAT:
                user.combatFormationId = formationID;
                break;
            case BattleMode.NONE:
                user.formationId = formationID;
                break;
        }
	}
	
	/// <summary>
	/// Reads the first three formations of Instance, not of this object, so fewer than three
	/// throws. Each becomes an underscore-joined id string: heroes 12, 0 and 7 give "12_0_7". The
	/// musou skill of each goes alongside it into the request.
	/// </summary>
	public RpcSetformation ComposeRpcSetFormation(BattleMode playID, int defaultFormationID)
	{
        string[] newFormationString = new string[3];
        List<UserFormationData> list = Instance.userFormation;
        for (int i = 0; i < 3; ++i)
        {
            newFormationString[i] = list[i].heroId_1 + "_" + list[i].heroId_2 + "_" + list[i].heroId_3;
        }
        Debug.Log("play mode : " + (int)playID + " formationID: " + defaultFormationID);
        for (int i = 0; i < 3; ++i)
        {
            Debug.Log(i + " Formation: " + newFormationString[i] + " musou: " + list[i].musouSkill);
        }

        RpcSetformation rpc = new RpcSetformation(playID, defaultFormationID, newFormationString[0],
            list[0].musouSkill, newFormationString[1], list[1].musouSkill, newFormationString[2], list[2].musouSkill);
		return rpc;
	}

    /// <summary>
    /// Empty or null lists return before any popup. With showAward the popup is opened with the
    /// whole list first, then each item is applied one by one.
    /// </summary>
    public void getAward(List<UserItemData> list, bool showAward = false)
    {
        if (list == null || list.Count == 0)
            return;

        if (showAward)
        {
            UIManager.Open<GetAwardsUI>().SetAwardUI(list);
        }

        foreach (UserItemData item in list)
        {
            getAward(item);
        }
    }

    /// <summary>
    /// Joins with commas; user currencies show only their name, other items go through the
    /// localized alertBuyInfo template with count and name. An empty list returns an empty string.
    /// </summary>
    public string getAwardNames(List<UserItemData> list)
    {
        string names = string.Empty;
        foreach (UserItemData item in list)
        {
            if(names.Length > 0)
                names += ",";
            if (item.GetItemType() == UserItemDataBase.CATEGORY_USER)
            {
                names += item.GetName();
            }
            else
            {
                names += string.Format(Localization.Get("alertBuyInfo"), item.itemNum, item.GetName()); 
            }
        }

        return names;
    }

    /// <summary>
    /// Counts what the player owns of one item. Equipment, heroes and skills are counted per owned
    /// copy with that catalogue id, props are summed, and user currencies read the matching user
    /// field. USER_EXP and any unknown type or id fall through to 0.
    /// </summary>
    public int GetOwnNum(int itemType, int itemId)
    {
        if (itemType == UserItemDataBase.CATEGORY_EQUIP)
        {
            int num = 0;
            foreach (UserEquipData equip in userEquip)
            {
                if (equip.equipId == itemId)
                    num++;
            }
            return num;
        }
        else if (itemType == UserItemDataBase.CATEGORY_HERO)
        {
            int num = 0;
            foreach (UserHeroData hero in userHero)
            {
                if (hero.heroId == itemId)
                    num++;
            }
            return num;
        }
        else if (itemType == UserItemDataBase.CATEGORY_SKILL)
        {
            int num = 0;
            foreach (UserSkillData hero in userSkill)
            {
                if (hero.skillId == itemId)
                    num++;
            }
            return num;
        }
        else if (itemType == UserItemDataBase.CATEGORY_PROP)
        {
            return GetPropCount(itemId);
        }
        else if (itemType == UserItemDataBase.CATEGORY_USER)
        {
            if (itemId == UserItemDataBase.USER_GOLD)
            {
                return user.gold;
            }
            else if (itemId == UserItemDataBase.USER_CASH)
            {
                return user.cash;
            }
            else if (itemId == UserItemDataBase.USER_FRIENDSHIP)
            {
                return user.friendShip;
            }
            else if (itemId == UserItemDataBase.USER_BADGE)
            {
                return user.badge;
            }
            else if (itemId == UserItemDataBase.USER_ENERGY)
            {
                return user.GetCurEnergy();
            }
            else if (itemId == UserItemDataBase.USER_ENERGY_FULL)
            {
                return user.maxEnergy;
            }
            else if (itemId == UserItemDataBase.USER_EXP)
            {

            }
            else if (itemId == UserItemDataBase.USER_IBADGE)
            {
                return user.ibadge;
            }
            else if (itemId == UserItemDataBase.USER_CBADGE)
            {
                return user.cbadge;
            }
            else if (itemId == UserItemDataBase.USER_SBADGE)
            {
                return user.sbadge;
            }
            else if (itemId == UserItemDataBase.USER_GBADGE)
            {
                return user.gbadge;
            }
            else if (itemId == UserItemDataBase.USER_GROW)
            {
                return user.growTime;
            }
            else if (itemId == UserItemDataBase.USER_SPIRIT)
            {
                return user.spiritNum;
            }
            else if (itemId >= UserItemDataBase.USER_SPIRIT_PROP_1 && itemId <= UserItemDataBase.USER_SPIRIT_PROP_5)
            {
                UserItemData spiritItem = GetSpiritItem(itemId);
                return spiritItem != null ? spiritItem.GetNumber() : 0;   
            }
        }
        return 0;
    }

    /// <summary>
    /// Compares ownership against num. Only a shortfall in a user currency shows a popup: gold
    /// opens the gold prompt (type 1), cash the diamond prompt (default type), friendship a plain
    /// message. The award flag is not read.
    /// </summary>
    public bool CheckPrice(int itemType, int itemId, int num, bool award = false)
    {
        bool success = GetOwnNum(itemType, itemId) >= num;
        if(!success && itemType == UserItemDataBase.CATEGORY_USER)
        {
            if (itemId == UserItemDataBase.USER_GOLD)
            {
                ChargePopUI(1);
            }
            else if (itemId == UserItemDataBase.USER_CASH)
            {
                ChargePopUI();
            }
            else if (itemId == UserItemDataBase.USER_FRIENDSHIP)
            {
                PopUpUI.Show(Localization.Get("bargainGoods_lesslove"));
            }
        }

        return success;
    }

    /// <summary>
    /// The popup is skipped for zero or negative counts, but the award is still applied with that
    /// count.
    /// </summary>
    public void getAward(IAward item, bool showPopWindow = false)
    {
        if (item == null)
            return;

        if (showPopWindow && item.GetItemNum() > 0)
        {
            UIManager.Open<GetAwardsUI>().SetAwardUI(item);
        }

        getAward(item.GetItemType(), item.GetItemId(), item.GetItemNum());
    }

    /// <summary>
    /// Converts chest rows into item data, then reuses the list overload, so the popup and the
    /// per-item path are the same as for ordinary awards.
    /// </summary>
    public void getAward(List<ChestInfoData> awardList, bool showAward = false)
    {
        if (awardList == null)
            return;

        List<UserItemData> itemList = new List<UserItemData>();
        foreach (ChestInfoData chest in awardList)
        {
            UserItemData data = new UserItemData();
            data.itemType = chest.itemType;
            data.itemId = chest.itemId;
            data.itemNum = chest.itemNum;
            itemList.Add(data);
        }
        getAward(itemList, showAward);
    }

    public void getAward(List<IAward> items)
    {
        if (items == null)
            return;

        foreach (IAward item in items)
        {
            getAward(item.GetItemType(), item.GetItemId(), item.GetItemNum());
        }
    }

    /// <summary>
    /// Dispatches one award. Equipment, heroes and skills are added one copy per unit, and each
    /// copy can stop at the bag limit with a tip, so a bag nearly full gets only part of the award.
    /// Props go to addProp in one step, so a negative count removes props. User currencies update
    /// their user field. MainUI is refreshed at the end whenever it exists, whatever branch ran.
    /// </summary>
    public void getAward(int itemType, int itemId, int itemNum)
    {
        if (itemType == UserItemDataBase.CATEGORY_EQUIP)
        {
            for (int i = 0; i < itemNum; i++)
            {
                addEquip(itemId);
            }
        }
        else if (itemType == UserItemDataBase.CATEGORY_HERO)
        {
            for (int i = 0; i < itemNum; i++)
            {
                addHero(itemId);
            }
        }
        else if (itemType == UserItemDataBase.CATEGORY_HERO_MAX)
        {
            for (int i = 0; i < itemNum; i++)
            {
                addMaxHero(itemId);
            }
        }
        else if (itemType == UserItemDataBase.CATEGORY_SKILL)
        {
            for (int i = 0; i < itemNum; i++)
            {
                addSkill(itemId);
            }
        }
        else if (itemType == UserItemDataBase.CATEGORY_PROP)
        {
            addProp(itemId, itemNum);
        }
        else if (itemType == UserItemDataBase.CATEGORY_USER)
        {
            if (itemId == UserItemDataBase.USER_GOLD)
            {
                user.AddGold(itemNum);
            }
            else if (itemId == UserItemDataBase.USER_CASH)
            {
                user.AddCash(itemNum);

                // Only positive cash counts toward the diamond achievement; negative amounts still
                // change cash.
                if (itemNum > 0)
                    AchievementManager.Instance.UpdateAchievement(AchieveSubType.AchieveDiamond, itemNum, 0);
            }
            else if (itemId == UserItemDataBase.USER_FRIENDSHIP)
            {
                user.AddFriendship(itemNum);
            }
            else if (itemId == UserItemDataBase.USER_BADGE)
            {
                user.badge += itemNum;
            }
            else if (itemId == UserItemDataBase.USER_ARENA_MEDAL)
            {
                user.medal += itemNum;
            }
            else if (itemId == UserItemDataBase.USER_ENERGY)
            {
                user.AddEnergy(itemNum);
            }
            else if (itemId == UserItemDataBase.USER_ENERGY_FULL)
            {
                // Fills energy by adding maxEnergy, whatever itemNum is, and counts as one energy
                // purchase for achievements.
                user.AddEnergy(user.maxEnergy);

                AchievementManager.Instance.UpdateAchievement(AchieveSubType.BuyEnergy, 1, 0);
            }
            else if (itemId == UserItemDataBase.USER_EXP)
            {
            }
            else if (itemId == UserItemDataBase.USER_IBADGE)
            {
                user.ibadge += itemNum;
            }
            else if (itemId == UserItemDataBase.USER_CBADGE)
            {
                user.cbadge += itemNum;
            }
            else if (itemId == UserItemDataBase.USER_SBADGE)
            {
                user.sbadge += itemNum;
            }
            else if (itemId == UserItemDataBase.USER_GBADGE)
            {
                user.gbadge += itemNum;
            }
            else if (itemId == UserItemDataBase.USER_GROW)
            {
                // Adds the fixed GROW_ADD amount whatever itemNum is. On the first grow award
                // (growFlag 0) 300 cash is granted once and growFlag becomes 1, so later grow
                // awards skip the cash.
                user.AddGrow(UserDataBase.GROW_ADD);

                if (user.growFlag == 0)
                {
                    user.AddCash(300);

                    user.growFlag = 1;

                    AchievementManager.Instance.UpdateAchievement(AchieveSubType.AchieveDiamond, 300, 0);
                }

                AchievementManager.Instance.TryActiveFundAchievement();
            }
            else if (itemId == UserItemDataBase.USER_SPIRIT)
            {
                user.AddSpirit(itemNum);
            }
            else if (itemId >= UserItemDataBase.USER_SPIRIT_PROP_1 && itemId <= UserItemDataBase.USER_SPIRIT_PROP_5)
            {
                // Spirit props stack in one userItem entry per id; the first award creates it with
                // the CATEGORY_USER type so GetSpiritItem can find it.
                UserItemData item = GetSpiritItem(itemId);
                if (item != null)
                {
                    item.itemNum += itemNum;
                }
                else
                {
                    item = new UserItemData();
                    item.itemId = itemId;
                    item.itemNum = itemNum;
                    item.itemType = UserItemDataBase.CATEGORY_USER;

                    userItem.Add(item);
                }
            }
            else if (itemId == UserItemDataBase.USER_SWEEP_PROP)
            {
                user.AddSweepCard(itemNum);
            }
            else if (itemId == UserItemDataBase.USER_INST_TIME && FightMain.Instance != null)
            {
                FightMain.Instance.AddInstTime(itemNum);
            }
        }
        if (MainUI.instance != null)
        {
            MainUI.instance.RefreshUserValues();
        }
    }

    public override string ToString()
    {
        return string.Format("[Profile: ]");
    }
	
	public int GetEquipCount(int equipID)
	{
		int count = 0;
		foreach (UserEquipData equip in userEquip)
		{
			if (equip.equipId == equipID)
			{
				count++;
			}
		}
		return count;
	}
	
    /// <summary>
    /// Returns null and shows the bag-limit tip when the bag is at or over equipLimit. The static
    /// dictionary lookup throws KeyNotFoundException for an unknown id before anything is added.
    /// </summary>
    public UserEquipData addEquip(int equipId)
    {
        if (userEquip.Count >= user.equipLimit)
        {
            alertToMail((int)BagLimitUI.LimitType.equip);
            return null;
        }
        EquipInfoData info = null;
        info = StaticData.Instance.EquipInfoDataDictionary[equipId];
        UserEquipData data = new UserEquipData();
        data.id = getIncreaseId();
        data.equipId = equipId;
        data.CalBaseProperty();
        data.isNew = true;
        userEquip.Add(data);

        newEquipCount++;

        AchievementManager.Instance.UpdateAchievement(AchieveSubType.GetEquip, 1, data.equipId);

        // Counted after the add, so a count of 1 means this is the first copy and the collection
        // gets its new entry only once per equipment type.
        if (GetEquipCount(equipId) == 1)
            AddCollectionInfo(ItemType.TEquip, equipId);
        return data;
    }

    /// <summary>
    /// Creates a level-1 hero with a fresh instance id, lets CheckLevelup settle its level from
    /// zero experience and computes its base stats before adding it.
    /// </summary>
    public UserHeroData addHero(int heroId)
    {
        if (userHero.Count >= user.heroLimit)
        {
            alertToMail((int)BagLimitUI.LimitType.hero);
            return null;
        }
        UserHeroData data = new UserHeroData();
        data.id = getIncreaseId();
        data.heroId = heroId;
        data.level = 1;
        data.exp = 0;
        data.CheckLevelup();
        data.CalBaseProperty();
        data.isNew = true;
        userHero.Add(data);

        newHeroCount++;

        AchievementManager.Instance.UpdateAchievement(AchieveSubType.GetHero, 1, data.heroId);

        // CheckMusouConditions reads hero ownership through achievement status rather than
        // userHero; this call comes after the hero achievement update.
        GetActiveMusou();

        if (GetHeroCount(heroId) == 1)
            AddCollectionInfo(ItemType.THero, heroId);
        return data;
    }
	
	public int GetHeroCount(int heroID)
	{
		int count = 0;
		foreach (UserHeroData hero in userHero)
		{
			if (hero.heroId == heroID)
			{
				count++;
			}
		}
		return count;
	}

    /// <summary>
    /// Like addHero but skips the bag limit check and raises the hero straight to its catalogue
    /// maximum strength and level, with experience set to what that level needs. Base stats are
    /// computed before the level and strength are raised.
    /// </summary>
    public void addMaxHero(int heroId)
    {
        UserHeroData data = new UserHeroData();
        data.id = getIncreaseId();
        data.heroId = heroId;
        data.level = 1;
        data.exp = 0;
        data.CheckLevelup();
        data.CalBaseProperty();
        data.isNew = true;
        data.strLevel = (data.GetInfo() as HeroInfoData).maxStrenthLevel;
        data.level = (data.GetInfo() as HeroInfoData).maxLevel;
        data.exp = LevelInfoData.GetLevelNeedExp(data.level);

        userHero.Add(data);

        newHeroCount++;

        Debug.Log("get New hero: " + data.GetName() + "id:" + data.id + ",heroId" + data.heroId);

        AchievementManager.Instance.UpdateAchievement(AchieveSubType.GetHero, 1, data.heroId);
        AchievementManager.Instance.UpdateAchievement(AchieveSubType.HeroMaxLevel, data.level, data.heroId);
        AchievementManager.Instance.UpdateAchievement(AchieveSubType.HeroStrenthenLevel, data.strLevel, data.heroId);

        GetActiveMusou();

        if (GetHeroCount(heroId) == 1)
            AddCollectionInfo(ItemType.THero, heroId);
    }
	
	public int GetSkillCount(int skillID)
	{
		int count = 0;
		foreach (UserSkillData skill in userSkill)
		{
			if (skill.skillId == skillID)
			{
				count++;
			}
		}
		return count;
	}
	
    /// <summary>
    /// Adds an unequipped skill, or returns null with the bag-limit tip when the bag is at or over
    /// skillLimit.
    /// </summary>
    public UserSkillData addSkill(int skillId)
    {
        if (userSkill.Count >= user.skillLimit)
        {
            alertToMail((int)BagLimitUI.LimitType.skill);
            return null;
        }
        UserSkillData data = new UserSkillData();
        data.id = getIncreaseId();
        data.skillId = skillId;
        data.isNew = true;
        userSkill.Add(data);

        newSkillCount++;

        AchievementManager.Instance.UpdateAchievement(AchieveSubType.GetSkill, 1, data.skillId);

        if (GetSkillCount(skillId) == 1)
            AddCollectionInfo(ItemType.TSkill, skillId);

        Debug.Log("get New skill: " + data.GetName() + "id:" + data.id + ",skillId" + data.skillId);

        return data;
    }

    /// <summary>
    /// Stacks props in a single entry per id. A negative count lowers it, and at 0 or below the
    /// entry is removed; the returned object is then detached from userProp. Example: 3 owned,
    /// itemNum -3 gives 0 and the entry is dropped.
    /// </summary>
    public UserItemData addProp(int itemId, int itemNum)
    {
        UserItemData prop = GetProp(itemId);
        if (prop == null)
        {
            prop = new UserItemData();
            prop.itemType = UserItemDataBase.CATEGORY_PROP;
            prop.itemId = itemId;
            prop.itemNum = 0;
            userProp.Add(prop);
        }

        prop.itemNum += itemNum;

        // Remove item if count less than 1
        if (prop.itemNum <= 0 && userProp.Contains(prop))
            userProp.Remove(prop);

        return prop;
    }

    public UserItemData GetProp(int itemId)
    {
        foreach (UserItemData prop in userProp)
        {
            if (prop.itemType == UserItemDataBase.CATEGORY_PROP && prop.itemId == itemId)
                return prop;
        }

        return null;
    }
	
	/// <summary>
	/// Sums all matching entries, while GetProp returns only the first one found.
	/// </summary>
	public int GetPropCount(int itemId)
	{
		int num = 0;
		foreach(UserItemData prop in userProp)
		{
			if(prop.itemType == UserItemDataBase.CATEGORY_PROP && prop.itemId == itemId)
			{
				num += prop.itemNum;
			}
		}
		return num;
	}

    /// <summary>
    /// Shows the full-bag tip naming the bag type; a second tip follows when read plus new mail
    /// already reach UserMailDataBase.MAX.
    /// </summary>
    private void alertToMail(int type)
    {
        string prop = "bagLimit_type" + type;
        AwardTipsManager.instance.showTips(string.Format(Localization.Get("Tips_Type" + 0), Localization.Get(prop)));
        if (Profile.Instance.allMailNum + Profile.Instance.newMailNumber >= UserMailDataBase.MAX)
        {
            AwardTipsManager.instance.showTips(Localization.Get("Tips_Type" + 1));
        }
    }

    public void ClearHeroNewInfo()
    {
        foreach (UserHeroData hero in userHero)
        {
            hero.isNew = false;
        }
        newHeroCount = 0;
    }

    /// <summary>
    /// Slot 0 clears every equipment flag and zeroes the counter; any other slot clears only that
    /// slot and lowers the counter once per item that was new.
    /// </summary>
    public void ClearEquipNewInfo(int slot)
    {
        foreach (UserEquipData equip in userEquip)
        {
            if (slot == 0)
            {
                equip.isNew = false;
                newEquipCount = 0;
            }
            else if (slot == equip.GetInfo().slot)
            {
                if (equip.isNew)
                    newEquipCount--;
                equip.isNew = false;
            }
        }
    }

    /// <summary>
    /// Slot 0 counts all new equipment, as in ClearEquipNewInfo.
    /// </summary>
    public int GetNewEquipCount(int slot)
    {
        int i = 0;
        foreach (UserEquipData equip in userEquip)
        {
            if (slot == 0 || slot == equip.GetInfo().slot)
            {
                if (equip.isNew)
                {
                    ++i;
                }
            }
        }
        return i;
    }

    /// <summary>
    /// Job 0 clears every skill's flag and zeroes the counter; another job clears only skills of
    /// that job.
    /// </summary>
    public void ClearSkillNewInfo(int job)
    {
        foreach (UserSkillData skill in userSkill)
        {
            if (job == 0)
            {
                skill.isNew = false;
                newSkillCount = 0;
            }
            else if (job == skill.GetInfo().job)
            {
                if (skill.isNew)
                    newSkillCount--;
                skill.isNew = false;
            }
        }
    }

    /// <summary>
    /// Here -1 counts all jobs, and 0 counts only skills whose job is 0.
    /// </summary>
    public int GetNewSkillCount(int job)
    {
        int i = 0;
        foreach (UserSkillData skill in userSkill)
        {
            if (job == -1 || job == skill.GetInfo().job)
            {
                if (skill.isNew)
                {
                    ++i;
                }
            }
        }
        return i;
    }

    public void ClearMusouNewInfo()
    {
        foreach (UserMusouData musou in userMusou)
        {
            musou.isNewInPackage = false;
        }
        newMusouCount = 0;
    }

    /// <summary>
    /// Returns the current counter then advances it: with increaseId 41 the new object gets 41 and
    /// the stored counter becomes 42.
    /// </summary>
    public int getIncreaseId()
    {
        int temp = user.increaseId;
        user.increaseId++;
        return temp;
    }

    /// <summary>
    /// 0 stands for an empty slot and returns null at once.
    /// </summary>
    public UserEquipData getEquipDataById(int slotId)
    {
        if (slotId == 0)
            return null;

        foreach (UserEquipData data in userEquip)
        {
            if (slotId == data.id)
            {
                return data;
            }
        }
        return null;
    }

    public UserSkillData getSkillDataById(int skillId)
    {
        if (skillId == 0)
            return null;

        foreach (UserSkillData data in userSkill)
        {
            if (skillId == data.id)
                return data;
        }
        return null;
    }

    /// <summary>
    /// Counts heroes from the catalogue with the condition's star that the player has ever got
    /// (achievement status above 0). conditionVar picks the filter: 0 counts any, 1 to 5 an equal
    /// element, 7 to 9 a job, and other values count nothing. The count is stored on the musou
    /// skill as progress, stopping at needCount when met. A needCount of 0 or less is never met,
    /// because the check runs only after an increment.
    /// </summary>
    public bool CheckMusouConditions(MusouConditionInfoData condition)
    {
        int count = 0;
        int type = condition.conditionVar;
        int star = condition.conditionType;
        int needCount = condition.conditionNum;

        foreach (HeroInfoData hero in StaticData.Instance.HeroInfoDataDictionary.Values)
        {
            if (hero.star == star && AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, hero.id) > 0)
            {
                switch (type)
                {
                    case 0:
                        count++;  
                        if (count == needCount)
                        {
                            StaticData.Instance.GetSkillByID(condition.skillId).musouActiveCount = count;
                            return true;
                        }
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        if (hero.element == type)
                        {
                            count++;
                            if (count == needCount)
                            {
                                StaticData.Instance.GetSkillByID(condition.skillId).musouActiveCount = count;
                                return true;
                            }
                        }
                        break;
                    case 7:
                    case 8:
                    case 9:
                        // Shifts the condition value so HeroJobConditionTank matches job 1 and
                        // each later value the next job.
                        if (hero.job == (type - MusouConditionInfoData.HeroJobConditionTank) + 1)
                        {
                            count++;
                            if (count == needCount)
                            {
                                StaticData.Instance.GetSkillByID(condition.skillId).musouActiveCount = count;
                                return true;
                            }
                        }
                        break;
                }
            }
        }
        StaticData.Instance.GetSkillByID(condition.skillId).musouActiveCount = count;
        return false;
    }

    /// <summary>
    /// Checks every musou condition, which also records each musou skill's progress, and adds the
    /// musou skills whose condition is met and that are not owned yet. With isNew they are marked
    /// new in the package and the collection.
    /// </summary>
    public void GetActiveMusou(bool isNew = true)
    {
        foreach (MusouConditionInfoData condition in StaticData.Instance.MusouConditionInfoDataDictionary.Values)
        {
            // CheckMusouConditions is called first, so progress is recorded for every condition,
            // even those whose musou is already owned.
            if (CheckMusouConditions(condition) && GetMusouById(condition.skillId) == null)
            {
                UserMusouData musou = new UserMusouData();
                musou.skillId = condition.skillId;
                userMusou.Add(musou);
                if (isNew)
                {
                    musou.isNew = 1;
                    musou.isNewInPackage = true;
                    newMusouCount++;
                    AddCollectionInfo(ItemType.TMusou, musou.skillId);
                }
            }
        }
    }

    /// <summary>
    /// 0: not exist 1: new  2: exist but not new;
    /// </summary>
    public int GetMusouStatus(int musouID)
    {
        foreach (UserMusouData musou in userMusou)
        {
            if (musou.skillId == musouID)
            {
                return ((musou.isNew == 1) ? 1 : 2);
            }
        }
        return 0;
    }

    /// <summary>
    /// Clears the flags locally first, then sends the clear request through a coroutine on Main;
    /// the local state does not wait for the server reply.
    /// </summary>
    public void CleanMusouNewInfo()
    {
        foreach (UserMusouData musou in userMusou)
        {
            musou.isNew = 0;
        }
        Main.instance.StartCoroutine(CleanMusouNewInfoRoutine());
    }

    IEnumerator CleanMusouNewInfoRoutine()
    {
        yield return Main.instance.StartCoroutine(new RpcClearmusounew().GetRequestEnum());
    }

    public bool CheckIsFriend(int palyerId)
    {
        foreach (UserFriendData friend in userFriendData)
        {
            if (friend.id == palyerId)
            {
                return true;
            }

        }
        return false;
    }

    public int GetFriendshipTime(int palyerId)
    {
        foreach (UserFriendData friend in userFriendData)
        {
            if (friend.id == palyerId)
            {
                // Remaining cooldown is the interval minus the time since the last friendship
                // action, clamped at 0: with an interval of 100 and 30 elapsed it returns 70. An
                // unknown player also returns 0.
                int nextTime = UserFriendDataBase.USE_INTERVAL - (TimeUtil.GetNowInt() - friend.friendShipTime);
                return nextTime > 0 ? nextTime : 0;
            }
        }
        return 0;
    }

    public UserItemData GetSpiritItem(int itemID)
    {
        foreach (UserItemData item in userItem)
        {
            if (item.itemId == itemID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Converts every spirit item into spirit points at the rate given by its goods entry: 3 items
    /// worth 50 each add 150. Counts are zeroed but the entries stay in userItem.
    /// </summary>
    public void UseAllSpirit()
    {
        int addSpirit = 0;
        foreach (UserItemData item in userItem)
        {
            addSpirit += item.itemNum * StaticData.Instance.GetSpiritGoodsInfo(item.itemId).itemNum;
            item.itemNum = 0;
        }

        user.spiritNum += addSpirit;
    }

    /// <summary>
    /// Updates every matching entry, not only the first.
    /// </summary>
    public void SetFriendshipTime(int playerId)
    {
        for (int i = 0; i < userFriendData.Count; i++)
        {
            if (userFriendData[i].id == playerId)
            {
                userFriendData[i].friendShipTime = TimeUtil.GetNowInt();
            }
        }
    }

    /// <summary>
    /// Removes only the first entry with the id; an unknown id does nothing.
    /// </summary>
    public void RemoveFriendById(int playerId)
    {
        int index = -1;
        for (int i = 0; i < userFriendData.Count; i++)
        {
            if (userFriendData[i].id == playerId)
            {
                index = i;
                break;
            }
        }
        if (index == -1)
        {
            return;
        }
        userFriendData.RemoveAt(index);
    }

    public void RemoveSlaveById(int playerId)
    {
        int index = -1;
        for (int i = 0; i < userSlave.Count; i++)
        {
            if (userSlave[i].userId == playerId)
            {
                index = i;
                break;
            }
        }
        if (index == -1)
        {
            return;
        }
        userSlave.RemoveAt(index);
    }

    public void AddFriend(UserFriendData friend)
    {
        if (friend == null)
        {
            return;
        }
        userFriendData.Add(friend);
    }

    /// <summary>
    /// True while the goods id is not yet in the user's first-buy list.
    /// </summary>
    public bool GetFirstCharge(int goodId)
    {
        return user.buyFirst.IndexOf(goodId) < 0;
    }

    public bool GetFirstBuy(bool isSimple)
    {
        if (isSimple)
        {
            return userRefreshHero.single == 0;
        }
        else
        {
            return userRefreshHero.combos == 0;
        }
    }

    /// <summary>
    /// 第一次购买商店物品数据记录
    /// </summary>
    public void UpdateStoreUserData(GoodsInfoData _goods, int num)
    {
        // Must be called on Profile.Instance: missing entries are created on Instance, but the
        // counts are raised on this object. maxNum and limitNum of 0 mean the goods is not tracked
        // in that dictionary.
        int _goodsID = _goods.id;
        int _maxNum = _goods.maxNum;
        int _limitNum = _goods.limitNum;

        if (_maxNum != 0 && !Instance.userStoreRushData.ContainsKey(_goodsID))
            Instance.userStoreRushData.Add(_goodsID, LimitGoodsData.createFrom(_goods));
        if (_limitNum != 0 && !Instance.userStoreLimitData.ContainsKey(_goodsID))
            Instance.userStoreLimitData.Add(_goodsID, UserLimitGoodsData.createFrom(_goods));        

        // Addition 
        if (_maxNum != 0) userStoreRushData[_goodsID].number += num;
        if (_limitNum != 0) userStoreLimitData[_goodsID].number += num;
        if (StoreUI.instance != null)
            StoreUI.instance.updateData();
    }

    /// <summary>
    /// Marks limited goods as used up by setting the count to limitNum. With a limitNum of 0 no
    /// entry is created, and the indexer below throws KeyNotFoundException unless an entry already
    /// exists.
    /// </summary>
    public void SetLimitStoreMax(GoodsInfoData _goods)
    {
        int _goodsID = _goods.id;
        int _limitNum = _goods.limitNum;

        if (_limitNum != 0 && !Instance.userStoreLimitData.ContainsKey(_goodsID))
            Instance.userStoreLimitData.Add(_goodsID, UserLimitGoodsData.createFrom(_goods));

        userStoreLimitData[_goodsID].number = _goods.limitNum;
        if (StoreUI.instance != null)
            StoreUI.instance.updateData();
    }


    /// <summary>
    /// Rush stock wins when a goods id is tracked in both dictionaries; untracked goods report 0.
    /// </summary>
    public int GetGoodsNumber(int id)
    {
        if (userStoreRushData.ContainsKey(id))
        {
            return userStoreRushData[id].number;
        }
        if (userStoreLimitData.ContainsKey(id))
        {
            return userStoreLimitData[id].number;
        }
        return 0;
    }

    public bool ContainHero(int heroID)
    {
        foreach (UserHeroData hero in userHero)
        {
            if (hero.heroId == heroID)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Returns the first owned hero with that star, or null.
    /// </summary>
    public UserHeroData ContainHeroStar(int star)
    {
        foreach (UserHeroData hero in userHero)
        {
            if (hero.GetStar() == star)
                return hero;
        }
        return null;
    }

    public bool ContainHero(int heroID,int strLevel)
    {
        foreach (UserHeroData hero in userHero)
        {
            if (hero.heroId == heroID && hero.strLevel >= strLevel)
                return true;
        }
        return false;
    }

    public bool ContainEquip(int equipID)
    {
        foreach (UserEquipData equip in userEquip)
        {
            if (equip.equipId == equipID)
                return true;
        }
        return false;
    }

    public bool ContainEquip(int equipID, int strLevel)
    {
        foreach (UserEquipData equip in userEquip)
        {
            if (equip.equipId == equipID && equip.strLevel >= strLevel)
                return true;
        }
        return false;
    }

    public UserEquipData ContainEquipStar(int star)
    {
        foreach (UserEquipData equip in userEquip)
        {
            if (equip.GetStar() == star)
                return equip;
        }
        return null;
    }

    /// <summary>
    /// Subtracting the catalogue level recovers the base skill id: skillId 10503 at level 3 gives
    /// 10500, so any level of the base skill matches.
    /// </summary>
    public bool ContainSkill(int skillID)
    {
        foreach (UserSkillData skill in userSkill)
        {
            if (skill.skillId - skill.GetInfo().level == skillID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Matches skill ids from skillID + strLevel up to skillID + Const.TOP_STRLEVEL2: base 100 with
    /// strLevel 2 accepts 102 and up to that top.
    /// </summary>
    public bool ContainSkill(int skillID, int strLevel)
    {
        foreach (UserSkillData skill in userSkill)
        {
            if (skill.skillId >= skillID + strLevel && skill.skillId <= skillID + Const.TOP_STRLEVEL2)
                return true;
        }
        return false;
    }
    public UserSkillData ContainSkillStar(int star)
    {
        foreach (UserSkillData skill in userSkill)
        {
            if (skill.GetStar() == star)
                return skill;
        }
        return null;
    }
    /// <summary>
    /// Only heroes, equipment and skills are checked; any other type returns false, or null in
    /// ContainItemStar.
    /// </summary>
    public bool ContainItem(ItemType type, int id)
    {
        if (type == ItemType.THero)
            return ContainHero(id);
        if (type == ItemType.TEquip)
            return ContainEquip(id);
        if (type == ItemType.TSkill)
            return ContainSkill(id);
        return false;
    }
    public bool ContainItemStrengthen(ItemType type, int id, int strLevel)
    {

        if (type == ItemType.THero)
            return ContainHero(id, strLevel);
        if (type == ItemType.TEquip)
            return ContainEquip(id, strLevel);
        if (type == ItemType.TSkill)
            return ContainSkill(id, strLevel);
        return false;
    }
    public IPackageData ContainItemStar(ItemType type, int star)
    {
        if (type == ItemType.THero)
            return ContainHeroStar(star);
        if (type == ItemType.TEquip)
            return ContainEquipStar(star);
        if (type == ItemType.TSkill)
            return ContainSkillStar(star);
        return null;
    }

    /// <summary>
    /// Looks for a hero whose property reaches number, recomputing buffs first: alone for heroes
    /// outside formations, per formation for heroes in one, so a hero in two formations is checked
    /// twice. Returns on the first hit; otherwise hero and topValue hold the best seen. Example:
    /// target 500 with values 300 and 450 gives false, the 450 hero and 450. If no value is above
    /// 0, hero is null.
    /// </summary>
    public bool ContainSpecifiedHero(int property, int number, out UserHeroData hero, out int topValue)
    {
        int maxValue = 0;
        UserHeroData maxHero = null;
        int defaultTopValue = 0;
        foreach (UserHeroData d in userHero)
        {
            if (!d.IsInFormation())
            {
                d.CaluFriendBuffsAlone();
                maxValue = Mathf.Max(d.CalProperty(property), maxValue);
                if (maxValue >= number)
                {
                    hero = d;
                    topValue = maxValue;
                    return true;
                }
                else if (maxValue > defaultTopValue)
                {
                    defaultTopValue = maxValue;
                    maxHero = d;
                }
            }
            else
            {
                foreach (UserFormationData f in userFormation)
                {
                    if (d.IsInFormation(f))
                    {
                        f.CaluFriendBuffs();
                        maxValue = Mathf.Max(d.CalProperty(property), maxValue);
                        if (maxValue >= number)
                        {
                            hero = d;
                            topValue = maxValue;
                            return true;
                        }
                        else if (maxValue > defaultTopValue)
                        {
                            defaultTopValue = maxValue;
                            maxHero = d;
                        }
                    }
                }
            }
        }
        hero = maxHero;
        topValue = defaultTopValue;
        return false;
    }

    /// <summary>
    /// Returns an exact strength match if any; otherwise the highest strength, not the nearest.
    /// Target 5 with heroes at 3 and 7 returns the 7. Ties go to the later hero because of &gt;=;
    /// null when none has the id.
    /// </summary>
    public UserHeroData GetClosestStrHero(int heroID, int strLevel)
    {
        UserHeroData heroData = null;
        int maxLevel = 0;
        foreach (UserHeroData hero in userHero)
        {
            if (hero.heroId == heroID)
            {
                if (hero.strLevel == strLevel)
                {
                    return hero;
                }
                if (hero.strLevel >= maxLevel)
                {
                    maxLevel = hero.strLevel;
                    heroData = hero;
                }
            }
        }
        return heroData;
    }
    public UserEquipData GetClosestStrEquip(int equipID, int strLevel)
    {
        UserEquipData equipData = null;
        int maxLevel = 0;
        foreach (UserEquipData equip in userEquip)
        {
            if (equip.equipId == equipID)
            {
                if (equip.strLevel == strLevel)
                {
                    return equip;
                }
                if (equip.strLevel >= maxLevel)
                {
                    maxLevel = equip.strLevel;
                    equipData = equip;
                }
            }
        }
        return equipData;
    }
    /// <summary>
    /// Matches on the catalogue base id, so skills of any level of the same base compete.
    /// </summary>
    public UserSkillData GetClosestStrSkill(int skillID, int strLevel)
    {
        UserSkillData skillData = null;
        int maxLevel = 0;
        foreach (UserSkillData skill in userSkill)
        {
            if (skill.GetInfo().baseId == skillID && skill.GetStrLevel() == strLevel)
            {
                return skill;
            }
            if (skill.GetInfo().baseId == skillID && skill.GetStrLevel() >= maxLevel)
            {
                maxLevel = skill.GetStrLevel();
                skillData = skill;
            }
        }
        return skillData;
    }


    /// <summary>
    ///  Return true if found one, fill hero and topValue with correct value. 
    ///  Return flase if not, fill hero and topValue with the best value exist.
    /// </summary>
    /// <param name="fightPower"></param>
    /// <param name="hero"></param>
    /// <param name="topValue"></param>
    /// <returns></returns>
    public bool ContainFightPowerHero(int fightPower, out UserHeroData hero, out int topValue )
    {
        // Same search as ContainSpecifiedHero on fight power; heroes in a formation also get the
        // formation's fight power recomputed before their value is read.
        int maxValue = 0;
        UserHeroData maxHero = null;
        int defaultTopValue = 0;
		foreach (UserHeroData d in userHero)
        {
            if (!d.IsInFormation())
            {
                d.CaluFriendBuffsAlone();
                maxValue = Mathf.Max(d.fightPower, maxValue);
                if (maxValue >= fightPower)
                {
                    hero = d;
                    topValue = maxValue;
                    return true;
                }
                else if (maxValue > defaultTopValue)
                {
                    defaultTopValue = maxValue;
                    maxHero = d;
                }
            }
            else
            {
                foreach (UserFormationData f in userFormation)
                {
                    if (d.IsInFormation(f))
                    {
                        f.CaluFriendBuffs();
                        f.CaluFightPower();
                        maxValue = Mathf.Max(d.fightPower, maxValue);
                        if (maxValue >= fightPower)
                        {
                            hero = d;
                            topValue = maxValue;
                            return true;
                        }
                        else if (maxValue > defaultTopValue)
                        {
                            defaultTopValue = maxValue;
                            maxHero = d;
                        }
                    }
                }
            }
        }
        hero = maxHero;
        topValue = defaultTopValue;
        return false;
    }

    /// <summary>
    /// Recounts new items of one type: catalogue entries with achievement status 1 for heroes,
    /// equipment and skills, owned musou with isNew 1. The result is also stored in the type's
    /// slot.
    /// </summary>
    public int GetNewNumInCollection(ItemType type)
    {
        int newNum = 0;
        if (type == ItemType.THero)
        {
            foreach (HeroInfoData hero in StaticData.Instance.HeroInfoDataDictionary.Values)
            {
                newNum += (AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, hero.id) == 1) ? 1 : 0;
            }
        }
        else if (type == ItemType.TEquip)
        {
            foreach (EquipInfoData equip in StaticData.Instance.EquipInfoDataDictionary.Values)
            {
                newNum += (AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewEquip, equip.id) == 1) ? 1 : 0;
            }
        }
        else if (type == ItemType.TSkill)
        {
            foreach (SkillInfoData skill in StaticData.Instance.SkillInfoDataDictionary.Values)
            {
                newNum += (AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewSkill, skill.id) == 1) ? 1 : 0;
            }
        }
        else if (type == ItemType.TMusou)
        {
            foreach (UserMusouData musou in userMusou)
            {
                newNum += (musou.isNew == 1) ? 1 : 0;
            }
        }
        newItemInCollections[(int)type - 1] = newNum;
        return newNum;
    }

    /// <summary>
    /// typeDes is indexed by (int)type - 1, so THero, TEquip and TSkill must map to NewHero,
    /// NewEquip and NewSkill in that order. The TMusou test comes first in the condition, so
    /// typeDes is never indexed for musou. For musou the entry must already be in userMusou.
    /// </summary>
    private void AddCollectionInfo(ItemType type, int id)
    {
        AchieveCondition[] typeDes = new AchieveCondition[] { AchieveCondition.NewHero, AchieveCondition.NewEquip, AchieveCondition.NewSkill };
        if (type != ItemType.TMusou && AchievementManager.Instance.GetAchieveInfoStatus(typeDes[(int)type - 1], id) == 1)
        {
            newItemInCollections[(int)type - 1]++;
            totalItemInCollection++;
        }
        else if (type == ItemType.TMusou && GetMusouById(id).isNew == 1)
        {
            newItemInCollections[(int)type - 1]++;
            totalItemInCollection++;
        }
    }

    /// <summary>
    /// No lower bound here, unlike ClearCollectionInfo, so extra calls can push counts below zero.
    /// </summary>
    public void RemoveCollectionInfo(ItemType type)
    {
        newItemInCollections[(int)type - 1]--;
        totalItemInCollection--;
    }

    /// <summary>
    /// Removes a type's count from the total, clamps the total at 0 and then zeroes the slot.
    /// </summary>
    public void ClearCollectionInfo(ItemType type)
    {
        totalItemInCollection -= newItemInCollections[(int)type - 1];
        totalItemInCollection = Mathf.Max(0, totalItemInCollection);
        newItemInCollections[(int)type - 1] = 0;
    }

    public void ClearCollectionInfo()
    {
        ClearCollectionInfo(ItemType.THero);
        ClearCollectionInfo(ItemType.TMusou);
        ClearCollectionInfo(ItemType.TEquip);
        ClearCollectionInfo(ItemType.TSkill);
    }

    /// <summary>
    /// Rebuilds every slot through GetNewNumInCollection and replaces the running total with their
    /// sum.
    /// </summary>
    public int CalcAllNewNumInCollection()
    {
        int allNewNumInCollects = 0;
        for (int i = 0; i < 4; i++)
        {
            allNewNumInCollects += GetNewNumInCollection((ItemType)(i + 1));
        }
        totalItemInCollection = allNewNumInCollects;
        return allNewNumInCollects;
    }

   protected void BuyEnergyCallback(GameObject go, bool confirm)
    {
        GoodsInfoData energy = StaticData.Instance.GetEnergyGoodsInfo();
        PopUpUI ui = go.GetComponent<PopUpUI>();
        if (confirm && Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, energy.buyType, energy.price))
        {
            Main.instance.StartCoroutine(new RpcBuyitem(energy, 1, 0, true).GetRequestEnum());
        }
    }
   
   /// <summary>
   /// Polls once per frame until the popup is destroyed, then sends the purchase without checking
   /// how it closed.
   /// </summary>
   protected IEnumerator EnergyConfirm(PopUpUI ui)
   {
       GoodsInfoData energy = StaticData.Instance.GetEnergyGoodsInfo();
       while (ui != null)
           yield return new WaitForEndOfFrame();
       
       Main.instance.StartCoroutine(new RpcBuyitem(energy, 1, 0, true).GetRequestEnum());
   }

   /// <summary>
   /// Shows the buy-energy prompt, then waits in order: first for the prompt to close, then for a
   /// GetAwardsUI to become the top panel, then for that panel to close. laterAction runs only
   /// after all three, and a prompt closed without a purchase ends it. Destroyed Unity panels
   /// compare equal to null.
   /// </summary>
   public IEnumerator BuyFullEnergy(System.Action laterAction)
   {
       GoodsInfoData energy = StaticData.Instance.GetEnergyGoodsInfo();
       
       if (energy == null)
       {
           yield break;
       }

       // Refreshed before IsAbleBuyEnergy, so the purchase checks run against up-to-date login
       // state.
       user.RefreshLastLoginTime();
       if (IsAbleBuyEnergy(energy))
       {
           // Template arguments in order: cost as a positive number, maximum energy, VIP level,
           // that level's sweep cards, and purchases made so far.
           string tips = Util.TranslateWildcard(string.Format(
               Localization.Get("buyEnergy_Tips"), 
               Mathf.Abs(energy.GetCost(1).itemNum),
               this.user.maxEnergy,
               this.user.vipLevel,
               VipInfoData.GetSweepCard(this.user.vipLevel),
               GetGoodsNumber(energy.id)));
           // Set only by the confirm delegate, so the coroutine can tell a purchase from a
           // dismissal after the popup closes.
           bool bought = false;
           PopUpUI ui = UIManager.Open<PopUpUI>();
           ui.SetPopUI(2, tips, null, null,
               delegate(GameObject go, bool confirm)
               {
                   if (confirm && Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, energy.buyType, energy.price))
                   {
                       bought = true;
                       Main.instance.StartCoroutine(new RpcBuyitem(energy, 1, 0, true).GetRequestEnum());
                   }

                   return;
               }, null);

           while (ui != null)
               yield return new WaitForEndOfFrame();

           if (!bought)
               yield break;

           // Waits until a GetAwardsUI is the top panel, so laterAction runs only after the
           // purchase reward has shown.
           while (UIManager.GetLastPanel() as GetAwardsUI == null)
               yield return new WaitForEndOfFrame();

           GetAwardsUI awardUi = UIManager.GetLastPanel() as GetAwardsUI;

           while (awardUi != null)
               yield return new WaitForEndOfFrame();

           laterAction();
       }
   }
   /// <summary>
   /// Non-waiting version: opens the same prompt and leaves the purchase to BuyEnergyCallback.
   /// </summary>
   public void BuyFullEnergy()
   {
       GoodsInfoData energy = StaticData.Instance.GetEnergyGoodsInfo();
       if (energy == null)
       {
           Debug.Log("Can not get Energy Info!");
           return;
       }
       user.RefreshLastLoginTime();
       if (IsAbleBuyEnergy(energy))
       {
           string tips = Util.TranslateWildcard(string.Format(
               Localization.Get("buyEnergy_Tips"),
               Mathf.Abs(energy.GetCost(1).itemNum),
               this.user.maxEnergy,
               this.user.vipLevel,
               VipInfoData.GetSweepCard(this.user.vipLevel),
               GetGoodsNumber(energy.id)));
           
           PopUpUI ui = UIManager.Open<PopUpUI>();
           ui.SetPopUI(2, tips, null, null, BuyEnergyCallback);
       }
   }
   /// <summary>
   /// Refuses once purchases reach the VIP daily count or cash is below the price, showing the
   /// matching message. The energy goods is not checked for null here.
   /// </summary>
   public bool IsAbleBuyEnergy()
   {
       GoodsInfoData energy = StaticData.Instance.GetEnergyGoodsInfo();
       VipInfoData vipInfo = StaticData.Instance.GetVipInfo(user.vipLevel);
       if (vipInfo != null && GetGoodsNumber(energy.id) >= vipInfo.buyEnergyTimes)
       {
           UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("buyEnergy_CountOver"));
           return false;
       }
       if (user.cash < energy.price)
       {
           UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("storeLess2"));
           return false;
       }
       return true;
   }
   /// <summary>
   /// Over the count, players below VIP 2 are offered the diamond store instead of a plain message;
   /// a cash shortfall opens the charge prompt.
   /// </summary>
   public bool IsAbleBuyEnergy(GoodsInfoData energy)
   {
       VipInfoData vipInfo = StaticData.Instance.GetVipInfo(user.vipLevel);
       if (vipInfo != null && GetGoodsNumber(energy.id) >= vipInfo.buyEnergyTimes)
       {
           if (vipInfo.vipLevel >= 2)
           {
               UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("buyEnergy_CountOver"));
           }
           else
           {
               UIManager.Open<PopUpUI>().SetPopUI(2, Localization.Get("buyEnergy_CountOverUpgrade"), null, null,
                   delegate(GameObject go, bool confirm)
                   {
                       if (confirm)
                       {
                           UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Diamond;
                       }
                   }, null);
           }
           return false;
       }
       if (user.cash < energy.price)
       {
           ChargePopUI();
           return false;
       }
       return true;
   }
    
    /// <summary>
    /// Adds up remaining plays for every opened activity, skipping closed systems and zero counts,
    /// and stores the sum in newActivityCount. Arena energy is refreshed first so the arena part is
    /// current.
    /// </summary>
    public int CalcAllActivityNum()
    {
        userArena.updateEnergy();

        int allActNum = 0;
        if (userTower.GetShowTimes() > 0 && subSystemOpened(SubSystem.Tower))
        {
            allActNum += userTower.GetShowTimes();
        }

        if (userBoss.GetLeftTimes() > 0 && subSystemOpened(SubSystem.WorldBoss))
        {
            allActNum += userBoss.GetLeftTimes();
        }

        if (userBlood.GetEnables() != 0 && subSystemOpened(SubSystem.BloodBattle))
        {
            allActNum += userBlood.GetEnables();
        }

        if (userArena.energy > 0 && subSystemOpened(SubSystem.Arena))
        {
            allActNum += userArena.energy;
        }

        if (subSystemOpened(SubSystem.LimitTime))
        {
            if (LimitDungeonUI.LimitDungeonIsOpen(StageInfoDataBase.TYPE_CHEST))
            {
                allActNum += LimitDungeonUI.GetFightAvailableTimes(StageInfoDataBase.TYPE_CHEST);
            }

            if (LimitDungeonUI.LimitDungeonIsOpen(StageInfoDataBase.TYPE_BOSS))
            {
                allActNum += LimitDungeonUI.GetFightAvailableTimes(StageInfoDataBase.TYPE_BOSS);
            }

            if (LimitDungeonUI.LimitDungeonIsOpen(StageInfoDataBase.TYPE_DEFEND))
            {
                allActNum += LimitDungeonUI.GetFightAvailableTimes(StageInfoDataBase.TYPE_DEFEND);
            }

            if (LimitDungeonUI.LimitDungeonIsOpen(StageInfoDataBase.TYPE_TIME))
            {
                allActNum += LimitDungeonUI.GetFightAvailableTimes(StageInfoDataBase.TYPE_TIME);
            }
        }
        newActivityCount = allActNum;
        return allActNum;
    }

    public UserMailData getMailById(int id)
    {
        foreach (UserMailData data in userMail)
        {
            if (id == data.id)
                return data;
        }
        return null;
    }

    public int getNewFriendNum()
    {
        int allNewNum = 0;
        foreach(UserFriendData d in userFriendData)
        {
          if(d.isNew >0)
              allNewNum++;
        }
        return allNewNum;
    }
    public int getNewSlaveNum()
    {
        int allNewNum = 0;
        foreach (UserSlaveData d in userSlave)
        {
            if (d.isNew > 0)
                allNewNum++;
        }
        return allNewNum;
    }
    public void clearNewFriendAndSalve()
    {
        foreach (UserFriendData d in userFriendData)
        {
            d.isNew = 0;
        }
        foreach (UserSlaveData d in userSlave)
        {
            d.isNew = 0;
        }
    }

    /// <summary>
    /// Iterates a copy of Instance's mail list, so the mail list can change during the loop without
    /// breaking it.
    /// </summary>
    public List<UserMailData> getMailList(MailType type)
    {
        bool isFriendShip = type == MailType.friendShip;

        List<UserMailData> list = new List<UserMailData>();
        List<UserMailData> allList = new List<UserMailData>(Profile.Instance.userMail);
        foreach (UserMailData data in allList)
        {
            if (data.isFriendShip() == isFriendShip)
            {
                list.Add(data);
            }
        }
        return list;
    }

    /// <summary>
    /// 检查背包是否已满，并处理背包空间不足的情况
    /// </summary>
    public IEnumerator CheckBagLimit(bool checkHero, bool checkEquip, bool checkSkill, ChooseDelegate OnChoose, int uiType = 0)
    {

        // Taken once at the start so every bag-limit panel opened in this run uses the same touch
        // point.
        var hit = UICamera.lastHit.point;

        // Checks heroes, then equipment, then skills, opening at most one panel at a time and
        // waiting until it is destroyed. A later check runs only if the player both confirmed and
        // expanded at the previous panel.
        if (checkHero && Instance.userHero.Count >= Instance.user.heroLimit)
        {
            DoChallenge = false;
            DoExpand = false;
            var ui =UIManager.Open<BagLimitUI>();            
            ui.openHitPoint = hit;
            ui.SetCurType(ItemType.THero, ExpandBag, uiType);

            while (ui != null)
                yield return new WaitForEndOfFrame();
        }
        if (DoChallenge && DoExpand && checkEquip && Instance.userEquip.Count >= Instance.user.equipLimit)
        {
            DoChallenge = false;
            DoExpand = false;
            var ui = UIManager.Open<BagLimitUI>();
            ui.openHitPoint = hit;
            ui.SetCurType(ItemType.TEquip, ExpandBag, uiType);

            while (ui != null)
                yield return new WaitForEndOfFrame();
        }
        if (DoChallenge && DoExpand && checkSkill && Instance.userSkill.Count >= Instance.user.skillLimit)
        {
            DoChallenge = false;
            DoExpand = false;
            var ui = UIManager.Open<BagLimitUI>();
            ui.openHitPoint = hit;
            ui.SetCurType(ItemType.TSkill, ExpandBag, uiType);

            while (ui != null)
                yield return new WaitForEndOfFrame();
        }
        // Reports whether to continue: true when no bag was full or the player confirmed the last
        // panel. Example: full hero bag, confirmed without expanding, skips the other checks and
        // reports true.
        OnChoose(null, DoChallenge);
        // Reset after reporting so the next call starts from a clean state.
        DoChallenge = true;
        DoExpand = true;

    }

    /// <summary>
    /// Panel callback that records the player's choice for the waiting CheckBagLimit.
    /// </summary>
    void ExpandBag(GameObject go, bool confirm, bool expand)
    {
        this.DoChallenge = confirm;
        DoExpand = expand;
    }

    public List<UserHeroData> GetUserHeroByStarLevel(int starLevel)
    {
        List<UserHeroData> heroList = new List<UserHeroData>();
        foreach (UserHeroData heroData in Instance.userHero)
        {
            if (heroData.GetStar() == starLevel)
            {
                heroList.Add(heroData);
            }
        }

        return heroList;
    }

    public bool isHaveHero(int heroid) 
    {
        foreach (UserHeroData heroData in Instance.userHero)
        {
            if (heroData.heroId == heroid)
            {
                return true;
            }
        }

        return false;
    }

    public int GetHeroNewMaxTagNumber(int starLevel)
    {
        int  newMaxTagNumber= 0;
        foreach (UserHeroData heroData in Instance.userHero)
        {
            if (heroData.isNewMax && heroData.GetStar() == starLevel)
            {
                newMaxTagNumber ++;
            }
        }

        return newMaxTagNumber;
    }
    /// <summary>
    /// When the store is not open, all panels are closed first and the store opens on the diamond
    /// tab; an open store just switches tab.
    /// </summary>
    void LackDiamondCallback(GameObject go, bool confirm)
    {
        if (confirm)
        {
            if (StoreUI.instance == null)
            {
                UIManager.CloseAll(true, true, true);
                UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Diamond;
            }
            else
            {
                StoreUI.instance.currentSelectIndex = StoreType.Diamond;
            }
        }
    }
    void LackGoldCallback(GameObject go, bool confirm)
    {
        if (confirm)
        {
            if (StoreUI.instance == null)
            { 
                  UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Golden;
            }
            else
            {
                 StoreUI.instance.currentSelectIndex = StoreType.Golden;
            }
        }
    }

    /// <summary>
    /// Type 1 is gold, and the default 2 is diamonds. During battle only a message is shown;
    /// outside battle the prompt links to the matching store tab.
    /// </summary>
    public void ChargePopUI(int type = 2)
    {
        PopUpUI ui = UIManager.Open<PopUpUI>();

        // Dont jump in battle
       if (BattleChestGet.instance != null || BattleUI.Instance != null)
        {
            if (type == 2)
                ui.SetPopUI(Localization.Get("storeLess2"));
            else if (type == 1)
                ui.SetPopUI(Localization.Get("storeLess1"));
        }
        else
        {
            if (type == 2)
                ui.SetPopUI(2, Localization.Get("storeShortDiamond"), null, null, LackDiamondCallback);
            else if (type == 1)
                ui.SetPopUI(2, Localization.Get("storeShortGold"), null, null, LackGoldCallback);
        }
    }

    /// <summary>
    /// A user id of 0 returns without a prompt; the friend info request is sent only if the player
    /// confirms.
    /// </summary>
    public void visitFriend(int userId,string friendName)
    {
        if (userId == 0)
        {
            return;
        }

        PopUpUI.isChoose = false;
        UIManager.Open<PopUpUI>().SetPopUI(2, string.Format(Localization.Get("friend_visit_label"), friendName),null,null,
                     delegate(GameObject o, bool isChoose)
                     {
                         if(isChoose)
                         {
                             Main.instance.StartCoroutine(new RpcFriendinfo(userId).GetRequestEnum());
                         }
                         return;
                     }
            );
    }

    /// <summary>
    /// The int is boxed to match the object keys; stages missing from userStage count as not
    /// passed.
    /// </summary>
    public bool stagePassed(int stageID)
    {
        if (userStage.ContainsKey(stageID))
        {
            return userStage[stageID].pass == 1;
        }
        return false;
    }


    /// <summary>
    /// Throws KeyNotFoundException when the stage is not in the static table.
    /// </summary>
    string stageDesc(int stageID)
    {
        return StaticData.Instance.StageInfoDataDictionary[stageID].GetName();
    }

    /// <summary>
    /// This switch, subSystemOpened and subSystemWarning share one mapping from subsystem to
    /// trigger stage, so a new subsystem needs all three. Unlisted ones give null or false.
    /// </summary>
    public string GetSubSystemStageDesc(SubSystem sys)
    {
        switch (sys)
        {
            case SubSystem.LimitTime:
                return stageDesc(UserStageDataBase.STAGE_TRIGGER_INST);
            case SubSystem.Adventure:
                return stageDesc(UserStageDataBase.STAGE_TRIGGER_ADVENTURE);
            case SubSystem.WorldBoss:
                return stageDesc(UserStageDataBase.STAGE_TRIGGER_BOSS);
            case SubSystem.BloodBattle:
                return stageDesc(UserStageDataBase.STAGE_TRIGGER_BLOOD);
            case SubSystem.Arena:
                return stageDesc(UserStageDataBase.STAGE_TRIGGER_ARENA);
            case SubSystem.Tower:
                return stageDesc(UserStageDataBase.STAGE_TRIGGER_TOWER);
            case SubSystem.MysteryStore:
                return stageDesc(UserStageDataBase.STAGE_TRIGGER_MYSTERY);
            case SubSystem.HeroTransform:
                return stageDesc(UserStageDataBase.STAGE_TRIGGER_CHANGE);
        }
        return null;
    }

    public bool subSystemOpened(SubSystem sys)
    {
        switch (sys)
        {
            case SubSystem.LimitTime:
                return stagePassed(UserStageDataBase.STAGE_TRIGGER_INST);
            case SubSystem.Adventure:
                return stagePassed(UserStageDataBase.STAGE_TRIGGER_ADVENTURE);
            case SubSystem.WorldBoss:
                return stagePassed(UserStageDataBase.STAGE_TRIGGER_BOSS);
            case SubSystem.BloodBattle:
                return stagePassed(UserStageDataBase.STAGE_TRIGGER_BLOOD);
            case SubSystem.Arena:
                return stagePassed(UserStageDataBase.STAGE_TRIGGER_ARENA);
            case SubSystem.Tower:
                return stagePassed(UserStageDataBase.STAGE_TRIGGER_TOWER);
            case SubSystem.MysteryStore:
                return stagePassed(UserStageDataBase.STAGE_TRIGGER_MYSTERY);
            case SubSystem.HeroTransform:
                return stagePassed(UserStageDataBase.STAGE_TRIGGER_CHANGE);
        }
        return false;
    }
    public string subSystemWarning(SubSystem sys)
    {
        switch (sys)
        {
            case SubSystem.LimitTime:
                return string.Format(Localization.Get("activity_Open"), stageDesc(UserStageDataBase.STAGE_TRIGGER_INST));
            case SubSystem.Adventure:
                return string.Format(Localization.Get("activity_Open"), stageDesc(UserStageDataBase.STAGE_TRIGGER_ADVENTURE));
            case SubSystem.WorldBoss:
                return string.Format(Localization.Get("activity_Open"), stageDesc(UserStageDataBase.STAGE_TRIGGER_BOSS));
            case SubSystem.BloodBattle:
                return string.Format(Localization.Get("activity_Open"), stageDesc(UserStageDataBase.STAGE_TRIGGER_BLOOD));
            case SubSystem.Arena:
                return string.Format(Localization.Get("activity_Open"), stageDesc(UserStageDataBase.STAGE_TRIGGER_ARENA));
            case SubSystem.Tower:
                return string.Format(Localization.Get("activity_Open"), stageDesc(UserStageDataBase.STAGE_TRIGGER_TOWER));
            case SubSystem.MysteryStore:
                return string.Format(Localization.Get("activity_Open"), stageDesc(UserStageDataBase.STAGE_TRIGGER_MYSTERY));
            case SubSystem.HeroTransform:
                return string.Format(Localization.Get("activity_Open"), stageDesc(UserStageDataBase.STAGE_TRIGGER_CHANGE));
        }
        return null;
    }

    public static void SetVipLevelInfo(UISprite bkg, int level)
    {
        if (bkg == null)
        {
            return;
        }
        
        bkg.spriteName = string.Format("GOD_VIP_{0}_64", level);
    }

    /// <summary>
    /// The background index is level / 10 + 1 (level 37 gives 4). Levels below 10 show one digit in
    /// tag2; levels below the maximum show tens in tag0 and units in tag1 (37 gives 3 and 7). At or
    /// above the maximum the digits are hidden and the background uses index 11. A null sprite
    /// returns before any change.
    /// </summary>
    public static void SetTeamLevelInfo(UISprite tag0, UISprite tag1, UISprite tag2, UISprite bkg, int level)
    {
        string teamLevelBkg = "SG_lv{0}_64";
        string teamLevelTagString = "duwd_n_";
        int lname = level / 10;
        if (tag0 == null || tag1 == null || tag2 == null || bkg == null)
            return;

        bkg.spriteName = string.Format(teamLevelBkg, lname + 1);
        if (level < 10)
        {
            tag0.enabled = tag1.enabled = false;
            tag2.enabled = true;
            tag2.spriteName = teamLevelTagString + level.ToString();
        }
        else if (level < LevelInfoData.GetMaxLevel())
        {
            tag0.enabled = tag1.enabled = true;
            tag2.enabled = false;
            tag0.spriteName = teamLevelTagString + (level / 10).ToString();
            tag1.spriteName = teamLevelTagString + (level % 10).ToString();
        }
        else
        {
            tag0.enabled = tag1.enabled = tag2.enabled = false;
            bkg.spriteName = string.Format(teamLevelBkg, 11);
        }
    }

    /// <summary>
    /// Resets purchase counts only for goods whose limitType is 2; other limits keep their counts.
    /// </summary>
    public void RefreshGoodsLimit()
    {
        foreach (UserLimitGoodsData data in userStoreLimitData.Values)
        {
            if (data.limitType == 2)
            {
                data.number = 0;
            }
        }
    }

    /// <summary>
    /// Remaining sign-ins for today's entry. With flag 0 it is 2 when the entry has a VIP
    /// requirement the player meets, else 1. With flag 1 it is 1 only when that VIP bonus applies.
    /// Flag 2, anything else, or a missing entry gives 0.
    /// </summary>
    public int GetSignInCount()
    {
        int num = 0;
        SigninInfoData data = null;
        if(StaticData.Instance.SignInfoDictionary.TryGetValue(Instance.user.signId, out data) && data != null)
        {
            switch(Instance.user.signFlag)
            {
                case 0:
                    if(data.vipLevel != 0 && data.vipLevel <= user.vipLevel)
                    {
                        num = 2;
                    }
                    else
                    {
                        num = 1;
                    }
                    break;
                case 1:
                    if (data.vipLevel == 0 || data.vipLevel > user.vipLevel)
                    {
                        num = 0;
                    }
                    else
                    {
                        num = 1;
                    }
                    break;
                case 2:
                default:
                    num = 0;
                    break;
            }
        }
        return num;
    }

    /// <summary>
    /// Levels are grouped by tens: godship level 35 gives 4, and with nextGodship 20 that leaves 4
    /// - 2 = 2.
    /// </summary>
    public int GetTeamLevelAwardCount()
    {
        int maxLevel = user.godshipLevel / 10 + 1;
        return maxLevel - user.nextGodship / 10;
    }

    /// <summary>
    /// Checks VIP goods for every level from 0 to the current one (level 2 checks three goods) and
    /// counts those with purchases left. A missing goods entry for any level makes the whole result
    /// 0.
    /// </summary>
    public int GetVIPAwardCount()
    {
        int vipLevel = VipInfoData.GetLevel(user.vipPoint);
        int count = 0;
        GoodsInfoData storeData;
        int leftNum;
        for (int i = 0; i < vipLevel + 1; ++i )
        {
            storeData = StaticData.Instance.getVipStoreGoods(i);
            if(storeData == null)
            {
                return 0;
            }
            else
            {
                if(!Instance.userStoreLimitData.ContainsKey(storeData.id))
                {
                    leftNum = storeData.limitNum;
                }
                else
                {
                    leftNum = storeData.limitNum - Instance.userStoreLimitData[storeData.id].number;
                }

                if(leftNum != 0)
                {
                    count++;
                }
            }
        }

        return count;
    }

    public int GetVTSCount()
    {
        return GetVIPAwardCount() + GetSignInCount() + GetTeamLevelAwardCount();
    }

    /// <summary>
    /// Merges the server list into userAdventureData: a boss already present is replaced in place
    /// but keeps its isNew flag, and an unseen one is appended marked new. When the request gives
    /// no data nothing changes.
    /// </summary>
    public IEnumerator RefreshFriendBossInfo()
    {
        RpcGetfboss getFBoss = new RpcGetfboss();
        yield return Main.instance.StartCoroutine(getFBoss.GetRequestEnum());
        if(getFBoss.getInfoData != null)
        {
            foreach (UserAdventureDataBase boss in getFBoss.getInfoData.fBoss)
            {
                UserAdventureData data = new UserAdventureData();
                Data.CopyValue(boss, data);
                int i = 0;
                while(i < Profile.Instance.userAdventureData.Count)
                {
                    if(Profile.Instance.userAdventureData[i].id == boss.id)
                    {
                        data.isNew = Profile.Instance.userAdventureData[i].isNew;
                        Profile.Instance.userAdventureData[i] = data;
                        break;
                    }
                    i++;
                }
                // The scan leaves i equal to Count only when no id matched.
                if (i == Profile.Instance.userAdventureData.Count)
                {
                    Profile.Instance.userAdventureData.Add(data);
                    data.isNew = true;
                }
            }
        }
    }

    private List<UserEquipData> GetRelatedEquip(UserHeroData hero)
    {
        List<UserEquipData> sortList = new List<UserEquipData>();
        foreach(UserEquipData equip in this.userEquip)
        {
            if(equip.IsInRelation(hero.GetHeroRelationships(false)))
            {
                sortList.Add(equip);
            }
        }
        return sortList;
    }

    private List<UserSkillData> GetRelatedSkill(UserHeroData hero)
    {
        List<UserSkillData> sortList = new List<UserSkillData>();
        foreach (UserSkillData skill in this.userSkill)
        {
            if(skill.IsInRelation(hero.GetHeroRelationships(false)))
            {
                sortList.Add(skill);
            }
        }
        return sortList;
    }

    /// <summary>
    /// Keeps skills that are free or already worn by this hero and usable by any job (0) or the
    /// hero's job. It sorts them with SkillSort and keeps only the first skill of each group.
    /// Returns null for a null hero.
    /// </summary>
    public List<UserSkillData> GetSkillByJob(UserHeroData hero)
    {
        if(hero == null)
        {
            return null;
        }
        int job = hero.GetInfo().job;
        List<UserSkillData> sortList = new List<UserSkillData>();
        foreach (UserSkillData skill in this.userSkill)
        {
            if (skill.heroId == 0 || skill.heroId == hero.id)
            {
                if (skill.GetInfo().job == 0 || skill.GetInfo().job == job)
                {
                    sortList.Add(skill);
                }
            }
        }

        if (sortList.Count > 0)
        {
            skillSortHero = hero;
            sortList.Sort(SkillSort);
            // Deduplicates only against the first eight positions, removing later items from the
            // back so indices stay valid. Groups A, A, B, A become A, B: position 0 removes the
            // 2nd and 4th, and the loop ends once fewer than two items remain past i.
            for (int i = 0; i < 8; ++i)
            {
                int groupNum = 0;
                if (sortList.Count > i + 1)
                {
                    groupNum = sortList[i].GetInfo().group;
                }
                else
                    break;

                for (int j = sortList.Count - 1; j >= i + 1; --j)
                {
                    if (sortList[j].GetInfo().group == groupNum)
                    {
                        sortList.Remove(sortList[j]);
                    }
                }
            }
        }
        return sortList;
    }

    /// <summary>
    /// A star gap of two or more decides alone (5 before 3). Closer stars are ordered by weight for
    /// skillSortHero, highest first (5 against 4 goes by weight).
    /// </summary>
    private int SkillSort(UserSkillData s1, UserSkillData s2)
    {
        int starNum1 = s1.GetStar();
        int starNum2 = s2.GetStar();
        if (starNum1 - 2 >= starNum2)
        {
            return -1;
        }
        else if (starNum2 - 2 >= starNum1)
        {
            return 1;
        }
        else
        {
            return s2.GetSkillWeight(skillSortHero).CompareTo(s1.GetSkillWeight(skillSortHero));
        }
    }
	
    /// <summary>
    /// First pass: the highest-star item in the slot that is free or on this hero, stopping once a
    /// 6-star is found. Second pass: candidates compete by weight for the hero. Against a top of 5
    /// stars or fewer, lower stars are skipped, and anything two or more below is always skipped.
    /// Against a 6-star, a 5-star counts only when related to the hero. Returns null if nothing
    /// fits the slot.
    /// </summary>
    public UserEquipData GetTopEquipForHero(int slot, UserHeroData hero)
    {
        UserEquipData topEquip = null;
        int curStar = 0;
        int tmpStar = 0;
        foreach (UserEquipData equip in this.userEquip)
        {
            if (equip.GetInfo().slot == slot)
            {
                if (equip.heroId == 0 || equip.heroId == hero.id)
                {
                    if (topEquip != null && topEquip.GetStar() == 6)
                        break;

                    if (topEquip == null)
                    {
                        topEquip = equip;
                    }
                    else if (equip.GetStar() > topEquip.GetStar())
                    {
                        topEquip = equip;
                    }
                }
            }
        }
        foreach (UserEquipData equip in this.userEquip)
        {
            if (equip.GetInfo().slot == slot)
            {
                if (equip.heroId == 0 || equip.heroId == hero.id)
                {
                    if (topEquip == null)
                    {
                        topEquip = equip;
                    }
                    else
                    {
                        curStar = topEquip.GetStar();
                        tmpStar = equip.GetStar();
                        if (curStar <= 5)
                        {
                            if (tmpStar < curStar)
                            {
                                continue;
                            }
                        }
                        if (tmpStar <= curStar - 2)
                        {
                            continue;
                        }
                        if (curStar == 6 && tmpStar == 5)
                        {
                            if (!equip.IsInRelation(hero))
                            {
                                continue;
                            }
                        }
                        if (equip.GetEquipWeight(hero) > topEquip.GetEquipWeight(hero))
                        {
                            topEquip = equip;
                        }
                    }
                }
            }
        }
        return topEquip;
    }

    /// <summary>
    /// Parses the input and XORs it with a fixed constant; XOR is its own inverse, so passing the
    /// result back returns the original number. Non-numeric input throws FormatException.
    /// </summary>
    public string getOutName(string input)
    {
        int num = int.Parse(input);
        return (num ^ 870604).ToString();
    }

    /// <summary>
    /// Only TYPE_4 adventures are considered. Dead bosses split on whether items remain; RunAway
    /// takes any entry with no time left, whatever its hp. Other statuses return an empty list.
    /// </summary>
    public List<UserAdventureData> GetFriendBossList(FriendBossStatus status)
    {
        List<UserAdventureData> list = new List<UserAdventureData>();
        foreach (UserAdventureData data in userAdventureData)
        {
            if(data.GetInfo().type != AdventureInfoDataBase.TYPE_4)
            {
                continue;
            }
            if(status == FriendBossStatus.DeadWithAward)
            {
                if(data.bossHp == 0 && data.itemNum > 0)
                {
                    list.Add(data);
                }
            }
            else if (status == FriendBossStatus.DeadWithoutAward)
            {
                if (data.bossHp == 0 && data.itemNum == 0)
                {
                    list.Add(data);
                }
            }
            else if (status == FriendBossStatus.RunAway)
            {
                if (data.GetLeftTime() <= 0)
                {
                    list.Add(data);
                }
            }
        }
        return list;
    }

    public JSONNode ParseActConf()
    {
        return JSONNode.Parse(actConf);
    }

    /// <summary>
    /// Searched in userItem rather than userProp; returns the first matching entry's count or 0.
    /// </summary>
    public int GetDevilToolNumber()
    {
        foreach (UserItemData data in userItem)
        {
            if (data.itemType == UserItemDataBase.CATEGORY_PROP && data.itemId == UserItemDataBase.PROP_DEVILSTORE)
            {
                return data.itemNum;
            }
        }
        return 0;
    }

    public UserItemData GetDevilTool()
    {
        foreach (UserItemData data in userItem)
        {
            if (data.itemType == UserItemDataBase.CATEGORY_PROP && data.itemId == UserItemDataBase.PROP_DEVILSTORE)
            {
                return data;
            }
        }
        return null;
    }

    public enum MailType
    {
        mail = 0,
        friendShip = 1
    }
}
