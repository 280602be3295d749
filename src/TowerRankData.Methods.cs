/*
 * Presents a tower ranking row as an IFriend. Recharge and level are fixed at 0.
 */
using UnityEngine;

public partial class TowerRankData : TowerRankDataBase, IFriend
{
	#region 扩展方法
	public string GetName()
	{
		return userName;
	}
	
	public int GetHeroId()
	{
		return heroId;
	}
	
	public int GetVip()
	{
		return vipLevel;
	}
	
	public int GetRecharge()
	{
		return 0;
	}
	
	public int GetLevel()
	{
		return 0;
	}

	public int GetFriendId()
	{
		return userId;
	}
	#endregion
}
