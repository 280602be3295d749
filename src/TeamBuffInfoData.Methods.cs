
public partial class TeamBuffInfoData : TeamBuffInfoDataBase, IPackageData
{
	public const int MaxCount = 1000;
	public const int MaxStar = 1000;

	#region 扩展方法
	public BuffInfoData GetInfo()
	{
		return StaticData.Instance.BuffInfoDataDictionary[buffId];
	}

	public int GetID()
	{
		return id;
	}
	
	public int GetNumber()
	{
		return 0;
	}

	public string GetName()
	{
		return string.Empty;
	}

	public int GetStar()
	{
		return 0;
	}

	public string GetIcon()
	{
		return GetInfo().icon;
	}

	public string GetDesc()
	{
		return desc;
	}

	public bool IsNew()
	{
		return false;
	}

	public TeamBuffInfoData GetNextLevel()
	{
		TeamBuffInfoData next = null;
		// Looks first for the smallest num above this row's num, among rows of the same type and
		// star. If there is none, it takes the lowest num at star + 1. If that is also empty, the
		// result is null.
		int min = 10000;
		foreach(TeamBuffInfoData info in StaticData.Instance.TeamBuffInfoDictionary.Values)
		{
			if (info.type == type && info.star == star && info.num > num && info.num < min)
			{
				next = info;
				min = info.num;
			}
		}
		if (next != null)
			return next;
		min = 10000;
		foreach(TeamBuffInfoData info in StaticData.Instance.TeamBuffInfoDictionary.Values)
		{
			if (info.type == type && info.star == star + 1 && info.num < min)
			{
				next = info;
				min = info.num;
			}
		}
		return next;
	}

	public static TeamBuffInfoData GetBottomBuffer(int type)
	{
		// Picks the row of this type with the lowest star, breaking ties by lowest num. A row
		// needs a star below 1000, or star 1000 with num below 1000, to be picked. If none
		// qualifies, the result is null.
		int s = 1000;
		int n = 1000;
		TeamBuffInfoData result = null;
		foreach(TeamBuffInfoData info in StaticData.Instance.TeamBuffInfoDictionary.Values)
		{
			if (info.type != type)
				continue;
			if (info.star < s || (info.star == s && info.num < n))
			{
				result = info;
				s = info.star;
				n = info.num;
			}
		}
		return result;
	}
	#endregion
}
