/*
 * Resolves a skill effect to its typed detail row: type 1 to 4 select the attack, move, summon or
 * buff table, keyed by linkId, and any other type gives null. The typed getters cast that result
 * with as, so asking for the wrong kind returns null rather than throwing. The attack helpers
 * return null or -1 when the effect is not an attack.
 */
using System.Collections.Generic;

public class FightSkillEffectData : SkillEffectInfoDataBase
{
    public Data GetSubData()
    {
        // A linkId missing from the chosen table throws KeyNotFoundException.
        if (type == 1)
        {
            return StaticData.Instance.SkillAttackEffectInfoDataDictionary[this.linkId];
        }
        else if (type == 2)
        {
            return StaticData.Instance.SkillMoveEffectInfoDataDictionary[this.linkId];
        }
        else if (type == 3)
        {
            return StaticData.Instance.SkillSummonEffectInfoDataDictionary[this.linkId];
        }
        else if (type == 4)
        {
            return StaticData.Instance.SkillBuffEffectInfoDataDictionary[this.linkId];
        }
        return null;
    }



    /// <summary>
    /// Gathers asset ids from the buff an attack effect applies and from the buff a buff effect
    /// points to; move and summon effects contribute nothing.
    /// </summary>
    public List<string> getAssets()
    {
        List<string> assetIds = new List<string>();
        var buff1 = GetAttackBuff();
        if (buff1 != null)
        {
            assetIds.AddRange(buff1.GetAssetIds());
        }


        var buff12 = GetSkillBuff();
        if (buff12 != null)
        {
            BuffInfoData buff2 = buff12.GetBuff();
            if (buff2 != null)
            {
                assetIds.AddRange(buff2.GetAssetIds());
            }
        }

        return assetIds;
    }

    public SkillAttackEffectInfoData GetAttack()
    {
        return GetSubData() as SkillAttackEffectInfoData;
    }
    public SkillMoveEffectInfoData GetMove()
    {
        return GetSubData() as SkillMoveEffectInfoData;
    }
    public SkillSummonEffectInfoData GetSummon()
    {
        return GetSubData() as SkillSummonEffectInfoData;
    }
    public SkillBuffEffectInfoData GetSkillBuff()
    {
        return GetSubData() as SkillBuffEffectInfoData;
    }

    public BuffInfoData GetAttackBuff()
    {
        var effect = GetAttack();
        return effect == null ? null : effect.GetBuff();
    }
    public SkillRangeInfoData GetAttackRange()
    {
        var effect = GetAttack();
        return effect == null ? null : effect.GetRange();
    }
    public SkillRangeInfoData GetBulletRange()
    {
        var effect = GetAttack();
        return effect == null ? null : effect.GetBulletRange();
    }
    public SkillRepelInfoData GetAttackRepel()
    {
        var effect = GetAttack();
        return effect == null ? null : effect.GetRepel();
    }
    public int GetAttackElement()
    {
        var effect = GetAttack();
        return effect == null ? -1 : effect.element;
    }

    /// <summary>
    /// Casts the stored integer to FireType without checking that it is a defined value.
    /// </summary>
    public FireType GetFireType()
    {
        return (FireType)this.fireType;
    }

}
