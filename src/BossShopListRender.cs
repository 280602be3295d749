/*
 * Renders one shop item row and buys the item when its button is clicked. The currency checked
 * depends on which shop is open: medals when ArenaShopListUI.instance is set, badges otherwise. A
 * balance equal to the price is enough. After the buy request completes, whichever shop list is
 * open redraws its balance.
 */
using UnityEngine;
using System.Collections;

public class BossShopListRender : UITemplate {
	public UIZoomButton btnBuy;
	public UILabel textPrice;
	public UIRichText goodsDesc;
	public UILabel goodsName;
	public UISprite sign;
	public GoodsInfoData goods;
	
	override protected void Initialite () {
		base.Initialite ();
		btnBuy = ObjectUtil.Find("BtnBuy", transform).GetComponent<UIZoomButton>();
		UIEventListener.Get(btnBuy.gameObject).onClick = ButtonClickHandler;
		goodsDesc = ObjectUtil.Find("GoodsInfo/GoodsDesc", transform).GetComponent<UIRichText>();
		goodsName = ObjectUtil.Find("GoodsInfo/GoodsName", transform).GetComponent<UILabel>();
		textPrice = ObjectUtil.Find("BtnBuy/TextPrice", transform).GetComponent<UILabel>();
		sign = ObjectUtil.Find("BtnBuy/Sign", transform).GetComponent<UISprite>();

		// The sign sprite is swapped only when ArenaUI.instance exists at initialization, while
		// the buy check below tests ArenaShopListUI.instance instead.
		if(ArenaUI.instance != null){
			sign.spriteName = "GOD_jjc_tubiao_gonguxn";
		}	
	}
	
	override protected void OnDataChange (object objData) {
		// goods is kept for the click handler and for BuyAward, which both read its price.
		goods = data as GoodsInfoData;
		this.goodsDesc.text = Util.TranslateWildcard(goods.desc);
		this.goodsName.text = goods.name;
		this.textPrice.text = goods.price.ToString();
	}
	
	override protected void ButtonClickHandler(GameObject gameObj){
		if(gameObj == btnBuy.gameObject){
			if(ArenaShopListUI.instance != null){
				if(Profile.Instance.user.medal >= goods.price){
					StartCoroutine(BuyAward());
				}else{
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("boss_not_enough"));
				}
			}else{
				if(Profile.Instance.user.badge >= goods.price){
					StartCoroutine(BuyAward());
				}else{
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("boss_not_enough"));
				}
			}
		}
	}
	
	private IEnumerator BuyAward(){
		// This row's coroutine waits for the buy request on Main.instance before refreshing
		// balances, and each shop's refresh is skipped if that panel has closed in the meantime.
		yield return Main.instance.StartCoroutine(new RpcBuyitem(goods, 1, 0, true).GetRequestEnum());
		if(BossShopListUI.instance != null){
			BossShopListUI.instance.refreshMoney();
		}
		if(ArenaShopListUI.instance != null){
			ArenaShopListUI.instance.refreshMoney();
		}
	}
}
