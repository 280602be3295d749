
public partial class MonsterGroupInfoData : MonsterGroupInfoDataBase {

    /// <summary>
    /// Looks up this group's monster by monsterId in the static monster table.
    /// </summary>
    public MonsterInfoData GetMonster()
    {
        return StaticData.Instance.MonsterInfoDataDictionary[monsterId];
    }
}
