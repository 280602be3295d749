using System.Collections.Generic;

/// <summary>
/// One zodiac level; the table is keyed by id, which is the level.
/// </summary>
public class ZodiacInfoData : ZodiacInfoDataBase
{
    /// <summary>
    /// The row of that level, or null when there is none.
    /// </summary>
    public static ZodiacInfoData GetZodiacInfo(int level)
    {
        return StaticData.Instance.Get(StaticData.Instance.ZodiacDictionary, level);
    }

    /// <summary>
    /// Cooldown in seconds that reaching the level starts.
    /// </summary>
    public static int GetCDTime(int level)
    {
        return GetZodiacInfo(level).cdTime;
    }

    /// <summary>
    /// The effects of the level's buff; none without a buff.
    /// </summary>
    public List<BuffEffectInfoData> ToBuffEffects()
    {
        if (buffId == 0)
        {
            return new List<BuffEffectInfoData>();
        }
        return StaticData.Instance.BuffInfoDataDictionary[buffId].GetEffects();
    }
}
