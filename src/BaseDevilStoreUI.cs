/*
 * Binds the devil store screen to its prefab. It fills fields for the title, an info area
 * (description, time, free refresh text, refresh button and its text, lucky number, description
 * button) and an Items group with three item slots. Initialite loads the prefab from assetId or a
 * default path, then looks up each widget by path under the root transform. It routes the refresh
 * and description buttons to ButtonClickHandler and calls the base Initialite last. The three
 * slots share one layout, and the field suffixes none, 1 and 2 map to Item0, Item1 and Item2.
 */
using System;
using UnityEngine;

/// <summary>
/// Fields start null and are filled only by Initialite; field order follows the lookup order below.
/// </summary>
public class BaseDevilStoreUI : UIBase
{
    public UILabel titleName = null;
    public UIRichText desc = null;
    public UILabel timeInfo = null;
    /// <summary>
    /// Rich text fields here and in the item slots are UIRichText, not UILabel, so they need that
    /// component on their nodes.
    /// </summary>
    public UIRichText freeRefresh = null;
    public UIZoomButton btnRefresh = null;
    public UIEventListener btnRefreshListener = null;
    public UIRichText btnText = null;
    public UIRichText luckyNumber = null;
    public UIZoomButton btnDes = null;
    public UIEventListener btnDesListener = null;
    /// <summary>
    /// Group component on the Items root; the slot fields below are children of its Item0 to Item2
    /// nodes.
    /// </summary>
    public UIGroup items = null;
    /// <summary>
    /// Item0 widgets. Item info ones sit under a doubled ItemInfo/ItemInfo path; progress, enhance,
    /// next-free-time and award ones sit directly under Item0.
    /// </summary>
    public UISprite frame = null;
    public UISprite collectionTag = null;
    public UILabel collectionTip = null;
    public UISprite relation = null;
    public UILabel numCount = null;
    public UILabel strengthenLevel = null;
    /// <summary>
    /// Kept as a Transform rather than a widget, while its StarCount child is a label.
    /// </summary>
    public Transform star = null;
    public UILabel starCount = null;
    public UISlider progressBar = null;
    public UILabel labelProgressNum = null;
    public UIRichText freeEnhanceText = null;
    public UIRichText costEnhance1Text = null;
    public UIRichText costEnhance2Text = null;
    public UIRichText nextFreeTime = null;
    public UIRichText getAwardText = null;
    /// <summary>
    /// Item1 widgets, same layout and order as Item0.
    /// </summary>
    public UISprite frame1 = null;
    public UISprite collectionTag1 = null;
    public UILabel collectionTip1 = null;
    public UISprite relation1 = null;
    public UILabel numCount1 = null;
    public UILabel strengthenLevel1 = null;
    public Transform star1 = null;
    public UILabel starCount1 = null;
    public UISlider progressBar1 = null;
    public UILabel labelProgressNum1 = null;
    public UIRichText freeEnhanceText1 = null;
    public UIRichText costEnhance1Text1 = null;
    public UIRichText costEnhance2Text1 = null;
    public UIRichText nextFreeTime1 = null;
    public UIRichText getAwardText1 = null;
    /// <summary>
    /// Item2 widgets, same layout and order as Item0.
    /// </summary>
    public UISprite frame2 = null;
    public UISprite collectionTag2 = null;
    public UILabel collectionTip2 = null;
    public UISprite relation2 = null;
    public UILabel numCount2 = null;
    public UILabel strengthenLevel2 = null;
    public Transform star2 = null;
    public UILabel starCount2 = null;
    public UISlider progressBar2 = null;
    public UILabel labelProgressNum2 = null;
    public UIRichText freeEnhanceText2 = null;
    public UIRichText costEnhance1Text2 = null;
    public UIRichText costEnhance2Text2 = null;
    public UIRichText nextFreeTime2 = null;
    public UIRichText getAwardText2 = null;

    /// <summary>
    /// Every lookup follows the prefab load and precedes the base call, which runs once all fields
    /// are set.
    /// </summary>
    protected override void Initialite( HomeButtonType buttonType, string tips = null)
    {
        Transform trans = this.transform;
        // A non-null assetId overrides the default path; a replacement prefab must keep these
        // child paths or the matching fields are not filled.
        LoadUIPrefab( ( this.assetId == null ) ? "Prefabs/Gui/DevilStoreUI" : this.assetId, trans, false );
        this.titleName = ObjectUtil.Find<UILabel>("Title/TitleName", trans);
        this.desc = ObjectUtil.Find<UIRichText>("Info/Desc", trans);
        this.timeInfo = ObjectUtil.Find<UILabel>("Info/TimeInfo", trans);
        this.freeRefresh = ObjectUtil.Find<UIRichText>("Info/FreeRefresh", trans);
        this.btnRefresh = ObjectUtil.Find<UIZoomButton>("Info/BtnRefresh", trans);
        // The listener is fetched only when the button is found; otherwise both fields stay null.
        if (this.btnRefresh != null)
        {
            this.btnRefreshListener = UIEventListener.Get(this.btnRefresh.gameObject);
            // Assignment replaces any earlier click delegate on this listener, and the handler
            // receives the clicked GameObject.
            this.btnRefreshListener.onClick = ButtonClickHandler;
        }
        // Label nested inside the refresh button node itself.
        this.btnText = ObjectUtil.Find<UIRichText>("Info/BtnRefresh/BtnText", trans);
        this.luckyNumber = ObjectUtil.Find<UIRichText>("Info/LuckyNumber", trans);
        this.btnDes = ObjectUtil.Find<UIZoomButton>("Info/BtnDes", trans);
        if (this.btnDes != null)
        {
            this.btnDesListener = UIEventListener.Get(this.btnDes.gameObject);
            this.btnDesListener.onClick = ButtonClickHandler;
        }
        // Only the group itself is stored; the Item nodes are reached by the full paths below.
        this.items = ObjectUtil.Find<UIGroup>("Items", trans);
        this.frame = ObjectUtil.Find<UISprite>("Items/Item0/ItemInfo/ItemInfo/Frame", trans);
        this.collectionTag = ObjectUtil.Find<UISprite>("Items/Item0/ItemInfo/ItemInfo/CollectionInfo/CollectionTag", trans);
        this.collectionTip = ObjectUtil.Find<UILabel>("Items/Item0/ItemInfo/ItemInfo/CollectionInfo/CollectionTip", trans);
        this.relation = ObjectUtil.Find<UISprite>("Items/Item0/ItemInfo/ItemInfo/Relation", trans);
        this.numCount = ObjectUtil.Find<UILabel>("Items/Item0/ItemInfo/ItemInfo/NumCount", trans);
        this.strengthenLevel = ObjectUtil.Find<UILabel>("Items/Item0/ItemInfo/ItemInfo/StrengthenLevel", trans);
        this.star = ObjectUtil.Find<Transform>("Items/Item0/ItemInfo/ItemInfo/Star", trans);
        this.starCount = ObjectUtil.Find<UILabel>("Items/Item0/ItemInfo/ItemInfo/Star/StarCount", trans);
        // The slider node name contains a space, and the path must match it exactly.
        this.progressBar = ObjectUtil.Find<UISlider>("Items/Item0/Progress Bar", trans);
        this.labelProgressNum = ObjectUtil.Find<UILabel>("Items/Item0/Progress Bar/LabelProgressNum", trans);
        // Each enhance text lives in a child node of its own container (FreeEnhance, CostEnhance1,
        // CostEnhance2), not directly under the item.
        this.freeEnhanceText = ObjectUtil.Find<UIRichText>("Items/Item0/FreeEnhance/FreeEnhanceText", trans);
        this.costEnhance1Text = ObjectUtil.Find<UIRichText>("Items/Item0/CostEnhance1/CostEnhance1Text", trans);
        this.costEnhance2Text = ObjectUtil.Find<UIRichText>("Items/Item0/CostEnhance2/CostEnhance2Text", trans);
        this.nextFreeTime = ObjectUtil.Find<UIRichText>("Items/Item0/NextFreeTime", trans);
        this.getAwardText = ObjectUtil.Find<UIRichText>("Items/Item0/GetAward/GetAwardText", trans);
        // Same lookups as Item0 with only the Item index changed; the order of the calls matches
        // the field order.
        this.frame1 = ObjectUtil.Find<UISprite>("Items/Item1/ItemInfo/ItemInfo/Frame", trans);
        this.collectionTag1 = ObjectUtil.Find<UISprite>("Items/Item1/ItemInfo/ItemInfo/CollectionInfo/CollectionTag", trans);
        this.collectionTip1 = ObjectUtil.Find<UILabel>("Items/Item1/ItemInfo/ItemInfo/CollectionInfo/CollectionTip", trans);
        this.relation1 = ObjectUtil.Find<UISprite>("Items/Item1/ItemInfo/ItemInfo/Relation", trans);
        this.numCount1 = ObjectUtil.Find<UILabel>("Items/Item1/ItemInfo/ItemInfo/NumCount", trans);
        this.strengthenLevel1 = ObjectUtil.Find<UILabel>("Items/Item1/ItemInfo/ItemInfo/StrengthenLevel", trans);
        this.star1 = ObjectUtil.Find<Transform>("Items/Item1/ItemInfo/ItemInfo/Star", trans);
        this.starCount1 = ObjectUtil.Find<UILabel>("Items/Item1/ItemInfo/ItemInfo/Star/StarCount", trans);
        this.progressBar1 = ObjectUtil.Find<UISlider>("Items/Item1/Progress Bar", trans);
        this.labelProgressNum1 = ObjectUtil.Find<UILabel>("Items/Item1/Progress Bar/LabelProgressNum", trans);
        this.freeEnhanceText1 = ObjectUtil.Find<UIRichText>("Items/Item1/FreeEnhance/FreeEnhanceText", trans);
        this.costEnhance1Text1 = ObjectUtil.Find<UIRichText>("Items/Item1/CostEnhance1/CostEnhance1Text", trans);
        this.costEnhance2Text1 = ObjectUtil.Find<UIRichText>("Items/Item1/CostEnhance2/CostEnhance2Text", trans);
        this.nextFreeTime1 = ObjectUtil.Find<UIRichText>("Items/Item1/NextFreeTime", trans);
        this.getAwardText1 = ObjectUtil.Find<UIRichText>("Items/Item1/GetAward/GetAwardText", trans);
        // Item2 repeats the pattern a third time; adding a fourth slot would need new fields and
        // lookups in the same shape.
        this.frame2 = ObjectUtil.Find<UISprite>("Items/Item2/ItemInfo/ItemInfo/Frame", trans);
        this.collectionTag2 = ObjectUtil.Find<UISprite>("Items/Item2/ItemInfo/ItemInfo/CollectionInfo/CollectionTag", trans);
        this.collectionTip2 = ObjectUtil.Find<UILabel>("Items/Item2/ItemInfo/ItemInfo/CollectionInfo/CollectionTip", trans);
        this.relation2 = ObjectUtil.Find<UISprite>("Items/Item2/ItemInfo/ItemInfo/Relation", trans);
        this.numCount2 = ObjectUtil.Find<UILabel>("Items/Item2/ItemInfo/ItemInfo/NumCount", trans);
        this.strengthenLevel2 = ObjectUtil.Find<UILabel>("Items/Item2/ItemInfo/ItemInfo/StrengthenLevel", trans);
        this.star2 = ObjectUtil.Find<Transform>("Items/Item2/ItemInfo/ItemInfo/Star", trans);
        this.starCount2 = ObjectUtil.Find<UILabel>("Items/Item2/ItemInfo/ItemInfo/Star/StarCount", trans);
        this.progressBar2 = ObjectUtil.Find<UISlider>("Items/Item2/Progress Bar", trans);
        this.labelProgressNum2 = ObjectUtil.Find<UILabel>("Items/Item2/Progress Bar/LabelProgressNum", trans);
        this.freeEnhanceText2 = ObjectUtil.Find<UIRichText>("Items/Item2/FreeEnhance/FreeEnhanceText", trans);
        this.costEnhance1Text2 = ObjectUtil.Find<UIRichText>("Items/Item2/CostEnhance1/CostEnhance1Text", trans);
        this.costEnhance2Text2 = ObjectUtil.Find<UIRichText>("Items/Item2/CostEnhance2/CostEnhance2Text", trans);
        this.nextFreeTime2 = ObjectUtil.Find<UIRichText>("Items/Item2/NextFreeTime", trans);
        this.getAwardText2 = ObjectUtil.Find<UIRichText>("Items/Item2/GetAward/GetAwardText", trans);
        // Called after the last item lookup.
        base.Initialite(buttonType, tips);
    }
}
