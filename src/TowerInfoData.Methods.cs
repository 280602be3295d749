/*
 * Collects the scene of every tower row whose id is at least this one's. sceneId is parsed from
 * text, and the rows come in dictionary order.
 */
using System.Collections.Generic;

public partial class TowerInfoData : TowerInfoDataBase
{
	public List<SceneInfoData> GetScenes()
	{
		List<SceneInfoData> scenes = new List<SceneInfoData>();
		foreach (TowerInfoData info in StaticData.Instance.TowerInfoDataDictionary.Values)
		{
			if (info.id >= id)
			{
				SceneInfoData scene = StaticData.Instance.SceneInfoDataDictionary[int.Parse(info.sceneId)];
				scenes.Add(scene);
			}
		}
		return scenes;
	}
}
