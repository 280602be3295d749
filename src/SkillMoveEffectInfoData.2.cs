/// <summary>
/// Returned by FightSkillEffectData.GetMove; all fields come from the base.
/// </summary>
public class SkillMoveEffectInfoData : SkillMoveEffectInfoDataBase
{
}
