/*
 * Hero combination record made of three hero ids and two buff ids, each resolved through the
 * StaticData dictionaries. Hero 1 acts as the lead: the group's star is its star, and
 * HeroInfoData.isGroupFirst checks heroId1 only. An id of zero marks an empty slot for the buffs,
 * and for the heroes in GetNeedString. IsHavedHero asks AchievementManager about the NewHero
 * status of each member.
 */
using System.Collections.Generic;

public class HeroGroupInfoData : HeroGroupInfoDataBase {


    /// <summary>
    /// Reads only hero 1, so heroId1 must exist in the hero table.
    /// </summary>
    public int GetStar()
    {
        return StaticData.Instance.HeroInfoDataDictionary[heroId1].star;
    }

    public HeroInfoData GetHero1()
    {
        return StaticData.Instance.HeroInfoDataDictionary[heroId1];
    }
    public HeroInfoData GetHero2()
    {
        return StaticData.Instance.HeroInfoDataDictionary[heroId2];
    }
    public HeroInfoData GetHero3()
    {
        return StaticData.Instance.HeroInfoDataDictionary[heroId3];
    }

    public bool IsAMember(int heroId)
    {
        return heroId == heroId1 || heroId == heroId2 || heroId == heroId3;
    }

    /// <summary>
    /// GetBuff2 resolves buffId1 and GetBuff3 resolves buffId2; a zero id returns null.
    /// </summary>
    public BuffInfoData GetBuff2()
    {
        return buffId1 == 0 ? null : StaticData.Instance.BuffInfoDataDictionary[buffId1];
    }

    public BuffInfoData GetBuff3()
    {
        return buffId2 == 0 ? null : StaticData.Instance.BuffInfoDataDictionary[buffId2];
    }

    /// <summary>
    /// Checks members 1, 2 and 3 in turn and stops at the first nonzero NewHero status; zero hero
    /// ids are queried as well.
    /// </summary>
    public bool IsHavedHero()
    {
        if (AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, heroId1) != 0)
            return true;
        if (AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, heroId2) != 0)
            return true;
        if (AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, heroId3) != 0)
            return true;
        return false;
    }

    /// <summary>
    /// Returns 0 to 2 buffs in the order buffId1, buffId2, skipping zero ids.
    /// </summary>
    public List<BuffInfoData> GetBuffs()
    {
        List<BuffInfoData> list = new List<BuffInfoData>();
        if (buffId1 != 0)
        {
            list.Add(StaticData.Instance.BuffInfoDataDictionary[buffId1]);
        }
        if (buffId2 != 0)
        {
            list.Add(StaticData.Instance.BuffInfoDataDictionary[buffId2]);
        }
        return list;
    }

    /// <summary>
    /// Lists the other members, leaving out heroId and zero ids. Example: members 11, 12 and 0 with
    /// heroId 11 leave only hero 12's name. Names are joined with commas and no spaces before they
    /// fill the localized "friendBuffNeedHero" template.
    /// </summary>
    public string GetNeedString(int heroId)
    {
        List<string> names = new List<string>();
        if (heroId1 != 0 && heroId1 != heroId)
        {
            HeroInfoData hero1 = StaticData.Instance.HeroInfoDataDictionary[heroId1];
            names.Add(hero1.name);
        }
        if (heroId2 != 0 && heroId2 != heroId)
        {
            HeroInfoData hero2 = StaticData.Instance.HeroInfoDataDictionary[heroId2];
            names.Add(hero2.name);
        }
        if (heroId3 != 0 && heroId3 != heroId)
        {
            HeroInfoData hero3 = StaticData.Instance.HeroInfoDataDictionary[heroId3];
            names.Add(hero3.name);
        }
        return string.Format(Localization.Get("friendBuffNeedHero"), string.Join(",", names.ToArray()));
    }
}
