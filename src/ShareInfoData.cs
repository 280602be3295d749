/// <summary>
/// Adds no members; every tagged field comes from ShareInfoDataBase.
/// </summary>
public partial class ShareInfoData : ShareInfoDataBase {
}
