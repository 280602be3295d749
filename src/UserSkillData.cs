using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An owned skill. Strengthening moves skillId along its nextId chain, so the strengthen level is
/// the level of the current SkillInfoData row and a skill at the end of the chain is fully
/// strengthened.
/// </summary>
public class UserSkillData : UserSkillDataBase, IPackageData, IStrengthData
{
    public bool isNew = false;

    public Profile GetRoot()
    {
        // Falls back to the global profile when the skill is not tied to a root.
        return this.root != null ? this.root as Profile : Profile.Instance;
    }

    public static SkillInfoData GetSpecificInfo(int skillId)
    {
        return StaticData.Instance.SkillInfoDataDictionary[skillId];
    }

    public SkillInfoData GetInfo()
    {
        return GetSpecificInfo(skillId);
    }

    public string GetName()
    {
        return GetInfo().GetName();
    }

    /// <summary>
    /// Skills have no stack count.
    /// </summary>
    public int GetNumber()
    {
        return 0;
    }

    public int GetStar()
    {
        return GetInfo().GetStar();
    }

    public string GetIcon()
    {
        return GetInfo().GetIcon();
    }

    public string GetDesc()
    {
        return GetInfo().GetDesc();
    }

    public int GetID()
    {
        return id;
    }

    public bool IsNew()
    {
        return isNew;
    }

    public int GetStrLevel()
    {
        return GetInfo().level;
    }

    public int GetStrOffest()
    {
        return strOffset;
    }

    public void SetStrOffset(int v)
    {
        strOffset = v;
    }

    public int GetPrice()
    {
        return GetInfo().GetPrice();
    }

    /// <summary>
    /// A skill can be strengthened while its row has a next level.
    /// </summary>
    public bool IsAbleToStrength()
    {
        return GetInfo().nextId != 0;
    }

    /// <summary>
    /// Star raising needs full strengthening and a star below Const.TOP_STAR.
    /// </summary>
    public bool IsAbleToRaiseStar()
    {
        return GetInfo().nextId == 0 && GetStar() != Const.TOP_STAR;
    }

    public UserHeroData GetHost()
    {
        if (heroId == 0)
        {
            return null;
        }
        return GetRoot().GetHeroById(heroId);
    }

    public void ClearNewTag()
    {
        // The guard makes newSkillCount go down at most once per skill.
        if (isNew)
        {
            isNew = false;
            Profile.Instance.newSkillCount--;
        }
    }

    public bool IsInRelation(List<HeroRelationshipInfoData> heroRelationships)
    {
        if (heroRelationships == null)
        {
            return false;
        }
        foreach (var item in heroRelationships)
        {
            if (item.IsSkill() && item.itemId == GetInfo().baseId)
            {
                return true;
            }
        }
        return false;
    }

    public HeroRelationshipInfoData GetRelationDesc(UserHeroData hero)
    {
        if (hero == null)
        {
            return null;
        }
        foreach (var item in hero.GetHeroRelationships(false))
        {
            if (item.IsSkill() && item.itemId == GetInfo().baseId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// The skill's rating for a hero, on the scale of UserEquipData.GetEquipWeight: the stat gains
    /// of the skill's map buffs and of its relation buff with the hero, each weighted by the same
    /// divisors, times 10000 and floored.
    /// </summary>
    public int GetSkillWeight(UserHeroData hero)
    {
        float hpAdd = 0;
        float apAdd = 0;
        float acAdd = 0;
        float spAdd = 0;
        float scAdd = 0;

        List<BuffInfoData> buffList = new List<BuffInfoData>(GetInfo().GetAllBuffs());
        HeroRelationshipInfoData relation = GetRelationDesc(hero);
        if (relation != null && relation.buffId != 0)
        {
            buffList.Add(relation.GetBuff());
        }
        foreach (BuffEffectInfoData item in BuffInfoData.GetEffectsInBuffs(buffList))
        {
            switch (item.GetEffectType())
            {
                case BuffEffectType.ADD_AP:
                    apAdd += item.GetValueAdd(hero.ap, 1);
                    break;
                case BuffEffectType.ADD_AC:
                    acAdd += item.GetValueAdd(hero.ac, 1);
                    break;
                case BuffEffectType.ADD_SP:
                    spAdd += item.GetValueAdd(hero.sp, 1);
                    break;
                case BuffEffectType.ADD_SC:
                    scAdd += item.GetValueAdd(hero.sc, 1);
                    break;
                case BuffEffectType.ADD_HPMAX:
                    hpAdd += item.GetValueAdd(hero.hp, 1);
                    break;
            }
        }
        float tempAvg = hpAdd / 540 + apAdd / 30 + acAdd / 12 + spAdd / 30 + scAdd / 12;
        return Mathf.FloorToInt(tempAvg * 10000);
    }
}
