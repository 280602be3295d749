/*
 * Builds the package screen by loading its prefab under this object's transform and binding each
 * named child widget to a public field, so later code can reach the widgets without searching the
 * hierarchy again. Initialite loads the prefab first, using assetId when set and the default path
 * otherwise. It then resolves the left-hand detail area, the right-hand buttons, count tabs, type
 * tabs and scrolling element list, and only then calls the base Initialite. Widgets inside list
 * cells are looked up lazily through PanelElementList, whose static cache stores each cell's
 * references keyed by the cell GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BasePackageUI : UIBase
{
	/// <summary>
	/// Caches per-cell widget lookups for the element list, so the four path searches run once per
	/// cell GameObject instead of on every request for that cell.
	/// </summary>
	protected static class PanelElementList
	{
		/// <summary>
		/// Holds references to the widgets inside one list cell. Being a struct it is copied on
		/// return, but its fields are component references, so changes made through a copy reach
		/// the same widgets.
		/// </summary>
		public struct Cell
		{
			public Transform ElementInfo;

			public UISprite NewTag;

			public UILabel NewTip;

			public UILabel HostName;
		}

		/// <summary>
		/// Static, so one cache is shared by every instance of the screen. Nothing here removes
		/// entries, so a cell keeps its first lookup results for as long as the dictionary lives.
		/// </summary>
		private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject,Cell>();

		/// <summary>
		/// Returns the cached Cell for this GameObject, or on the first call searches the four
		/// child paths under its transform, stores the result and returns it. Whatever the searches
		/// yield is cached as is, so a later call never searches that cell again even if its
		/// children change.
		/// </summary>
		public static Cell Get(GameObject cell)
		{
			if (CellDict.ContainsKey(cell))
			{
				return CellDict[cell];
			}
			Transform transform = cell.transform;
			Cell result = new Cell
			{
				ElementInfo = ObjectUtil.Find<Transform>("ElementInfo", transform),
				NewTag = ObjectUtil.Find<UISprite>("ElementInfo/NewInfo/NewTag", transform),
				NewTip = ObjectUtil.Find<UILabel>("ElementInfo/NewInfo/NewTip", transform),
				HostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", transform)
			};
			CellDict[cell] = result;
			return result;
		}
	}

	/// <summary>
	/// Root of the left-hand detail area; the fields that follow, up to the strengthen button, are
	/// resolved from paths under LeftAera.
	/// </summary>
	public Transform leftAera;

	public UILabel name;

	public UISprite equipFrame;

	public UITexture equipPic;

	public Transform equipHost;

	/// <summary>
	/// frame, collectionTag, collectionTip, relation, numCount, strengthenLevel, star and starCount
	/// below are all found under this render's ItemInfo child.
	/// </summary>
	public ItemRender hostInfo;

	public UISprite frame;

	public UISprite collectionTag;

	public UILabel collectionTip;

	public UISprite relation;

	public UILabel numCount;

	public UILabel strengthenLevel;

	public Transform star;

	public UILabel starCount;

	public UILabel jobLabel;

	public UISprite jobSprite;

	public UILabel hostLevel;

	public Transform property3;

	public UILabel propertyTitle3;

	public UILabel propertyValue3;

	public Transform skillEffect;

	public UILabel skillEffectDescribe;

	public UILabel skillEffectTitle;

	public UILabel propertyTitle;

	public AwardStar starTag;

	public UILabel starValue;

	public UILabel strengthenValue;

	public UILabel typeValue;

	public Transform property1;

	public UILabel propertyTitle1;

	public UILabel propertyValue1;

	public Transform property2;

	public UILabel propertyTitle2;

	public UILabel propertyValue2;

	/// <summary>
	/// Each button field is paired with the listener that Initialite creates for it; the listener
	/// stays null when the button lookup comes back null.
	/// </summary>
	public UIZoomButton btnRaiseStar;

	public UIEventListener btnRaiseStarListener;

	public UIZoomButton btnStrengthen;

	public UIEventListener btnStrengthenListener;

	public UIZoomButton btnSell;

	public UIEventListener btnSellListener;

	/// <summary>
	/// Count tabs come in TweenScale and UILabel pairs, with each label found as a child of its
	/// tab; Initialite resolves them in the order 1, 60, 50, 40, 30, 20, 10, 2, 3, 6, 4, 5.
	/// </summary>
	public TweenScale countTab1;

	public UILabel countTabValue1;

	public TweenScale countTab60;

	public UILabel countTabValue60;

	public TweenScale countTab50;

	public UILabel countTabValue50;

	public TweenScale countTab40;

	public UILabel countTabValue40;

	public TweenScale countTab30;

	public UILabel countTabValue30;

	public TweenScale countTab20;

	public UILabel countTabValue20;

	public TweenScale countTab10;

	public UILabel countTabValue10;

	public TweenScale countTab2;

	public UILabel countTabValue2;

	public TweenScale countTab3;

	public UILabel countTabValue3;

	public TweenScale countTab6;

	public UILabel countTabValue6;

	public TweenScale countTab4;

	public UILabel countTabValue4;

	public TweenScale countTab5;

	public UILabel countTabValue5;

	/// <summary>
	/// Recycling list on the right; Initialite gives it its cell prefab path and hooks its update
	/// and selection events.
	/// </summary>
	public UILoopDraggablePanel elementList;

	public UIGroup elementTypes;

	/// <summary>
	/// Each TabRender is followed by two labels: the first lies under its SpriteSelectBkg child and
	/// the second under SpriteBkg, so a tab's text lives in two labels.
	/// </summary>
	public TabRender tab6;

	public UILabel label;

	public UILabel label1;

	public TabRender tab1;

	public UILabel label2;

	public UILabel label3;

	public TabRender tab3;

	public UILabel label4;

	public UILabel label5;

	public TabRender tab2;

	public UILabel label6;

	public UILabel label7;

	public TabRender tab4;

	public UILabel label8;

	public UILabel label9;

	public TabRender tab5;

	public UILabel label10;

	public UILabel label11;

	public UIZoomButton btnExpand;

	public UIEventListener btnExpandListener;

	public UILabel bagCount;

	public Transform emptyTips;

	public UILabel noSourceLabel;

	public UIZoomButton btnHero;

	public UIEventListener btnHeroListener;

	/// <summary>
	/// The prefab is loaded before any lookup because every Find below searches paths under this
	/// transform. The list events are subscribed with +=, so calling this a second time on the same
	/// object would attach the handlers twice.
	/// </summary>
	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		Transform transform = base.transform;
		// A null assetId selects the default PackageUI prefab path; any non-null value is passed
		// through as given.
		UIBase.LoadUIPrefab((assetId == null) ? "Prefabs/Gui/PackageUI" : assetId, transform, false);
		leftAera = ObjectUtil.Find<Transform>("LeftAera", transform);
		name = ObjectUtil.Find<UILabel>("LeftAera/EquipName/Name", transform);
		equipFrame = ObjectUtil.Find<UISprite>("LeftAera/EquipPicture/EquipFrame", transform);
		equipPic = ObjectUtil.Find<UITexture>("LeftAera/EquipPicture/EquipPic", transform);
		equipHost = ObjectUtil.Find<Transform>("LeftAera/EquipHost", transform);
		hostInfo = ObjectUtil.Find<ItemRender>("LeftAera/EquipHost/HostInfo", transform);
		frame = ObjectUtil.Find<UISprite>("LeftAera/EquipHost/HostInfo/ItemInfo/Frame", transform);
		collectionTag = ObjectUtil.Find<UISprite>("LeftAera/EquipHost/HostInfo/ItemInfo/CollectionInfo/CollectionTag", transform);
		collectionTip = ObjectUtil.Find<UILabel>("LeftAera/EquipHost/HostInfo/ItemInfo/CollectionInfo/CollectionTip", transform);
		relation = ObjectUtil.Find<UISprite>("LeftAera/EquipHost/HostInfo/ItemInfo/Relation", transform);
		numCount = ObjectUtil.Find<UILabel>("LeftAera/EquipHost/HostInfo/ItemInfo/NumCount", transform);
		strengthenLevel = ObjectUtil.Find<UILabel>("LeftAera/EquipHost/HostInfo/ItemInfo/StrengthenLevel", transform);
		star = ObjectUtil.Find<Transform>("LeftAera/EquipHost/HostInfo/ItemInfo/Star", transform);
		starCount = ObjectUtil.Find<UILabel>("LeftAera/EquipHost/HostInfo/ItemInfo/Star/StarCount", transform);
		jobLabel = ObjectUtil.Find<UILabel>("LeftAera/EquipHost/JobInfo/JobLabel", transform);
		jobSprite = ObjectUtil.Find<UISprite>("LeftAera/EquipHost/JobInfo/JobSprite", transform);
		hostLevel = ObjectUtil.Find<UILabel>("LeftAera/EquipHost/LevelInfo/HostLevel", transform);
		property3 = ObjectUtil.Find<Transform>("LeftAera/EquipProperty/Property3", transform);
		propertyTitle3 = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Property3/PropertyTitle3", transform);
		propertyValue3 = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Property3/PropertyValue3", transform);
		skillEffect = ObjectUtil.Find<Transform>("LeftAera/EquipProperty/SkillEffect", transform);
		skillEffectDescribe = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/SkillEffect/SkillEffectDescribe", transform);
		skillEffectTitle = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/SkillEffect/SkillEffectTitle", transform);
		propertyTitle = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/PropertyTitle", transform);
		starTag = ObjectUtil.Find<AwardStar>("LeftAera/EquipProperty/Star/StarTag", transform);
		starValue = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Star/StarValue", transform);
		strengthenValue = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Strengthen/StrengthenValue", transform);
		typeValue = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Type/TypeValue", transform);
		property1 = ObjectUtil.Find<Transform>("LeftAera/EquipProperty/Property1", transform);
		propertyTitle1 = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Property1/PropertyTitle1", transform);
		propertyValue1 = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Property1/PropertyValue1", transform);
		property2 = ObjectUtil.Find<Transform>("LeftAera/EquipProperty/Property2", transform);
		propertyTitle2 = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Property2/PropertyTitle2", transform);
		propertyValue2 = ObjectUtil.Find<UILabel>("LeftAera/EquipProperty/Property2/PropertyValue2", transform);
		btnRaiseStar = ObjectUtil.Find<UIZoomButton>("LeftAera/BtnRaiseStar", transform);
		// Guarded so that a prefab without this button still initialises; every button below
		// follows the same pattern. onClick is assigned with =, replacing any delegate already on
		// that object's listener rather than adding to it.
		if (btnRaiseStar != null)
		{
			btnRaiseStarListener = UIEventListener.Get(btnRaiseStar.gameObject);
			btnRaiseStarListener.onClick = ButtonClickHandler;
		}
		btnStrengthen = ObjectUtil.Find<UIZoomButton>("LeftAera/BtnStrengthen", transform);
		if (btnStrengthen != null)
		{
			btnStrengthenListener = UIEventListener.Get(btnStrengthen.gameObject);
			btnStrengthenListener.onClick = ButtonClickHandler;
		}
		// Unlike the two buttons above, BtnSell is found under RightAera.
		btnSell = ObjectUtil.Find<UIZoomButton>("RightAera/BtnSell", transform);
		if (btnSell != null)
		{
			btnSellListener = UIEventListener.Get(btnSell.gameObject);
			btnSellListener.onClick = ButtonClickHandler;
		}
		countTab1 = ObjectUtil.Find<TweenScale>("RightAera/CountTab1", transform);
		countTabValue1 = ObjectUtil.Find<UILabel>("RightAera/CountTab1/CountTabValue1", transform);
		countTab60 = ObjectUtil.Find<TweenScale>("RightAera/CountTab60", transform);
		countTabValue60 = ObjectUtil.Find<UILabel>("RightAera/CountTab60/CountTabValue60", transform);
		countTab50 = ObjectUtil.Find<TweenScale>("RightAera/CountTab50", transform);
		countTabValue50 = ObjectUtil.Find<UILabel>("RightAera/CountTab50/CountTabValue50", transform);
		countTab40 = ObjectUtil.Find<TweenScale>("RightAera/CountTab40", transform);
		countTabValue40 = ObjectUtil.Find<UILabel>("RightAera/CountTab40/CountTabValue40", transform);
		countTab30 = ObjectUtil.Find<TweenScale>("RightAera/CountTab30", transform);
		countTabValue30 = ObjectUtil.Find<UILabel>("RightAera/CountTab30/CountTabValue30", transform);
		countTab20 = ObjectUtil.Find<TweenScale>("RightAera/CountTab20", transform);
		countTabValue20 = ObjectUtil.Find<UILabel>("RightAera/CountTab20/CountTabValue20", transform);
		countTab10 = ObjectUtil.Find<TweenScale>("RightAera/CountTab10", transform);
		countTabValue10 = ObjectUtil.Find<UILabel>("RightAera/CountTab10/CountTabValue10", transform);
		countTab2 = ObjectUtil.Find<TweenScale>("RightAera/CountTab2", transform);
		countTabValue2 = ObjectUtil.Find<UILabel>("RightAera/CountTab2/CountTabValue2", transform);
		countTab3 = ObjectUtil.Find<TweenScale>("RightAera/CountTab3", transform);
		countTabValue3 = ObjectUtil.Find<UILabel>("RightAera/CountTab3/CountTabValue3", transform);
		countTab6 = ObjectUtil.Find<TweenScale>("RightAera/CountTab6", transform);
		countTabValue6 = ObjectUtil.Find<UILabel>("RightAera/CountTab6/CountTabValue6", transform);
		countTab4 = ObjectUtil.Find<TweenScale>("RightAera/CountTab4", transform);
		countTabValue4 = ObjectUtil.Find<UILabel>("RightAera/CountTab4/CountTabValue4", transform);
		countTab5 = ObjectUtil.Find<TweenScale>("RightAera/CountTab5", transform);
		countTabValue5 = ObjectUtil.Find<UILabel>("RightAera/CountTab5/CountTabValue5", transform);
		// Dereferenced with no null check, so the prefab must contain RightAera/ElementList or
		// initialisation fails here.
		elementList = ObjectUtil.Find<UILoopDraggablePanel>("RightAera/ElementList", transform);
		// PanelElementList.Get searches each cell for ElementInfo paths, so the prefab at this
		// path needs those children for Get to find its widgets.
		elementList.PrefabPath = "Cell/PackageUI_ElementList_Cell";
		// The handlers are attached after PrefabPath is set, and += adds to any handlers already
		// subscribed.
		elementList.onContentUpdate += OnContentUpdate;
		elementList.onContentSelected += OnContentSelected;
		elementTypes = ObjectUtil.Find<UIGroup>("RightAera/ElementTypes", transform);
		// Tabs are resolved in the order 6, 1, 3, 2, 4, 5, and label numbering follows this order,
		// not the tab numbers: label and label1 belong to Tab6, label2 and label3 to Tab1, and so
		// on.
		tab6 = ObjectUtil.Find<TabRender>("RightAera/ElementTypes/Tab6", transform);
		label = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab6/SpriteSelectBkg/Label", transform);
		label1 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab6/SpriteBkg/Label", transform);
		tab1 = ObjectUtil.Find<TabRender>("RightAera/ElementTypes/Tab1", transform);
		label2 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab1/SpriteSelectBkg/Label", transform);
		label3 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab1/SpriteBkg/Label", transform);
		tab3 = ObjectUtil.Find<TabRender>("RightAera/ElementTypes/Tab3", transform);
		label4 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab3/SpriteSelectBkg/Label", transform);
		label5 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab3/SpriteBkg/Label", transform);
		tab2 = ObjectUtil.Find<TabRender>("RightAera/ElementTypes/Tab2", transform);
		label6 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab2/SpriteSelectBkg/Label", transform);
		label7 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab2/SpriteBkg/Label", transform);
		tab4 = ObjectUtil.Find<TabRender>("RightAera/ElementTypes/Tab4", transform);
		label8 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab4/SpriteSelectBkg/Label", transform);
		label9 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab4/SpriteBkg/Label", transform);
		tab5 = ObjectUtil.Find<TabRender>("RightAera/ElementTypes/Tab5", transform);
		label10 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab5/SpriteSelectBkg/Label", transform);
		label11 = ObjectUtil.Find<UILabel>("RightAera/ElementTypes/Tab5/SpriteBkg/Label", transform);
		// BtnExpand and BagCount both sit under RightAera/BagInfo.
		btnExpand = ObjectUtil.Find<UIZoomButton>("RightAera/BagInfo/BtnExpand", transform);
		if (btnExpand != null)
		{
			btnExpandListener = UIEventListener.Get(btnExpand.gameObject);
			btnExpandListener.onClick = ButtonClickHandler;
		}
		bagCount = ObjectUtil.Find<UILabel>("RightAera/BagInfo/BagCount", transform);
		emptyTips = ObjectUtil.Find<Transform>("RightAera/EmptyTips", transform);
		// noSourceLabel is a child of the EmptyTips node found just before it.
		noSourceLabel = ObjectUtil.Find<UILabel>("RightAera/EmptyTips/NoSourceLabel", transform);
		btnHero = ObjectUtil.Find<UIZoomButton>("RightAera/BtnHero", transform);
		if (btnHero != null)
		{
			btnHeroListener = UIEventListener.Get(btnHero.gameObject);
			btnHeroListener.onClick = ButtonClickHandler;
		}
		// The base Initialite runs last, with buttonType and tips passed through unchanged, so
		// every field above is already set when it runs.
		base.Initialite(buttonType, tips);
	}
}
