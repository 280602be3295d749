/*
 * Binds a boss reward list screen and caches widget lookups for its list cells. Initialite loads
 * the prefab at assetId, or Prefabs/Gui/BossAwardList when that is null, then finds the close
 * button, a looping list, a title and two tabs. It points the list at the cell prefab
 * Cell/BossAwardList_AwardList_Cell and subscribes its content update and selection events.
 * PanelAwardList maps each cell GameObject to its SpriteHead transform, searching the cell only
 * once.
 */
using System.Collections.Generic;

public class BaseBossAwardList : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UILoopDraggablePanel awardList;

	public UILabel title;

	public UIGroup tabs;

	public TabRender btnTab1;

	public TabRender btnTab2;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var transform = this.transform;
		UIBase.LoadUIPrefab(base.assetId == null
			? "Prefabs/Gui/BossAwardList"
			: base.assetId,
			transform,
			false
		);

		// Each lookup here calls GetComponent on the found object directly, and the close listener
		// is attached without a null check.
		btnClose =
			ObjectUtil.Find("BtnClose", transform).GetComponent<UIZoomButton>();
		btnCloseListener =
			UIEventListener.Get(btnClose.gameObject);
		btnCloseListener.onClick =
			new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		awardList =
			ObjectUtil.Find("ListTable/AwardList", transform).GetComponent<UILoopDraggablePanel>();
		// The cell prefab path and both event subscriptions are set before the base Initialite
		// runs; += adds to any handlers already on those events.
		awardList.PrefabPath =
			"Cell/BossAwardList_AwardList_Cell";
		awardList.onContentUpdate +=
			this.OnContentUpdate;
		awardList.onContentSelected +=
			this.OnContentSelected;
		title =
			ObjectUtil.Find("Title", transform).GetComponent<UILabel>();
		tabs =
			ObjectUtil.Find("Tabs", transform).GetComponent<UIGroup>();
		btnTab1 =
			ObjectUtil.Find("Tabs/BtnTab1", transform).GetComponent<TabRender>();
		btnTab2 =
			ObjectUtil.Find("Tabs/BtnTab2", transform).GetComponent<TabRender>();

		base.Initialite(buttonType, tips);
	}

	protected static class PanelAwardList
	{
		public struct Cell
		{
			public UnityEngine.Transform SpriteHead;
		} // struct Cell

		/// <summary>
		/// Static, so one cache serves every instance of this screen; no shown code removes
		/// entries.
		/// </summary>
		static Dictionary<UnityEngine.GameObject, Cell> CellDict =
			new Dictionary<UnityEngine.GameObject, Cell>();

		/// <summary>
		/// On the first call for a cell, it resolves AwardsInfo/SmallItemIcon/SpriteHead and stores
		/// the result; later calls for the same GameObject return the stored struct without
		/// searching.
		/// </summary>
		public static Cell Get(UnityEngine.GameObject cell)
		{
			if (CellDict.ContainsKey(cell)) {
				return CellDict[cell];
			}

			var local = cell.transform;
			var result = new Cell();
			result.SpriteHead =
				ObjectUtil.Find("AwardsInfo/SmallItemIcon/SpriteHead", local).GetComponent<UnityEngine.Transform>();
			CellDict[cell] = result;
			return result;
		}
	} // class PanelAwardList
} // class BaseBossAwardList
