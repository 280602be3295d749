using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opened by RpcBuyitem when a chest is bought in the store: the chest's contents are granted here
/// and the new heroes are shown by HeroShowerUI once this window has closed. The buy button buys
/// the same goods again at the price it shows.
/// </summary>
public class ShopAwardUI : BaseShopAwardUI, IModal
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate. HeroShowerUI waits while it is set.
    /// </summary>
    public static ShopAwardUI instance;

    private GoodsInfoData goods;

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
    }

    public void InitData(List<UserItemData> awards, GoodsInfoData goods)
    {
        this.goods = goods;
        priceIcon.spriteName = GoodsInfoData.BuyTypeImg[goods.buyType - 1];
        priceText.text = goods.price.ToString();
        Profile.Instance.getAward(awards, false);
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnClose.gameObject)
        {
            UIManager.Close(this);
        }
        else if (gameObj == buyBtn.gameObject)
        {
            if (Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, goods.buyType, goods.price, false))
            {
                // This window closes first, so the reply opens a fresh one for the new chest.
                UIManager.Close(this);
                Main.instance.StartCoroutine(new RpcBuyitem(goods, 1).GetRequestEnum());
            }
        }
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
        HeroShowerUI.TryShow(false);
    }
}
