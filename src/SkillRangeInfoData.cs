/// <summary>
/// Adds no members; every serialized field lives in SkillRangeInfoDataBase.
/// </summary>
public partial class SkillRangeInfoData : SkillRangeInfoDataBase
{
}
