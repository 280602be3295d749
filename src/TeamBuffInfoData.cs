/// <summary>
/// Adds no members; all tagged fields come from TeamBuffInfoDataBase.
/// </summary>
public class TeamBuffInfoData : TeamBuffInfoDataBase {
}
