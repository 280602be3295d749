/// <summary>
/// Handbook tab: 0 hero, 1 musou, 2 skill, 3 equip.
/// </summary>
public enum CollectionType
{
    Collection_Hero = 0,
    Collection_Musou = 1,
    Collection_Skill = 2,
    Collection_Equip = 3,
}
