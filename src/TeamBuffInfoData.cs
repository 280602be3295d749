/// <summary>
/// Adds no members; all tagged fields come from TeamBuffInfoDataBase.
/// </summary>
public partial class TeamBuffInfoData : TeamBuffInfoDataBase {
}
