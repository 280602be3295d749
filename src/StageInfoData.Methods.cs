/*
 * Adds navigation and player progress to stage table rows. nextStage has no source of its own:
 * RefreshStagesCacheValues fills it by reverse-linking each stage's preStageId, so it must run
 * before GetNextStage. RefreshDisplayStars copies the current stars into displayStar. Progress is
 * read from the profile given by GetRoot, which is root when set and Profile.Instance otherwise.
 * Unlock, new and pass states are all derived from that progress.
 */
using System.Collections.Generic;

public partial class StageInfoData : StageInfoDataBase
{
	public int nextStage;
	/// <summary>
	/// If two stages name the same previous stage, whichever the dictionary yields last becomes its
	/// nextStage.
	/// </summary>
	public static void RefreshStagesCacheValues()
	{
		foreach(var stage in StaticData.Instance.StageInfoDataDictionary.Values)
		{
			StageInfoData prev = stage.GetPrevStage();
			if (prev != null)
				prev.nextStage = stage.id;
		}
	}

	private int displayStar;

	/// <summary>
	/// Takes a snapshot of the stars. It changes only through this method or SetDisplayStar, not
	/// when progress changes.
	/// </summary>
	public static void RefreshDisplayStars()
	{
		foreach(var stage in StaticData.Instance.StageInfoDataDictionary.Values)
		{
			stage.displayStar = stage.GetStar();
		}
	}

	#region 扩展方法
	public Profile GetRoot()
	{
		return root != null ? root as Profile : Profile.Instance;
	}

	public bool IsNormalStage()
	{
		StageInfoType type = GetStageType();
		return type == StageInfoType.NORMAL || type == StageInfoType.HIDE2 || type == StageInfoType.HIDE3;
	}

	public StageInfoType GetStageType()
	{
		return (StageInfoType)type;
	}

	public MonsterFrenzyInfoData GetMonsterFrenzyInfo()
	{
		MonsterFrenzyInfoData info;
		StaticData.Instance.MonsterFrenzyInfoDictionary.TryGetValue(type, out info);
		return info;
	}

	public string GetName()
	{
		if (chapterId == 0)
			return name;
		// Stages inside a chapter are named by the chapter name plus their stage number. Only
		// stages with chapterId 0 use their own name.
		return GetChapter().name + stageNum.ToString();
	}

	public MonsterInfoData GetBoss()
	{
		foreach(var scene in GetScenes())
		{
			MonsterInfoData boss = scene.GetBoss();
			if (boss != null)
				return boss;
		}
		return null;
	}

	/// <summary>
	/// Follows postSceneId from initialSceneId until it reaches 0. An initialSceneId of 0 gives an
	/// empty list.
	/// </summary>
	public List<SceneInfoData> GetScenes()
	{
		List<SceneInfoData> scenes = new List<SceneInfoData>();
		if (initialSceneId == 0)
			return scenes;
		SceneInfoData scene = StaticData.Instance.SceneInfoDataDictionary[initialSceneId];
		scenes.Add(scene);
		while(scene.postSceneId != 0)
		{
			scene = StaticData.Instance.SceneInfoDataDictionary[scene.postSceneId];
			scenes.Add(scene);
		}
		return scenes;
	}

	public ChapterInfoData GetChapter()
	{
		return chapterId == 0 ? null : StaticData.Instance.ChapterInfoDataDictionary[chapterId];
	}

	public UserStageData GetProfile()
	{
		UserStageData profile;
		GetRoot().userStage.TryGetValue(id, out profile);
		return profile;
	}

	/// <summary>
	/// Never returns null. If no record exists yet, one is created and added to the profile.
	/// </summary>
	public UserInstData GetInstProfile()
	{
		foreach(UserInstData data in GetRoot().userInstData)
		{
			if (data.stageId == id)
			{
				return data;
			}
		}
		UserInstData userInstData = new UserInstData();
		userInstData.stageId = id;
		GetRoot().userInstData.Add(userInstData);
		return userInstData;
	}

	public StageInfoData GetNextStage()
	{
		return nextStage == 0 ? null : StaticData.Instance.StageInfoDataDictionary[nextStage];
	}

	public StageInfoData GetPrevStage()
	{
		StageInfoData prev;
		StaticData.Instance.StageInfoDataDictionary.TryGetValue(preStageId, out prev);
		return prev;
	}

	public List<UserItemData> GetDropGroups()
	{
		return UserItemData.GetByDropGroupId(dropGroupId);
	}

	public UserItemData GetDropGroup()
	{
		List<UserItemData> userItems = GetDropGroups();
		return userItems.Count > 0 ? userItems[0] : null;
	}

	public List<SceneInfoData> GetSceneInfoList()
	{
		List<SceneInfoData> infos = new List<SceneInfoData>();
		foreach(SceneInfoData data in StaticData.Instance.SceneInfoDataDictionary.Values)
		{
			if (data.stageId == id)
				infos.Add(data);
		}
		infos.Sort(SceneInfoSort);
		return infos;
	}

	private int SceneInfoSort(SceneInfoData v1, SceneInfoData v2)
	{
		// A scene comes before the scene it links to. Unlinked pairs are ordered by how many
		// scenes follow each one, so in A→B→C, A (2 after) sorts before C (0 after).
		if (v1.postSceneId == v2.id)
			return -1;
		if (v2.postSceneId == v1.id)
			return 1;
		return ScenesAfter(v2).CompareTo(ScenesAfter(v1));
	}

	private int ScenesAfter(SceneInfoData scene)
	{
		int count = 0;
		SceneInfoData next;
		// Stops at a postSceneId of 0 or at an id missing from the table.
		while (scene.postSceneId != 0 && StaticData.Instance.SceneInfoDataDictionary.TryGetValue(scene.postSceneId, out next))
		{
			scene = next;
			count++;
		}
		return count;
	}

	public bool IsTimeStage()
	{
		// Stages of these types read progress from UserInstData instead of UserStageData.
		return type == 5 || type == 7 || type == 8 || type == 6;
	}

	public bool IsNew()
	{
		// A locked stage is never new. Otherwise a stage is new until passed, and a normal stage
		// is also new while it has 0 stars.
		if (!IsUnlock())
			return false;
		if (IsTimeStage())
		{
			UserInstData inst = GetInstProfile();
			return inst == null ? true : inst.pass == 0;
		} 
		else
		{
			UserStageData profile = GetProfile();
			return profile == null ? true : profile.pass == 0 || profile.star == 0;
		}
	}
	
	public bool IsPass()
	{
		if (IsTimeStage())
		{
			UserInstData inst = GetInstProfile();
			return inst == null ? false : inst.pass == 1;
			
		} 
		else
		{
			UserStageData profile = GetProfile();
			return profile == null ? false : profile.pass == 1;
		}
	}

	public int GetStar()
	{
		UserStageData profile = GetProfile();
		return profile != null ? profile.star : 0;
	}

	public int GetDisplayStar()
	{
		return displayStar;
	}

	public void SetDisplayStar(int v)
	{
		displayStar = v;
	}

	public int GetTimes()
	{
		UserStageData profile = GetProfile();
		if (profile == null)
			return 0;
		// The count resets to 0 once lastTime falls on a different day.
		if (!TimeUtil.IsSameDay(profile.lastTime))
			return 0;
		return profile.times;
	}

	public bool IsUnlock()
	{
		// HIDE2 unlocks when every NORMAL stage in its chapter has at least 2 stars, and HIDE3
		// when they have 3. Other stages need their previous stage passed: a preStageId of 0 is
		// always unlocked, and an unknown previous stage stays locked.
		if (GetStageType() == StageInfoType.HIDE2)
		{
			foreach(StageInfoData stage in StaticData.Instance.StageInfoDataDictionary.Values)
			{
				if (stage.chapterId == chapterId && stage.GetStageType() == StageInfoType.NORMAL && stage.GetStar() < 2)
				{
					return false;
				}
			}
			return true;
		}
		if (GetStageType() == StageInfoType.HIDE3)
		{
			foreach(StageInfoData stage in StaticData.Instance.StageInfoDataDictionary.Values)
			{
				if (stage.chapterId == chapterId && stage.GetStageType() == StageInfoType.NORMAL && stage.GetStar() < 3)
				{
					return false;
				}
			}
			return true;
		}
		if (preStageId == 0)
			return true;
		StageInfoData p = GetPrevStage();
		return p == null ? false : p.IsPass();
	}

	public bool isNewUnlock;
	#endregion
}
