/// <summary>
/// JSON:
/// {"AdventureOddsInfoData":[{"id":1403,"times":1,"odds":1.0}]}
/// </summary>
public class AdventureOddsInfoData : AdventureOddsInfoDataBase
{
    /// <summary>
    /// A parameterless constructor is needed because Data.CreateObject builds instances with
    /// Activator.CreateInstance.
    /// </summary>
    public AdventureOddsInfoData() { }
}
