/// <summary>
/// Adds no members; all serialized fields live in SummonInfoDataBase.
/// </summary>
public partial class SummonInfoData : SummonInfoDataBase
{
}
