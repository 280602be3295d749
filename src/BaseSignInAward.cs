/*
 * Builds a popup that loads SignInAward, or the prefab named by assetId, and hooks the close and
 * pay buttons to ButtonClickHandler when they are present. It also stores the item render, a
 * rich-text label and the title so they can be filled later.
 */
using UnityEngine;

public class BaseSignInAward : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton btnPay;
    public UIEventListener btnPayListener;
    public ItemRender itemInfo;
    public UIRichText vIPDoubleLabel;
    public UILabel title;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        var transform = this.transform;
        UIBase.LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/SignInAward", transform, false);
        btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
        if (btnClose != null)
        {
            btnCloseListener = UIEventListener.Get(btnClose.gameObject);
            btnCloseListener.onClick = ButtonClickHandler;
        }
        btnPay = ObjectUtil.Find<UIZoomButton>("BtnPay", transform);
        if (btnPay != null)
        {
            btnPayListener = UIEventListener.Get(btnPay.gameObject);
            btnPayListener.onClick = ButtonClickHandler;
        }
        // An ItemRender component, the same render type each cell of the sign-in item list
        // resolves in PanelItemList.
        itemInfo = ObjectUtil.Find<ItemRender>("Info/ItemInfo", transform);
        vIPDoubleLabel = ObjectUtil.Find<UIRichText>("Info/VIPDoubleLabel", transform);
        title = ObjectUtil.Find<UILabel>("Title", transform);
        // There is no tips label here, so the tips string passes straight to the base class.
        base.Initialite(buttonType, tips);
    }
}
