/// <summary>
/// Adds no members; tagged fields come from SkillAttackEffectInfoDataBase.
/// </summary>
public class SkillAttackEffectInfoData : SkillAttackEffectInfoDataBase
{
}
