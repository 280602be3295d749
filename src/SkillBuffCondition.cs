/// <summary>
/// SkillBuffEffectInfoDataBase.condition: when a skill buff is applied.
/// </summary>
public enum SkillBuffCondition
{
    TO_MAP = 1,
    ACTIVE_SKILL_START = 2,
    AFTER_ATTACK = 3,
    AFTER_NORAML_ATTACK = 4,
    AFTER_ACTIVE_ATTACK = 5,
}
