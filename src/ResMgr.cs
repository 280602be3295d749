using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset loading by id (a Resources path). LoadAssetBundle loads an asset ahead, LoadRes returns
/// it and keeps it loaded, LoadResAndClear returns it and lets it go. This build has no asset
/// bundles, so everything comes from Resources; the bool and int arguments are the bundle options
/// of the callers and change nothing here.
/// </summary>
public class ResMgr
{
	private static ResMgr msInstance;

	public static ResMgr Instance
	{
		get
		{
			if (msInstance == null)
				msInstance = new ResMgr();
			return msInstance;
		}
	}

	/// <summary>
	/// Debug toggle of the main screen ("预实例化", instantiate ahead).
	/// </summary>
	public static bool preInstanceAsset;

	private Dictionary<string, Object> loaded = new Dictionary<string, Object>();

	public IEnumerator LoadAssetBundle(string id, bool b = false, int flag = 0)
	{
		LoadRes(id);
		yield break;
	}

	public Object LoadRes(string id, bool b = false, int resFlag = 0)
	{
		Object obj;
		if (!loaded.TryGetValue(id, out obj) || obj == null)
		{
			obj = Resources.Load(id);
			loaded[id] = obj;
		}
		return obj;
	}

	public Object LoadResAndClear(string id, bool b = false)
	{
		Object obj = LoadRes(id);
		loaded.Remove(id);
		return obj;
	}
}
