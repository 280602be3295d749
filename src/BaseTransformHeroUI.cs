/*
 * Sets up a screen built around two scrolling hero lists, a photo panel, six star-level tabs and
 * six count badges. Initialite loads the prefab unless assetId names another, binds every widget
 * under Main, and routes the button click to ButtonClickHandler. It subscribes the same three
 * handlers to both lists, then calls the base Initialite. PanelHeroList and PanelHeroList2 each
 * keep their own static cache from cell GameObject to resolved widgets, one for each list's cell
 * layout.
 */
using UnityEngine;
using System.Collections.Generic;
public class BaseTransformHeroUI : UIBase {
	public UIZoomButton btnTransform;
	public UIEventListener btnTransformListener;
	public UILoopDraggablePanel heroList;
	public UILoopDraggablePanel heroList2;
	public UITexture backGround2;
	public UIPanel forward;
	public UISprite elementTag;
	public UILabel name;
	public AwardStar star;
	public UISprite tag;
	public UIModelLoader heroPanel;
	public UIScrollBar scrollBar;
	public UIScrollBar scrollBar2;
	public UIGroup starLevelGroup;
	public TabRender tab1;
	public TabRender tab2;
	public TabRender tab3;
	public TabRender tab4;
	public TabRender tab5;
	public TabRender tab6;
	public TweenScale transformCount1;
	public UILabel transformCountLabel1;
	public TweenScale transformCount2;
	public UILabel transformCountLabel2;
	public TweenScale transformCount3;
	public UILabel transformCountLabel3;
	public TweenScale transformCount4;
	public UILabel transformCountLabel4;
	public TweenScale transformCount5;
	public UILabel transformCountLabel5;
	public TweenScale transformCount6;
	public UILabel transformCountLabel6;
	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null) {
		var T = transform;
		UIBase.LoadUIPrefab(this.assetId == null?"Prefabs/Gui/TransformHeroUI":this.assetId, T);
		// Every path in this class starts at Main, so moving that root node in the prefab means
		// updating every path here.
		this.btnTransform = ObjectUtil.Find<UIZoomButton>("Main/BtnTransform", T);
		if (this.btnTransform != null)
		{
			this.btnTransformListener = UIEventListener.Get(this.btnTransform.gameObject);
			this.btnTransformListener.onClick = ButtonClickHandler;
		}
		this.heroList = ObjectUtil.Find<UILoopDraggablePanel>("Main/HeroList", T);
		this.heroList.PrefabPath = "Cell/TransformHeroUI_HeroList_Cell";
		// heroList2 below subscribes the same OnContentClick, OnContentUpdate and
		// OnContentSelected, so each handler receives events from both lists and must work out
		// which list sent them.
		this.heroList.onContentClick += OnContentClick;
		this.heroList.onContentUpdate += OnContentUpdate;
		this.heroList.onContentSelected += OnContentSelected;
		this.heroList2 = ObjectUtil.Find<UILoopDraggablePanel>("Main/HeroList2", T);
		// The two lists load different cell prefabs, matching the two cell caches further down.
		this.heroList2.PrefabPath = "Cell/TransformHeroUI_HeroList2_Cell";
		this.heroList2.onContentClick += OnContentClick;
		this.heroList2.onContentUpdate += OnContentUpdate;
		this.heroList2.onContentSelected += OnContentSelected;
		this.backGround2 = ObjectUtil.Find<UITexture>("Main/PhotoInfo/BackGround2", T);
		this.forward = ObjectUtil.Find<UIPanel>("Main/PhotoInfo/Forward", T);
		this.elementTag = ObjectUtil.Find<UISprite>("Main/PhotoInfo/Forward/ElementTag", T);
		this.name = ObjectUtil.Find<UILabel>("Main/PhotoInfo/Forward/Name", T);
		this.star = ObjectUtil.Find<AwardStar>("Main/PhotoInfo/Forward/Star", T);
		this.tag = ObjectUtil.Find<UISprite>("Main/PhotoInfo/Forward/Tag", T);
		this.heroPanel = ObjectUtil.Find<UIModelLoader>("Main/PhotoInfo/HeroPanel", T);
		this.scrollBar = ObjectUtil.Find<UIScrollBar>("Main/scrollBar", T);
		this.scrollBar2 = ObjectUtil.Find<UIScrollBar>("Main/scrollBar2", T);
		this.starLevelGroup = ObjectUtil.Find<UIGroup>("Main/StarLevelGroup", T);
		// Tab1 to Tab6 sit under StarLevelGroup, which is bound separately just above.
		this.tab1 = ObjectUtil.Find<TabRender>("Main/StarLevelGroup/Tab1", T);
		this.tab2 = ObjectUtil.Find<TabRender>("Main/StarLevelGroup/Tab2", T);
		this.tab3 = ObjectUtil.Find<TabRender>("Main/StarLevelGroup/Tab3", T);
		this.tab4 = ObjectUtil.Find<TabRender>("Main/StarLevelGroup/Tab4", T);
		this.tab5 = ObjectUtil.Find<TabRender>("Main/StarLevelGroup/Tab5", T);
		this.tab6 = ObjectUtil.Find<TabRender>("Main/StarLevelGroup/Tab6", T);
		// Badge k pairs a TweenScale at Main/TransformCountk with the label TransformCountLabelk
		// beneath it, for k from 1 to 6.
		this.transformCount1 = ObjectUtil.Find<TweenScale>("Main/TransformCount1", T);
		this.transformCountLabel1 = ObjectUtil.Find<UILabel>("Main/TransformCount1/TransformCountLabel1", T);
		this.transformCount2 = ObjectUtil.Find<TweenScale>("Main/TransformCount2", T);
		this.transformCountLabel2 = ObjectUtil.Find<UILabel>("Main/TransformCount2/TransformCountLabel2", T);
		this.transformCount3 = ObjectUtil.Find<TweenScale>("Main/TransformCount3", T);
		this.transformCountLabel3 = ObjectUtil.Find<UILabel>("Main/TransformCount3/TransformCountLabel3", T);
		this.transformCount4 = ObjectUtil.Find<TweenScale>("Main/TransformCount4", T);
		this.transformCountLabel4 = ObjectUtil.Find<UILabel>("Main/TransformCount4/TransformCountLabel4", T);
		this.transformCount5 = ObjectUtil.Find<TweenScale>("Main/TransformCount5", T);
		this.transformCountLabel5 = ObjectUtil.Find<UILabel>("Main/TransformCount5/TransformCountLabel5", T);
		this.transformCount6 = ObjectUtil.Find<TweenScale>("Main/TransformCount6", T);
		this.transformCountLabel6 = ObjectUtil.Find<UILabel>("Main/TransformCount6/TransformCountLabel6", T);
		base.Initialite(buttonType, tips);
	}

	/// <summary>
	/// Cache for HeroList cells, each holding a single heroinfo slot with a NewTag badge and its
	/// label.
	/// </summary>
	protected static class PanelHeroList {
		public struct Cell {
			public TweenScale NewTag;
			public UILabel Label;
		}
		/// <summary>
		/// This dictionary is static and separate from PanelHeroList2's, so a cell GameObject is
		/// found only in the cache of the panel class whose Get was called.
		/// </summary>
		private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
		public static Cell Get(GameObject cell) {
			if (CellDict.ContainsKey(cell))
				return CellDict[cell];
			var T = cell.transform;
			var data = new Cell();
			data.NewTag = ObjectUtil.Find<TweenScale>("heroinfo/NewTag", T);
			data.Label = ObjectUtil.Find<UILabel>("heroinfo/NewTag/Label", T);
			CellDict[cell] = data;
			return data;
		}
	}
	
		/// <summary>
		/// Cache for HeroList2 cells, each packing three slots, heroinfo0 to heroinfo2. The field
		/// suffix is the slot index except for slot 0, which has none, so NewTag1 is
		/// heroinfo1/NewTag.
		/// </summary>
		protected static class PanelHeroList2 {
		public struct Cell {
			public TweenScale NewTag;
			public UILabel Label;
			public TweenScale NewTag1;
			public UILabel Label1;
			public TweenScale NewTag2;
			public UILabel Label2;
		}
		private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
		/// <summary>
		/// On a cache hit the stored struct comes back as a copy. The component references inside
		/// are the same objects, so changing a label's text shows on screen, but assigning a field
		/// of the copy does not update the cache.
		/// </summary>
		public static Cell Get(GameObject cell) {
			if (CellDict.ContainsKey(cell))
				return CellDict[cell];
			var T = cell.transform;
			var data = new Cell();
			data.NewTag = ObjectUtil.Find<TweenScale>("heroinfo0/NewTag", T);
			data.Label = ObjectUtil.Find<UILabel>("heroinfo0/NewTag/Label", T);
			data.NewTag1 = ObjectUtil.Find<TweenScale>("heroinfo1/NewTag", T);
			data.Label1 = ObjectUtil.Find<UILabel>("heroinfo1/NewTag/Label", T);
			data.NewTag2 = ObjectUtil.Find<TweenScale>("heroinfo2/NewTag", T);
			data.Label2 = ObjectUtil.Find<UILabel>("heroinfo2/NewTag/Label", T);
			CellDict[cell] = data;
			return data;
		}
	}
}
