/*
 * Static helpers over LevelInfoDataDictionary. They treat it as keyed by consecutive levels
 * 1..Count, with exp and spirit thresholds rising by level. There are two parallel tracks: player
 * level from exp and god level from spirit. Each track gives the level, the progress within that
 * level and the span to the next level, and both use the table's count as the maximum level. The
 * chest helpers walk upward through the levels to find the next one with a nonzero chestId, using
 * UserDataBase.MAX_GODSHIP_LEVEL as the cap or fallback.
 */
using System.Collections.Generic;

public partial class LevelInfoData : LevelInfoDataBase
{
    /// <summary>
    /// Scans down from the top level, and the first threshold met wins. Example: thresholds 0, 100
    /// and 250 with exp 180 give level 2. Exp below level 1's threshold still returns 1.
    /// </summary>
    public static int GetLevel(int exp)
    {
        Dictionary<int, LevelInfoData> infoDataDictionary = StaticData.Instance.LevelInfoDataDictionary;

        for (int i = infoDataDictionary.Count; i >= 1; --i)
        {
            if (exp >= infoDataDictionary[i].exp)
            {
                return i;
            }
        }
        return 1;
    }

    /// <summary>
    /// A level outside 1..max returns 0.
    /// </summary>
    public static int GetExp(int level)
    {
        if (level >= 1 && level <= GetMaxLevel())
        {
            return StaticData.Instance.LevelInfoDataDictionary[level].exp;
        }
        return 0;
    }

    /// <summary>
    /// Widens the int result of the two-argument overload.
    /// </summary>
    public static float GetLevelExp(int exp)
    {
        return GetLevelExp(exp, GetLevel(exp));
    }

    /// <summary>
    /// Returns 0 at or above the max level. Example: exp 180 at level 2, threshold 100, gives 80.
    /// </summary>
    public static int GetLevelExp(int exp, int level)
    {
        if (level >= GetMaxLevel())
            return 0;
        Dictionary<int, LevelInfoData> dataDic = StaticData.Instance.LevelInfoDataDictionary;
		return exp - dataDic[level].exp;
    }

    /// <summary>
    /// Reads level+1, so the max-level guard has to come first. Example: thresholds 100 and 250
    /// give 150 for level 2.
    /// </summary>
    public static int GetLevelMaxExp(int level)
    {
        if (level >= GetMaxLevel())
            return 0;
        Dictionary<int, LevelInfoData> dataDic = StaticData.Instance.LevelInfoDataDictionary;
		return dataDic[level + 1].exp - dataDic[level].exp;
    }

    /// <summary>
    /// Has no range check; the level must be a key in the table.
    /// </summary>
    public static int GetLevelNeedExp(int level)
    {
        Dictionary<int, LevelInfoData> dataDic = StaticData.Instance.LevelInfoDataDictionary;
        return dataDic[level].exp;
    }

    public static int GetMaxLevel()
    {
        return StaticData.Instance.LevelInfoDataDictionary.Count;
    }

    /// <summary>
    /// Same downward scan as GetLevel, applied to the spirit thresholds.
    /// </summary>
    public static int GetGodLevel(int spirit)
    {
        Dictionary<int, LevelInfoData> infoDataDictionary = StaticData.Instance.LevelInfoDataDictionary;
        for (int i = infoDataDictionary.Count; i >= 1; --i)
        {
            if (spirit >= infoDataDictionary[i].spirit)
            {
                return i;
            }
        }
        return 1;
    }

    public static float GetGodLevelExp(int spirit)
    {
        return GetGodLevelExp(spirit, GetGodLevel(spirit));
    }

    /// <summary>
    /// Returns 0 at or above the max level; otherwise returns spirit minus the level's spirit
    /// threshold.
    /// </summary>
    public static int GetGodLevelExp(int spirit, int level)
    {
        if (level >= GetMaxLevel())
            return 0;
        Dictionary<int, LevelInfoData> dataDic = StaticData.Instance.LevelInfoDataDictionary;
        return spirit - dataDic[level].spirit;
    }

    /// <summary>
    /// Returns the spirit span from level to level+1, or 0 at the max level.
    /// </summary>
    public static int GetGodLevelMaxExp(int level)
    {
        if (level >= GetMaxLevel())
            return 0;
        Dictionary<int, LevelInfoData> dataDic = StaticData.Instance.LevelInfoDataDictionary;
        return dataDic[level + 1].spirit - dataDic[level].spirit;
    }

    /// <summary>
    /// Above MAX_GODSHIP_LEVEL it returns that level's chest. Otherwise it returns the first
    /// chestId at or above level, or 0. Example: chests at levels 5 and 10 with level 6 give level
    /// 10's chest.
    /// </summary>
    public static int GetNextGodLevelChestId(int level)
    {
        Dictionary<int, LevelInfoData> dataDic = StaticData.Instance.LevelInfoDataDictionary;
        if (level > UserDataBase.MAX_GODSHIP_LEVEL)
            return dataDic[UserDataBase.MAX_GODSHIP_LEVEL].chestId;
        for (int i = 1; i < dataDic.Count + 1; i++)
        {
            if (i >= level && dataDic[i].chestId != 0)
            {
                return dataDic[i].chestId;
            }
        }
        return 0;
    }

    /// <summary>
    /// Uses the same search as GetNextGodLevelChestId but returns the level found. It falls back to
    /// MAX_GODSHIP_LEVEL when none is found.
    /// </summary>
    public static int GetCurAwardGodLevel(int level)
    {
        Dictionary<int, LevelInfoData> dataDic = StaticData.Instance.LevelInfoDataDictionary;
        for (int i = 1; i < dataDic.Count + 1; i++)
        {
            if (i >= level && dataDic[i].chestId != 0)
            {
                return i;
            }
        }
        return UserDataBase.MAX_GODSHIP_LEVEL;
    }

    /// <summary>
    /// Needs a level strictly above the given one, so with chests at 5 and 10, level 5 gives 10
    /// while GetCurAwardGodLevel(5) gives 5. It falls back to MAX_GODSHIP_LEVEL+1.
    /// </summary>
    public static int GetNextAwardGodLevel(int level)
    {
        Dictionary<int, LevelInfoData> dataDic = StaticData.Instance.LevelInfoDataDictionary;
        for (int i = 1; i < dataDic.Count + 1; i++)
        {
            if (i > level && dataDic[i].chestId != 0)
            {
                return i;
            }
        }
        return UserDataBase.MAX_GODSHIP_LEVEL + 1;
    }
}
