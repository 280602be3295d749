/*
 * Sets up a screen with one scrolling list: Initialite loads the prefab at the default path unless
 * assetId overrides it, binds the list, three labels and a scroll bar, and wires the list's update
 * and selection events. It then calls the base Initialite. PanelList.Get caches each cell's
 * widgets in a static dictionary keyed by the cell GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
public class BaseTransformHeroListUI : UIBase {
	public UILoopDraggablePanel list;
	public UILabel tip1;
	public UILabel tip2;
	public UILabel tips;
	public UIScrollBar scroll;
	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null) {
		var T = transform;
		UIBase.LoadUIPrefab(this.assetId == null?"Prefabs/Gui/TransformHeroListUI":this.assetId, T);
		this.list = ObjectUtil.Find<UILoopDraggablePanel>("List", T);
		this.list.PrefabPath = "Cell/TransformHeroListUI_List_Cell";
		this.list.onContentUpdate += OnContentUpdate;
		this.list.onContentSelected += OnContentSelected;
		this.tip1 = ObjectUtil.Find<UILabel>("Tip1", T);
		this.tip2 = ObjectUtil.Find<UILabel>("Tip2", T);
		this.tips = ObjectUtil.Find<UILabel>("tips", T);
		this.scroll = ObjectUtil.Find<UIScrollBar>("scroll", T);
		// Here tips is the string parameter, which shadows the tips label field, so the base
		// receives the caller's text, not this.tips.
		base.Initialite(buttonType, tips);
	}

	protected static class PanelList {
		public struct Cell {
			public Transform ElementInfo;
			public UISprite NewTag;
			public UILabel NewTip;
			public UILabel HostName;
		}
		private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
		public static Cell Get(GameObject cell) {
			if (CellDict.ContainsKey(cell))
				return CellDict[cell];
			var T = cell.transform;
			var data = new Cell();
			// Every cell path hangs under Render/ElementInfo.
			data.ElementInfo = ObjectUtil.Find<Transform>("Render/ElementInfo", T);
			data.NewTag = ObjectUtil.Find<UISprite>("Render/ElementInfo/NewInfo/NewTag", T);
			data.NewTip = ObjectUtil.Find<UILabel>("Render/ElementInfo/NewInfo/NewTip", T);
			data.HostName = ObjectUtil.Find<UILabel>("Render/ElementInfo/HostInfo/HostName", T);
			CellDict[cell] = data;
			return data;
		}
	}
}
