/*
 * Scene record that finds its maps and its boss. GetGroups collects the scene-map rows whose
 * sceneId matches this scene and caches the list on the first call. GetBoss walks those maps'
 * monster groups in order and returns the first monster typed BOSS or WORLDBOSS, or null if there
 * is none.
 */
using System.Collections.Generic;

public partial class SceneInfoData : SceneInfoDataBase
{
	public WinRule GetWinRule()
	{
		return (WinRule)winRule;
	}

    public MonsterInfoData GetBoss()
    {
        foreach (SceneMapInfoData map in GetGroups())
        {
            foreach (MonsterGroupInfoData group in map.GetMonsters())
            {
                MonsterInfoData monster = group.GetMonster();
                if (monster.GetMonsterType() == MonsterType.WORLDBOSS
                    || monster.GetMonsterType() == MonsterType.BOSS)
                {
                    return monster;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Null until GetGroups first runs; after that the same list instance is returned, so edits to
    /// it change the cache.
    /// </summary>
    private List<SceneMapInfoData> mMapInfos;
    public List<SceneMapInfoData> GetGroups()
    {
        if (mMapInfos != null)
            return mMapInfos;
        List<SceneMapInfoData> list = new List<SceneMapInfoData>();
        foreach (SceneMapInfoData item in StaticData.Instance.SceneMapInfoDataDictionary.Values)
        {
            if (item.sceneId == id)
            {
                list.Add(item);
            }
        }
        mMapInfos = list;
        return list;
    }
}
