/*
 * Loads the boss result prefab, or assetId when set, under this transform and binds two buttons,
 * the boss name, a model loader and several labels, all found under a root child named Box. Both
 * buttons send clicks to ButtonClickHandler, and base.Initialite runs once binding is complete.
 */
using UnityEngine;

public class BaseBossResultUI : UIBase
{
    public UIZoomButton btn2;
    public UIEventListener btn2Listener;
    public UIZoomButton btn1;
    public UIEventListener btn1Listener;
    public UIPanel forward;
    public UILabel bossName;
    public UIModelLoader heroPanel;
    public UILabel text1;
    public UILabel text2;
    public UILabel text3;
    public UILabel text4;
    public UILabel title;
    
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform parent = this.transform;
        UIBase.LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/BossResultUI" : this.assetId,parent, false);
        // Each listener is set only when its button lookup is non-null; otherwise both the button
        // field and its listener stay null.
        this.btn2 = ObjectUtil.Find<UIZoomButton>("Box/Btn2", parent);
        if (this.btn2 != null)
        {
            this.btn2Listener = UIEventListener.Get(this.btn2.gameObject);
            this.btn2Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btn1 = ObjectUtil.Find<UIZoomButton>("Box/Btn1", parent);
        if (this.btn1 != null)
        {
            this.btn1Listener = UIEventListener.Get(this.btn1.gameObject);
            this.btn1Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.forward = ObjectUtil.Find<UIPanel>("Box/Forward", parent);
        // bossName sits inside the Forward panel, so its path passes through Box/Forward.
        this.bossName = ObjectUtil.Find<UILabel>("Box/Forward/BossName", parent);
        // heroPanel is a UIModelLoader that is only located here; nothing in this method loads a
        // model into it.
        this.heroPanel = ObjectUtil.Find<UIModelLoader>("Box/HeroPanel", parent);
        this.text1 = ObjectUtil.Find<UILabel>("Box/Text1", parent);
        this.text2 = ObjectUtil.Find<UILabel>("Box/Text2", parent);
        this.text3 = ObjectUtil.Find<UILabel>("Box/Text3", parent);
        this.text4 = ObjectUtil.Find<UILabel>("Box/Text4", parent);
        this.title = ObjectUtil.Find<UILabel>("Box/Title", parent);
        base.Initialite(buttonType, tips);
    }
}
