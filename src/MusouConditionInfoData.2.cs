using Data;

/// <summary>
/// Only adds the HeroJobConditionTank constant to the base row.
/// </summary>
public class MusouConditionInfoData : MusouConditionInfoDataBase {
    public static readonly int HeroJobConditionTank = 7;

}
