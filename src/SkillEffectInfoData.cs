/// <summary>
/// Adds no members; every tagged field comes from SkillEffectInfoDataBase.
/// </summary>
public partial class SkillEffectInfoData : SkillEffectInfoDataBase {
}
