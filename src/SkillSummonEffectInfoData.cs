/// <summary>
/// Adds no members; serialized fields come from SkillSummonEffectInfoDataBase.
/// </summary>
public partial class SkillSummonEffectInfoData : SkillSummonEffectInfoDataBase
{
}
