/// <summary>
/// Adds no members; tagged fields come from SkillAttackEffectInfoDataBase.
/// </summary>
public partial class SkillAttackEffectInfoData : SkillAttackEffectInfoDataBase
{
}
