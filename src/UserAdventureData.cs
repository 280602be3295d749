/*
 * Wraps one adventure task record with lookups and completion checks. The static row behind the
 * task comes from StaticData by adventureId, but only when fixedType is other, and the
 * adventureInfo property caches it. GetInfo itself looks the row up again on every call.
 * IsComplete picks a check by the row's type: a timer for type 1, GodBlessAccomplished for types
 * 6, 7 and 10–12, and zero boss health for type 4. GodBlessAccomplished also fills
 * accomplishedData and accomplishedValue for some types, and UpdateStatus turns its result into
 * the status code. Boss hits are kept in bossUserIds as semicolon-separated userID_time_damage
 * entries.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class UserAdventureData : UserAdventureDataBase
{
    /// <summary>
    /// Values of status: 0 while the task runs, 1 when its award can be taken.
    /// </summary>
    public enum Status
    {
        IN_PROCESS = 0,
        CAN_GET = 1,
    }

    /// <summary>
    /// Only other resolves to a static AdventureInfoData row; every other value makes GetInfo
    /// return null.
    /// </summary>
    public enum FixedType
    {
        other,
        mysteryStore,
        dailySign,
        recEnergy,
        skillChest
    }
    /// <summary>
    /// Set by GodBlessAccomplished to the item or hero that met the condition for types 6, 7 and
    /// 13–15, or to null when none did.
    /// </summary>
    public IPackageData accomplishedData;
    /// <summary>
    /// Filled through the out argument of the hero checks for types 6 and 7.
    /// </summary>
    public int accomplishedValue;
    public FixedType fixedType = FixedType.other;

    /// <summary>
    /// Lazily filled by the adventureInfo getter; a null result from GetInfo is not cached, so it
    /// is asked for again on the next read.
    /// </summary>
    private AdventureInfoData m_adventureInfo;
    public AdventureInfoData adventureInfo
    {
        get
        {
            if (m_adventureInfo == null)
            {
                m_adventureInfo = GetInfo();
            }
            return m_adventureInfo;
        }
    }

    public bool isNew = false;

    public InstTimeInfoData instTimeInfo;

    public AdventureInfoData GetInfo()
    {
        if (fixedType == FixedType.other)
        {
            return StaticData.Instance.AdventureInfoDataDictionary[adventureId];
        }
        return null;
    }

    public int GetLeftTime()
    {
        // Seconds left until createTime + limitTime, floored at 0; e.g. created at 1000 with
        // limitTime 600 and now 1300 gives 300, and any time after 1600 gives 0.
        return Mathf.Max(0, createTime + GetInfo().limitTime - TimeUtil.GetNowInt());
    }

    /// <summary>
    /// Returns the latest time recorded for userID, or 0 when bossUserIds is empty or holds no
    /// entry for that user; each entry needs at least two parts that parse as ints.
    /// </summary>
    public int GetLastHitTime(int userID)
    {
        int lastAccess = 0;
        // fromat    userID_time_damage
        string[] infoList = bossUserIds.Split(';');

        // An empty bossUserIds splits into a single empty string, which this check skips.
        if (infoList.Length > 0 && !string.IsNullOrEmpty(infoList[0]))
        {
            for (int i = 0; i < infoList.Length; i++)
            {
                string[] user = infoList[i].Split('_');
                if (userID == int.Parse(user[0]))
                {
                    // Max keeps the latest time when a user appears more than once, since
                    // UpdateLastHitTime appends rather than replaces.
                    lastAccess = Math.Max(int.Parse(user[1]), lastAccess);
                }
            }
        }
        return lastAccess;
    }

    public void UpdateLastHitTime(int userID, int time)
    {
        // Appends an entry with damage 0 and adds the ';' separator only when entries exist; e.g.
        // "" becomes "7_100_0", then "7_100_0;7_200_0".
        bossUserIds += (string.IsNullOrEmpty(bossUserIds)?string.Empty:";") + userID + "_" + time + "_0";
    }

    /// <summary>
    /// Checks the task condition against the player's profile by ranges of info.type; any type not
    /// listed returns false.
    /// </summary>
    public bool GodBlessAccomplished()
    {
        AdventureInfoData info = GetInfo();
        
        if ((info.type >= AdventureInfoDataBase.TYPE_10) && (info.type <= AdventureInfoDataBase.TYPE_12))
        {
            // TYPE_10, TYPE_10 + 1 and TYPE_10 + 2 map to ItemType values 1, 2 and 3.
            return Profile.Instance.ContainItemStrengthen((ItemType)(info.type - AdventureInfoDataBase.TYPE_10 + 1), needId, info.conditionVar2);
        }
        if ((info.type >= AdventureInfoDataBase.TYPE_13) && (info.type <= AdventureInfoDataBase.TYPE_15))
        {
            // A non-null result both records the matching item and signals success.
            accomplishedData = Profile.Instance.ContainItemStar((ItemType)info.conditionVar1, info.conditionVar2);
            return accomplishedData != null;
        }
        if (info.type == AdventureInfoDataBase.TYPE_6)
        {
            bool ret = false;
            UserHeroData heroData = null;
            // The out parameters carry the matching hero into accomplishedData and a value into
            // accomplishedValue.
            ret = Profile.Instance.ContainSpecifiedHero(info.conditionVar1, info.conditionVar2, out heroData, out accomplishedValue);
            accomplishedData = heroData;
            return ret;

        }

        if (info.type == AdventureInfoDataBase.TYPE_7)
        {
            bool ret = false;
            UserHeroData heroData = null;
            ret = Profile.Instance.ContainFightPowerHero(info.conditionVar1, out heroData, out accomplishedValue);
            accomplishedData = heroData;
            return ret;

        }

        return false;
    }

    public bool TrainAccomplished()
    {
        // True once conditionVar1 seconds have passed since createTime; e.g. created at 500 with
        // conditionVar1 300, it is done from time 800 on.
        AdventureInfoData info = GetInfo();
        int leftTime = info.conditionVar1;
        int timeStamp = createTime + leftTime - TimeUtil.GetNowInt();
        return timeStamp <= 0 ? true : false;
    }

    public void UpdateStatus()
    {
        // Uses only the GodBlessAccomplished result, so the timer and boss checks of IsComplete
        // play no part in status.
        status = this.GodBlessAccomplished() ? (int)Status.CAN_GET : (int)Status.IN_PROCESS;
    }

    public UserItemData GetAwardInfo()
    {
        // A one-unit award built from this record's itemType and itemId.
        return new UserItemData()
        {
            itemType = itemType,
            itemId = itemId,
            itemNum = 1,
        };
    }

    public bool IsComplete()
    {
        // Tasks whose fixedType is not other have no row and report false.
        if (adventureInfo == null)
        {
            return false;
        }
        if (adventureInfo.type == AdventureInfoData.TYPE_1)
        {
            return TrainAccomplished();
        }
        // Types 13–15 are not listed here, so IsComplete reports false for them even though
        // GodBlessAccomplished handles them.
        if ((adventureInfo.type == AdventureInfoData.TYPE_6) || (adventureInfo.type == AdventureInfoData.TYPE_7) 
            || (adventureInfo.type == AdventureInfoData.TYPE_10) || (adventureInfo.type == AdventureInfoData.TYPE_11) || (adventureInfo.type == AdventureInfoData.TYPE_12))
        {
            return GodBlessAccomplished();
        }
        if (adventureInfo.type == AdventureInfoData.TYPE_4)
        {
            // Boss tasks count as complete only when bossHp is exactly 0.
            return bossHp == 0 ? true : false;
        }

        return false;
    }
}
