/// <summary>
/// Adds no members; all tagged fields come from SkillRepelInfoDataBase.
/// </summary>
public partial class SkillRepelInfoData : SkillRepelInfoDataBase
{
}
