/// <summary>
/// Adds no members; all serialized fields are declared in SkillInfoDataBase.
/// </summary>
public partial class SkillInfoData : SkillInfoDataBase {
}
