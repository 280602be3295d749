/*
 * Builds a board with close, OK and select-all buttons, a selection group, one check sprite and a
 * title. All three buttons share ButtonClickHandler, which receives the clicked GameObject and can
 * tell them apart by it.
 */
using UnityEngine;

public class BaseSellByStarUI : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton btnOK;
    public UIEventListener btnOKListener;
    public UIZoomButton btnSelectAll;
    public UIEventListener btnSelectAllListener;
    public UIGroup selectGroup;
    public UISprite check7;
    public UILabel title;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        var transform = this.transform;
        UIBase.LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/SellByStarUI", transform, false);
        btnClose = ObjectUtil.Find<UIZoomButton>("UIBoard/BtnClose", transform);
        // Each button is hooked only if found, so a layout lacking one leaves its listener field
        // unset while the others are still wired.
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
        // Only the seventh check sprite is looked up, and it sits under SelectItem rather than
        // SelectGroup.
        check7 = ObjectUtil.Find<UISprite>("UIBoard/SelectItem/Check7", transform);
        title = ObjectUtil.Find<UILabel>("UIBoard/Title", transform);
        // Runs after all lookups; the tips string passes through unchanged, since this class has
        // no tips label.
        base.Initialite(buttonType, tips);
    }

}
