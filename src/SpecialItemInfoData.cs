/// <summary>
/// Adds no members; all tagged fields live in SpecialItemInfoDataBase.
/// </summary>
public partial class SpecialItemInfoData : SpecialItemInfoDataBase {
}
