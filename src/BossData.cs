/// <summary>
/// The world boss: its stage and the share of health it has left.
/// </summary>
public class BossData : BossDataBase
{
    /// <summary>
    /// The boss monster of the boss stage.
    /// </summary>
    public MonsterInfoData GetMonsterInfo()
    {
        return StaticData.Instance.StageInfoDataDictionary[stageId].GetBoss();
    }
}
