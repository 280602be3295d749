/// <summary>
/// Adds no members; every serialized field lives in TowerInfoDataBase.
/// </summary>
public class TowerInfoData : TowerInfoDataBase {
	
}
