/// <summary>
/// SkillEffectInfoDataBase.fireType.
/// </summary>
public enum FireType
{
    DIRECT = 1,
    RANDOM = 2,
}
