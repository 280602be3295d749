/*
 * Sets up a screen with a close button, a title and a scrolling list whose cells each show two
 * item icons. Initialite loads the prefab at the fixed path unless assetId names another, binds
 * children by path, routes close clicks to ButtonClickHandler and hooks the list events, then
 * calls the base Initialite. PanelList.Get resolves a cell's widgets once and caches them in a
 * static dictionary shared by every instance of this class.
 */
using UnityEngine;
using System.Collections.Generic;
public class BaseTowerTotalAwardListUI : UIBase {
	public UISprite backGround1;
	public UIZoomButton btnClose;
	public UIEventListener btnCloseListener;
	public UILabel title;
	public UILoopDraggablePanel list;
	public UIScrollBar scrollBar;
	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null) {
		var T = transform;
		// Runs before the lookups, which all search under T, the same transform this load is
		// given.
		UIBase.LoadUIPrefab(this.assetId == null?"Prefabs/Gui/TowerTotalAwardListUI":this.assetId, T);
		this.backGround1 = ObjectUtil.Find<UISprite>("BackGround1", T);
		this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", T);
		if (this.btnClose != null)
		{
			this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
			this.btnCloseListener.onClick = ButtonClickHandler;
		}
		this.title = ObjectUtil.Find<UILabel>("Title", T);
		this.list = ObjectUtil.Find<UILoopDraggablePanel>("List", T);
		this.list.PrefabPath = "Cell/TowerTotalAwardListUI_List_Cell";
		// The button's onClick is assigned and replaces any earlier handler, but these list events
		// use +=, so a second Initialite call would subscribe them twice.
		this.list.onContentUpdate += OnContentUpdate;
		this.list.onContentSelected += OnContentSelected;
		this.scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", T);
		base.Initialite(buttonType, tips);
	}

	protected static class PanelList {
		public struct Cell {
			public UIGroup AwardGroup;
			public ItemRender SmallItemIcon1;
			public UILabel StarCount;
			public UITexture ItemPic;
			public ItemRender SmallItemIcon2;
			public UILabel StarCount1;
			public UITexture ItemPic1;
		}
		private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
		public static Cell Get(GameObject cell) {
			// Returns a copy of the cached struct: its widget references are shared, but assigning
			// its fields changes nothing in the cache.
			if (CellDict.ContainsKey(cell))
				return CellDict[cell];
			var T = cell.transform;
			var data = new Cell();
			data.AwardGroup = ObjectUtil.Find<UIGroup>("AwardGroup", T);
			data.SmallItemIcon1 = ObjectUtil.Find<ItemRender>("AwardGroup/SmallItemIcon1", T);
			data.StarCount = ObjectUtil.Find<UILabel>("AwardGroup/SmallItemIcon1/Star/StarCount", T);
			data.ItemPic = ObjectUtil.Find<UITexture>("AwardGroup/SmallItemIcon1/ItemPic", T);
			data.SmallItemIcon2 = ObjectUtil.Find<ItemRender>("AwardGroup/SmallItemIcon2", T);
			data.StarCount1 = ObjectUtil.Find<UILabel>("AwardGroup/SmallItemIcon2/Star/StarCount", T);
			data.ItemPic1 = ObjectUtil.Find<UITexture>("AwardGroup/SmallItemIcon2/ItemPic", T);
			CellDict[cell] = data;
			return data;
		}
	}
	
}
