/// <summary>
/// Adds no members; the tagged fields come from MonsterFrenzyInfoDataBase.
/// </summary>
public partial class MonsterFrenzyInfoData : MonsterFrenzyInfoDataBase {
}
