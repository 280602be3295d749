/// <summary>
/// Declares no members; its data and behaviour all come from CostInfoDataBase.
/// </summary>
public class CostInfoData : CostInfoDataBase
{
}
