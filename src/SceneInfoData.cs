/// <summary>
/// Adds no members; every serialized field lives in SceneInfoDataBase.
/// </summary>
public partial class SceneInfoData : SceneInfoDataBase {
	
}
