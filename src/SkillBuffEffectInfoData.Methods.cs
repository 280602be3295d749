
public partial class SkillBuffEffectInfoData : SkillBuffEffectInfoDataBase
{
    /// <summary>
    /// Resolves the buff and range ids with no guard, so each row needs both ids in their tables;
    /// the condition is a plain enum cast.
    /// </summary>
    public BuffInfoData GetBuff() { return StaticData.Instance.BuffInfoDataDictionary[buffId]; }

    public SkillRangeInfoData GetRange() { return StaticData.Instance.SkillRangeInfoDataDictionary[rangeId]; }

    public SkillBuffCondition GetCondition() { return (SkillBuffCondition)condition; }

}
