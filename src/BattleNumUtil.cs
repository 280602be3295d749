using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hero's battle numbers outside a fight: its stats with every buff it has applied (its passive
/// skills' map buffs, the friend buffs last worked out for it and the owner's zodiac), as the hero
/// info screens show them.
/// </summary>
public static class BattleNumUtil
{
    /// <summary>
    /// Fight power: the sum of the five buffed stats.
    /// </summary>
    public static int GetFightPower(UserHeroData hero)
    {
        FightHeroData data = GetFightData(hero);
        return Mathf.FloorToInt(data.damage + data.defend + data.damageS + data.defendS + data.maxHealth);
    }

    /// <summary>
    /// One buffed stat, by the codes of UserHeroData.GetBaseProperty: 1 ap, 2 ac, 3 sp, 4 sc and
    /// 5 hp. Any other code gives 0.
    /// </summary>
    public static int GetProperty(UserHeroData hero, int property)
    {
        FightHeroData data = GetFightData(hero);
        switch (property)
        {
            case 1:
                return Mathf.FloorToInt(data.damage);
            case 2:
                return Mathf.FloorToInt(data.defend);
            case 3:
                return Mathf.FloorToInt(data.damageS);
            case 4:
                return Mathf.FloorToInt(data.defendS);
            case 5:
                return Mathf.FloorToInt(data.maxHealth);
            default:
                return 0;
        }
    }

    private static FightHeroData GetFightData(UserHeroData hero)
    {
        FightHeroData data = new FightHeroData();
        data.CopyFrom(hero, false);
        List<BuffEffectInfoData> effects = BuffInfoData.GetEffectsInBuffs(hero.GetSkillBuff());
        effects.AddRange(BuffInfoData.GetEffectsInBuffs(hero.friendBuffs));
        ZodiacInfoData zodiac = hero.GetRoot().ua.GetZodiacData();
        if (zodiac != null)
        {
            effects.AddRange(zodiac.ToBuffEffects());
        }
        data.CalAllProperty(effects);
        return data;
    }
}
