
public partial class MusouConditionInfoData : MusouConditionInfoDataBase {
    /// <summary>
    /// Exposes condition value 7 under the name HeroJobConditionTank.
    /// </summary>
    public static readonly int HeroJobConditionTank = 7;

}
