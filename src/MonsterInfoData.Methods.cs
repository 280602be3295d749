/*
 * Monster static record with lookups into other tables. It finds the chest rows that share its
 * chestId, and its model and motion info from a numeric image string. It also resolves up to eight
 * passive skill ids, and boss skills filtered from the boss table by monster id and fullscreen
 * flag. Passive skill ids missing from the skill table are skipped through TryGetValue. Boss skill
 * ids that are nonzero are indexed directly.
 */
using System.Collections.Generic;

public partial class MonsterInfoData : MonsterInfoDataBase
{
    /// <summary>
    /// Scans every chest row; all rows sharing chestId are returned, and the list is empty when
    /// none match.
    /// </summary>
    public List<ChestInfoData> GetChests()
    {
        List<ChestInfoData> list = new List<ChestInfoData>();
        foreach (ChestInfoData item in StaticData.Instance.ChestInfoDataDictionary.Values)
        {
            if (item.chestId == chestId)
                list.Add(item);
        }
        return list;
    }

    public string GetModelName()
    {
        return HeroInfoData.GetModelNameByImage(image);
    }

    /// <summary>
    /// Needs a non-empty image, because GetMovieInfo returns null otherwise.
    /// </summary>
    public int isMelee { get { return GetMovieInfo().isMelee; } }

    public ModelMovieInfoData GetMovieInfo()
    {
        return string.IsNullOrEmpty(image) ? null : StaticData.Instance.ModelMovieInfoDictionary[int.Parse(image)];
    }

    public string GetIcon()
    {
        return icon;
    }

    public MonsterType GetMonsterType()
    {
        return (MonsterType)type;
    }

    /// <summary>
    /// A slot outside 1..8 returns null, and so does a skill id that is absent from the table, such
    /// as an unused pSkillId3 with no matching entry.
    /// </summary>
    public SkillInfoData GetPassiveSkill(int skillSlot)
    {
        if (skillSlot > 8 || skillSlot < 1)
            return null;
        SkillInfoData info = null;
        switch (skillSlot)
        {
            case 1: StaticData.Instance.SkillInfoDataDictionary.TryGetValue(pSkillId1, out info); break;
            case 2: StaticData.Instance.SkillInfoDataDictionary.TryGetValue(pSkillId2, out info); break;
            case 3: StaticData.Instance.SkillInfoDataDictionary.TryGetValue(pSkillId3, out info); break;
            case 4: StaticData.Instance.SkillInfoDataDictionary.TryGetValue(pSkillId4, out info); break;
            case 5: StaticData.Instance.SkillInfoDataDictionary.TryGetValue(pSkillId5, out info); break;
            case 6: StaticData.Instance.SkillInfoDataDictionary.TryGetValue(pSkillId6, out info); break;
            case 7: StaticData.Instance.SkillInfoDataDictionary.TryGetValue(pSkillId7, out info); break;
            case 8: StaticData.Instance.SkillInfoDataDictionary.TryGetValue(pSkillId8, out info); break;
        }
        return info;
    }

    /// <summary>
    /// Returns the skills in slot order 1 to 8, skipping nulls, so the list holds 0 to 8 entries.
    /// </summary>
    public List<SkillInfoData> GetPassiveSkills()
    {
        List<SkillInfoData> list = new List<SkillInfoData>();
        for (int i = 1; i <= 8; i++)
        {
            SkillInfoData info = GetPassiveSkill(i);
            if (info != null)
                list.Add(info);
        }
        return list;
    }


    /// <summary>
    /// Boss rows with skillId 0 add nothing; the order follows the boss table's enumeration.
    /// </summary>
    public List<SkillInfoData> GetBossSkills(int fullscreen)
    {
        List<SkillInfoData> list = new List<SkillInfoData>();
        foreach (BossInfoData item in StaticData.Instance.BossInfoDataDictionary.Values)
        {
            if (item.monsterId == id && item.fullScreen == fullscreen)
            {
                SkillInfoData skillInfo = item.skillId != 0 ? StaticData.Instance.SkillInfoDataDictionary[item.skillId] : null;
                if (skillInfo != null)
                {
                    list.Add(skillInfo);
                }
            }
        }
        return list;
    }
}
