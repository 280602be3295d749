using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One VIP tier. The table is keyed by vipLevel, from 0 up, with rising vipPoint thresholds; the
/// statics work on it as LevelInfoData's do on the level table.
/// </summary>
public class VipInfoData : VipInfoDataBase
{
    /// <summary>
    /// The highest tier whose threshold is at most vipPoint, or 0. With thresholds 0, 100 and 300,
    /// 120 points give 1.
    /// </summary>
    public static int GetLevel(int vipPoint)
    {
        Dictionary<object, VipInfoData> dataDic = StaticData.Instance.VipInfoDictionary;
        for (int i = GetMaxLevel(); i > 0; --i)
        {
            if (vipPoint >= dataDic[i].vipPoint)
            {
                return i;
            }
        }
        return 0;
    }

    public static int GetMaxLevel()
    {
        int max = 0;
        foreach (VipInfoData info in StaticData.Instance.VipInfoDictionary.Values)
        {
            max = Mathf.Max(max, info.vipLevel);
        }
        return max;
    }

    /// <summary>
    /// Points gathered into the current tier, so 120 points at tier 1 (threshold 100) give 20. At
    /// the top tier it returns 0.
    /// </summary>
    public static int GetLevelExp(int vipPoint)
    {
        int level = GetLevel(vipPoint);
        if (level >= GetMaxLevel())
            return 0;
        return vipPoint - StaticData.Instance.VipInfoDictionary[level].vipPoint;
    }

    /// <summary>
    /// Points from this tier to the next, so 300 - 100 = 200. At the top tier it returns 0.
    /// </summary>
    public static int GetLevelMaxExp(int vipLevel)
    {
        if (vipLevel >= GetMaxLevel())
            return 0;
        Dictionary<object, VipInfoData> dataDic = StaticData.Instance.VipInfoDictionary;
        return dataDic[vipLevel + 1].vipPoint - dataDic[vipLevel].vipPoint;
    }

    /// <summary>
    /// Sweep cards the tier grants each day.
    /// </summary>
    public static int GetSweepCard(int vipLevel)
    {
        return StaticData.Instance.GetVipInfo(vipLevel).sweepTimes;
    }

    /// <summary>
    /// Seconds of zodiac cooldown the tier may stack.
    /// </summary>
    public static int GetZodiacCD(int vipLevel)
    {
        return StaticData.Instance.GetVipInfo(vipLevel).zodiacCD;
    }

    /// <summary>
    /// The items of the tier's gift pack.
    /// </summary>
    public List<ChestInfoData> GetChests()
    {
        return StaticData.Instance.getChestsByChestId(chestId);
    }
}
