/*
 * Arena medal shop that shows the player's medal count and the goods list from StaticData.
 * refreshMoney is public and reachable through the static instance, which is set before
 * base.Initialite and cleared on Terminate.
 */
using UnityEngine;

public class ArenaShopListUI : BaseBossShopListUI, IModal
{
	public static ArenaShopListUI instance;
	
	protected override void Initialite()
	{
		instance = this;
		base.Initialite();

		sign.spriteName = "GOD_jjc_tubiao_gonguxn";
		refresh();
	}

	/// <summary> 刷新显示 </summary>
	private void refresh()
	{
		refreshMoney();
		setGoodsListInfo();
	}

	public void refreshMoney()
	{
		textMyMoney.text = Profile.Instance.user.medal.ToString();
	}
	
	private void setGoodsListInfo()
	{
		goodsList.setData(StaticData.Instance.GetArenaShopGoodsList());
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject){
			UIManager.Close(this);
		}
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}
}
