/// <summary>
/// Adds no members; every serialized field lives in SkillRangeInfoDataBase.
/// </summary>
public class SkillRangeInfoData : SkillRangeInfoDataBase
{
}
