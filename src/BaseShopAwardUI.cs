/*
 * Loads a dialog with close and buy buttons, both routed to ButtonClickHandler, and the price icon
 * and text that sit inside the buy button.
 */
using UnityEngine;

public class BaseShopAwardUI : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton buyBtn;
    public UIEventListener buyBtnListener;
    public UISprite priceIcon;
    public UILabel priceText;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        var transform = this.transform;
        UIBase.LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/ShopAwardUI", transform, false);
        btnClose = ObjectUtil.Find<UIZoomButton>("Anchor/BtnClose", transform);
        if (btnClose != null)
        {
            btnCloseListener = UIEventListener.Get(btnClose.gameObject);
            btnCloseListener.onClick = ButtonClickHandler;
        }
        buyBtn = ObjectUtil.Find<UIZoomButton>("Anchor/BuyBtn", transform);
        if (buyBtn != null)
        {
            buyBtnListener = UIEventListener.Get(buyBtn.gameObject);
            buyBtnListener.onClick = ButtonClickHandler;
        }
        // These paths lie under BuyBtn and are looked up whether or not buyBtn was found above, so
        // they resolve only if that branch exists.
        priceIcon = ObjectUtil.Find<UISprite>("Anchor/BuyBtn/PriceIcon", transform);
        priceText = ObjectUtil.Find<UILabel>("Anchor/BuyBtn/PriceText", transform);
        base.Initialite(buttonType, tips);
    }

}
