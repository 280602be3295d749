
/// <summary>
/// Declares no members; columns come from MonsterFrenzyInfoDataBase.
/// </summary>
public partial class MonsterFrenzyInfoData : MonsterFrenzyInfoDataBase{
}
