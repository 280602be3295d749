/// <summary>
/// Sell screen mode: 0 sells equipment, 1 skills, 2 breaks heroes down (SellUI).
/// </summary>
public enum SellType
{
    SEquip = 0,
    SSkill = 1,
    SHero = 2,
}
