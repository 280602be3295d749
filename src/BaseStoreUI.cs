/*
 * Binds the store screen's prefab to typed fields so that other code can fill them and react to
 * them. Initialite loads the prefab under this object's transform, from assetId when it is set or
 * from the default StoreUI path otherwise. It then resolves each child by path: eight shop cells
 * with their overlays, four badges, a scroll bar, a looping store list, and a row of six tabs with
 * counters. The store list is the only child given behaviour here, through a row prefab path and
 * two event subscriptions. The base Initialite runs last, after every field has been assigned.
 */
using UnityEngine;

/// <summary>
/// 类属性：公共UI（商店界面）
/// 功能：装载处理公共的UI（商店界面）方面的操作
/// </summary>
public class BaseStoreUI : UIBase
{
    /// <summary>
    /// Root component of the shop grid; every cell, badge and refresh-button path below starts
    /// under MysteryStoreUI.
    /// </summary>
    public MysteryStoreUI mysteryStoreUI;

    /// <summary>
    /// This label and refreshPrice both sit under MysteryStoreUI/BtnRefreshStore, so they belong to
    /// the refresh button rather than to any cell.
    /// </summary>
    public UILabel label;
    public UILabel refreshPrice;
    /// <summary>
    /// Each cell's fields form a group of nine: the cell component, sell-out icon, collection tag
    /// and tip, frame, count, strengthen level, star transform and star count. The group without a
    /// suffix belongs to Cell0.
    /// </summary>
    public MysteryStoreRender cell0;
    public UISprite sellOutIcon;//已售出图标
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UISprite frame;
    public UILabel numCount;
    public UILabel strengthenLevel;
    public Transform star;
    public UILabel starCount;
    /// <summary>
    /// From here the suffix counts up while the cell number counts down, so suffix n belongs to
    /// Cell(8 - n). For example, frame1 comes from Cell7 and sellOutIcon3 comes from Cell5 (8 - 3 =
    /// 5).
    /// </summary>
    public MysteryStoreRender cell7;
    public UISprite frame1;
    public UISprite sellOutIcon1;
    public UISprite collectionTag1;
    public UILabel collectionTip1;
    public UILabel numCount1;
    public UILabel strengthenLevel1;
    public Transform star1;
    public UILabel starCount1;
    public MysteryStoreRender cell6;
    public UISprite frame2;
    public UISprite sellOutIcon2;
    public UISprite collectionTag2;
    public UILabel collectionTip2;
    public UILabel numCount2;
    public UILabel strengthenLevel2;
    public Transform star2;
    public UILabel starCount2;
    public MysteryStoreRender cell5;
    public UISprite frame3;
    public UISprite sellOutIcon3;
    public UISprite collectionTag3;
    public UILabel collectionTip3;
    public UILabel numCount3;
    public UILabel strengthenLevel3;
    public Transform star3;
    public UILabel starCount3;
    public MysteryStoreRender cell4;
    public UISprite frame4;
    public UISprite sellOutIcon4;
    public UISprite collectionTag4;
    public UILabel collectionTip4;
    public UILabel numCount4;
    public UILabel strengthenLevel4;
    public Transform star4;
    public UILabel starCount4;
    public MysteryStoreRender cell3;
    public UISprite frame5;
    public UISprite sellOutIcon5;
    public UISprite collectionTag5;
    public UILabel collectionTip5;
    public UILabel numCount5;
    public UILabel strengthenLevel5;
    public Transform star5;
    public UILabel starCount5;
    public MysteryStoreRender cell2;
    public UISprite frame6;
    public UISprite sellOutIcon6;
    public UISprite collectionTag6;
    public UILabel collectionTip6;
    public UILabel numCount6;
    public UILabel strengthenLevel6;
    public Transform star6;
    public UILabel starCount6;
    public MysteryStoreRender cell1;
    public UISprite frame7;
    public UISprite sellOutIcon7;
    public UISprite collectionTag7;
    public UILabel collectionTip7;
    public UILabel numCount7;
    public UILabel strengthenLevel7;
    public Transform star7;
    public UILabel starCount7;
    /// <summary>
    /// The four badges are TipsHandler components under MysteryStoreUI/MyCrossIcon, and badge0 to
    /// badge3 match the child names one to one.
    /// </summary>
    public TipsHandler badge0;

    public TipsHandler badge1;

    public TipsHandler badge2;

    public TipsHandler badge3;
    public UIScrollBar scrollBar;
    /// <summary>
    /// Looping list; its PrefabPath and its two event subscriptions are the only settings this
    /// class applies to any found child.
    /// </summary>
    public UILoopDraggablePanel storeList;//StoreList

    /// <summary>
    /// Tab suffixes follow the order BtnSpec (none), BtnHero 1, BtnEquip 2, BtnDiamond 3, BtnGift
    /// 4, BtnGolden 5, so background_selected4 is the selected sprite of BtnGift.
    /// </summary>
    public UIGroup topBtns;
    public TabRender btnSpec;
    public UISprite background_normal;
    public UISprite background_selected;
    public TabRender btnHero;
    public UISprite background_normal1;
    public UISprite background_selected1;
    public TabRender btnEquip;
    public UISprite background_normal2;
    public UISprite background_selected2;
    public TabRender btnDiamond;
    public UISprite background_normal3;
    public UISprite background_selected3;
    public TabRender btnGift;
    public UISprite background_normal4;
    public UISprite background_selected4;
    public TabRender btnGolden;
    public UISprite background_normal5;
    public UISprite background_selected5;
    /// <summary>
    /// Each counter pairs a TweenScale on topBtns/Count_X with the label inside it; the counters
    /// sit beside the tabs under topBtns, not inside them.
    /// </summary>
    public TweenScale count_Diamond;
    public UILabel txtNum_Diamond;
    public TweenScale count_Equip;
    public UILabel txtNum_Equip;
    public TweenScale count_Gift;
    public UILabel txtNum_Gift;
    public TweenScale count_Golden;
    public UILabel txtNum_Golden;
    public TweenScale count_Hero;
    public UILabel txtNum_Hero;
    public TweenScale count_Spec;
    /// <summary>
    /// Label under Count_Spec whose child is named txtNum_Hero, the same as the label under
    /// Count_Hero; only the full path keeps the two lookups apart.
    /// </summary>
    public UILabel txtNum_Hero1;

    /// <summary>
    /// Performs the whole binding in one pass; buttonType and tips are not read here and pass
    /// straight to the base call at the end.
    /// </summary>
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform temp = transform;
        // The prefab has to be loaded before any lookup, because every path below is resolved
        // relative to temp.
        LoadUIPrefab(assetId == null ? "Prefabs/Gui/StoreUI" : assetId, temp, false);
        this.mysteryStoreUI = ObjectUtil.Find<MysteryStoreUI>("MysteryStoreUI", temp);
        this.label = ObjectUtil.Find<UILabel>("MysteryStoreUI/BtnRefreshStore/Label", temp);
        this.refreshPrice = ObjectUtil.Find<UILabel>("MysteryStoreUI/BtnRefreshStore/RefreshPrice", temp);
        // Cells are looked up in the order 0, 7, 6 down to 1, which matches the field order rather
        // than the cell numbers; each cell's children are looked up right after their parent.
        this.cell0 = ObjectUtil.Find<MysteryStoreRender>("MysteryStoreUI/Items/Cell0", temp);
        this.sellOutIcon = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell0/SellOutIcon", temp);
        this.collectionTag = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell0/CollectionInfo/CollectionTag", temp);
        this.collectionTip = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell0/CollectionInfo/CollectionTip", temp);
        this.frame = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell0/Frame", temp);
        this.numCount = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell0/NumCount", temp);
        this.strengthenLevel = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell0/StrengthenLevel", temp);
        this.star = ObjectUtil.Find<Transform>("MysteryStoreUI/Items/Cell0/Star", temp);
        this.starCount = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell0/Star/StarCount", temp);
        this.cell7 = ObjectUtil.Find<MysteryStoreRender>("MysteryStoreUI/Items/Cell7", temp);
        this.sellOutIcon1 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell7/SellOutIcon", temp);
        this.collectionTag1 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell7/CollectionInfo/CollectionTag", temp);
        this.collectionTip1 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell7/CollectionInfo/CollectionTip", temp);
        this.frame1 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell7/Frame", temp);
        this.numCount1 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell7/NumCount", temp);
        this.strengthenLevel1 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell7/StrengthenLevel", temp);
        this.star1 = ObjectUtil.Find<Transform>("MysteryStoreUI/Items/Cell7/Star", temp);
        this.starCount1 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell7/Star/StarCount", temp);
        this.cell6 = ObjectUtil.Find<MysteryStoreRender>("MysteryStoreUI/Items/Cell6", temp);
        this.sellOutIcon2 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell6/SellOutIcon", temp);
        this.collectionTag2 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell6/CollectionInfo/CollectionTag", temp);
        this.collectionTip2 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell6/CollectionInfo/CollectionTip", temp);
        this.frame2 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell6/Frame", temp);
        this.numCount2 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell6/NumCount", temp);
        this.strengthenLevel2 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell6/StrengthenLevel", temp);
        this.star2 = ObjectUtil.Find<Transform>("MysteryStoreUI/Items/Cell6/Star", temp);
        this.starCount2 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell6/Star/StarCount", temp);
        this.cell5 = ObjectUtil.Find<MysteryStoreRender>("MysteryStoreUI/Items/Cell5", temp);
        this.sellOutIcon3 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell5/SellOutIcon", temp);
        this.collectionTag3 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell5/CollectionInfo/CollectionTag", temp);
        this.collectionTip3 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell5/CollectionInfo/CollectionTip", temp);
        this.frame3 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell5/Frame", temp);
        this.numCount3 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell5/NumCount", temp);
        this.strengthenLevel3 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell5/StrengthenLevel", temp);
        this.star3 = ObjectUtil.Find<Transform>("MysteryStoreUI/Items/Cell5/Star", temp);
        this.starCount3 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell5/Star/StarCount", temp);
        this.cell4 = ObjectUtil.Find<MysteryStoreRender>("MysteryStoreUI/Items/Cell4", temp);
        this.sellOutIcon4 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell4/SellOutIcon", temp);
        this.collectionTag4 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell4/CollectionInfo/CollectionTag", temp);
        this.collectionTip4 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell4/CollectionInfo/CollectionTip", temp);
        this.frame4 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell4/Frame", temp);
        this.numCount4 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell4/NumCount", temp);
        this.strengthenLevel4 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell4/StrengthenLevel", temp);
        this.star4 = ObjectUtil.Find<Transform>("MysteryStoreUI/Items/Cell4/Star", temp);
        this.starCount4 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell4/Star/StarCount", temp);
        this.cell3 = ObjectUtil.Find<MysteryStoreRender>("MysteryStoreUI/Items/Cell3", temp);
        this.sellOutIcon5 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell3/SellOutIcon", temp);
        this.collectionTag5 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell3/CollectionInfo/CollectionTag", temp);
        this.collectionTip5 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell3/CollectionInfo/CollectionTip", temp);
        this.frame5 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell3/Frame", temp);
        this.numCount5 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell3/NumCount", temp);
        this.strengthenLevel5 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell3/StrengthenLevel", temp);
        this.star5 = ObjectUtil.Find<Transform>("MysteryStoreUI/Items/Cell3/Star", temp);
        this.starCount5 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell3/Star/StarCount", temp);
        this.cell2 = ObjectUtil.Find<MysteryStoreRender>("MysteryStoreUI/Items/Cell2", temp);
        this.sellOutIcon6 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell2/SellOutIcon", temp);
        this.collectionTag6 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell2/CollectionInfo/CollectionTag", temp);
        this.collectionTip6 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell2/CollectionInfo/CollectionTip", temp);
        this.frame6 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell2/Frame", temp);
        this.numCount6 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell2/NumCount", temp);
        this.strengthenLevel6 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell2/StrengthenLevel", temp);
        this.star6 = ObjectUtil.Find<Transform>("MysteryStoreUI/Items/Cell2/Star", temp);
        this.starCount6 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell2/Star/StarCount", temp);
        this.cell1 = ObjectUtil.Find<MysteryStoreRender>("MysteryStoreUI/Items/Cell1", temp);
        this.sellOutIcon7 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell1/SellOutIcon", temp);
        this.collectionTag7 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell1/CollectionInfo/CollectionTag", temp);
        this.collectionTip7 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell1/CollectionInfo/CollectionTip", temp);
        this.frame7 = ObjectUtil.Find<UISprite>("MysteryStoreUI/Items/Cell1/Frame", temp);
        this.numCount7 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell1/NumCount", temp);
        this.strengthenLevel7 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell1/StrengthenLevel", temp);
        this.star7 = ObjectUtil.Find<Transform>("MysteryStoreUI/Items/Cell1/Star", temp);
        this.starCount7 = ObjectUtil.Find<UILabel>("MysteryStoreUI/Items/Cell1/Star/StarCount", temp);
        this.badge0 = ObjectUtil.Find<TipsHandler>("MysteryStoreUI/MyCrossIcon/badge0", temp);
        this.badge1 = ObjectUtil.Find<TipsHandler>("MysteryStoreUI/MyCrossIcon/badge1", temp);
        this.badge2 = ObjectUtil.Find<TipsHandler>("MysteryStoreUI/MyCrossIcon/badge2", temp);
        this.badge3 = ObjectUtil.Find<TipsHandler>("MysteryStoreUI/MyCrossIcon/badge3", temp);
        // The scroll bar and store list sit directly under the root, beside MysteryStoreUI rather
        // than inside it.
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", temp);

        // storeList is dereferenced on the next line, so the loaded prefab must contain a
        // StoreList child that carries a UILoopDraggablePanel.
        this.storeList = ObjectUtil.Find<UILoopDraggablePanel>("StoreList", temp);
        // The row prefab path is a fixed string that does not depend on assetId, so a replacement
        // screen prefab still gets this row prefab.
        this.storeList.PrefabPath = "Cell/StoreUI_StoreList_Cell";
        // Handlers are added with +=, so each further call of Initialite on the same object
        // subscribes them again, and each event then reaches them once per call.
        this.storeList.onContentUpdate += this.OnContentUpdate;
        this.storeList.onContentSelected += this.OnContentSelected;
        // The tab group and its members are resolved separately; each tab's two backgrounds are
        // its Background_normal and Background_selected children.
        this.topBtns = ObjectUtil.Find<UIGroup>("topBtns", temp);
        this.btnSpec = ObjectUtil.Find<TabRender>("topBtns/BtnSpec", temp);
        this.background_normal = ObjectUtil.Find<UISprite>("topBtns/BtnSpec/Background_normal", temp);
        this.background_selected = ObjectUtil.Find<UISprite>("topBtns/BtnSpec/Background_selected", temp);
        this.btnHero = ObjectUtil.Find<TabRender>("topBtns/BtnHero", temp);
        this.background_normal1 = ObjectUtil.Find<UISprite>("topBtns/BtnHero/Background_normal", temp);
        this.background_selected1 = ObjectUtil.Find<UISprite>("topBtns/BtnHero/Background_selected", temp);
        this.btnEquip = ObjectUtil.Find<TabRender>("topBtns/BtnEquip", temp);
        this.background_normal2 = ObjectUtil.Find<UISprite>("topBtns/BtnEquip/Background_normal", temp);
        this.background_selected2 = ObjectUtil.Find<UISprite>("topBtns/BtnEquip/Background_selected", temp);
        this.btnDiamond = ObjectUtil.Find<TabRender>("topBtns/BtnDiamond", temp);
        this.background_normal3 = ObjectUtil.Find<UISprite>("topBtns/BtnDiamond/Background_normal", temp);
        this.background_selected3 = ObjectUtil.Find<UISprite>("topBtns/BtnDiamond/Background_selected", temp);
        this.btnGift = ObjectUtil.Find<TabRender>("topBtns/BtnGift", temp);
        this.background_normal4 = ObjectUtil.Find<UISprite>("topBtns/BtnGift/Background_normal", temp);
        this.background_selected4 = ObjectUtil.Find<UISprite>("topBtns/BtnGift/Background_selected", temp);
        this.btnGolden = ObjectUtil.Find<TabRender>("topBtns/BtnGolden", temp);
        this.background_normal5 = ObjectUtil.Find<UISprite>("topBtns/BtnGolden/Background_normal", temp);
        this.background_selected5 = ObjectUtil.Find<UISprite>("topBtns/BtnGolden/Background_selected", temp);
        // Counters are looked up in the order Diamond, Equip, Gift, Golden, Hero, Spec, which
        // differs from the tab order above.
        this.count_Diamond = ObjectUtil.Find<TweenScale>("topBtns/Count_Diamond", temp);
        this.txtNum_Diamond = ObjectUtil.Find<UILabel>("topBtns/Count_Diamond/txtNum_Diamond", temp);
        this.count_Equip = ObjectUtil.Find<TweenScale>("topBtns/Count_Equip", temp);
        this.txtNum_Equip = ObjectUtil.Find<UILabel>("topBtns/Count_Equip/txtNum_Equip", temp);
        this.count_Gift = ObjectUtil.Find<TweenScale>("topBtns/Count_Gift", temp);
        this.txtNum_Gift = ObjectUtil.Find<UILabel>("topBtns/Count_Gift/txtNum_Gift", temp);
        this.count_Golden = ObjectUtil.Find<TweenScale>("topBtns/Count_Golden", temp);
        this.txtNum_Golden = ObjectUtil.Find<UILabel>("topBtns/Count_Golden/txtNum_Golden", temp);
        this.count_Hero = ObjectUtil.Find<TweenScale>("topBtns/Count_Hero", temp);
        this.txtNum_Hero = ObjectUtil.Find<UILabel>("topBtns/Count_Hero/txtNum_Hero", temp);
        this.count_Spec = ObjectUtil.Find<TweenScale>("topBtns/Count_Spec", temp);
        this.txtNum_Hero1 = ObjectUtil.Find<UILabel>("topBtns/Count_Spec/txtNum_Hero", temp);

        // Called only after every field is assigned, so whatever the base does during its own
        // initialisation finds the store fields already filled.
        base.Initialite(buttonType, tips);
    }
}
