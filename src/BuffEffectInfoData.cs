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

    /// <summary>
    /// A feared hero plays its stun animation, which ends by itself; a frozen one stops in its
    /// pose. FightBuff plays "stand" again on both when the buff ends.
    /// </summary>
    public bool IsPlayStun()
    {
        return GetEffectType() == BuffEffectType.FEAR;
    }

    /// <summary>
    /// The effect on the hero's body, named by its buff's resourceName and kept, as the stun
    /// effect is, under Prefabs/Effect/BuffEffects/&lt;name&gt;/&lt;name&gt;; null for a buff without one.
    /// </summary>
    public string GetAssetId()
    {
        return GetAssetId(string.Empty);
    }

    /// <summary>
    /// The effect over the hero's head: the buff's effect name with "_top".
    /// </summary>
    public string GetTopAssetId()
    {
        return GetAssetId("_top");
    }

    /// <summary>
    /// The effect at the hero's feet: the buff's effect name with "_bottom".
    /// </summary>
    public string GetBottomAssetId()
    {
        return GetAssetId("_bottom");
    }

    /// <summary>
    /// The ring of an aura's range: the buff's effect name with "_range".
    /// </summary>
    public string GetRangeAssetId()
    {
        return GetAssetId("_range");
    }

    private string GetAssetId(string part)
    {
        string name = StaticData.Instance.BuffInfoDataDictionary[buffId].resourceName;
        return string.IsNullOrEmpty(name) ? null : "Prefabs/Effect/BuffEffects/" + name + "/" + name + part;
    }

    /// <summary>
    /// The mark over the head turns to the camera.
    /// </summary>
    public bool IsTopFaceToCamera()
    {
        return true;
    }

    /// <summary>
    /// The effect at the feet lies on the ground.
    /// </summary>
    public bool IsBottomFaceToCamera()
    {
        return false;
    }
}
