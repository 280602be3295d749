/// <summary>
/// Adds no members; all serialized fields live in SkillBuffEffectInfoDataBase.
/// </summary>
public partial class SkillBuffEffectInfoData : SkillBuffEffectInfoDataBase
{
}
