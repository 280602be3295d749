/// <summary>
/// Adds no members; every serialized field lives in SceneInfoDataBase.
/// </summary>
public class SceneInfoData : SceneInfoDataBase {
	
}
