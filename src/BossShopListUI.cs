/*
 * Modal boss shop that shows the player's badge count and fills the goods list from the static
 * boss shop list.
 */
using UnityEngine;

public class BossShopListUI : BaseBossShopListUI, IModal {
	
	/// <summary>
	/// Assigned before base initialization and cleared in Terminate, so it is non-null only while
	/// this panel exists; shop rows use it to redraw the badge count after a purchase.
	/// </summary>
	public static BossShopListUI instance;
	
	override protected void Initialite() {
		instance = this;
		base.Initialite();
		refresh();
	}
	
	private void refresh() {
		refreshMoney();
		setGoodsListInfo();
	}
	
	public void refreshMoney() {
		textMyMoney.text = Profile.Instance.user.badge.ToString();
	}
	
	private void setGoodsListInfo() {
		goodsList.setData(StaticData.Instance.GetBossShopGoodsList());
	}
	
	override protected void ButtonClickHandler(GameObject gameObj){
		if(gameObj == btnClose.gameObject){
			UIManager.Close(this);
		}
	}
	
	override protected void Terminate () {
		base.Terminate ();
		instance = null;
	}
}
