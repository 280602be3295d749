using UnityEngine;
using System.Collections;

/// <summary>
/// One row of the store list, bound to a GoodsInfoData. Goods of buyType CHARGE_TYPE are bought
/// with real money: the tap asks the server for an order (RpcRecharge with an empty orderId) and
/// the platform store does the rest through SDKCall. Other goods are paid in their buyType
/// currency through RpcBuyitem; the server answers a used-up limit (RpcBuyitem's ret 10).
/// </summary>
public class StoreRender : UITemplate
{
    public ItemRender itemInfo;
    public UILabel goodsName;
    public UIRichText goodsDesc;
    public UIZoomButton buyBtn;
    public UISprite priceIcon;
    public UILabel priceText;
    public GoodsInfoData goods;

    protected override void Initialite()
    {
        base.Initialite();
        itemInfo = ObjectUtil.Find<ItemRender>("ItemInfo", transform);
        goodsName = ObjectUtil.Find<UILabel>("GoodsName", transform);
        goodsDesc = ObjectUtil.Find<UIRichText>("GoodsDesc", transform);
        buyBtn = ObjectUtil.Find<UIZoomButton>("BuyBtn", transform);
        priceIcon = ObjectUtil.Find<UISprite>("BuyBtn/PriceIcon", transform);
        priceText = ObjectUtil.Find<UILabel>("BuyBtn/PriceText", transform);
        UIEventListener.Get(buyBtn.gameObject).onClick = ButtonClickHandler;
    }

    protected override void OnDataChange(object objData)
    {
        base.OnDataChange(objData);
        goods = objData as GoodsInfoData;
        itemInfo.data = goods.GetItem();
        goodsName.text = goods.name;
        goodsDesc.text = Util.TranslateWildcard(goods.desc);
        priceText.text = goods.price.ToString();
        // BuyTypeImg is indexed by buyType - 1; charge goods (buyType 99) show no currency icon.
        priceIcon.gameObject.SetActive(goods.buyType != GoodsInfoData.CHARGE_TYPE);
        if (goods.buyType != GoodsInfoData.CHARGE_TYPE)
        {
            priceIcon.spriteName = GoodsInfoData.BuyTypeImg[goods.buyType - 1];
        }
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj != buyBtn.gameObject)
        {
            return;
        }
        if (goods.buyType == GoodsInfoData.CHARGE_TYPE)
        {
            Main.instance.StartCoroutine(new RpcRecharge(goods, string.Empty).GetRequestEnum());
        }
        else if (Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, goods.buyType, goods.price, false))
        {
            Main.instance.StartCoroutine(new RpcBuyitem(goods, 1).GetRequestEnum());
        }
    }
}
