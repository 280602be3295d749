/*
 * Builds the strengthen screen by loading its prefab under this object and then binding each named
 * child to a public field, so other code can read and fill the widgets. Initialite runs in a fixed
 * order. The prefab is loaded first because every later lookup is a path relative to this
 * transform; widgets and button handlers are bound next, and the base class is initialised last.
 * The three buttons share ButtonClickHandler, while the scrolling source list reports through
 * OnContentUpdate and OnContentSelected. PanelSourceList caches the child widgets of each list
 * cell, so repeated lookups for the same cell skip the path searches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The left side holds the strengthen target, six source slots and the rate and progress read-outs;
/// the right side holds the sort button, empty-state tips and the source list.
/// </summary>
public class BaseStrengthenUI : UIBase
{
	public UIZoomButton autoAdd;

	public UIEventListener autoAddListener;

	public UILabel confirmBtn;

	public UILabel goldCoin;

	/// <summary>
	/// Group containing the slots SourceHero1 to SourceHero6 that most of the fields below point
	/// into.
	/// </summary>
	public UIGroup array;

	/// <summary>
	/// The unsuffixed item fields (frame through starCount) belong to SourceHero2, and each suffix
	/// n from 1 to 4 belongs to SourceHero n+2, so frame1 is in SourceHero3 and frame4 in
	/// SourceHero6.
	/// </summary>
	public UISprite frame;

	public UISprite collectionTag;

	public UILabel collectionTip;

	public UILabel numCount;

	public UILabel strengthenLevel;

	public Transform star;

	public UILabel starCount;

	public UISprite frame1;

	public UISprite collectionTag1;

	public UILabel collectionTip1;

	public UILabel numCount1;

	public UILabel strengthenLevel1;

	public Transform star1;

	public UILabel starCount1;

	public UISprite frame2;

	public UISprite collectionTag2;

	public UILabel collectionTip2;

	public UILabel numCount2;

	public UILabel strengthenLevel2;

	public Transform star2;

	public UILabel starCount2;

	public UISprite frame3;

	public UISprite collectionTag3;

	public UILabel collectionTip3;

	public UILabel numCount3;

	public UILabel strengthenLevel3;

	public Transform star3;

	public UILabel starCount3;

	/// <summary>
	/// elementInfo, newTag, newTip and hostName belong to SourceHero1, which uses an
	/// Info/ElementInfo layout rather than the ItemInfo layout of the other five slots.
	/// </summary>
	public Transform elementInfo;

	public UISprite newTag;

	public UILabel newTip;

	public UILabel hostName;

	public UILabel strengthSourceTitle;

	/// <summary>
	/// awardInfo and emptyInfoTips sit under SourceHero1/EmptyInfo, a sibling of SourceHero1's Info
	/// branch.
	/// </summary>
	public Transform awardInfo;

	public UILabel emptyInfoTips;

	public UISprite frame4;

	public UISprite collectionTag4;

	public UILabel collectionTip4;

	public UILabel numCount4;

	public UILabel strengthenLevel4;

	public Transform star4;

	public UILabel starCount4;

	public UILabel title;

	public UILabel strengthHeroTitle;

	/// <summary>
	/// Render component on the target slot; elementInfo1 to hostName1 are its children, laid out as
	/// ElementInfo/NewInfo and ElementInfo/HostInfo like SourceHero1 and like each list cell.
	/// </summary>
	public StrengthenRender targetInfo;

	public Transform elementInfo1;

	public UISprite newTag1;

	public UILabel newTip1;

	public UILabel hostName1;

	public UILabel successRateValue;

	public UILabel currentStrengthValue;

	public UILabel nextStrengthValue;

	/// <summary>
	/// resultValue, resultForeground and labelProgressNum are all looked up as children of this
	/// slider's path.
	/// </summary>
	public UISlider strProcess;

	public UILabel resultValue;

	public UISprite resultForeground;

	public UILabel labelProgressNum;

	public UIZoomButton confirm;

	public UIEventListener confirmListener;

	public UIZoomButton btnSort;

	public UIEventListener btnSortListener;

	public Transform emptyTips;

	public UILabel noSourceLabel;

	public UILoopDraggablePanel sourceList;

	public UILabel btnSortTip;

	public UILabel tips;

	/// <summary>
	/// Caches, per cell GameObject, the four widgets of the cell's ElementInfo subtree, so a cell
	/// passed in again is not searched a second time.
	/// </summary>
	protected static class PanelSourceList
	{
		/// <summary>
		/// Holds copies of the four references; changing a returned Cell does not change the cached
		/// entry.
		/// </summary>
		public struct Cell
		{
			public Transform ElementInfo;

			public UISprite NewTag;

			public UILabel NewTip;

			public UILabel HostName;
		}

		/// <summary>
		/// Static, so one cache is shared by every instance of this class; keys are the cell
		/// GameObjects themselves.
		/// </summary>
		private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();

		public static Cell Get(GameObject cell)
		{
			// A cell seen before returns its cached widgets without touching the hierarchy.
			if (CellDict.ContainsKey(cell))
			{
				return CellDict[cell];
			}
			Transform t = cell.transform;
			Cell result = default(Cell);
			// Paths are relative to the cell's own transform and must match the cell prefab's
			// hierarchy.
			result.ElementInfo = ObjectUtil.Find<Transform>("ElementInfo", t);
			result.NewTag = ObjectUtil.Find<UISprite>("ElementInfo/NewInfo/NewTag", t);
			result.NewTip = ObjectUtil.Find<UILabel>("ElementInfo/NewInfo/NewTip", t);
			result.HostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", t);
			// Stored without checking the lookups, so a cell is searched only on its first Get.
			CellDict[cell] = result;
			return result;
		}
	}

	/// <summary>
	/// When assetId is set it replaces the default prefab path; the tips argument is handed on to
	/// the base initialiser.
	/// </summary>
	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		// Must run before any Find below, since every path resolves under the children this load
		// places beneath transform; with assetId null the Prefabs/Gui/StrengthenUI prefab is used.
		UIBase.LoadUIPrefab((assetId == null) ? "Prefabs/Gui/StrengthenUI" : assetId, transform, false);
		autoAdd = ObjectUtil.Find<UIZoomButton>("StrengthenUILeft/AutoAdd", transform);
		// A listener is attached only when the button exists, so a prefab without it leaves
		// autoAddListener unset.
		if (autoAdd != null)
		{
			autoAddListener = UIEventListener.Get(autoAdd.gameObject);
			// All three buttons share ButtonClickHandler; NGUI passes the clicked GameObject to
			// onClick, which identifies the button that fired.
			autoAddListener.onClick = ButtonClickHandler;
		}
		confirmBtn = ObjectUtil.Find<UILabel>("StrengthenUILeft/ConfirmBtn", transform);
		goldCoin = ObjectUtil.Find<UILabel>("StrengthenUILeft/GoldCoin", transform);
		array = ObjectUtil.Find<UIGroup>("StrengthenUILeft/SourceArray/Array", transform);
		frame = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero2/ItemInfo/Frame", transform);
		collectionTag = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero2/ItemInfo/CollectionInfo/CollectionTag", transform);
		collectionTip = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero2/ItemInfo/CollectionInfo/CollectionTip", transform);
		numCount = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero2/ItemInfo/NumCount", transform);
		strengthenLevel = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero2/ItemInfo/StrengthenLevel", transform);
		star = ObjectUtil.Find<Transform>("StrengthenUILeft/SourceArray/Array/SourceHero2/ItemInfo/Star", transform);
		starCount = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero2/ItemInfo/Star/StarCount", transform);
		frame1 = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero3/ItemInfo/Frame", transform);
		collectionTag1 = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero3/ItemInfo/CollectionInfo/CollectionTag", transform);
		collectionTip1 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero3/ItemInfo/CollectionInfo/CollectionTip", transform);
		numCount1 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero3/ItemInfo/NumCount", transform);
		strengthenLevel1 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero3/ItemInfo/StrengthenLevel", transform);
		star1 = ObjectUtil.Find<Transform>("StrengthenUILeft/SourceArray/Array/SourceHero3/ItemInfo/Star", transform);
		starCount1 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero3/ItemInfo/Star/StarCount", transform);
		frame2 = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero4/ItemInfo/Frame", transform);
		collectionTag2 = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero4/ItemInfo/CollectionInfo/CollectionTag", transform);
		collectionTip2 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero4/ItemInfo/CollectionInfo/CollectionTip", transform);
		numCount2 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero4/ItemInfo/NumCount", transform);
		strengthenLevel2 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero4/ItemInfo/StrengthenLevel", transform);
		star2 = ObjectUtil.Find<Transform>("StrengthenUILeft/SourceArray/Array/SourceHero4/ItemInfo/Star", transform);
		starCount2 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero4/ItemInfo/Star/StarCount", transform);
		frame3 = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero5/ItemInfo/Frame", transform);
		collectionTag3 = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero5/ItemInfo/CollectionInfo/CollectionTag", transform);
		collectionTip3 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero5/ItemInfo/CollectionInfo/CollectionTip", transform);
		numCount3 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero5/ItemInfo/NumCount", transform);
		strengthenLevel3 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero5/ItemInfo/StrengthenLevel", transform);
		star3 = ObjectUtil.Find<Transform>("StrengthenUILeft/SourceArray/Array/SourceHero5/ItemInfo/Star", transform);
		starCount3 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero5/ItemInfo/Star/StarCount", transform);
		// SourceHero1 is bound between SourceHero5 and SourceHero6; each lookup is independent, so
		// this order has no effect on the result.
		elementInfo = ObjectUtil.Find<Transform>("StrengthenUILeft/SourceArray/Array/SourceHero1/Info/ElementInfo", transform);
		newTag = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero1/Info/ElementInfo/NewInfo/NewTag", transform);
		newTip = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero1/Info/ElementInfo/NewInfo/NewTip", transform);
		hostName = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero1/Info/ElementInfo/HostInfo/HostName", transform);
		strengthSourceTitle = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero1/StrengthSourceTitle", transform);
		awardInfo = ObjectUtil.Find<Transform>("StrengthenUILeft/SourceArray/Array/SourceHero1/EmptyInfo/AwardInfo", transform);
		emptyInfoTips = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero1/EmptyInfo/AwardInfo/InfoBoard/EmptyInfoTips", transform);
		frame4 = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero6/ItemInfo/Frame", transform);
		collectionTag4 = ObjectUtil.Find<UISprite>("StrengthenUILeft/SourceArray/Array/SourceHero6/ItemInfo/CollectionInfo/CollectionTag", transform);
		collectionTip4 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero6/ItemInfo/CollectionInfo/CollectionTip", transform);
		numCount4 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero6/ItemInfo/NumCount", transform);
		strengthenLevel4 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero6/ItemInfo/StrengthenLevel", transform);
		star4 = ObjectUtil.Find<Transform>("StrengthenUILeft/SourceArray/Array/SourceHero6/ItemInfo/Star", transform);
		starCount4 = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Array/SourceHero6/ItemInfo/Star/StarCount", transform);
		title = ObjectUtil.Find<UILabel>("StrengthenUILeft/SourceArray/Title", transform);
		strengthHeroTitle = ObjectUtil.Find<UILabel>("StrengthenUILeft/StrengthenTable/StrengthenTarget/StrengthHeroTitle", transform);
		targetInfo = ObjectUtil.Find<StrengthenRender>("StrengthenUILeft/StrengthenTable/StrengthenTarget/TargetInfo", transform);
		elementInfo1 = ObjectUtil.Find<Transform>("StrengthenUILeft/StrengthenTable/StrengthenTarget/TargetInfo/ElementInfo", transform);
		newTag1 = ObjectUtil.Find<UISprite>("StrengthenUILeft/StrengthenTable/StrengthenTarget/TargetInfo/ElementInfo/NewInfo/NewTag", transform);
		newTip1 = ObjectUtil.Find<UILabel>("StrengthenUILeft/StrengthenTable/StrengthenTarget/TargetInfo/ElementInfo/NewInfo/NewTip", transform);
		hostName1 = ObjectUtil.Find<UILabel>("StrengthenUILeft/StrengthenTable/StrengthenTarget/TargetInfo/ElementInfo/HostInfo/HostName", transform);
		successRateValue = ObjectUtil.Find<UILabel>("StrengthenUILeft/StrengthenInfo/SuccessRate/SuccessRateValue", transform);
		currentStrengthValue = ObjectUtil.Find<UILabel>("StrengthenUILeft/StrengthenInfo/CurrentStrength/CurrentStrengthValue", transform);
		nextStrengthValue = ObjectUtil.Find<UILabel>("StrengthenUILeft/StrengthenInfo/CurrentStrength/NextStrengthValue", transform);
		strProcess = ObjectUtil.Find<UISlider>("StrengthenUILeft/StrengthenInfo/StrProcess", transform);
		resultValue = ObjectUtil.Find<UILabel>("StrengthenUILeft/StrengthenInfo/StrProcess/ResultValue", transform);
		resultForeground = ObjectUtil.Find<UISprite>("StrengthenUILeft/StrengthenInfo/StrProcess/ResultForeground", transform);
		labelProgressNum = ObjectUtil.Find<UILabel>("StrengthenUILeft/StrengthenInfo/StrProcess/LabelProgressNum", transform);
		confirm = ObjectUtil.Find<UIZoomButton>("StrengthenUILeft/Confirm", transform);
		if (confirm != null)
		{
			confirmListener = UIEventListener.Get(confirm.gameObject);
			confirmListener.onClick = ButtonClickHandler;
		}
		btnSort = ObjectUtil.Find<UIZoomButton>("StrengthenUIRight/BtnSort", transform);
		if (btnSort != null)
		{
			btnSortListener = UIEventListener.Get(btnSort.gameObject);
			btnSortListener.onClick = ButtonClickHandler;
		}
		emptyTips = ObjectUtil.Find<Transform>("StrengthenUIRight/EmptyTips", transform);
		noSourceLabel = ObjectUtil.Find<UILabel>("StrengthenUIRight/EmptyTips/NoSourceLabel", transform);
		// Unlike the buttons, sourceList is used straight away without a null check, so the loaded
		// prefab must contain this path.
		sourceList = ObjectUtil.Find<UILoopDraggablePanel>("StrengthenUIRight/HeroSourceList/SourceList", transform);
		// Cell prefab path for the list, assigned before the handlers are subscribed.
		sourceList.PrefabPath = "Cell/StrengthenUI_SourceList_Cell";
		// Subscribed with +=, so each call to Initialite adds one more subscription of each
		// handler.
		sourceList.onContentUpdate += OnContentUpdate;
		sourceList.onContentSelected += OnContentSelected;
		btnSortTip = ObjectUtil.Find<UILabel>("StrengthenUIRight/BtnSortTip", transform);
		// this.tips is the label field; the bare tips passed on below is the string parameter, and
		// the two are unrelated.
		this.tips = ObjectUtil.Find<UILabel>("StrengthenUIRight/Tips", transform);
		// Base initialisation runs last, after every field has been bound.
		base.Initialite(buttonType, tips);
	}
}
