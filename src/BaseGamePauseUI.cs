/*
 * Builds the pause screen's view by loading a prefab and binding up to four zoom buttons found
 * under fixed child names. Each button's click goes to the single shared ButtonClickHandler, so
 * that handler has to tell the buttons apart by the GameObject NGUI passes to it. Base
 * initialisation runs last.
 */
using UnityEngine;

public class BaseGamePauseUI : UIBase
{
    public UIZoomButton btn1;
    public UIEventListener btn1Listener;
    public UIZoomButton btn2;
    public UIEventListener btn2Listener;
    public UIZoomButton btn3;
    public UIEventListener btn3Listener;
    public UIZoomButton btn4;
    public UIEventListener btn4Listener;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform trans = this.transform;
        // The prefab is loaded before the Find calls so that they search its children; a null
        // assetId selects the default path, e.g. null gives Prefabs/Gui/GamePauseUI.
        UIBase.LoadUIPrefab((this.assetId == null) ? ("Prefabs/Gui/GamePauseUI") : this.assetId, trans, false);
        this.btn1 = ObjectUtil.Find<UIZoomButton>("Btn1", trans);
        // If Btn1 is not found, btn1Listener stays null and no click is wired; the same holds for
        // the other three buttons.
        if(this.btn1 != null)
        {
            this.btn1Listener = UIEventListener.Get(this.btn1.gameObject);
            // Assigning onClick with = replaces any handler already on this NGUI listener instead
            // of adding to it.
            this.btn1Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btn2 = ObjectUtil.Find<UIZoomButton>("Btn2", trans);
        if(this.btn2 != null)
        {
            this.btn2Listener = UIEventListener.Get(this.btn2.gameObject);
            this.btn2Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btn3 = ObjectUtil.Find<UIZoomButton>("Btn3", trans);
        if(this.btn3 != null)
        {
            this.btn3Listener = UIEventListener.Get(this.btn3.gameObject);
            this.btn3Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btn4 = ObjectUtil.Find<UIZoomButton>("Btn4", trans);
        if(this.btn4 != null)
        {
            this.btn4Listener = UIEventListener.Get(this.btn4.gameObject);
            this.btn4Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }

        base.Initialite(buttonType, tips);
    }
}
