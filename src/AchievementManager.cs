/*
 * Keeps the player's achievement state on top of a static achievement table. Setup copies the
 * backup table and groups the copies by condition in AchieveUserDataDic. It also indexes catalog-4
 * entries into handbook lookups for collection and training. Server snapshots arrive through
 * FormatAchieveInfo. Gameplay events arrive through UpdateAchievement, which advances completeNum;
 * on completion, updateCompelete moves the entry to Rewarding and may trigger dependent entries.
 * Per-AchieveType counters for new, rewarding and duplicated entries are raised and lowered
 * alongside each entry's isNew and isReward, so the counters stay correct only if every flag
 * change goes through these methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager
{
    /// <summary>
    /// Lazy singleton. The setter can replace the instance or set it to null, and the next read of
    /// Instance then builds a new one.
    /// </summary>
    private static AchievementManager instance = null;

    public static AchievementManager Instance
    { get { if (instance == null) { instance = new AchievementManager(); } return instance; } set { instance = value; } }

    /// <summary>
    /// Holds day and week entries whose isPopped is false. FormatAchieveInfo appends to it, and
    /// nothing in this class removes entries.
    /// </summary>
    public List<AchievementInfoData> NewDayAndWeekList = new List<AchievementInfoData>();

    public AchievementManager()
    {
        // Any first access to Instance lands here, so the working table and all groupings exist
        // before any other method runs.
        InitAchieveData();
    }

    public void ClearDayAndWeekFlag()
    {
        // The class has no MonoBehaviour base, so the coroutine runs on CoroutineUtil's behaviour.
        CoroutineUtil.Instance.StartCoroutine(ClearPopFlag());
    }

    private IEnumerator ClearPopFlag()
    {
        string ids = string.Empty;

        // When the list is empty, no request is made and the coroutine only yields once.
        if (NewDayAndWeekList.Count > 0)
        {
            foreach (AchievementInfoData v in NewDayAndWeekList)
            {
                // Joins ids with underscores, with no leading separator: ids 3 and 7 give "3_7".
                ids += (string.IsNullOrEmpty(ids) ? string.Empty : "_") + v.id;
            }

            //发送协议
            yield return CoroutineUtil.Instance.StartCoroutine(new RpcCleanachievestatus(2).GetRequestEnum());

            // Runs only after the request coroutine has finished, because of the yield above.
            // Marking the entries popped stops later FormatAchieveInfo calls from queuing them
            // again.
            foreach (AchievementInfoData v in NewDayAndWeekList)
            {
                v.isPopped = true;
            }
        }
        yield return null;
    }

    //每日检测
    public void FormatAchieveInfo(List<UserAchievementDayDataBase> achievementDay, List<UserAchievementOtherDataBase> achievementOther, List<UserAchievementWeekDataBase> achievementWeek)
    {
        //先清空
        Instance.ClearNewFlag();
        // The ClearNewFlag call above has already zeroed the new counters for types 1 to 5 and
        // cleared isNew on triggered entries. Each day record whose id is in the working table
        // updates that entry in place, and unknown ids are skipped without error. Unpopped entries
        // are queued for the popup.
        foreach (UserAchievementDayDataBase v in achievementDay)
        {
            if (StaticData.Instance.AchievementInfoDataDictionary.ContainsKey(v.id))
            {
                AchievementInfoData data = StaticData.Instance.AchievementInfoDataDictionary[v.id];
                data.SetUserData(v);
                if (!data.isPopped)
                {
                    NewDayAndWeekList.Add(data);
                }
            }
        }
        // Other records update their entries but are never queued in NewDayAndWeekList.
        foreach (UserAchievementOtherDataBase v in achievementOther)
        {
            if (StaticData.Instance.AchievementInfoDataDictionary.ContainsKey(v.id))
            {
                AchievementInfoData data = StaticData.Instance.AchievementInfoDataDictionary[v.id];
                data.SetUserData(v);
            }
        }
        // Week records are handled exactly like day records, including queuing entries that are
        // not yet popped.
        foreach (UserAchievementWeekDataBase v in achievementWeek)
        {
            if (StaticData.Instance.AchievementInfoDataDictionary.ContainsKey(v.id))
            {
                AchievementInfoData data = StaticData.Instance.AchievementInfoDataDictionary[v.id];
                data.SetUserData(v);
                if (!data.isPopped)
                {
                    NewDayAndWeekList.Add(data);
                }
            }
        }
    }

    //初始化从数据层同步
    public void InitAchieveData()
    {
        // A new dictionary is built on each call, so entries from a previous table are dropped.
        // Each entry is a CopyValue copy keyed by its id, so later edits change the copy and leave
        // the backup as it was.
        StaticData.Instance.AchievementInfoDataDictionary = new Dictionary<object, AchievementInfoData>();
        foreach (AchievementInfoData v in StaticData.Instance.AchievementInfoDataDictionaryBackup.Values)
        {
            AchievementInfoData copy = new AchievementInfoData();
            Data.CopyValue(v, copy);
            StaticData.Instance.AchievementInfoDataDictionary.Add(copy.id, copy);
        }
        // The three flag dictionaries are filled with Dictionary.Add for types 1 to 6, so a second
        // InitAchieveData call on the same instance would throw on the duplicate keys.
        InitNewFlagDic();
        InitRwardingFlagDic();
        InitDuplicatedFlagDic();
        // Groups entries by their int condition, one list per condition value. AchieveUserDataDic
        // is declared at the end of the class but is a field initializer, so it already exists
        // when the constructor runs this.
        foreach (KeyValuePair<object, AchievementInfoData> v in StaticData.Instance.AchievementInfoDataDictionary)
        {
            if (!AchieveUserDataDic.ContainsKey(v.Value.condition))
            {
                AchieveUserDataDic.Add(v.Value.condition, new List<AchievementInfoData>());
            }
            AchieveUserDataDic[v.Value.condition].Add(v.Value);
        }

        // Must run after the working table is rebuilt, because it indexes those same copies.
        InitAchieveInfoForCollection();
    }

    #region 任务接口
    //获取DataList
    public List<AchievementInfoData> GetDataBySubType(int subType)
    {
        // Returns the live grouped list, not a copy, so callers change the shared entries. Returns
        // null when no entry has this condition.
        if (AchieveUserDataDic.ContainsKey(subType))
        {
            return AchieveUserDataDic[subType];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 按成就类别取出数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<AchievementInfoData> GetAchieveByCatalog(AchieveType type)
    {
        // Scans every condition group for entries of the requested catalog, keeps only triggered
        // ones, and sorts the result with SortRule.
        List<AchievementInfoData> list = new List<AchievementInfoData>();
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                if (kv.Value[i].catalog == (int)type)
                {
                    // In the Collect catalog, entries 175 and 182 are left out while the player's
                    // newGuide value is 10 or below.
                    if (type == AchieveType.Collect && Profile.Instance.user.newGuide <= 10 &&
                        (kv.Value[i].id == 175 || kv.Value[i].id == 182))
                    { //新手引导
                    }
                    else if (IsTriggered(kv.Value[i]))
                    {
                        list.Add(kv.Value[i]);
                    }
                }
            }
        }
        // The sort puts condition 17 first, then Rewarding, then new, with Rewarded last. See
        // SortRule.
        list.Sort(SortRule);

        return list;
    }

    /// <summary>
    /// 判断该任务是否达到触发条件
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
    public bool IsTriggered(AchievementInfoData v)
    {
        // All of these checks compare RewardType by numeric order. Triggers 2 to 4 with conditions
        // 14 to 16 or 23, and every trigger 1 entry, count as triggered from Untriggered upward.
        // Other trigger 2 to 4 entries need isReward of 0 or more. Unlisted trigger values always
        // count as triggered.
        switch (v.trigger)
        {
            case 2:
            case 3:
            case 4:
                if ((v.condition >= 14 && v.condition <= 16) || v.condition == 23)
                {
                    return v.isReward >= AchievementInfoData.RewardType.Untriggered;
                }
                else
                {
                    return v.isReward >= 0;
                }
            case 1://前置任务
                return v.isReward >= AchievementInfoData.RewardType.Untriggered;
            case 10:
                // Trigger 10 depends on the entry whose id is triggerVar. The dictionary indexer
                // throws KeyNotFoundException if that id is not in the table.
                AchievementInfoData pv = StaticData.Instance.AchievementInfoDataDictionary[v.triggerVar];
                return pv.isReward >= 0;
            default:
                return true;
        }
    }
    #endregion

    #region 图标相关
    //全图鉴中的成就信息
    private Dictionary<AchieveSubType, Dictionary<int, List<AchievementInfoData>>> AchieveInfoInCollect = new Dictionary<AchieveSubType, Dictionary<int, List<AchievementInfoData>>>(); //收录
    /// <summary>
    /// Both lookups are keyed by condition cast to AchieveSubType, then by conditionVar2. Each leaf
    /// list holds every catalog-4 entry that shares that pair. Collect takes conditions 11 to 13
    /// and Train takes 14 to 16.
    /// </summary>
    private Dictionary<AchieveSubType, Dictionary<int, List<AchievementInfoData>>> AchieveInfoInTrain = new Dictionary<AchieveSubType, Dictionary<int, List<AchievementInfoData>>>(); //培养

    //提取全图鉴中的成就信息
    private void InitAchieveInfoForCollection()
    {
        // These two objects are reused as lookup probes: the loop sets an id on them and then
        // calls GetInfo to read that item's static data.
        UserEquipData equip = new UserEquipData();
        UserSkillData skill = new UserSkillData();
        foreach (AchievementInfoData v in StaticData.Instance.AchievementInfoDataDictionary.Values)
        {
            // Only catalog 4 entries are indexed.
            if (v.catalog == 4)
            {
                if (v.condition == 15)
                {
                    equip.equipId = v.conditionVar2;
                    // A condition 15 entry goes into Train only when its conditionVar1 equals the
                    // equipment's maxStrenthLevel. Otherwise it is left out of both lookups.
                    if (equip.GetInfo().maxStrenthLevel == v.conditionVar1)
                    {
                        SetAchieveStatus(v, AchieveInfoInTrain);
                    }
                }
                else if (v.condition == 14)
                {
                    SetAchieveStatus(v, AchieveInfoInTrain);
                }
                else if (v.condition == 16)
                {
                    skill.skillId = v.conditionVar2;
                    // A condition 16 entry goes into Train only when its conditionVar1 equals the
                    // skill's strength level count.
                    if (v.conditionVar1 == skill.GetInfo().GetStrLevelCount())
                    {
                        SetAchieveStatus(v, AchieveInfoInTrain);
                    }
                }

                // This check is separate from the chain above, but conditions 11 to 13 never match
                // it, so each entry lands in at most one lookup.
                if ((v.condition == 11) || (v.condition == 12) ||
                    (v.condition == 13))
                {
                    SetAchieveStatus(v, AchieveInfoInCollect);
                }
            }
        }
    }

    /// <summary>
    /// Creates both nesting levels when they are missing, then appends. For example, two condition
    /// 11 entries with conditionVar2 5 both end up in Collect[11][5].
    /// </summary>
    private void SetAchieveStatus(AchievementInfoData item, Dictionary<AchieveSubType, Dictionary<int, List<AchievementInfoData>>> container)
    {
        if (!container.ContainsKey((AchieveSubType)item.condition))
        {
            container.Add((AchieveSubType)item.condition, new Dictionary<int, List<AchievementInfoData>>());
        }
        if (!container[(AchieveSubType)item.condition].ContainsKey(item.conditionVar2))
        {
            container[(AchieveSubType)item.condition][item.conditionVar2] = new List<AchievementInfoData>();
        }
        container[(AchieveSubType)item.condition][item.conditionVar2].Add(item);
    }

    /// <summary>
    /// Returns the pair {collection key, training key}. Any condition other than the three listed
    /// keeps the hero defaults.
    /// </summary>
    private AchieveSubType[] getSubType(AchieveCondition type)
    {
        AchieveSubType catalog = AchieveSubType.GetHero;
        AchieveSubType train = AchieveSubType.HeroMaxLevel;

        switch (type)
        {
            case AchieveCondition.NewHero:
                catalog = AchieveSubType.GetHero;
                train = AchieveSubType.HeroMaxLevel;
                break;
            case AchieveCondition.NewEquip:
                catalog = AchieveSubType.GetEquip;
                train = AchieveSubType.EquipMaxLevel;
                break;
            case AchieveCondition.NewSkill:
                catalog = AchieveSubType.GetSkill;
                train = AchieveSubType.SkillMaxLevel;
                break;
        }

        return new AchieveSubType[] { catalog, train };
    }

    /// <summary>
    /// Counts the conditionVar2 groups under the collection key in which every entry is past
    /// Untriggered.
    /// </summary>
    public int GetAchieveInfoGot(AchieveCondition condition)
    {
        int count = 0;
        AchieveSubType[] quest = getSubType(condition);
        if (AchieveInfoInCollect.ContainsKey(quest[0]))
        {
            foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveInfoInCollect[quest[0]])
            {
                if (checkValid(kv.Value))
                {
                    count++;
                }
            }
        }
        return count;
    }

    public void ClearCollectionNewTagInAchieveInfo(AchieveCondition condition, int id)
    {
        AchieveSubType[] quest = getSubType(condition);
        if (AchieveInfoInCollect.ContainsKey(quest[0]))
        {
            // Clears a group's handbook flags only when every entry in it still has handBookNew
            // set, which is the same test GetAchieveInfoStatus uses to show "new".
            if (AchieveInfoInCollect[quest[0]].ContainsKey(id) && checkHandBookNew(AchieveInfoInCollect[quest[0]][id]))
            {
                clearHandBookNew(AchieveInfoInCollect[quest[0]][id]);
            }
        }
    }

    /// <summary>
    /// Result codes: 0 means not collected; 1 means collected with every entry still flagged new; 2
    /// means collected but at least one entry no longer new; 3 means the training group is
    /// complete. Code 3 overrides 1 and 2. For example, a collected group with one unflagged entry
    /// gives 2, and if its training group is also valid the result is 3.
    /// </summary>
    public int GetAchieveInfoStatus(AchieveCondition condition, int id)
    {
        int count = 0;
        AchieveSubType[] quest = getSubType(condition);
        if (AchieveInfoInCollect.ContainsKey(quest[0]))
        {
            if (AchieveInfoInCollect[quest[0]].ContainsKey(id) && checkValid(AchieveInfoInCollect[quest[0]][id]))
            {
                count = 1;
                if (!checkHandBookNew(AchieveInfoInCollect[quest[0]][id])) //展示new
                {
                    count = 2;
                }
            }
        }
        if (AchieveInfoInTrain.ContainsKey(quest[1]))
        {
            if (AchieveInfoInTrain[quest[1]].ContainsKey(id) && checkValid(AchieveInfoInTrain[quest[1]][id]))
            {
                count = 3;
            }
        }
        return count;
    }

    /// <summary>
    /// True when every entry is above Untriggered. An empty list also returns true.
    /// </summary>
    private bool checkValid(List<AchievementInfoData> list)
    {
        foreach (AchievementInfoData v in list)
        {
            if (v.isReward <= AchievementInfoData.RewardType.Untriggered)
            {
                return false;
            }
        }
        return true;
    }

    //重置成就信息里的new标记
    public void ResetHandBookNew(AchieveCondition condition)
    {
        // Both lookups are read with the indexer, so this throws KeyNotFoundException if no entry
        // was indexed under the mapped keys. Ids whose flag was on are recorded before the flags
        // are cleared.
        AchieveSubType[] quest = getSubType(condition);
        resetHandBookNew(AchieveInfoInCollect[quest[0]]);
        resetHandBookNew(AchieveInfoInTrain[quest[1]]);
        //更新数据到服务端
        string ids = GetHandBookNewChanged();
        // GetHandBookNewChanged also empties the pending id list, so each recorded id is reported
        // only once.
        if (ids.Length == 0)
        {
            return;
        }
        // The request is started only when at least one flag actually changed.
        CoroutineUtil.Instance.StartCoroutine(ResetHandBookNew(ids));
    }

    //一键重置,不向服务器请求
    public string GetAllCollectionNew()
    {
        // Collects ids of all flagged entries in the three collection and training pairs without
        // clearing any flag. The string returned here is what ClearAllCollectionNew takes.
        AchieveCondition[] conditions = new AchieveCondition[] { AchieveCondition.NewHero, AchieveCondition.NewEquip, AchieveCondition.NewSkill };
        foreach (AchieveCondition condition in conditions)
        {
            AchieveSubType[] quest = getSubType(condition);
            GetHandBookNew(AchieveInfoInCollect[quest[0]]);
            GetHandBookNew(AchieveInfoInTrain[quest[1]]);
        }
        string ids = GetHandBookNewChanged();
        return ids;
    }

    //一键重置,向服务器请求
    public IEnumerator ClearAllCollectionNew(string ids)
    {
        // An empty id string means nothing was flagged, so no flags are touched and no request is
        // sent.
        if (ids.Length == 0)
        {
            yield break;
        }
        // Clears every handBookNew flag in the three pairs locally, then waits for the clear
        // request to finish.
        AchieveCondition[] conditions = new AchieveCondition[] { AchieveCondition.NewHero, AchieveCondition.NewEquip, AchieveCondition.NewSkill };
        foreach (AchieveCondition condition in conditions)
        {
            AchieveSubType[] quest = getSubType(condition);
            foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveInfoInCollect[quest[0]])
            {
                foreach (AchievementInfoData v in kv.Value)
                {
                    if (v.handBookNew)
                    {
                        v.handBookNew = false;
                    }
                }
            }
            foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveInfoInTrain[quest[1]])
            {
                foreach (AchievementInfoData v in kv.Value)
                {
                    if (v.handBookNew)
                    {
                        v.handBookNew = false;
                    }
                }
            }
        }
        yield return CoroutineUtil.Instance.StartCoroutine(ResetHandBookNew(ids));
    }

    /// <summary>
    /// Pending ids whose handbook flag was seen on. Contains checks keep each id listed once until
    /// GetHandBookNewChanged consumes the list.
    /// </summary>
    private List<int> recordHandBookNewUpdate = new List<int>();
    private string GetHandBookNewChanged()
    {
        // For example, pending ids [4, 9] give "4_9", and the list is then emptied.
        string ids = string.Empty;
        foreach (int id in recordHandBookNewUpdate)
        {
            if (ids.Length > 0)
            {
                ids += "_";
            }
            ids += id;
        }
        recordHandBookNewUpdate.Clear();
        return ids;
    }

    /// <summary>
    /// Wraps the clear request so callers can yield on it until it completes.
    /// </summary>
    private IEnumerator ResetHandBookNew(string ids)
    {
        //发送协议
        yield return CoroutineUtil.Instance.StartCoroutine(new RpcClearhandbooknew().GetRequestEnum());
    }

    /// <summary>
    /// Records each flagged id before turning its flag off. Recording after the clear would miss
    /// every entry.
    /// </summary>
    private void resetHandBookNew(Dictionary<int, List<AchievementInfoData>> dic)
    {
        //关闭图标提示
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in dic)
        {
            foreach (AchievementInfoData v in kv.Value)
            {
                if (v.handBookNew && !recordHandBookNewUpdate.Contains(v.id))
                {
                    recordHandBookNewUpdate.Add(v.id);
                }
                v.handBookNew = false;
            }
        }
    }

    /// <summary>
    /// Same recording as resetHandBookNew, but the flags are left on.
    /// </summary>
    private void GetHandBookNew(Dictionary<int, List<AchievementInfoData>> dic)
    {
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in dic)
        {
            foreach (AchievementInfoData v in kv.Value)
            {
                if (v.handBookNew && !recordHandBookNewUpdate.Contains(v.id))
                {
                    recordHandBookNewUpdate.Add(v.id);
                }
            }
        }
    }

    /// <summary>
    /// True only when every entry in the list has handBookNew set. An empty list also returns true.
    /// </summary>
    private bool checkHandBookNew(List<AchievementInfoData> list)
    {
        bool mark = true;
        foreach (AchievementInfoData v in list)
        {
            if (!v.handBookNew)
            {
                mark = false;
            }
        }
        return mark;
    }

    private void clearHandBookNew(List<AchievementInfoData> list)
    {
        foreach (AchievementInfoData v in list)
        {
            if (v.handBookNew)
            {
                v.handBookNew = false;
                // Maps conditions 11, 12 and 13 to ItemType 1, 2 and 3 (condition − 10), so
                // Profile drops one collection mark for each entry cleared.
                Profile.Instance.RemoveCollectionInfo((ItemType)(v.condition - 11 + 1));
            }
        }
    }
    #endregion

    #region 其他
    //刷新日常需要
    public void RefreshRoutineAchieve(AchieveType achieveType)
    {
        // Works only on triggered entries of this catalog, as returned by GetAchieveByCatalog.
        List<AchievementInfoData> achieveList = GetAchieveByCatalog(achieveType);
        foreach (AchievementInfoData v in achieveList)
        {
            // Overdue entries are triggered again, which resets their progress to UnComplete.
            // Condition 17 entries and entries still waiting to be claimed are excluded.
            if (v.isOverdue()
                && v.condition != 17
                && v.isReward != AchievementInfoData.RewardType.Rewarding)
            {
                TriggerAchieve(v);
            }
            //六大类任务七天奖励成为未领取
            if (v.isOverdue() && v.condition != 24 && v.isReward == AchievementInfoData.RewardType.Rewarded)
            {
                // The first branch has already turned every overdue non-17 entry into UnComplete,
                // so this branch can only change condition 17 entries back to Rewarding. The new
                // time starts a fresh period.
                v.lastModityTime = TimeUtil.GetNowInt();
                v.isReward = AchievementInfoData.RewardType.Rewarding;
                //成就标记
                AddRewardingFlag((AchieveType)v.catalog);
                AchieveTipsManager.instance.UpdateAchieveList(v);
            }
        }
    }

    //排序
    private int SortRule(AchievementInfoData v, AchievementInfoData v1)
    {
        // Order used: condition 17 first, then Rewarding, then isNew, then everything else, with
        // Rewarded last; ties are broken by ascending id. For example, a Rewarding id 5 sorts
        // before a new UnComplete id 2.
        if (v1.condition == 17 && v.condition != 17)
        {
            return 1;
        }
        else if (v.condition == 17 && v1.condition != 17)
        {
            return -1;
        }
        else if (v1.isReward == AchievementInfoData.RewardType.Rewarding && v.isReward != AchievementInfoData.RewardType.Rewarding)
        {
            return 1;
        }
        else if (v.isReward == AchievementInfoData.RewardType.Rewarding && v1.isReward != AchievementInfoData.RewardType.Rewarding)
        {
            return -1;
        }
        else if (v1.isNew && !v.isNew)
        {
            return 1;
        }
        else if (!v1.isNew && v.isNew)
        {
            return -1;
        }
        else if (v1.isReward == AchievementInfoData.RewardType.Rewarded && v.isReward != AchievementInfoData.RewardType.Rewarded)
        {
            return -1;
        }
        else if (v.isReward == AchievementInfoData.RewardType.Rewarded && v1.isReward != AchievementInfoData.RewardType.Rewarded)
        {
            return 1;
        }
        else
        {
            if (v1.id < v.id)
            {
                return 1;
            }
            else if (v1.id > v.id)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
    #region   重构部分new标记的处理规则
    //标记 [(成就类型)刚触发数]
    private Dictionary<AchieveType, int> newFlagDic = new Dictionary<AchieveType, int>();
    //标记 [(成就类型)领取中数]
    private Dictionary<AchieveType, int> rewardingFlagDic = new Dictionary<AchieveType, int>();
    //标记 [(成就类型)重复任务数]
    private Dictionary<AchieveType, int> duplicatedFlagDic = new Dictionary<AchieveType, int>();
    //领取奖励new的标记
    private string newFlagIDs = string.Empty;

    /// <summary>
    /// 初始化New数据
    /// </summary>
    private void InitNewFlagDic()
    {
        // Counters exist only for types 1 to 6, so AchieveType values outside that range throw
        // KeyNotFoundException in the Add, Get and Clear methods.
        for (int i = 1; i < 7; i++)
        {
            newFlagDic.Add((AchieveType)i, 0);
        }
    }
    private void InitRwardingFlagDic()
    {
        for (int i = 1; i < 7; i++)
        {
            rewardingFlagDic.Add((AchieveType)i, 0);
        }
    }
    private void InitDuplicatedFlagDic()
    {
        for (int i = 1; i < 7; i++)
        {
            duplicatedFlagDic.Add((AchieveType)i, 0);
        }
    }
    /// <summary>
    /// new数据增加
    /// </summary>
    /// <param name="type"></param>
    public void AddNewFlag(AchieveType type)
    {
        // Raised each time an entry is flagged new, by TriggerAchieve or by updateCompelete.
        newFlagDic[type]++;
    }
    public void AddRewardingFlag(AchieveType type)
    {
        rewardingFlagDic[type]++;
    }
    public void AddDuplicatedFlag(AchieveType type)
    {
        duplicatedFlagDic[type]++;
    }
    /// <summary>
    /// 清空New标志(成就界面)
    /// </summary>
    public void ClearNewFlag(AchieveType type)
    {
        // Zeroes the new and duplicated counts for one type and clears isNew on its entries. The
        // rewarding count is kept because unclaimed rewards are still pending.
        newFlagDic[type] = 0;
        duplicatedFlagDic[type] = 0;
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                if (kv.Value[i].catalog == (int)type)
                {
                    kv.Value[i].isNew = false;
                }
            }
        }

    }
    //一键清空
    public void ClearNewFlag()
    {
        // Only types 1 to 5 are zeroed here, so the type 6 counter keeps its value.
        for (int i = 1; i < 6; i++) //除了巨兽成就
        {
            newFlagDic[(AchieveType)i] = 0;
        }
        // isNew is cleared on every triggered entry, whatever its catalog.
        foreach (AchievementInfoData v in StaticData.Instance.AchievementInfoDataDictionary.Values)
        {
            if (IsTriggered(v))
            {
                v.isNew = false;
            }
        }
        ClearDuplicatedFlag();
    }
    //清空duplicated标志(成就界面)
    public void ClearDuplicatedFlag()
    {
        for (int i = 1; i < 6; i++) //除了巨兽成就
        {
            duplicatedFlagDic[(AchieveType)i] = 0;
        }
    }
    //清空新任务标记（红点） 领取奖励的时候
    public void ClearNewFlag(AchievementInfoData v)
    {
        // Lowers the counters only when the entry is both new and triggered, so one flagged entry
        // lowers them at most once.
        if (v.isNew && IsTriggered(v))
        {
            //庶务处被清空，另外被duplicated管理的任务也会被清除
            if (v.IsDuplicated())
            {
                duplicatedFlagDic[(AchieveType)v.catalog]--;
            }
            newFlagDic[(AchieveType)v.catalog]--;
            v.isNew = false;
            // Appends the id to newFlagIDs unless it is already listed, so GetNewFlag callers see
            // it.
            UpdateNewFlag(v);
        }
    }
    /// <summary>
    /// 减少领取数量
    /// </summary>
    /// <param name="v"></param>
    public void ClearRewardingFlag(AchievementInfoData v)
    {
        // Acts only while the entry is still Rewarding, so callers must call this before changing
        // isReward. UpdateReward does this.
        if (v.isReward == AchievementInfoData.RewardType.Rewarding)
        {
            rewardingFlagDic[(AchieveType)v.catalog]--;
            if (v.IsDuplicated())
            {
                duplicatedFlagDic[(AchieveType)v.catalog]--;
            }
        }
    }
    /// <summary>
    /// 图标提示数据处理
    /// </summary>
    /// <returns></returns>
    public string ComposeNewFlag()
    {
        // Rebuilds the list from scratch from entries that are new and triggered, for example
        // "12_40". GetNewFlag later returns the same string.
        newFlagIDs = string.Empty;

        foreach (AchievementInfoData v in StaticData.Instance.AchievementInfoDataDictionary.Values)
        {
            if (v.isNew && IsTriggered(v))
            {
                if (newFlagIDs.Length > 0)
                {
                    newFlagIDs += "_";
                }
                newFlagIDs += v.id;
            }
        }
        return newFlagIDs;
    }

    public string GetNewFlag()
    {
        return newFlagIDs;
    }

    public void UpdateNewFlag(AchievementInfoData v)
    {
        // Splitting an empty string gives one empty piece, which is why the first piece is checked
        // before parsing. Every piece comes from an appended int, so int.Parse gets digits. For
        // example, with "3_8", id 5 gives "3_8_5" and id 8 leaves it unchanged.
        string[] ids = newFlagIDs.Split('_');
        int id = 0;
        if (ids.Length > 0 && !string.IsNullOrEmpty(ids[0]))
        {
            for (int i = 0; i < ids.Length; i++)
            {
                id = int.Parse(ids[i]);
                if (v.id == id)
                {
                    return;
                }
            }
        }
        if (!string.IsNullOrEmpty(newFlagIDs))
        {
            newFlagIDs += "_";
        }
        newFlagIDs += v.id;
    }

    public int GetNewFlagValue(AchieveType type)
    {
        return newFlagDic[type];
    }

    public int GetRewardingFlagValue(AchieveType type)
    {
        return rewardingFlagDic[type];
    }


    private Dictionary<int, bool> recordUpdateNew = new Dictionary<int, bool>();  //用新手导引不用flag的任务
    public void RecordUpdateNewFlg()
    {
        // Each entry sits in exactly one condition list, so the ids added here do not repeat.
        recordUpdateNew.Clear();
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                recordUpdateNew.Add(kv.Value[i].id, kv.Value[i].isNew);
            }
        }
    }
    public string CompareUpdateNewFlag()
    {
        string ids = string.Empty;
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                // Lists ids that were new at the last RecordUpdateNewFlg and are no longer new.
                // That snapshot must be taken first, because the indexer throws for ids missing
                // from it.
                if (!kv.Value[i].isNew && recordUpdateNew[kv.Value[i].id])
                {
                    if (ids.Length > 0)
                    {
                        ids += "_";
                    }
                    ids += kv.Value[i].id;
                }
            }
        }
        return ids;
    }

    /// <summary>
    /// Ids touched by UpdateAchievement, in call order. No duplicate check is made, so the same
    /// entry updated twice shows up twice, as in "4_4".
    /// </summary>
    private List<int> recordUpdate = new List<int>();
    private void recordUpdateFlg(int id)
    {
        recordUpdate.Add(id);
    }
    public string GetUpdateFlag()
    {
        string ids = string.Empty;
        foreach (int id in recordUpdate)
        {
            if (ids.Length > 0)
            {
                ids += "_";
            }
            ids += id;
        }
        // Emptied after each read, so every update is reported once.
        recordUpdate.Clear();
        return ids;
    }
    #endregion
    #endregion

    #region 领取
    /// <summary>
    /// 返回领取数组
    /// </summary>
    /// <param name="isSingle"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public string[] FormatIds(bool isSingle, int param)
    {
        // In single mode, param is one achievement id. Otherwise param is a catalog number, and
        // the result holds the ids of that catalog's Rewarding entries.
        List<string> idList = new List<string>();
        if (isSingle)
        {
            idList.Add(param.ToString());
        }
        else
        {
            foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    if (kv.Value[i].catalog == param && kv.Value[i].isReward == AchievementInfoData.RewardType.Rewarding)
                    {
                        idList.Add(kv.Value[i].id.ToString());
                    }
                }
            }
        }
        return idList.ToArray();
    }

    /// <summary>
    /// 领取后更新数据
    /// </summary>
    /// <param name="isSingle"></param>
    /// <param name="param"></param>
    public void UpdateReward(bool isSingle, int param)
    {
        // Single claim: every grouped entry with this id is cleared and set to Rewarded.
        if (isSingle)
        {
            foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    if (param == kv.Value[i].id)
                    {
                        if (kv.Value[i].condition == 17)
                        {
                            // Claiming a condition 17 entry calls AddGrow(-1) on the user.
                            Profile.Instance.user.AddGrow(-1);
                        }
                        ClearNewFlag(kv.Value[i]);
                        // Runs before isReward is changed, because ClearRewardingFlag only acts
                        // while the entry is still Rewarding.
                        ClearRewardingFlag(kv.Value[i]);
                        kv.Value[i].isReward = AchievementInfoData.RewardType.Rewarded;
                        // Claiming can start a new round for overdue Rewarded entries. See
                        // CheckAfterReward.
                        CheckAfterReward(kv.Value[i]);
                    }
                }
            }
        }
        else
        {
            //先处理所有任务都会得到清空的情况
            ClearNewFlag((AchieveType)param);
            // ClearNewFlag for the type has already zeroed its new and duplicated counts, so only
            // the rewarding count is lowered per entry here.
            foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    if (kv.Value[i].catalog == param && kv.Value[i].isReward == AchievementInfoData.RewardType.Rewarding)
                    {
                        ClearRewardingFlag(kv.Value[i]);
                        if (kv.Value[i].condition == 17)
                        {
                            Profile.Instance.user.AddGrow(-1);
                        }
                        kv.Value[i].isReward = AchievementInfoData.RewardType.Rewarded;
                        CheckAfterReward(kv.Value[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks every entry as not new and Rewarded without touching the counters or newFlagIDs.
    /// </summary>
    public void ReleaseRewardFlag()
    {
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                kv.Value[i].isNew = false;
                kv.Value[i].isReward = AchievementInfoData.RewardType.Rewarded;
            }
        }
    }

    /// <summary>
    /// 玩家主动开启成长基金
    /// </summary>
    public void TryActiveFundAchievement()
    {
        // Uses the first condition 17 entry and triggers it only if it has not yet been triggered.
        List<AchievementInfoData> DataList = GetDataBySubType(17);
        if (DataList.Count > 0)
        {
            var data = DataList[0];
            if (data.isReward <= AchievementInfoData.RewardType.Untriggered)
            {
                TriggerAchieve(data);
            }
        }
    }

    #endregion

    #region 触发
    //任务触发
    private void TriggerAchieve(AchievementInfoData achieveData)
    {
        // Flags the entry as new for both the achievement list and the handbook, and raises the
        // new counter for its catalog.
        achieveData.isNew = true;
        AddNewFlag((AchieveType)achieveData.catalog);

        achieveData.handBookNew = true;
        // Entries triggered by a prerequisite (triggers 1 and 10) keep their progress. All other
        // entries start again from 0.
        if (achieveData.trigger != 1 && achieveData.trigger != 10)
        {
            achieveData.completeNum = 0;
        }

        // Condition 14 entries start at a count of 1.
        if (achieveData.condition == 14)
        {
            achieveData.completeNum = 1;
        }

        //7天任务需要触发时间
        if (achieveData.catalog == 1 || achieveData.catalog == 2)
        {
            // Catalogs 1 and 2 record the trigger time.
            achieveData.lastModityTime = TimeUtil.GetNowInt();
        }

        // Condition 17 entries skip the progress stage and can be claimed at once, so they are
        // counted as both duplicated and rewarding.
        if (achieveData.condition == 17)
        {
            achieveData.isReward = AchievementInfoData.RewardType.Rewarding;
            AddDuplicatedFlag((AchieveType)achieveData.catalog);
            AddRewardingFlag((AchieveType)achieveData.catalog);
        }
        else
        {
            achieveData.isReward = AchievementInfoData.RewardType.UnComplete;
        }
        UpdateNewFlag(achieveData);
        AchieveTipsManager.instance.UpdateAchieveList(achieveData);
    }
    /// <summary>
    /// 触发任务
    /// </summary>
    private void checkTriggerNew(AchievementInfoData infoData)
    {
        // Called after infoData completes. Trigger 1 and 10 entries whose triggerVar is the
        // completed id are triggered. For example, an entry with trigger 1 and triggerVar 30
        // starts when id 30 completes.
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                if (kv.Value[i].trigger == 1 || kv.Value[i].trigger == 10)
                {
                    if (kv.Value[i].triggerVar == infoData.id)
                    {
                        TriggerAchieve(kv.Value[i]);
                    }
                }
                else if (kv.Value[i].trigger == 2 || kv.Value[i].trigger == 3 || kv.Value[i].trigger == 4)
                {
                    // A trigger 2 to 4 entry starts when it shares trigger and triggerVar with the
                    // completed entry, is not that entry, and has isReward below 0. This happens
                    // only when the completed entry has condition 11 to 13.
                    if ((kv.Value[i].trigger == infoData.trigger)
                        && (kv.Value[i].triggerVar == infoData.triggerVar)
                        && kv.Value[i] != infoData
                        && kv.Value[i].isReward < 0)
                    {
                        if (infoData.condition == 11
                            || infoData.condition == 12
                            || infoData.condition == 13)
                        {
                            // TriggerAchieve leaves the entry UnComplete, so this does not cascade
                            // into further completions.
                            TriggerAchieve(kv.Value[i]);
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region 奖励
    private void CheckAfterReward(AchievementInfoData infoData)
    {
        foreach (KeyValuePair<int, List<AchievementInfoData>> kv in AchieveUserDataDic)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                // After any claim, every Rewarded and overdue entry in all catalogs is triggered
                // again, except conditions 17 and 25.
                if (kv.Value[i].isReward == AchievementInfoData.RewardType.Rewarded && kv.Value[i].isOverdue() && kv.Value[i].condition != 17 && kv.Value[i].condition != 25)
                {
                    TriggerAchieve(kv.Value[i]);
                }
            }
        }
    }
    #endregion

    #region 更新任务
    public void UpdateAchievement(AchieveSubType quest, params object[] param)
    {
        // param[0] is the progress value and param[1] is the id matched against conditionVar2.
        // Both are unboxed as int, so they must be boxed ints.
        List<AchievementInfoData> DataList = GetDataBySubType((int)quest);

        if (param == null || DataList == null)
        {
            return;
        }

        // Only entries not yet complete (Untriggered or UnComplete) are counted. These comparisons
        // depend on the numeric order of the RewardType members.
        for (int i = 0; i < DataList.Count; i++)
        {
            // Entries already Rewarding or Rewarded are skipped, so updateCompelete runs at most
            // once per round.
            if (DataList[i].isReward > AchievementInfoData.RewardType.UnComplete)
            {
                continue;
            }

            switch (quest)
            {
                case AchieveSubType.AchieveStar://累计获得
                case AchieveSubType.LimitDungen:
                case AchieveSubType.AchieveDiamond:
                    // Progress adds up and is capped at conditionVar1. For example, with target
                    // 10, count 8 and param[0] 5, the count becomes 13, is capped to 10, and the
                    // entry completes. These cases do not record the id for GetUpdateFlag.
                    DataList[i].completeNum += (int)param[0];
                    DataList[i].completeNum = Mathf.Min(DataList[i].completeNum, DataList[i].conditionVar1);
                    if (DataList[i].completeNum == DataList[i].conditionVar1)
                    {
                        updateCompelete(DataList[i]);
                    }
                    break;
                case AchieveSubType.PassDungon://副本要判断ID
                case AchieveSubType.BooldWin:
                case AchieveSubType.ChallengeTown:
                case AchieveSubType.ChallengeBlood:
                case AchieveSubType.GiveFriendShip:
                    // A conditionVar2 of 0 matches any id. Catalogs 1 and 2 add up progress, while
                    // other catalogs take param[0] as the new absolute count.
                    if ((int)param[1] == DataList[i].conditionVar2 || DataList[i].conditionVar2 == 0)
                    {
                        recordUpdateFlg(DataList[i].id);
                        if (DataList[i].catalog == 1 || DataList[i].catalog == 2)
                        {
                            DataList[i].completeNum += (int)param[0];
                        }
                        else
                        {
                            DataList[i].completeNum = (int)param[0];
                        }
                        DataList[i].completeNum = Mathf.Min(DataList[i].completeNum, DataList[i].conditionVar1);
                        if (DataList[i].completeNum == DataList[i].conditionVar1)
                        {
                            updateCompelete(DataList[i]);
                        }
                    }
                    break;
                case AchieveSubType.BooldFail:
                case AchieveSubType.DungonWithHero:
                    // Completes at once only when both the id and param[0] match exactly.
                    if ((int)param[1] == DataList[i].conditionVar2 && (int)param[0] == DataList[i].conditionVar1)
                    {
                        recordUpdateFlg(DataList[i].id);
                        DataList[i].completeNum = 1;
                        updateCompelete(DataList[i]);
                    }
                    break;
                case AchieveSubType.SkillMaxLevel:
                    // The id must equal conditionVar2 plus conditionVar1. For example,
                    // conditionVar2 100 and conditionVar1 3 need param[1] 103.
                    if ((int)param[1] == DataList[i].conditionVar2 + DataList[i].conditionVar1 || DataList[i].conditionVar2 == 0)
                    {
                        recordUpdateFlg(DataList[i].id);
                        DataList[i].completeNum = (int)param[0];
                        DataList[i].completeNum = Mathf.Min(DataList[i].completeNum, DataList[i].conditionVar1);
                        if (DataList[i].completeNum == DataList[i].conditionVar1)
                        {
                            updateCompelete(DataList[i]);
                        }
                    }
                    break;
                default:
                    // Any other subtype takes param[0] as the absolute count, capped at the
                    // target.
                    if ((int)param[1] == DataList[i].conditionVar2 || DataList[i].conditionVar2 == 0)
                    {
                        recordUpdateFlg(DataList[i].id);
                        DataList[i].completeNum = (int)param[0];
                        DataList[i].completeNum = Mathf.Min(DataList[i].completeNum, DataList[i].conditionVar1);
                        if (DataList[i].completeNum == DataList[i].conditionVar1)
                        {
                            updateCompelete(DataList[i]);
                        }
                    }
                    break;
            }
        }

        // The friend screen refreshes only when it has an instance.
        if(FriendUI.instance)
            FriendUI.instance.setMasterAchieve();
    }

    //更新完成时
    private void updateCompelete(AchievementInfoData item)
    {
        // A trigger 1 entry that is still Untriggered does not complete: it waits for its
        // prerequisite to trigger it.
        if (item.trigger == 1 && item.isReward == AchievementInfoData.RewardType.Untriggered)
        {
            return;
        }
        item.handBookNew = true;
        // An entry completing straight from Untriggered had not been flagged new yet, so it is
        // flagged and counted here.
        if (item.isReward == AchievementInfoData.RewardType.Untriggered)
        {
            item.isNew = true;
            AddNewFlag((AchieveType)item.catalog);
            UpdateNewFlag(item);
        }
        // Marks the entry as claimable, raises the rewarding count, and raises the duplicated
        // count when IsDuplicated holds.
        item.isReward = AchievementInfoData.RewardType.Rewarding;
        AddRewardingFlag((AchieveType)item.catalog);
        if (item.IsDuplicated())
        {
            AddDuplicatedFlag((AchieveType)item.catalog);
        }
#region 新手引导
        if (GuideManager.instance != null)
        {
            // Starts the matching guide routine when the completed entry is one of the guide
            // achievements and the user is at the matching guide step.
            if (item.id == AchievementInfoData.firstSkillAchieve && Profile.Instance.user.newGuide == UserDataBase.GUIDE_GODSHIP_AWARD)
            {
                Debug.Log("achieve desc: " + item.desc);
                Main.instance.StartCoroutine(GuideManager.instance.SkillRoutine());
            }
            if (item.id == AchievementInfoData.firstRaiseStarAchieve && Profile.Instance.user.newGuide == UserDataBase.GUIDE_SKILL_SET)
            {
                Debug.Log("achieve desc: " + item.desc);
                Main.instance.StartCoroutine(GuideManager.instance.RaiseStarRoutine());
            }
        }
#endregion
        AchieveTipsManager.instance.UpdateAchieveList(item);
        //英雄出场
        if (item.condition == 11)
        {
            // For condition 11, conditionVar2 is looked up in HeroInfoDataDictionary, so a missing
            // hero id throws.
            HeroShowerUI.heroIds.Add(StaticData.Instance.HeroInfoDataDictionary[item.conditionVar2]);
        }
        // Starts the entries that depend on this completion.
        checkTriggerNew(item);
    }
    #endregion

    #region 大师赛
    public List<AchievementInfoData> getMasterAchieves()
    {
        List<AchievementInfoData> arr = new List<AchievementInfoData>();
        // Starts from the triggered, sorted Master catalog and leaves out the condition 21 entry.
        List<AchievementInfoData> list = Instance.GetAchieveByCatalog(AchieveType.Master); //获取大师赛排行数据
        foreach (AchievementInfoData v in list)
        {
            if (v.condition != 21) //显示大师赛排名奖励
            {
                arr.Add(v);
            }
        }
        return arr;
    }

    public List<ChestInfoData> getMasterGift()
    {
        List<ChestInfoData> arr = new List<ChestInfoData>();
        // The condition 21 entry supplies the chest id and count. With no such entry, the result
        // is an empty list.
        AchievementInfoData instance = getAcheiveMaster(); //获取大师赛排行数据
        if (instance != null)
        {
            arr = StaticData.Instance.getChestsByChestId(instance.itemId, instance.itemNum); //奖励
        }
        return arr;
    }

    //获取大师赛排行数据
    private AchievementInfoData getAcheiveMaster()
    {
        // Returns the first condition 21 entry in table order, or null when there is none.
        foreach (AchievementInfoData v in StaticData.Instance.AchievementInfoDataDictionary.Values)
        {
            if (v.condition == 21) //显示大师赛排名奖励
            {
                return v;
            }
        }
        return null;
    }
    #endregion

    #region 获取数据
    public int GetNewAchievementCount()
    {
        int count = 0;
        // Sums types 1 to 5. Type 6 is skipped, so its entries never show in the total.
        for (int i = 1; i < 7; i++)
        {
            if (i == 6)
            {
                continue;
            }
            count += newFlagDic[(AchieveType)i];
        }
        return count;
    }

    public int GetRewardingAchievementCount()
    {
        int count = 0;
        // Same sum over the rewarding counters, with type 6 skipped.
        for (int i = 1; i < 7; i++)
        {
            if (i == 6)
            {
                continue;
            }
            count += rewardingFlagDic[(AchieveType)i];
        }
        return count;
    }
    #endregion

    //玩家成就信息
    public Dictionary<int, List<AchievementInfoData>> AchieveUserDataDic = new Dictionary<int, List<AchievementInfoData>>();
}
