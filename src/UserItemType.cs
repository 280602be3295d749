/// <summary>
/// itemType values that TipsHandler switches on. Hero, equip and skill are the CATEGORY_ values
/// of UserItemDataBase (and the TYPE_ values of TeamBuffInfoDataBase).
/// </summary>
public static class UserItemType
{
    public const int TYPE_HERO = 1;
    public const int TYPE_EQUIP = 2;
    public const int TYPE_SKILL = 3;
    public const int TYPE_MATERIAL = 5;
    public const int TYPE_BATTLE_HERO = 6;
    public const int TYPE_FRAGMENT = 7;
    public const int TYPE_GIFT = 8;
    public const int TYPE_TITLE = 9;
}
