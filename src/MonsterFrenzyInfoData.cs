/// <summary>
/// Adds no members; the tagged fields come from MonsterFrenzyInfoDataBase.
/// </summary>
public class MonsterFrenzyInfoData : MonsterFrenzyInfoDataBase {
}
