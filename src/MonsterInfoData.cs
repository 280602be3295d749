/// <summary>
/// Adds no members; all tagged fields live in MonsterInfoDataBase.
/// </summary>
public partial class MonsterInfoData : MonsterInfoDataBase {
	
}
