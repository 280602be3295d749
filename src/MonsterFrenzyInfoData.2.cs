using Data;

/// <summary>
/// Declares no members; columns come from MonsterFrenzyInfoDataBase.
/// </summary>
public class MonsterFrenzyInfoData : MonsterFrenzyInfoDataBase{
}
