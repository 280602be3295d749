/// <summary>
/// hurtCamp of SkillRangeInfoDataBase and BuffInfoDataBase.
/// </summary>
public enum HurtCamp
{
    ENEMY = 1,
}
