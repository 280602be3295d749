/// <summary>
/// Adds no members; serialized fields come from SkillSummonEffectInfoDataBase.
/// </summary>
public class SkillSummonEffectInfoData : SkillSummonEffectInfoDataBase
{
}
