/// <summary>
/// Adds no members; the tagged fields come from SceneMapInfoDataBase.
/// </summary>
public partial class SceneMapInfoData : SceneMapInfoDataBase {
	
}
