/*
 * Binds the boss reward list popup and caches the widgets of each cell in its scrolling list.
 * Initialite loads the prefab at assetId, or Prefabs/Gui/BossAwardListUI when that is null, and
 * wires the close button to ButtonClickHandler when it exists. It also sets the list's cell prefab
 * path and its content update and selection handlers before the base Initialite runs.
 * PanelAwardList.Get turns a cell GameObject into seven item widgets, searching the cell once and
 * serving later calls from a static dictionary.
 */
using System.Collections.Generic;

public class BaseBossAwardListUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UILoopDraggablePanel awardList;

	public UIScrollBar scrollBar;

	public UILabel title;

	public UIGroup tabs;

	public TabRender btnTab1;

	public TabRender btnTab2;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var transform = this.transform;
		UIBase.LoadUIPrefab(base.assetId == null
			? "Prefabs/Gui/BossAwardListUI"
			: base.assetId,
			transform,
			false
		);

		btnClose =
			ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		if (btnClose != null) {
			btnCloseListener =
				UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		awardList =
			ObjectUtil.Find<UILoopDraggablePanel>("ListTable/AwardList", transform);
		// Set on awardList before the base setup runs; the two += subscriptions add to any
		// handlers the events already carry.
		awardList.PrefabPath =
			"Cell/BossAwardListUI_AwardList_Cell";
		awardList.onContentUpdate +=
			this.OnContentUpdate;
		awardList.onContentSelected +=
			this.OnContentSelected;
		scrollBar =
			ObjectUtil.Find<UIScrollBar>("Scroll Bar", transform);
		title =
			ObjectUtil.Find<UILabel>("Title", transform);
		tabs =
			ObjectUtil.Find<UIGroup>("Tabs", transform);
		btnTab1 =
			ObjectUtil.Find<TabRender>("Tabs/BtnTab1", transform);
		btnTab2 =
			ObjectUtil.Find<TabRender>("Tabs/BtnTab2", transform);

		base.Initialite(buttonType, tips);
	}

	protected static class PanelAwardList
	{
		public struct Cell
		{
			public UISprite Frame;

			public UISprite CollectionTag;

			public UILabel CollectionTip;

			public UILabel NumCount;

			public UILabel StrengthenLevel;

			public UnityEngine.Transform Star;

			public UILabel StarCount;
		} // struct Cell

		/// <summary>
		/// Static and keyed by cell GameObject, so the cache is shared by every instance of this
		/// screen and grows by one entry per distinct cell.
		/// </summary>
		static Dictionary<UnityEngine.GameObject, Cell> CellDict =
			new Dictionary<UnityEngine.GameObject, Cell>();

		/// <summary>
		/// Cell is a struct, so callers get a copy: changing a field on the returned value leaves
		/// the cached entry unchanged, though both refer to the same widget objects.
		/// </summary>
		public static Cell Get(UnityEngine.GameObject cell)
		{
			if (CellDict.ContainsKey(cell)) {
				return CellDict[cell];
			}

			// Reached only on a cache miss. All seven paths are resolved under the cell's
			// AwardsInfo/Item/ItemInfo node, and the result is stored before it is returned.
			var local = cell.transform;
			var result = new Cell();
			result.Frame =
				ObjectUtil.Find<UISprite>("AwardsInfo/Item/ItemInfo/Frame", local);
			result.CollectionTag =
				ObjectUtil.Find<UISprite>("AwardsInfo/Item/ItemInfo/CollectionInfo/CollectionTag", local);
			result.CollectionTip =
				ObjectUtil.Find<UILabel>("AwardsInfo/Item/ItemInfo/CollectionInfo/CollectionTip", local);
			result.NumCount =
				ObjectUtil.Find<UILabel>("AwardsInfo/Item/ItemInfo/NumCount", local);
			result.StrengthenLevel =
				ObjectUtil.Find<UILabel>("AwardsInfo/Item/ItemInfo/StrengthenLevel", local);
			result.Star =
				ObjectUtil.Find<UnityEngine.Transform>("AwardsInfo/Item/ItemInfo/Star", local);
			result.StarCount =
				ObjectUtil.Find<UILabel>("AwardsInfo/Item/ItemInfo/Star/StarCount", local);
			CellDict[cell] = result;
			return result;
		}
	} // class PanelAwardList
} // class BaseBossAwardListUI
