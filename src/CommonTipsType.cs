/// <summary>
/// Tip layout. TipsManager indexes its size table by (int)CommonTipsType, so the order matters.
/// </summary>
public enum CommonTipsType
{
    HeroTips = 0,
    EquipTips = 1,
    GoodsTips = 2,
    PassiveSkillTips = 3,
    LethalSkillTips = 4,
    Text = 5,
}
