/// <summary>
/// Collection kinds of the handbook, in ItemType order.
/// </summary>
public enum AchieveCondition
{
    NewHero = 1,
    NewEquip = 2,
    NewSkill = 3,
}
