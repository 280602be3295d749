/// <summary>
/// Adds no members; all tagged fields come from TowerRankDataBase.
/// </summary>
public partial class TowerRankData : TowerRankDataBase {
}
