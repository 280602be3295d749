/// <summary>
/// Adds no members; every serialized field comes from MonsterGroupInfoDataBase.
/// </summary>
public class MonsterGroupInfoData : MonsterGroupInfoDataBase
{

    
}
