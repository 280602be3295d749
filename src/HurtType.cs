/// <summary>
/// SkillAttackEffectInfoDataBase.hurtType: NORMAL uses damage/defend, SKILL damageS/defendS.
/// </summary>
public enum HurtType
{
    NORMAL = 1,
    SKILL = 2,
}
