/// <summary>
/// Achievement condition (AchievementInfoDataBase.condition). The collection conditions GetHero,
/// GetEquip and GetSkill are 11 to 13 (they map to ItemType 1 to 3).
/// </summary>
public enum AchieveSubType
{
    PassDungon = 1,
    AchieveStar = 2,
    DungonWithHero = 3,
    LimitDungen = 4,
    ChallengeTown = 5,
    ChallengeBlood = 6,
    BooldWin = 7,
    BooldFail = 8,
    GiveFriendShip = 9,
    BuyEnergy = 10,
    GetHero = 11,
    GetEquip = 12,
    GetSkill = 13,
    HeroMaxLevel = 14,
    EquipMaxLevel = 15,
    SkillMaxLevel = 16,
    HeroStrenthenLevel = 17,
    AchieveDiamond = 18,
}
