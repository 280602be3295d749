using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A buff. Its effects are the BuffEffectInfoData rows with its id, cached after each table load
/// by RefreshEffectsCacheValues; buffEffect is the first of them. A buff with a hurtLength is an
/// aura, one with a dur lasts that long, and one whose effects all act at once (IsDirect) is not
/// kept on the hero.
/// </summary>
public class BuffInfoData : BuffInfoDataBase
{
    public BuffEffectInfoData buffEffect;
    private List<BuffEffectInfoData> effects = new List<BuffEffectInfoData>();

    /// <summary>
    /// Rebuilds every buff's effect list from the current tables, in table order.
    /// </summary>
    public static void RefreshEffectsCacheValues()
    {
        foreach (BuffInfoData buff in StaticData.Instance.BuffInfoDataDictionary.Values)
        {
            buff.effects = new List<BuffEffectInfoData>();
            foreach (BuffEffectInfoData effect in StaticData.Instance.BuffEffectInfoDataDictionary.Values)
            {
                if (effect.buffId == buff.id)
                {
                    buff.effects.Add(effect);
                }
            }
            buff.buffEffect = buff.effects.Count > 0 ? buff.effects[0] : null;
        }
    }

    public List<BuffEffectInfoData> GetEffects()
    {
        return effects;
    }

    /// <summary>
    /// The effects of all the buffs in one new list; null entries are skipped.
    /// </summary>
    public static List<BuffEffectInfoData> GetEffectsInBuffs(List<BuffInfoData> buffs)
    {
        List<BuffEffectInfoData> list = new List<BuffEffectInfoData>();
        foreach (BuffInfoData buff in buffs)
        {
            if (buff != null)
            {
                list.AddRange(buff.GetEffects());
            }
        }
        return list;
    }

    public HurtCamp GetHurtCamp()
    {
        return (HurtCamp)hurtCamp;
    }

    public bool IsAura()
    {
        return hurtLength > 0;
    }

    /// <summary>
    /// A buff cast on the enemy camp.
    /// </summary>
    public bool IsDebuff()
    {
        return GetHurtCamp() == HurtCamp.ENEMY;
    }

    public bool IsTimeLimit()
    {
        return dur > 0;
    }

    /// <summary>
    /// True when every effect acts once at the start.
    /// </summary>
    public bool IsDirect()
    {
        foreach (BuffEffectInfoData effect in effects)
        {
            if (!effect.IsDirect())
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A buff that acts once (IsDirect: damage, a cast skill, a repel) lands only with a skill's
    /// last hit; a lasting one lands with any hit (a repeat restarts it).
    /// </summary>
    public bool IsOnlyAtLastHurt()
    {
        return IsDirect();
    }

    /// <summary>
    /// The skill a SKILL_ATTACK effect casts; its subEffect is the skill id.
    /// </summary>
    public SkillInfoData GetAttackSkill()
    {
        foreach (BuffEffectInfoData effect in effects)
        {
            if (effect.GetEffectType() == BuffEffectType.SKILL_ATTACK)
            {
                return StaticData.Instance.SkillInfoDataDictionary[effect.subEffect];
            }
        }
        return null;
    }

    /// <summary>
    /// The effect assets to preload: each effect's body, top, bottom and range effect.
    /// </summary>
    public List<string> GetAssetIds()
    {
        List<string> assetIds = new List<string>();
        foreach (BuffEffectInfoData effect in effects)
        {
            foreach (string assetId in new string[] { effect.GetAssetId(), effect.GetTopAssetId(), effect.GetBottomAssetId(), effect.GetRangeAssetId() })
            {
                if (!string.IsNullOrEmpty(assetId))
                {
                    assetIds.Add(assetId);
                }
            }
        }
        return assetIds;
    }

    /// <summary>
    /// One part per effect, joined by separator: the effect's name ("buffEffect" + effect) and
    /// its amount in colour tags, a percent as "+10%" and a fixed value as "+5".
    /// </summary>
    public string ToString(string separator)
    {
        return ToString(1, separator);
    }

    /// <summary>
    /// As ToString(separator) with the amounts num times over, followed by whom the buff falls on
    /// ("attackTarget" + buffTarget, as SkillRepelInfoData names its target).
    /// </summary>
    public string ToString(int num, int buffTarget, string separator)
    {
        return ToString(num, separator) + Localization.Get("attackTarget" + buffTarget);
    }

    private string ToString(int num, string separator)
    {
        List<string> parts = new List<string>();
        foreach (BuffEffectInfoData effect in effects)
        {
            string amount = string.Empty;
            if (effect.percent != 0)
            {
                amount += "+" + Mathf.RoundToInt(effect.percent * num * 100) + "%";
            }
            if (effect.value != 0)
            {
                amount += "+" + Mathf.RoundToInt(effect.value * num);
            }
            parts.Add(Localization.Get("buffEffect" + effect.effect) + (amount.Length > 0 ? "[ffff00]" + amount + "[-]" : string.Empty));
        }
        return string.Join(separator, parts.ToArray());
    }
}
