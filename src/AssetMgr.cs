using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Start-up settings from Resources/settings.json: the resource version sent with every request,
/// the server list of the login screen ({id, name, status}), the activity notices, and the
/// address of the game server (RpcBase.url and RpcBase.host).
/// </summary>
public class AssetMgr
{
	public static AssetMgr instance;

	public static List<ActivityNoticeData> activityAnnouns;

	public string version;

	public JSONArray servers;

	/// <summary>
	/// Reads the settings file, sets instance and activityAnnouns, and points RpcBase at the
	/// server it names.
	/// </summary>
	public static void Load()
	{
		JSONNode settings = JSONNode.Parse((Resources.Load("settings") as TextAsset).text);
		instance = new AssetMgr();
		instance.version = settings["version"];
		instance.servers = settings["servers"].AsArray;
		RpcBase.url = settings["url"];
		RpcBase.host = settings["host"];
		if (settings["resultPeriod"] != null)
		{
			TimeUtil.resultStart = int.Parse(settings["resultPeriod"][0]);
			TimeUtil.resultEnd = int.Parse(settings["resultPeriod"][1]);
		}
		activityAnnouns = new List<ActivityNoticeData>();
		foreach (JSONNode node in settings["activityAnnouns"].AsArray)
		{
			ActivityNoticeData notice = new ActivityNoticeData();
			notice.startTime = node["startTime"];
			notice.endTime = node["endTime"];
			notice.title_1 = node["title_1"];
			notice.title_2 = node["title_2"];
			notice.content = node["content"];
			activityAnnouns.Add(notice);
		}
	}
}
