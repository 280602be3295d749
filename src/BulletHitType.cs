/// <summary>
/// SkillAttackEffectInfoDataBase.bulletHitType: 1 is a normal hit and 4 a link (SkillInfoData
/// describes them so). BLOCK stops at the first hero, THOUGHT passes through.
/// </summary>
public enum BulletHitType
{
    NORMAL = 1,
    BLOCK = 2,
    THOUGHT = 3,
    LINK = 4,
}
