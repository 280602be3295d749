/// <summary>
/// Adds no members; every serialized field comes from MonsterGroupInfoDataBase.
/// </summary>
public partial class MonsterGroupInfoData : MonsterGroupInfoDataBase
{

    
}
