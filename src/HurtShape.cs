/// <summary>
/// SkillRangeInfoDataBase.hurtShape; (int) is also the suffix of the "skillPackage_tip" keys, so
/// LINK is 6 like the link text "skillPackage_tip6".
/// </summary>
public enum HurtShape
{
    POINT = 1,
    CIRCLE = 2,
    SECTOR = 3,
    LINE = 4,
    CIRCLE_MINE = 5,
    LINK = 6,
    RING_MINE = 7,
}
