/*
 * Loads a panel prefab under this object's transform and binds its controls: close and pay buttons
 * with click listeners, a schedule slider with its text label, a title label and a VIP level
 * label. The base initialisation runs only after all of these fields are set.
 */
using UnityEngine;

public class BaseAllPrivilegeListInfoUI : UIBase
{
    public UIZoomButton btnClose;

    public UIEventListener btnCloseListener;

    public UIZoomButton btnPay;

    public UIEventListener btnPayListener;

    public UISlider scheduleSlider;

    public UILabel scheduleText;

    public UILabel title;

    public UILabel vipLevel;

    public BaseAllPrivilegeListInfoUI()
    {
    }

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform transforms = base.transform;
        // The prefab path falls back to a fixed default when assetId is null. The load must come
        // first, because every Find below searches this transform for the loaded children.
        UIBase.LoadUIPrefab((base.assetId == null ? "Prefabs/Gui/AllPrivilegeListInfoUI" : base.assetId), transforms, false);
        this.btnClose = ObjectUtil.Find("BtnClose", transforms).GetComponent<UIZoomButton>();
        this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
        UIEventListener uIEventListener = this.btnCloseListener;
        // Plain assignment replaces any handler already on this listener. Both buttons share the
        // same handler.
        uIEventListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
        this.btnPay = ObjectUtil.Find("BtnPay", transforms).GetComponent<UIZoomButton>();
        this.btnPayListener = UIEventListener.Get(this.btnPay.gameObject);
        UIEventListener uIEventListener1 = this.btnPayListener;
        uIEventListener1.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
        this.scheduleSlider = ObjectUtil.Find("ScheduleSlider", transforms).GetComponent<UISlider>();
        // The text label is found as a child of the slider node, not directly under the root.
        this.scheduleText = ObjectUtil.Find("ScheduleSlider/ScheduleText", transforms).GetComponent<UILabel>();
        this.title = ObjectUtil.Find("Title", transforms).GetComponent<UILabel>();
        this.vipLevel = ObjectUtil.Find("VIP/VipLevel", transforms).GetComponent<UILabel>();
        // Runs last, so any base setup sees the bound fields.
        base.Initialite(buttonType, tips);
    }
}
