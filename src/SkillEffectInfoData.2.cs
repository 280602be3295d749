using Data;

/// <summary>
/// Declares no members beyond those in SkillEffectInfoDataBase.
/// </summary>
public class SkillEffectInfoData : SkillEffectInfoDataBase {


}
