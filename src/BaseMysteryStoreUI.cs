/*
 * Binds the MysteryStore screen to widgets that already exist beneath this object's transform.
 * Unlike the UIBase panels, this UITemplate subclass loads no prefab and calls no base
 * initialisation. It wires the refresh and decompose buttons to the shared click handler and picks
 * up four badge slots, each with a TipsHandler, a sprite and a name label. It then binds the Items
 * group with eight MysteryStoreRender cells and the sprites and labels inside each, plus a label
 * for the next refresh time. Every lookup is a path relative to the transform, so renaming or
 * moving a node means changing its path here.
 */
using UnityEngine;

/// <summary>
/// 通用UITemplate通用父类
/// </summary>
public class BaseMysteryStoreUI : UITemplate
{
    public UIZoomButton btnRefreshStore;
    public UIEventListener btnRefreshStoreListener;
    public UILabel label;
    /// <summary>
    /// The decompose button is wired exactly like the refresh button, so clicks on either reach the
    /// same handler.
    /// </summary>
    public UIZoomButton btnDecomposeHero;
    public UIEventListener btnDecomposeHeroListener;
    public TipsHandler badge0;
    public UISprite crossIcon;
    public UILabel labelName;
    public TipsHandler badge1;
    public UISprite crossIcon1;
    public UILabel labelName1;
    public TipsHandler badge2;
    public UISprite crossIcon2;
    public UILabel labelName2;
    public TipsHandler badge3;
    public UISprite crossIcon3;
    public UILabel labelName3;
    /// <summary>
    /// items holds the component on the Items node itself; the cells and their parts are components
    /// on its descendants.
    /// </summary>
    public UIGroup items;
    /// <summary>
    /// Fields are declared in lookup order: cell0 first, then cell7 down to cell1, each followed by
    /// its own frame, overlays, counters and star nodes.
    /// </summary>
    public MysteryStoreRender cell0;
    public UISprite frame;
    public UISprite sellOutIcon;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UILabel numCount;
    public UILabel strengthenLevel;
    /// <summary>
    /// star is kept as a Transform and starCount as the label beneath it, so the star node and its
    /// number are held separately.
    /// </summary>
    public Transform star;
    public UILabel starCount;
    public MysteryStoreRender cell7;
    public UISprite frame1;
    public UISprite collectionTag1;
    public UILabel collectionTip1;
    public UILabel numCount1;
    public UISprite sellOutIcon1;
    public UILabel strengthenLevel1;
    public Transform star1;
    public UILabel starCount1;
    public MysteryStoreRender cell6;
    public UISprite frame2;
    public UISprite collectionTag2;
    public UILabel collectionTip2;
    public UILabel numCount2;
    public UISprite sellOutIcon2;
    public UILabel strengthenLevel2;
    public Transform star2;
    public UILabel starCount2;
    public MysteryStoreRender cell5;
    public UISprite frame3;
    public UISprite collectionTag3;
    public UILabel collectionTip3;
    public UILabel numCount3;
    public UISprite sellOutIcon3;
    public UILabel strengthenLevel3;
    public Transform star3;
    public UILabel starCount3;
    public MysteryStoreRender cell4;
    public UISprite frame4;
    public UISprite collectionTag4;
    public UILabel collectionTip4;
    public UILabel numCount4;
    public UISprite sellOutIcon4;
    public UILabel strengthenLevel4;
    public Transform star4;
    public UILabel starCount4;
    public MysteryStoreRender cell3;
    public UISprite frame5;
    public UISprite collectionTag5;
    public UILabel collectionTip5;
    public UILabel numCount5;
    public UISprite sellOutIcon5;
    public UILabel strengthenLevel5;
    public Transform star5;
    public UILabel starCount5;
    public MysteryStoreRender cell2;
    public UISprite frame6;
    public UISprite collectionTag6;
    public UILabel collectionTip6;
    public UILabel numCount6;
    public UISprite sellOutIcon6;
    public UILabel strengthenLevel6;
    public Transform star6;
    public UILabel starCount6;
    public MysteryStoreRender cell1;
    public UISprite frame7;
    public UISprite collectionTag7;
    public UILabel collectionTip7;
    public UILabel numCount7;
    public UISprite sellOutIcon7;
    public UILabel strengthenLevel7;
    public Transform star7;
    public UILabel starCount7;
    public UILabel nextRefreshTime;

    /// <summary>
    /// 组件初始化
    /// </summary>	
    protected override void Initialite()
    {
        // Lookups start straight from this transform with no prefab load before them, so the
        // badge, button and cell nodes must already be children when this runs.
        Transform trans = this.transform;
			btnRefreshStore = ObjectUtil.Find<UIZoomButton>("BtnRefreshStore", trans);
			// As in the other panels, only buttons are null-checked, because only they are
			// dereferenced here.
			if(btnRefreshStore != null)
			{
				btnRefreshStoreListener = UIEventListener.Get(btnRefreshStore.gameObject);
				btnRefreshStoreListener.onClick = this.ButtonClickHandler;
			}
			// label lives under the refresh button node, not at the top level.
			label = ObjectUtil.Find<UILabel>("BtnRefreshStore/Label", trans);
			btnDecomposeHero = ObjectUtil.Find<UIZoomButton>("BtnDecomposeHero", trans);
			if(btnDecomposeHero != null)
			{
				btnDecomposeHeroListener = UIEventListener.Get(btnDecomposeHero.gameObject);
				btnDecomposeHeroListener.onClick = this.ButtonClickHandler;
			}
			// Each badge slot follows one pattern: a badgeN TipsHandler with crossIcon and
			// LabelName children. badge0's child fields have no suffix, while badge1 to badge3 use
			// the matching digit; for example, crossIcon2 is badge2/crossIcon.
			badge0 = ObjectUtil.Find<TipsHandler>("MyCrossIcon/badge0", trans);
			crossIcon = ObjectUtil.Find<UISprite>("MyCrossIcon/badge0/crossIcon", trans);
			labelName = ObjectUtil.Find<UILabel>("MyCrossIcon/badge0/LabelName", trans);
			badge1 = ObjectUtil.Find<TipsHandler>("MyCrossIcon/badge1", trans);
			crossIcon1 = ObjectUtil.Find<UISprite>("MyCrossIcon/badge1/crossIcon", trans);
			labelName1 = ObjectUtil.Find<UILabel>("MyCrossIcon/badge1/LabelName", trans);
			badge2 = ObjectUtil.Find<TipsHandler>("MyCrossIcon/badge2", trans);
			crossIcon2 = ObjectUtil.Find<UISprite>("MyCrossIcon/badge2/crossIcon", trans);
			labelName2 = ObjectUtil.Find<UILabel>("MyCrossIcon/badge2/LabelName", trans);
			badge3 = ObjectUtil.Find<TipsHandler>("MyCrossIcon/badge3", trans);
			crossIcon3 = ObjectUtil.Find<UISprite>("MyCrossIcon/badge3/crossIcon", trans);
			labelName3 = ObjectUtil.Find<UILabel>("MyCrossIcon/badge3/LabelName", trans);
			items = ObjectUtil.Find<UIGroup>("Items", trans);
			// Cell0's fields carry no suffix. The cells after it are bound in descending order,
			// Cell7 down to Cell1, so the field suffix runs opposite to the cell number.
			cell0 = ObjectUtil.Find<MysteryStoreRender>("Items/Cell0", trans);
			frame = ObjectUtil.Find<UISprite>("Items/Cell0/Frame", trans);
			// Cell0 looks up its sell-out icon right after the frame, while later cells look it up
			// after numCount. The order has no effect, because each lookup is independent.
			sellOutIcon = ObjectUtil.Find<UISprite>("Items/Cell0/SellOutIcon", trans);
			collectionTag = ObjectUtil.Find<UISprite>("Items/Cell0/CollectionInfo/CollectionTag", trans);
			collectionTip = ObjectUtil.Find<UILabel>("Items/Cell0/CollectionInfo/CollectionTip", trans);
			numCount = ObjectUtil.Find<UILabel>("Items/Cell0/NumCount", trans);
			strengthenLevel = ObjectUtil.Find<UILabel>("Items/Cell0/StrengthenLevel", trans);
			star = ObjectUtil.Find<Transform>("Items/Cell0/Star", trans);
			starCount = ObjectUtil.Find<UILabel>("Items/Cell0/Star/StarCount", trans);
			// Suffix N maps to cell 8 − N: frame1 belongs to Cell7 and frame3 to Cell5, so picking
			// a field by its digit does not pick the cell with that digit.
			cell7 = ObjectUtil.Find<MysteryStoreRender>("Items/Cell7", trans);
			frame1 = ObjectUtil.Find<UISprite>("Items/Cell7/Frame", trans);
			collectionTag1 = ObjectUtil.Find<UISprite>("Items/Cell7/CollectionInfo/CollectionTag", trans);
			collectionTip1 = ObjectUtil.Find<UILabel>("Items/Cell7/CollectionInfo/CollectionTip", trans);
			numCount1 = ObjectUtil.Find<UILabel>("Items/Cell7/NumCount", trans);
			sellOutIcon1 = ObjectUtil.Find<UISprite>("Items/Cell7/SellOutIcon", trans);
			strengthenLevel1 = ObjectUtil.Find<UILabel>("Items/Cell7/StrengthenLevel", trans);
			star1 = ObjectUtil.Find<Transform>("Items/Cell7/Star", trans);
			starCount1 = ObjectUtil.Find<UILabel>("Items/Cell7/Star/StarCount", trans);
			// Cell6 uses suffix 2 on all eight of its child fields; 8 − 2 = 6, and the same rule
			// holds for every group below.
			cell6 = ObjectUtil.Find<MysteryStoreRender>("Items/Cell6", trans);
			frame2 = ObjectUtil.Find<UISprite>("Items/Cell6/Frame", trans);
			collectionTag2 = ObjectUtil.Find<UISprite>("Items/Cell6/CollectionInfo/CollectionTag", trans);
			collectionTip2 = ObjectUtil.Find<UILabel>("Items/Cell6/CollectionInfo/CollectionTip", trans);
			numCount2 = ObjectUtil.Find<UILabel>("Items/Cell6/NumCount", trans);
			sellOutIcon2 = ObjectUtil.Find<UISprite>("Items/Cell6/SellOutIcon", trans);
			strengthenLevel2 = ObjectUtil.Find<UILabel>("Items/Cell6/StrengthenLevel", trans);
			star2 = ObjectUtil.Find<Transform>("Items/Cell6/Star", trans);
			starCount2 = ObjectUtil.Find<UILabel>("Items/Cell6/Star/StarCount", trans);
			cell5 = ObjectUtil.Find<MysteryStoreRender>("Items/Cell5", trans);
			frame3 = ObjectUtil.Find<UISprite>("Items/Cell5/Frame", trans);
			collectionTag3 = ObjectUtil.Find<UISprite>("Items/Cell5/CollectionInfo/CollectionTag", trans);
			collectionTip3 = ObjectUtil.Find<UILabel>("Items/Cell5/CollectionInfo/CollectionTip", trans);
			numCount3 = ObjectUtil.Find<UILabel>("Items/Cell5/NumCount", trans);
			sellOutIcon3 = ObjectUtil.Find<UISprite>("Items/Cell5/SellOutIcon", trans);
			strengthenLevel3 = ObjectUtil.Find<UILabel>("Items/Cell5/StrengthenLevel", trans);
			star3 = ObjectUtil.Find<Transform>("Items/Cell5/Star", trans);
			starCount3 = ObjectUtil.Find<UILabel>("Items/Cell5/Star/StarCount", trans);
			// Cell4 with suffix 4 is the only cell where the field digit and the cell number
			// agree.
			cell4 = ObjectUtil.Find<MysteryStoreRender>("Items/Cell4", trans);
			frame4 = ObjectUtil.Find<UISprite>("Items/Cell4/Frame", trans);
			collectionTag4 = ObjectUtil.Find<UISprite>("Items/Cell4/CollectionInfo/CollectionTag", trans);
			collectionTip4 = ObjectUtil.Find<UILabel>("Items/Cell4/CollectionInfo/CollectionTip", trans);
			numCount4 = ObjectUtil.Find<UILabel>("Items/Cell4/NumCount", trans);
			sellOutIcon4 = ObjectUtil.Find<UISprite>("Items/Cell4/SellOutIcon", trans);
			strengthenLevel4 = ObjectUtil.Find<UILabel>("Items/Cell4/StrengthenLevel", trans);
			star4 = ObjectUtil.Find<Transform>("Items/Cell4/Star", trans);
			starCount4 = ObjectUtil.Find<UILabel>("Items/Cell4/Star/StarCount", trans);
			// Cell3 takes suffix 5, since 8 − 3 = 5.
			cell3 = ObjectUtil.Find<MysteryStoreRender>("Items/Cell3", trans);
			frame5 = ObjectUtil.Find<UISprite>("Items/Cell3/Frame", trans);
			collectionTag5 = ObjectUtil.Find<UISprite>("Items/Cell3/CollectionInfo/CollectionTag", trans);
			collectionTip5 = ObjectUtil.Find<UILabel>("Items/Cell3/CollectionInfo/CollectionTip", trans);
			numCount5 = ObjectUtil.Find<UILabel>("Items/Cell3/NumCount", trans);
			sellOutIcon5 = ObjectUtil.Find<UISprite>("Items/Cell3/SellOutIcon", trans);
			strengthenLevel5 = ObjectUtil.Find<UILabel>("Items/Cell3/StrengthenLevel", trans);
			star5 = ObjectUtil.Find<Transform>("Items/Cell3/Star", trans);
			starCount5 = ObjectUtil.Find<UILabel>("Items/Cell3/Star/StarCount", trans);
			cell2 = ObjectUtil.Find<MysteryStoreRender>("Items/Cell2", trans);
			frame6 = ObjectUtil.Find<UISprite>("Items/Cell2/Frame", trans);
			collectionTag6 = ObjectUtil.Find<UISprite>("Items/Cell2/CollectionInfo/CollectionTag", trans);
			collectionTip6 = ObjectUtil.Find<UILabel>("Items/Cell2/CollectionInfo/CollectionTip", trans);
			numCount6 = ObjectUtil.Find<UILabel>("Items/Cell2/NumCount", trans);
			sellOutIcon6 = ObjectUtil.Find<UISprite>("Items/Cell2/SellOutIcon", trans);
			strengthenLevel6 = ObjectUtil.Find<UILabel>("Items/Cell2/StrengthenLevel", trans);
			star6 = ObjectUtil.Find<Transform>("Items/Cell2/Star", trans);
			starCount6 = ObjectUtil.Find<UILabel>("Items/Cell2/Star/StarCount", trans);
			// Cell1 comes last and takes suffix 7, which closes the reversed mapping.
			cell1 = ObjectUtil.Find<MysteryStoreRender>("Items/Cell1", trans);
			frame7 = ObjectUtil.Find<UISprite>("Items/Cell1/Frame", trans);
			collectionTag7 = ObjectUtil.Find<UISprite>("Items/Cell1/CollectionInfo/CollectionTag", trans);
			collectionTip7 = ObjectUtil.Find<UILabel>("Items/Cell1/CollectionInfo/CollectionTip", trans);
			numCount7 = ObjectUtil.Find<UILabel>("Items/Cell1/NumCount", trans);
			sellOutIcon7 = ObjectUtil.Find<UISprite>("Items/Cell1/SellOutIcon", trans);
			strengthenLevel7 = ObjectUtil.Find<UILabel>("Items/Cell1/StrengthenLevel", trans);
			star7 = ObjectUtil.Find<Transform>("Items/Cell1/Star", trans);
			starCount7 = ObjectUtil.Find<UILabel>("Items/Cell1/Star/StarCount", trans);
			// The refresh time label sits under a separate RefreshTime node. No base
			// initialisation follows, so nothing else runs after this lookup.
			nextRefreshTime = ObjectUtil.Find<UILabel>("RefreshTime/NextRefreshTime", trans);
    }
}
