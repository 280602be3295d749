/// <summary>
/// No members beyond the base; all data comes from the row.
/// </summary>
public partial class SummonInfoData : SummonInfoDataBase
{
}
