/// <summary>
/// Adds no members; tagged fields come from SkillMoveEffectInfoDataBase.
/// </summary>
public class SkillMoveEffectInfoData : SkillMoveEffectInfoDataBase
{
}
