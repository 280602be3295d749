/*
 * Binds the fields of a boss treasure template whose children are already in the hierarchy. Unlike
 * the UIBase screens, Initialite here takes no parameters, loads no prefab and calls no base
 * Initialite. Left-area lookups cover the boss name, model loader, and power and time labels;
 * right-area lookups cover the award ItemRender, its item widgets, the award name, the challenge
 * button and tips.
 */
using UnityEngine;

public class BaseBossTreasureUI : UITemplate
{
    public UILabel bossName;
    public UIModelLoader heroPanel;
    public UILabel value;
    public UILabel timeValue;
    public ItemRender award;
    public UnityEngine.Transform itemInfo;
    public UISprite frame;
    public UISprite sellOutIcon;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UILabel numCount;
    public UILabel strengthenLevel;
    public UnityEngine.Transform star;
    public UILabel starCount;
    public UILabel awardName;
    public UIZoomButton btnChallenge;
    public UIEventListener btnChallengeListener;
    public UILabel tips;
    
    /// <summary>
    /// Must run after the template's children exist, since every lookup is a path under this
    /// transform.
    /// </summary>
    protected override void Initialite()
    {
        Transform parent = this.transform;
        this.bossName = ObjectUtil.Find<UILabel>("LeftArea/BossInfo/BossName", parent);
        this.heroPanel = ObjectUtil.Find<UIModelLoader>("LeftArea/HeroPanel", parent);
        this.value = ObjectUtil.Find<UILabel>("LeftArea/FightPower/Value", parent);
        this.timeValue = ObjectUtil.Find<UILabel>("LeftArea/TimeInfo/TimeValue", parent);
        this.award = ObjectUtil.Find<ItemRender>("RightArea/Award", parent);
        // itemInfo and the widgets below it are children of the award ItemRender, but they are
        // found by full path from the root rather than through the award field.
        this.itemInfo = ObjectUtil.Find<Transform>("RightArea/Award/ItemInfo", parent);
        this.frame = ObjectUtil.Find<UISprite>("RightArea/Award/ItemInfo/Frame", parent);
        // sellOutIcon is bound here but not in the take-award screen's cell, which otherwise uses
        // the same ItemInfo child names.
        this.sellOutIcon = ObjectUtil.Find<UISprite>("RightArea/Award/ItemInfo/SellOutIcon", parent);
        this.collectionTag = ObjectUtil.Find<UISprite>("RightArea/Award/ItemInfo/CollectionInfo/CollectionTag", parent);
        this.collectionTip = ObjectUtil.Find<UILabel>("RightArea/Award/ItemInfo/CollectionInfo/CollectionTip", parent);
        this.numCount = ObjectUtil.Find<UILabel>("RightArea/Award/ItemInfo/NumCount", parent);
        this.strengthenLevel = ObjectUtil.Find<UILabel>("RightArea/Award/ItemInfo/StrengthenLevel", parent);
        this.star = ObjectUtil.Find<Transform>("RightArea/Award/ItemInfo/Star", parent);
        this.starCount = ObjectUtil.Find<UILabel>("RightArea/Award/ItemInfo/Star/StarCount", parent);
        this.awardName = ObjectUtil.Find<UILabel>("RightArea/AwardName", parent);
        this.btnChallenge = ObjectUtil.Find<UIZoomButton>("RightArea/BtnChallenge", parent);
        // btnChallenge is the only button on this template; its clicks go to ButtonClickHandler,
        // and it is skipped if the lookup yields null.
        if (this.btnChallenge != null)
        {
            this.btnChallengeListener = UIEventListener.Get(this.btnChallenge.gameObject);
            this.btnChallengeListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.tips = ObjectUtil.Find<UILabel>("RightArea/Tips", parent);
    }
}
