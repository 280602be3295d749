/*
 * Binds the instant-experience panel's widgets from its existing transform. Unlike the UIBase
 * screens it loads no prefab, takes no arguments and calls no base Initialite, so every path below
 * must already exist in the hierarchy.
 */
using UnityEngine;

public class BaseGetEXPInstantUI : UITemplate
{
    public UITexture bossBackGround;
    public UISprite elementTag;
    public UILabel labelName;
    public UILabel strength;
    public AwardStar stars;
    public UISprite tag;
    public UIModelLoader heroPanel;
    public Transform right1;
    public UIZoomButton btnGet;
    public UIEventListener btnGetListener;
    public UILabel description;
    public UILabel timeValue;

    protected override void Initialite()
    {
        Transform trans = this.transform;
        this.bossBackGround = ObjectUtil.Find<UITexture>("Left/BossBackGround", trans);
        this.elementTag = ObjectUtil.Find<UISprite>("Left/HeroInfo/ElementTag", trans);
        this.labelName = ObjectUtil.Find<UILabel>("Left/HeroInfo/LabelName", trans);
        this.strength = ObjectUtil.Find<UILabel>("Left/HeroInfo/Strength", trans);
        this.stars = ObjectUtil.Find<AwardStar>("Left/HeroInfo/Stars", trans);
        this.tag = ObjectUtil.Find<UISprite>("Left/HeroInfo/Tag", trans);
        this.heroPanel = ObjectUtil.Find<UIModelLoader>("Left/heroPanel", trans);
        this.right1 = ObjectUtil.Find<Transform>("Right1", trans);
        // The get button lives under Right1, the same subtree as right1 above, and it is the only
        // field here that gets a click listener.
        this.btnGet = ObjectUtil.Find<UIZoomButton>("Right1/btn2/btnGet", trans);
        if(this.btnGet != null)
        {
            this.btnGetListener = UIEventListener.Get(this.btnGet.gameObject);
            this.btnGetListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // Description and time labels are plain references; nothing in this method writes text to
        // them.
        this.description = ObjectUtil.Find<UILabel>("Right1/description", trans);
        this.timeValue = ObjectUtil.Find<UILabel>("Right1/TimeInfo/TimeValue", trans);
    }
}
