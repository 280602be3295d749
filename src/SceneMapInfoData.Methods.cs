/*
 * Lazily builds and caches two lists per map. One holds the monster groups that share this map's
 * monsterGroupId. The other holds the scene maps whose monsterGroupId equals preMonsterGroupId.
 * Each list is filled on its first call by a full scan of the static table, then returned as the
 * same instance. An empty result is cached too, since only null triggers a rebuild.
 */
using System.Collections.Generic;

public partial class SceneMapInfoData : SceneMapInfoDataBase
{
    private List<MonsterGroupInfoData> mMonsters;
    public List<MonsterGroupInfoData> GetMonsters()
    {
        if (mMonsters != null)
            return mMonsters;
        List<MonsterGroupInfoData> list = new List<MonsterGroupInfoData>();
        foreach (MonsterGroupInfoData item in StaticData.Instance.MonsterGroupInfoDataDictionary.Values)
        {
            if (item.monsterGroupId == monsterGroupId)
            {
                list.Add(item);
            }
        }
        mMonsters = list;
        return list;
    }

    private List<SceneMapInfoData> mPrevMapInfos;
    public List<SceneMapInfoData> GetPrevMonsters()
    {
        if (mPrevMapInfos != null)
            return mPrevMapInfos;
        List<SceneMapInfoData> list = new List<SceneMapInfoData>();
        foreach (SceneMapInfoData item in StaticData.Instance.SceneMapInfoDataDictionary.Values)
        {
            if (item.monsterGroupId == preMonsterGroupId)
            {
                list.Add(item);
            }
        }
        mPrevMapInfos = list;
        return list;
    }

    /// <summary>
    /// Plain cast of the stored int to the enum.
    /// </summary>
    public GroupRefreshRule GetRefreshRule()
    {
        return (GroupRefreshRule)refreshRule;
    }

}
