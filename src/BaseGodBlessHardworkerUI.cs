/*
 * Binds the widgets of a reward template from its existing transform without loading a prefab. It
 * resolves an award item renderer together with individual widgets inside its ItemInfo child, the
 * name and status labels, a claim button, a time label and four target tips. Only the claim button
 * gets a click handler, routed to the shared ButtonClickHandler; every other field is a reference
 * left for other code to fill in.
 */
using UnityEngine;

public class BaseGodBlessHardworkerUI : UITemplate
{
    public ItemRender award;
    public Transform itemInfo;
    public UISprite frame;
    public UISprite sellOutIcon;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UILabel numCount;
    public UILabel strengthenLevel;
    public Transform star;
    public UILabel starCount;
    public UILabel awardName;
    public UILabel status;
    public UIZoomButton btnGetAward;
    public UIEventListener btnGetAwardListener;
    public UILabel timeValue;
    public UISprite star1;
    public UILabel tip1;
    public UILabel tip3;
    public UILabel tip2;
    public UILabel tip4;

    protected override void Initialite()
    {
        Transform trans = this.transform;
        this.award = ObjectUtil.Find<ItemRender>("Content/Award", trans);
        // From here through starCount the fields reach into the Content/Award subtree: award holds
        // the ItemRender component, while these reach past it to single children of ItemInfo.
        this.itemInfo = ObjectUtil.Find<Transform>("Content/Award/ItemInfo", trans);
        this.frame = ObjectUtil.Find<UISprite>("Content/Award/ItemInfo/Frame", trans);
        this.sellOutIcon = ObjectUtil.Find<UISprite>("Content/Award/ItemInfo/SellOutIcon", trans);
        // The collection tag and tip share a CollectionInfo parent, one level deeper than the
        // other ItemInfo widgets.
        this.collectionTag = ObjectUtil.Find<UISprite>("Content/Award/ItemInfo/CollectionInfo/CollectionTag", trans);
        this.collectionTip = ObjectUtil.Find<UILabel>("Content/Award/ItemInfo/CollectionInfo/CollectionTip", trans);
        this.numCount = ObjectUtil.Find<UILabel>("Content/Award/ItemInfo/NumCount", trans);
        this.strengthenLevel = ObjectUtil.Find<UILabel>("Content/Award/ItemInfo/StrengthenLevel", trans);
        this.star = ObjectUtil.Find<Transform>("Content/Award/ItemInfo/Star", trans);
        this.starCount = ObjectUtil.Find<UILabel>("Content/Award/ItemInfo/Star/StarCount", trans);
        this.awardName = ObjectUtil.Find<UILabel>("Content/AwardName", trans);
        this.status = ObjectUtil.Find<UILabel>("Content/Status", trans);
        this.btnGetAward = ObjectUtil.Find<UIZoomButton>("Content/BtnGetAward", trans);
        // If the claim button is missing, btnGetAwardListener stays null and no click is wired.
        if(this.btnGetAward != null)
        {
            this.btnGetAwardListener = UIEventListener.Get(this.btnGetAward.gameObject);
            this.btnGetAwardListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.timeValue = ObjectUtil.Find<UILabel>("Content/TimeInfo/TimeValue", trans);
        // star1 is the Star sprite under TargetTips, a different node from the star Transform
        // under ItemInfo even though both children are named Star.
        this.star1 = ObjectUtil.Find<UISprite>("Content/TargetTips/Star", trans);
        // The four tip labels come from one TargetTips parent; they are bound in the order 1, 3,
        // 2, 4, which changes only lookup order, not which field gets which node.
        this.tip1 = ObjectUtil.Find<UILabel>("Content/TargetTips/Tip1", trans);
        this.tip3 = ObjectUtil.Find<UILabel>("Content/TargetTips/Tip3", trans);
        this.tip2 = ObjectUtil.Find<UILabel>("Content/TargetTips/Tip2", trans);
        this.tip4 = ObjectUtil.Find<UILabel>("Content/TargetTips/Tip4", trans);
    }
}
