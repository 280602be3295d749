/// <summary>
/// Adds no members; tagged fields come from SkillMoveEffectInfoDataBase.
/// </summary>
public partial class SkillMoveEffectInfoData : SkillMoveEffectInfoDataBase
{
}
