/// <summary>
/// Returned by FightSkillEffectData.GetMove; all fields come from the base.
/// </summary>
public partial class SkillMoveEffectInfoData : SkillMoveEffectInfoDataBase
{
}
