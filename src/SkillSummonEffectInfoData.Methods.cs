/// <summary>
/// No members beyond the base; all data comes from the table row.
/// </summary>
public partial class SkillSummonEffectInfoData : SkillSummonEffectInfoDataBase
{
}
