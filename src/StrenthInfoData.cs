/// <summary>
/// Adds no members; every tagged field comes from StrenthInfoDataBase.
/// </summary>
public partial class StrenthInfoData : StrenthInfoDataBase
{
}
