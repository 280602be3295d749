/// <summary>
/// Adds no members; all tagged fields come from TowerRankDataBase.
/// </summary>
public class TowerRankData : TowerRankDataBase {
}
