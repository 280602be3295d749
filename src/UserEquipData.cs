/*
 * Runtime equipment record that serves the package and strengthen interfaces. Its name, star, icon
 * and description all come from its static EquipInfoData row. CalBaseProperty must run before the
 * ac, hp, ap, sp and sc fields or GetMajorProperty are read, because those fields cache values
 * derived from strLevel. The relationship helpers match this equipId against a hero's relationship
 * entries. GetEquipWeight combines the cached stats, the hero's per-stat multipliers and any
 * relationship buff into one integer score.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserEquipData : UserEquipDataBase,IPackageData,IStrengthData
{
    // 装备+[]属性脚本缓存
    public int ac;
    public int hp;
    public int ap;
    public int sp;
    public int sc;
    public bool isNew = false;

    public Profile GetRoot()
    {
        // Uses the owning Profile when root is set and falls back to the shared Profile.Instance.
        return this.root != null ? this.root as Profile : Profile.Instance;
    }

    public string GetName()
    {
        return GetInfo().GetName();
    }

    // 实际不存在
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

    public int GetStrLevel()
    {
        return strLevel;
    }

    public int GetID()
    {
        return id;
    }

    public bool IsNew()
    {
        return this.isNew;
    }

    public void SetStrLevel(int v)
    {
        strLevel = v;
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
        // The cost row key is star + 10; e.g. a 3-star item reads row 13.
        return StaticData.Instance.CostInfoDataDictionary[GetStar() + 11 - 1].costNum;
    }

    // 获取装备
    public EquipInfoData GetInfo()
    {
        return StaticData.Instance.EquipInfoDataDictionary[equipId];
    }
	
	// 判断能否强化
	public bool IsAbleToStrength()
	{
		// Strengthening is allowed only below the row's maxStrenthLevel.
		return strLevel < GetInfo().maxStrenthLevel;
	}
	
	// 能否继承星级
	public bool IsAbleToRaiseStar()
	{
		// Raising the star needs a fully strengthened item that is not already at Const.TOP_STAR.
		return strLevel == GetInfo().maxStrenthLevel && GetStar () != Const.TOP_STAR;
	}

    public void CalBaseProperty()
    {
        EquipInfoData info = GetInfo();
        // Base value plus per-level growth, floored; e.g. if ac is 10, acStr is 1.5 and strLevel
        // is 3, the result is floor(14.5) = 14.
        ac = Mathf.FloorToInt(info.ac + info.acStr * strLevel);
        hp = Mathf.FloorToInt(info.hp + info.hpStr * strLevel);
        ap = Mathf.FloorToInt(info.ap + info.apStr * strLevel);
        sp = Mathf.FloorToInt(info.sp + info.spStr * strLevel);
        sc = Mathf.FloorToInt(info.sc + info.scStr * strLevel);
    }

    public int GetMajorProperty()
    {
        // slot is 1-based, so slot 1 reads MAJOR_PROPERTY[0].
        return GetPropertyByIndex(EquipInfoData.MAJOR_PROPERTY[GetInfo().slot - 1]);
    }

    public int GetPropertyByIndex(int index)
    {
        switch (index)
        {
            case (int)EquipInfoData.SubProperty.AC:
                return ac;
            case (int)EquipInfoData.SubProperty.HP:
                return hp;
            case (int)EquipInfoData.SubProperty.AP:
                return ap;
            case (int)EquipInfoData.SubProperty.SP:
                return sp;
            case (int)EquipInfoData.SubProperty.SC:
                return sc;
            default:
                // An index that matches no SubProperty gives -1.
                return -1;
        }
    }

    public UserHeroData GetHost()
    {
        // heroId 0 means the item is not equipped.
        if (heroId == 0)
        {
            return null;
        }
        return GetRoot().GetHeroById(heroId);
    }

    public void ClearNewTag()
    {
        // Decrements the profile's newEquipCount only on the first clear, so repeated calls do not
        // lower it twice.
        if (isNew)
        {
            isNew = false;
            Profile.Instance.newEquipCount--;
        }
    }

    public bool IsInRelation(UserHeroData hero)
    {
        if (hero == null)
        {
            return false;
        }
        // Passes true to GetHeroRelationships here, while GetRelationDesc passes false.
        List<HeroRelationshipInfoData> heroRelationships = hero.GetHeroRelationships(true);

        return IsInRelation(heroRelationships);
    }

    public bool IsInRelation(List<HeroRelationshipInfoData> heroRelationships)
    {
        if (heroRelationships == null)
        {
            return false;
        }

        foreach (var item in heroRelationships )
        {
            // Counts only equipment-type entries whose itemId equals this equipId.
            if (item.IsEquip() && item.itemId == equipId)
            {
                return true;
            }
        }
        return false;
    }

    /*
     * 获得装备对应的符文的缘分描述
     */
    public HeroRelationshipInfoData GetRelationDesc(UserHeroData hero)
    {
        if (hero == null)
        {
            return null;
        }
        // Returns the first matching entry, or null when hero is null or no entry matches.
        List<HeroRelationshipInfoData> heroRelationships = hero.GetHeroRelationships(false);
        foreach (var item in heroRelationships)
        {
            if (item.IsEquip() && item.itemId == equipId)
            {
                return item;
            }
        }
        return null;
    }

    /**
     * 获得装备的评级
     */
    public int GetEquipWeight(UserHeroData hero)
    {
        float hpAdd = 0;
        float apAdd = 0;
        float acAdd = 0;
        float spAdd = 0;
        float scAdd = 0;

        float tempAvg = 0;

        string name = GetName();

        // When the hero has a relationship for this item, that relationship's buff effects add
        // amounts from GetValueAdd on the hero's current stats.
        HeroRelationshipInfoData relation = GetRelationDesc(hero);

        if (relation != null )
        {
            BuffInfoData buff = relation.GetBuff();
            List<BuffInfoData> buffList = new List<BuffInfoData>();
            buffList.Add(buff);
            List<BuffEffectInfoData> buffs = BuffInfoData.GetEffectsInBuffs(buffList);
            
            if (buffs != null )
            {
                foreach (var item in buffs )
                {
                    BuffEffectType type = item.GetEffectType();
                    switch(type)
                    {
                        case BuffEffectType.ADD_AP:
                            // Assigned, not summed, so a later effect of the same kind replaces an
                            // earlier one.
                            apAdd = item.GetValueAdd(hero.ap, 1);
                            break;

                        case BuffEffectType.ADD_AC:
                            acAdd = item.GetValueAdd(hero.ac, 1);
                            break;
                            
                        case BuffEffectType.ADD_SP:
                            spAdd = item.GetValueAdd(hero.sp, 1);
                            break;
                            
                        case BuffEffectType.ADD_SC:
                            scAdd = item.GetValueAdd(hero.sc, 1);
                            break;

                        case BuffEffectType.ADD_HPMAX:
                            hpAdd = item.GetValueAdd(hero.hp, 1);
                            break;

                        // 与武将等级无关或者不需要统计的Buffeffect在下面不做处理
                        default:
                            break;
                    }
                }
            }
        }
        // 在这对比较重要的武将属性进行评级
        tempAvg = (hp *  hero.hpSpirit + hpAdd) / 540 + (ap * hero.apSpirit + apAdd) / 30
                + (ac * hero.acSpirit + acAdd) / 12 + (sp * hero.spSpirit + spAdd) / 30
                + (sc * hero.scSpirit + scAdd) / 12;
        // Each stat times the hero's multiplier, plus its buff amount, is divided by a fixed
        // divisor; the five shares are summed, scaled by 10000 and floored. E.g. hp 540 with
        // hpSpirit 1 and nothing else gives 1.0, so the score is 10000.
        return Mathf.FloorToInt(tempAvg * 10000);
    }
}
