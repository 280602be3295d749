/// <summary>
/// Collection item kinds, 1 to 4 (hero, equip and skill match the CATEGORY_ values).
/// </summary>
public enum ItemType
{
    THero = 1,
    TEquip = 2,
    TSkill = 3,
    TMusou = 4,
}
