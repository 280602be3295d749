/*
 * StaticData is a lazily created shared object that holds the game's configuration tables. Init
 * first fills two editor tables from local CSV and JSON text assets. It then gets the main
 * constant-info payload, either from a gzipped protobuf asset bundle or from a network RPC, and
 * hands it to SetData, which rebuilds every table dictionary. The lookup methods below scan those
 * dictionaries, so they need SetData to have run first; before that, the fields are null.
 * TimeManager is a MonoBehaviour that checks the clock each frame and sends a mystery-shop refresh
 * RPC when the next scheduled hour arrives.
 */
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using SimpleJSON;
using UnityEngine;

//全局数据字典
public class StaticData
{
	/// <summary>
	/// Private so that callers can only reach the object through Instance.
	/// </summary>
	private StaticData()
	{
	}
	
	static StaticData msInstance = null;
	
	public static StaticData Instance
	{
		get
		{
			// Created on first access. Every later access returns the same object, so all callers
			// share these dictionaries.
			if (msInstance == null)
			{
				msInstance = new StaticData();
			}
			return msInstance;
		}
	}

	/// <summary>
	/// The keys are the boxed int ids set by LoadHeromovement. Object keys compare with Equals, so
	/// an int key finds an entry but a long of the same value does not.
	/// </summary>
	public Dictionary<object, HeromovementData> HeromovementDictionary;

	/// <summary>
	/// Keyed by the top-level property names of the EditorSkill JSON; each value holds that
	/// property's array of records in file order.
	/// </summary>
	public Dictionary<string, List<FightSkillRecordData>> SkillRecordList;

	public Dictionary<object, AchievementInfoData> AchievementInfoDataDictionary;
	/// <summary>
	/// SetData assigns the achievement table to this field.
	/// </summary>
	public Dictionary<object, AchievementInfoData> AchievementInfoDataDictionaryBackup;
	public Dictionary<object, AwardInfoData> AwardInfoDataDictionary;
	public Dictionary<object, ChapterInfoData> ChapterInfoDataDictionary;
	public Dictionary<object, ChestInfoData> ChestInfoDataDictionary;
	public Dictionary<object, CostInfoData> CostInfoDataDictionary;
	public Dictionary<object, DropGroupInfoData> DropGroupInfoDataDictionary;
	public Dictionary<object, EquipInfoData> EquipInfoDataDictionary;
	public Dictionary<object, GoodsInfoData> GoodsInfoDataDictionary;
	public Dictionary<object, HeroInfoData> HeroInfoDataDictionary;
	/// <summary>
	/// These three tables are rekeyed to int in SetData by unboxing the object keys. That unboxing
	/// throws InvalidCastException if ListToDic produced a key that is not a boxed int.
	/// </summary>
	public Dictionary<int, HeroGroupInfoData> HeroGroupInfoDataDictionary;
	public Dictionary<int, HeroRelationshipInfoData> HeroRelationshipInfoDataDictionary;
	public Dictionary<int, LevelInfoData> LevelInfoDataDictionary;
	public Dictionary<object, MonsterGroupInfoData> MonsterGroupInfoDataDictionary;
	public Dictionary<object, MonsterInfoData> MonsterInfoDataDictionary;
	public Dictionary<object, SceneInfoData> SceneInfoDataDictionary;
	public Dictionary<object, SceneMapInfoData> SceneMapInfoDataDictionary;
	public Dictionary<object, StageInfoData> StageInfoDataDictionary;
	public Dictionary<object, StrenthInfoData> StrenthInfoDataDictionary;
	public Dictionary<object, BossInfoData> BossInfoDataDictionary;
	public Dictionary<object, BuffEffectInfoData> BuffEffectInfoDataDictionary;
	public Dictionary<object, BuffInfoData> BuffInfoDataDictionary;
	public Dictionary<object, InstTimeInfoData> InstTimeInfoDataDictionary;
	public Dictionary<object, MusouConditionInfoData> MusouConditionInfoDataDictionary;
	public Dictionary<object, SkillAttackEffectInfoData> SkillAttackEffectInfoDataDictionary;
	public Dictionary<object, SkillBuffEffectInfoData> SkillBuffEffectInfoDataDictionary;
	public Dictionary<object, FightSkillEffectData> SkillEffectInfoDataDictionary;
	public Dictionary<object, SkillInfoData> SkillInfoDataDictionary;
	public Dictionary<object, SkillMoveEffectInfoData> SkillMoveEffectInfoDataDictionary;
	public Dictionary<object, SkillRangeInfoData> SkillRangeInfoDataDictionary;
	public Dictionary<object, SkillRepelInfoData> SkillRepelInfoDataDictionary;
	public Dictionary<object, SkillSummonEffectInfoData> SkillSummonEffectInfoDataDictionary;
	public Dictionary<object, SummonInfoData> SummonInfoDataDictionary;
	public Dictionary<object, TowerInfoData> TowerInfoDataDictionary;
	/// <summary>
	/// Keyed by "vipLevel" rather than "id" (see SetData).
	/// </summary>
	public Dictionary<object, VipInfoData> VipInfoDictionary;
	public Dictionary<object, TeamBuffInfoData> TeamBuffInfoDictionary;
	public Dictionary<object, ModelMovieInfoData> ModelMovieInfoDictionary;
	public Dictionary<object, SigninInfoData> SignInfoDictionary;
	public Dictionary<object, SpecialItemInfoData> SpecialItemInfoDictionary;

	public Dictionary<object, AdventureInfoData> AdventureInfoDataDictionary;

	public Dictionary<object, ContentInfoData> ContentInfoDictionary;
	
	public Dictionary<object, ShareInfoData> ShareInfoDictionary;
    public Dictionary<object, RandomNameInfoData> RandomNameDictionary;
	/// <summary>
	/// Keyed by "type" rather than "id".
	/// </summary>
	public Dictionary<object, MonsterFrenzyInfoData> MonsterFrenzyInfoDictionary;

    public Dictionary<object, BagInfoData> BagInfoDictionary;

    public Dictionary<object, PushInfoData> PushDictionary;
    public Dictionary<object, ZodiacInfoData> ZodiacDictionary;

    public Dictionary<object, DevilStoreInfoData> DevilStoreDictionary;


    public string url = "http://game.example/?act=Index.getConstInfo";
	
	/// <summary>
	/// Steps run in sequence, each waiting for the previous coroutine: hero movement CSV, skill
	/// JSON, then the constant-info payload.
	/// </summary>
	public IEnumerator Init()
	{
        yield return CoroutineUtil.Instance.StartCoroutine(LoadHeromovement());
        yield return CoroutineUtil.Instance.StartCoroutine(LoadSkill());
        // The bundle path is used only when bundles are enabled, AssetMgr reports a non-empty
        // version and RpcBase.isInNet is false. Any other case fetches over the network.
        if (Assets.useAssetBoundle && !string.IsNullOrEmpty(AssetMgr.instance.version) && !RpcBase.isInNet)
        {
            yield return CoroutineUtil.Instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle("Constinfo", false, -1));
            // The TextAsset bytes go through GZIP.Decode, and the result is read by protobuf-net
            // as a GetconstinfoReturnBase.
            MemoryStream ms = new MemoryStream(GZIP.Decode((ResMgr.Instance.LoadResAndClear("Constinfo", false) as TextAsset).bytes));
            SetData(Serializer.Deserialize<GetconstinfoReturnBase>(ms));
        }
        else
        {
            Debug.Log("load from in net");
            RpcGetconstinfo rpc = new RpcGetconstinfo();
            // Waits for the request coroutine to finish before reading rpc.getInfoData.
            yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
            SetData(rpc.getInfoData);
        }
	}

	/// <summary>
	/// Replaces every table dictionary with a new one built from the payload, so references held
	/// from an earlier call keep pointing at the old tables. Most tables are keyed by "id", with
	/// VIP and monster-frenzy tables as exceptions.
	/// </summary>
	public void SetData(GetconstinfoReturnBase data)
	{
        ChapterInfoDataDictionary = Data.ListToDic<ChapterInfoData>(data.ChapterInfo, "id");
        ChestInfoDataDictionary = Data.ListToDic<ChestInfoData>(data.ChestInfo, "id");
        CostInfoDataDictionary = Data.ListToDic<CostInfoData>(data.CostInfo, "id");
        ContentInfoDictionary = Data.ListToDic<ContentInfoData>(data.ContentInfo, "id");
        DropGroupInfoDataDictionary = Data.ListToDic<DropGroupInfoData>(data.DropGroupInfo, "id");
        EquipInfoDataDictionary = Data.ListToDic<EquipInfoData>(data.EquipInfo, "id");
        GoodsInfoDataDictionary = Data.ListToDic<GoodsInfoData>(data.GoodsInfo, "id");
        HeroInfoDataDictionary = Data.ListToDic<HeroInfoData>(data.HeroInfo, "id");
        // ToDictionary throws on a duplicate key, and the (int) cast needs each key to be a boxed
        // int.
        HeroGroupInfoDataDictionary = Data.ListToDic<HeroGroupInfoData>(data.HeroGroupInfo, "id").ToDictionary(p => (int)p.Key, p => p.Value);
        HeroRelationshipInfoDataDictionary = Data.ListToDic<HeroRelationshipInfoData>(data.HeroRelationshipInfo, "id").ToDictionary(p => (int)p.Key, p => p.Value);
        LevelInfoDataDictionary = Data.ListToDic<LevelInfoData>(data.LevelInfo, "id").ToDictionary(p => (int)p.Key, p => p.Value);
        MonsterGroupInfoDataDictionary = Data.ListToDic<MonsterGroupInfoData>(data.MonsterGroupInfo, "id");
        MonsterInfoDataDictionary = Data.ListToDic<MonsterInfoData>(data.MonsterInfo, "id");
        SceneInfoDataDictionary = Data.ListToDic<SceneInfoData>(data.SceneInfo, "id");
        SceneMapInfoDataDictionary = Data.ListToDic<SceneMapInfoData>(data.SceneMapInfo, "id");
        StageInfoDataDictionary = Data.ListToDic<StageInfoData>(data.StageInfo, "id");
        StrenthInfoDataDictionary = Data.ListToDic<StrenthInfoData>(data.StrenthInfo, "id");
        AchievementInfoDataDictionaryBackup = Data.ListToDic<AchievementInfoData>(data.AchievementInfo, "id");

        AwardInfoDataDictionary = Data.ListToDic<AwardInfoData>(data.AwardInfo, "id");
        BossInfoDataDictionary = Data.ListToDic<BossInfoData>(data.BossInfo, "id");
        BuffEffectInfoDataDictionary = Data.ListToDic<BuffEffectInfoData>(data.BuffEffectInfo, "id");
        BuffInfoDataDictionary = Data.ListToDic<BuffInfoData>(data.BuffInfo, "id");
        InstTimeInfoDataDictionary = Data.ListToDic<InstTimeInfoData>(data.InstTimeInfo, "id");
        MusouConditionInfoDataDictionary = Data.ListToDic<MusouConditionInfoData>(data.MusouConditionInfo, "id");
        SkillAttackEffectInfoDataDictionary = Data.ListToDic<SkillAttackEffectInfoData>(data.SkillAttackEffectInfo, "id");
        SkillBuffEffectInfoDataDictionary = Data.ListToDic<SkillBuffEffectInfoData>(data.SkillBuffEffectInfo, "id");
        SkillEffectInfoDataDictionary = Data.ListToDic<FightSkillEffectData>(data.SkillEffectInfo, "id");
        SkillInfoDataDictionary = Data.ListToDic<SkillInfoData>(data.SkillInfo, "id");
        SkillMoveEffectInfoDataDictionary = Data.ListToDic<SkillMoveEffectInfoData>(data.SkillMoveEffectInfo, "id");
        SkillRangeInfoDataDictionary = Data.ListToDic<SkillRangeInfoData>(data.SkillRangeInfo, "id");
        SkillRepelInfoDataDictionary = Data.ListToDic<SkillRepelInfoData>(data.SkillRepelInfo, "id");
        SkillSummonEffectInfoDataDictionary = Data.ListToDic<SkillSummonEffectInfoData>(data.SkillSummonEffectInfo, "id");
        SummonInfoDataDictionary = Data.ListToDic<SummonInfoData>(data.SummonInfo, "id");
        TowerInfoDataDictionary = Data.ListToDic<TowerInfoData>(data.TowerInfo, "id");        
		VipInfoDictionary = Data.ListToDic<VipInfoData>(data.VipInfo, "vipLevel");
		TeamBuffInfoDictionary = Data.ListToDic<TeamBuffInfoData>(data.TeamBuffInfo, "id");
		ModelMovieInfoDictionary = Data.ListToDic<ModelMovieInfoData>(data.ModelMovieInfo, "id");
		SignInfoDictionary = Data.ListToDic<SigninInfoData>(data.SigninInfo, "id");
		SpecialItemInfoDictionary = Data.ListToDic<SpecialItemInfoData>(data.SpecialItemInfo, "id");
		AdventureInfoDataDictionary = Data.ListToDic<AdventureInfoData>(data.AdventureInfo, "id");
        ShareInfoDictionary = Data.ListToDic<ShareInfoData>(data.ShareInfo, "id");
        RandomNameDictionary = Data.ListToDic<RandomNameInfoData>(data.RandomNameInfo, "id");
		MonsterFrenzyInfoDictionary = Data.ListToDic<MonsterFrenzyInfoData>(data.MonsterFrenzyInfo,"type");
        BagInfoDictionary = Data.ListToDic<BagInfoData>(data.BagInfo, "id");
        PushDictionary = Data.ListToDic<PushInfoData>(data.PushInfo, "id");
        ZodiacDictionary = Data.ListToDic<ZodiacInfoData>(data.ZodiacInfo, "id");
        DevilStoreDictionary = Data.ListToDic<DevilStoreInfoData>(data.DevilStoreInfo, "id");
		
		// These two static refreshes run only after every table has been assigned.
		StageInfoData.RefreshStagesCacheValues();
		BuffInfoData.RefreshEffectsCacheValues();
	}
	
	/// <summary>
	/// Returns default(T) when the key is absent, which is null for reference types. A null key
	/// makes TryGetValue throw ArgumentNullException.
	/// </summary>
	public T Get<T>(Dictionary<object, T> source, object key)
	{
		source.TryGetValue(key, out var value);
		return value;
	}
	
	/// <summary>
	/// Parses records separated by '&amp;' and fields separated by ','. For example "3, a, b" gives
	/// id 3, name "a" and model "b". Records with fewer than three fields, such as an empty
	/// trailing one, are skipped. A non-numeric id makes int.Parse throw, and a repeated id keeps
	/// the last record.
	/// </summary>
	public IEnumerator LoadHeromovement()
	{
        HeromovementDictionary = new Dictionary<object, HeromovementData>();
        // With asset bundles on, the bundle must be loaded before LoadResAndClear can find the
        // asset.
        if (Assets.useAssetBoundle)
        {
            yield return CoroutineUtil.Instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle("Csv/Heromovement"));
        }
        string text = (ResMgr.Instance.LoadResAndClear("Csv/Heromovement") as TextAsset).text;

        string[] lines = text.Split('&');
        foreach (string line in lines)
        {
            string[] args = line.Split(',');
            if (args.Length >= 3)
            {
                HeromovementData data = new HeromovementData();
                data.id = int.Parse(args[0].Trim());
                data.name = args[1].Trim();
                data.model = args[2].Trim();
                HeromovementDictionary[data.id] = data;
            }
        }
	}
	
	/// <summary>
	/// Expects a JSON object whose properties each hold an array. Every array element becomes a
	/// FightSkillRecordData through Import, and the list is stored under the property name.
	/// </summary>
	public IEnumerator LoadSkill()
	{
        if (Assets.useAssetBoundle)
        {
            yield return CoroutineUtil.Instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle("Csv/EditorSkill"));
        }
        string text = (ResMgr.Instance.LoadResAndClear("Csv/EditorSkill") as TextAsset).text;

        JSONNode node = JSONNode.Parse(text);
	    SkillRecordList = new Dictionary<string, List<FightSkillRecordData>>();
	    foreach (KeyValuePair<string, JSONNode> hero in node.AsObject)
	    {
	        List<FightSkillRecordData> heroRecords = new List<FightSkillRecordData>();
	        foreach (JSONNode child in hero.Value.AsArray)
	        {
	            FightSkillRecordData record = new FightSkillRecordData();
	            record.Import(child);
	            heroRecords.Add(record);
	        }
	        SkillRecordList[hero.Key] = heroRecords;
	    }
	}

	
	/// <summary>
	/// Returns the first normal stage that has no previous stage and a non-zero chapter. If several
	/// qualify, dictionary enumeration order decides which one is returned. Returns null if none
	/// qualify.
	/// </summary>
	public StageInfoData GetFirstStageInfo()
	{
		foreach(StageInfoData stageInfo in StageInfoDataDictionary.Values)
		{
			if (stageInfo.preStageId == 0 && stageInfo.chapterId != 0 && stageInfo.GetStageType() == StageInfoType.NORMAL)
				return stageInfo;
		}
		return null;
	}

	/// <summary>
	/// Follows GetNextStage links from the first stage. It returns the first stage that is unlocked
	/// but not passed, or the final stage if none is. It needs GetFirstStageInfo to return a stage
	/// and the chain of next links to end.
	/// </summary>
	public StageInfoData GetLastStageInfo()
	{
		StageInfoData stageData = GetFirstStageInfo();
		while(true)
		{
            StageInfoData nextStageData = stageData.GetNextStage();
            if (nextStageData == null)
            {
                return stageData;
            }
            if (stageData.IsUnlock() && !stageData.IsPass())
                return stageData;
			
			stageData = nextStageData;
		}
	}

    /// <summary>
    /// Matches on the stage's id field by a full scan instead of a key lookup, so the cost grows
    /// with the number of stages.
    /// </summary>
    public StageInfoData GetStageInfoByID(int id)
    {
        foreach (StageInfoData stageData in StageInfoDataDictionary.Values)
        {
            if (stageData.id == id)
                return stageData;
        }
        return null;
    }

    /// <summary>
    /// Collects every goods entry bought with USER_BADGE, in dictionary order.
    /// </summary>
    public List<GoodsInfoData> GetBossShopGoodsList()
    {
        List<GoodsInfoData> result = new List<GoodsInfoData>();
        foreach (GoodsInfoData data in GoodsInfoDataDictionary.Values)
        {
            if (data.buyType == UserItemDataBase.USER_BADGE)
                result.Add(data);
        }
        return result;
    }

    public List<GoodsInfoData> GetArenaShopGoodsList()
    {
        List<GoodsInfoData> result = new List<GoodsInfoData>();
        foreach (GoodsInfoData data in GoodsInfoDataDictionary.Values)
        {
            if (data.buyType == UserItemDataBase.USER_ARENA_MEDAL)
                result.Add(data);
        }
        return result;
    }

    public GoodsInfoData GetGoodsInfo(int itemType, int itemId)
    {
        foreach (GoodsInfoData data in GoodsInfoDataDictionary.Values)
        {
            if (data.itemType == itemType && data.itemId == itemId)
                return data;
        }
        return null;
    }

    /// <summary>
    /// Returns the first VIP-category goods entry whose vipLevel equals level, or null.
    /// </summary>
    public GoodsInfoData getVipStoreGoods(int level)
    {
        foreach (GoodsInfoData data in GoodsInfoDataDictionary.Values)
        {
            if (data.category == GoodsInfoData.VIP_TYPE && level == data.vipLevel)
                return data;
        }
        return null;
    }

    public List<InstTimeInfoData> GetInstTimeInfoList(){
		
		List<InstTimeInfoData> data   = new List<InstTimeInfoData>();
		foreach(InstTimeInfoData	model in InstTimeInfoDataDictionary.Values){
			
			data.Add(model);
		}
		
		return data;
	}

    /// <summary>
    /// All four fields must match. The first match in enumeration order is returned.
    /// </summary>
    public StrenthInfoData GetStrenghInfo(int itemType, int targetStar, int material, int level)
    {
        foreach (StrenthInfoData ret in StrenthInfoDataDictionary.Values)
        {
            if (ret.itemType == itemType 
				&& ret.targetStar == targetStar 
				&& ret.material == material 
				&& ret.level == level)
                return ret;
        }
        return null;
    }

    /// <summary>
    /// An awardRule of 0 in the overload below means no rule filter.
    /// </summary>
    public List<AwardInfoData> getAwardByType(int awardType)
    {
        return getAwardByType(awardType, 0);
    }

    /// <summary>
    /// Example: awardType 2 with rule 0 returns every type-2 award; with rule 5 it returns only
    /// type-2 awards whose awardRule is 5.
    /// </summary>
    public List<AwardInfoData> getAwardByType(int awardType, int awardRule)
    {
        List<AwardInfoData> result = new List<AwardInfoData>();
        foreach (AwardInfoData data in AwardInfoDataDictionary.Values)
        {
            if (data.awardType == awardType)
            {
                if (awardRule == 0)
                {
                    result.Add(data);
                }
                else if (data.awardRule == awardRule)
                {
                    result.Add(data);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Uses the indexer, so a missing id throws KeyNotFoundException instead of returning null.
    /// </summary>
    public SkillInfoData GetSkillByID(int skillID)
    {
        return SkillInfoDataDictionary[skillID];
    }

	/// <summary>
	/// Returns the first condition whose skillId matches, or null.
	/// </summary>
	public MusouConditionInfoData GetMusouCondition(int skillID)
	{
		foreach (MusouConditionInfoData d in MusouConditionInfoDataDictionary.Values)
		{
			if(d.skillId == skillID)
				return d;
		}
		
		return null;
	}

    /// <summary>
    /// An exact num match at the given type and star returns at once. Otherwise the result is the
    /// entry with the largest num below the requested num, or null. For example, with nums 2, 4 and
    /// 6 and a request for 5, the differences are 3 and 1, so the 4 entry wins. Entries at or above
    /// num are ignored.
    /// </summary>
    public TeamBuffInfoData GetTeamBuffer(int type, int star, int num)
    {
        int minDiff = 100000;
        List<TeamBuffInfoData> matchStarBuffs = new List<TeamBuffInfoData>();
        TeamBuffInfoData retBuff = null;
        foreach (TeamBuffInfoData teamBuff in TeamBuffInfoDictionary.Values)
        {
            if (teamBuff.type == type && teamBuff.star == star)
            {
                if (teamBuff.num == num)
                {
                    return teamBuff;
                }
                else if (teamBuff.num < num)
                {
                    matchStarBuffs.Add(teamBuff);
                }
            }
        }

        for (int i = 0; i < matchStarBuffs.Count; i++)
        {
            // A strict comparison keeps the earlier candidate on ties. A gap of 100000 or more is
            // never chosen because of the initial minDiff.
            if (num - matchStarBuffs[i].num < minDiff)
            {
                minDiff = num - matchStarBuffs[i].num;
                retBuff = matchStarBuffs[i];
            }
        }

        return retBuff;
    }

    /// <summary>
    /// Keeps goods of the given store category that pass checkOnSale. Goods whose id equals
    /// GoodsInfoData.EQUIP_TYPE are also dropped while the user's vipLevel is below EQUIP_VIP_TYPE.
    /// </summary>
    public List<GoodsInfoData> GetStoreDataByType(StoreType type)
    {
        List<GoodsInfoData> retData = new List<GoodsInfoData>();

        foreach (KeyValuePair<object, GoodsInfoData>data in GoodsInfoDataDictionary)
        {
            if (data.Value.category == (int)type && checkOnSale(data.Value.status,data.Value.onSaleTime,data.Value.saleStopTime))
            {
                if (data.Value.id == GoodsInfoData.EQUIP_TYPE)
                {
                    if (Profile.Instance.user.vipLevel < GoodsInfoData.EQUIP_VIP_TYPE)
                        continue;
                }
                retData.Add(data.Value);
            }
        }

        return retData;
    }

    /// <summary>
    /// Looks for goods in category 99 whose itemId is USER_ENERGY_FULL, returning the first match
    /// or null.
    /// </summary>
    public GoodsInfoData GetEnergyGoodsInfo()
    {
        foreach (KeyValuePair<object, GoodsInfoData> data in GoodsInfoDataDictionary)
        {
            if (data.Value.category == 99 && data.Value.itemId == UserItemDataBase.USER_ENERGY_FULL)
            {
                return data.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first goods entry with the given buyType. If several share it, enumeration order
    /// decides which one.
    /// </summary>
    public GoodsInfoData GetSpiritGoodsInfo(int buyType)
    {
        foreach (KeyValuePair<object, GoodsInfoData> data in GoodsInfoDataDictionary)
        {
            if (data.Value.buyType == buyType)
            {
                return data.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// A startTime or stopTime of 0 means that bound is not applied. Example: with now at 1000,
    /// startTime 1200 gives false (not started), stopTime 900 gives false (ended), and otherwise
    /// status must equal 1.
    /// </summary>
    private bool checkOnSale(int status, int startTime, int stopTime)
    {
        if (TimeUtil.GetNowInt() - startTime < 0 && startTime != 0)
        {
            return false;
        }

        if (stopTime - TimeUtil.GetNowInt() < 0 && stopTime != 0)
        {
            return false;
        }

        if (status != 1)
            return false;

        return true;
    }

	public SpecialItemInfoData GetSpecialItem(int type, int id)
	{
		foreach (SpecialItemInfoData specialItem in SpecialItemInfoDictionary.Values)
		{
			if (specialItem.itemType == type && specialItem.itemId == id)
				return specialItem;
		}
		return null;
	}

    public ContentInfoData GetContentInfo(int type, int id)
    {
        foreach (ContentInfoData data in ContentInfoDictionary.Values)
        {
            if (data.contentType == type && data.contentVar == id)
                return data;
        }
        return null;
    }

    public List<ShareInfoData> getMasterShares()
    {
        List<ShareInfoData> result = new List<ShareInfoData>();
        foreach (ShareInfoData data in ShareInfoDictionary.Values)
        {
            result.Add(data);
        }
        return result;
    }

	public VipInfoData GetVipInfo(int vipLevel)
	{
		foreach (VipInfoData vipInfo in VipInfoDictionary.Values)
		{
            if (vipInfo.vipLevel == vipLevel)
                return vipInfo;
		}
		return null;
	}
	
	/// <summary>
	/// Each matching chest is copied into a new ChestInfoData, and itemNum is multiplied on that
	/// copy, not on the table entry. For example, itemNum 5 with multiNum 3 gives 15.
	/// </summary>
	public List<ChestInfoData> getChestsByChestId(int chestId, int multiNum = 1)
	{
		List<ChestInfoData> chestsRet=new List<ChestInfoData>();
		foreach (ChestInfoData chestInfo in ChestInfoDataDictionary.Values)
		{
			if (chestInfo.chestId == chestId)
			{
				ChestInfoData retData=new ChestInfoData();
				Data.CopyValue(chestInfo,retData);
				retData.itemNum *= multiNum;
				chestsRet.Add(retData);
			}
		}
		return chestsRet;
	}

    /// <summary>
    /// Builds a name from three independently drawn ids: one for the prefix, one for the middle and
    /// one for the suffix. The keys are boxed ints looked up with int keys, so ids 1 to Count-1
    /// must exist.
    /// </summary>
    public string GetRandomNick()
    {
        int randCnt = RandomNameDictionary.Count;
        // Range(int, int) excludes its upper bound, so with 10 entries the ids drawn run from 1 to
        // 9.
        int prefixId = UnityEngine.Random.Range(1, randCnt);
        int middleId = UnityEngine.Random.Range(1, randCnt);
        int postfixId = UnityEngine.Random.Range(1, randCnt);
        return RandomNameDictionary[prefixId].prefix + RandomNameDictionary[middleId].middle + RandomNameDictionary[postfixId].postfix;
    }

    /// <summary>
    /// Requests the icon texture for every hero and every equipment entry, one call per entry.
    /// </summary>
    public void LoadAllIcons()
    {
        foreach (HeroInfoData data in HeroInfoDataDictionary.Values)
        {
            Util.GetIconTexture(data.GetIcon(),true);
        }

        foreach (EquipInfoData data in EquipInfoDataDictionary.Values)
        {
            Util.GetIconTexture(data.GetIcon(), true);
        }
    }

    public List<HeroInfoData> GetHeroByStar(int star)
    {
        List<HeroInfoData> list = new List<HeroInfoData>();
		// 需要屏蔽的武将
		// 曹真
		if(star == 1)
		{
        	// For star 1, ids 112 and 106 go at the front of the list. The indexer throws if
        	// either is missing from the table.
        	list.Add(HeroInfoDataDictionary[112]);
			// 夏侯惇
        	list.Add(HeroInfoDataDictionary[106]);
		}
		// Both ids are excluded from the scan, so they never appear twice. Other heroes also need
		// a non-zero NewHero achievement status.
		foreach (HeroInfoData hero in HeroInfoDataDictionary.Values)
		{
			if (hero.star == star && 
				hero.id != 112 && 
				hero.id != 106 && 
				AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, hero.id) != 0)
				list.Add(hero);
		}
        return list;
    }

    public List<HeroGroupInfoData> GetHeroGroupByStar(int star)
    {
        List<HeroGroupInfoData> list = new List<HeroGroupInfoData>();

        foreach (HeroGroupInfoData heroGroup in HeroGroupInfoDataDictionary.Values)
        {
            // Keeps groups of the requested star for which IsHavedHero returns true.
            if (heroGroup.GetStar() == star && heroGroup.IsHavedHero())
            {
                list.Add(heroGroup);
            }
        }

        return list;
    }

    /// <summary>
    /// Clears the shared icon cache that LoadAllIcons fills.
    /// </summary>
    public void unLoadAllIcons()
    {
        Util.ClearIconCache();
    }
}

//每天的时间管理
public class TimeManager : MonoBehaviour
{
	/// <summary>
	/// The hour of day at which the next refresh fires. It is set at Start and moved forward each
	/// time a refresh fires.
	/// </summary>
	int nextMysteryRefreshHour;

	/// <summary>
	/// The hours are kept in ascending order, which the search in SetNextMysteryRefreshHour relies
	/// on to find the next one.
	/// </summary>
	int[] myteryRefreshTimes = new int[] {9,12,18,21, 33};
	private void Start()
	{
		SetNextMysteryRefreshHour();
	}
	
	void Update()
	{
		// Checked every frame, but it is true only on the frame when the scheduled hour is
		// reached.
		if (IsCanRefreshMystery())
		{
			Debug.LogWarning("Refresh User Mystery!!!!");
			StartCoroutine(refreshUserMystery());
		}
	}
	
	//是否可以刷新神秘商店
	bool IsCanRefreshMystery()
	{
		// When the scheduled hour is reached, the next target is chosen before returning true, so
		// later frames in the same hour see the new target. Example: at 12:00, Hour 12 meets
		// target 12 and the next target becomes 18.
		if (TimeUtil.GetNow().Hour >= nextMysteryRefreshHour)
		{
			SetNextMysteryRefreshHour();
			return true;
		}
		return false;
	}
	
	//设置下一次刷新神秘商店的时间
	void SetNextMysteryRefreshHour()
	{
		// Defaults to the first entry, then takes the first hour strictly later than now. At 10:00
		// that is 12; at 12:00 exactly it is 18.
		nextMysteryRefreshHour = myteryRefreshTimes[0];
		for (int i = 0; i < myteryRefreshTimes.Length; i++)
		{
			if (TimeUtil.GetNow().Hour < myteryRefreshTimes[i])
			{
				nextMysteryRefreshHour = myteryRefreshTimes[i];
				break;
			}
		}
	}
	
	IEnumerator refreshUserMystery()
	{
        // Waits for the mystery RPC request coroutine to finish.
        yield return CoroutineUtil.Instance.StartCoroutine(new RpcGetmysteryfree().GetRequestEnum());
	}
}
