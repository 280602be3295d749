/*
 * Uses the same board layout as BaseSellByStarUI minus the check sprite. Initialite loads
 * SellHeroBatchUI unless assetId overrides it, finds the close, OK and select-all buttons under
 * UIBoard and routes their clicks to ButtonClickHandler. It also stores the selection group and
 * the title.
 */
using UnityEngine;

public class BaseSellHeroBatchUI : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton btnOK;
    public UIEventListener btnOKListener;
    public UIZoomButton btnSelectAll;
    public UIEventListener btnSelectAllListener;
    public UIGroup selectGroup;
    public UILabel title;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        var transform = this.transform;
        UIBase.LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/SellHeroBatchUI", transform, false);
        btnClose = ObjectUtil.Find<UIZoomButton>("UIBoard/BtnClose", transform);
        // A missing button skips its hookup instead of failing, and the remaining buttons are
        // still wired.
        if (btnClose != null)
        {
            btnCloseListener = UIEventListener.Get(btnClose.gameObject);
            btnCloseListener.onClick = ButtonClickHandler;
        }
        btnOK = ObjectUtil.Find<UIZoomButton>("UIBoard/BtnOK", transform);
        if (btnOK != null)
        {
            btnOKListener = UIEventListener.Get(btnOK.gameObject);
            btnOKListener.onClick = ButtonClickHandler;
        }
        btnSelectAll = ObjectUtil.Find<UIZoomButton>("UIBoard/BtnSelectAll", transform);
        if (btnSelectAll != null)
        {
            btnSelectAllListener = UIEventListener.Get(btnSelectAll.gameObject);
            btnSelectAllListener.onClick = ButtonClickHandler;
        }
        selectGroup = ObjectUtil.Find<UIGroup>("UIBoard/SelectGroup", transform);
        title = ObjectUtil.Find<UILabel>("UIBoard/Title", transform);
        // Base initialisation comes last, so it runs with every field above already assigned.
        base.Initialite(buttonType, tips);
    }

}
