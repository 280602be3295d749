
/// <summary>
/// Declares no members beyond those in SkillEffectInfoDataBase.
/// </summary>
public partial class SkillEffectInfoData : SkillEffectInfoDataBase {


}
