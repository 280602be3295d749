using UnityEngine;

/// <summary>
/// One effect of a buff: its kind (effect), a share of a base value (percent) plus a fixed
/// amount (value), and a sub-effect whose meaning depends on the kind (the repel row for REPEL,
/// the skill for SKILL_ATTACK, the look of FEAR and FREEZE).
/// </summary>
public class BuffEffectInfoData : BuffEffectInfoDataBase
{
    public BuffEffectType GetEffectType()
    {
        return (BuffEffectType)effect;
    }

    /// <summary>
    /// The amount the effect adds to a base value, num times over: (baseValue × percent + value)
    /// × num.
    /// </summary>
    public float GetValueAdd(float baseValue, int num = 1)
    {
        return (baseValue * percent + value) * num;
    }

    /// <summary>
    /// Effects that act once when the buff starts: damage, a cast skill and a repel.
    /// </summary>
    public bool IsDirect()
    {
        switch (GetEffectType())
        {
            case BuffEffectType.DEC_HP:
            case BuffEffectType.DEC_HP_DAMAGE:
            case BuffEffectType.SKILL:
            case BuffEffectType.SKILL_ATTACK:
            case BuffEffectType.REPEL:
                return true;
            default:
                return false;
        }
    }

    public SkillRepelInfoData GetRepel()
    {
        return StaticData.Instance.SkillRepelInfoDataDictionary[subEffect];
    }

    public bool IsPlayStun()
    {
        throw new System.NotImplementedException();
    }

    public string GetAssetId()
    {
        throw new System.NotImplementedException();
    }

    public string GetTopAssetId()
    {
        throw new System.NotImplementedException();
    }

    public string GetBottomAssetId()
    {
        throw new System.NotImplementedException();
    }

    public string GetRangeAssetId()
    {
        throw new System.NotImplementedException();
    }

    public bool IsTopFaceToCamera()
    {
        throw new System.NotImplementedException();
    }

    public bool IsBottomFaceToCamera()
    {
        throw new System.NotImplementedException();
    }
}
