/// <summary>
/// SkillInfoDataBase.type: 3 is the musou (angry) skill, 4 the collectable passive skill.
/// </summary>
public enum SkillType
{
    NORMAL = 1,
    ACTIVE = 2,
    ANGRY = 3,
    PASSIVE = 4,
}
