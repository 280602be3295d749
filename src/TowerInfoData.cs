/// <summary>
/// Adds no members; every serialized field lives in TowerInfoDataBase.
/// </summary>
public partial class TowerInfoData : TowerInfoDataBase {
	
}
