/*
 * Loads the master-send prefab and binds its list, close button, scroll bar and title. It also
 * gives the list a cell prefab path and subscribes this class's update and selection handlers to
 * the list. PanelList resolves the parts of a single list cell and caches them per cell
 * GameObject.
 */
using UnityEngine;
using Object=UnityEngine.Object;

public class BaseMasterSendUI : UIBase
{
	public UILoopDraggablePanel list;
	public UIZoomButton btnClose;
	public UIEventListener btnCloseListener;
	public UIScrollBar scrollBar;
	public UILabel title;
	protected override void  Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform uiTransform = transform;
		LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/MasterSendUI", uiTransform, false);
		list = ObjectUtil.Find<UILoopDraggablePanel>("UIBoard/List", uiTransform);
		list.PrefabPath = "Cell/MasterSendUI_List_Cell";
		list.onContentUpdate += OnContentUpdate;
		list.onContentSelected += OnContentSelected;
		btnClose = ObjectUtil.Find<UIZoomButton>("UIBoard/BtnClose", uiTransform);
		if (btnClose != null)
		{
			btnCloseListener = UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick = ButtonClickHandler;
		}

		scrollBar = ObjectUtil.Find<UIScrollBar>("UIBoard/Scroll Bar", uiTransform);
		title = ObjectUtil.Find<UILabel>("UIBoard/Title", uiTransform);
		base.Initialite(buttonType, tips);
	}
	protected static class PanelList
	{
		/// <summary>
		/// Because it is static, this cache is shared by every instance of the UI and is keyed by
		/// the cell GameObject.
		/// </summary>
		private static System.Collections.Generic.Dictionary<GameObject, Cell> CellDict = new System.Collections.Generic.Dictionary<GameObject, Cell>();
		public struct Cell
		{
			public UIZoomButton BtnSend;
			public Transform Level;
			public UISprite LevelBkg;
			public UISprite levelTag0;
			public UISprite levelTag1;
			public UISprite levelTag2;
		}

		/// <summary>
		/// Returns the stored parts for a cell, or looks them up under SendRender once and stores
		/// them. Because Cell is a struct, each call returns a copy.
		/// </summary>
		public static Cell Get(GameObject cell)
		{
			if (CellDict.ContainsKey(cell))
			{
				return CellDict[cell];
			}

			Transform cellTransform = cell.transform;
			var cellStruct = new Cell();
			cellStruct.BtnSend = ObjectUtil.Find<UIZoomButton>("SendRender/BtnSend", cellTransform);
			cellStruct.Level = ObjectUtil.Find<Transform>("SendRender/Friend/Level", cellTransform);
			cellStruct.LevelBkg = ObjectUtil.Find<UISprite>("SendRender/Friend/Level/LevelBkg", cellTransform);
			cellStruct.levelTag0 = ObjectUtil.Find<UISprite>("SendRender/Friend/Level/levelTag0", cellTransform);
			cellStruct.levelTag1 = ObjectUtil.Find<UISprite>("SendRender/Friend/Level/levelTag1", cellTransform);
			cellStruct.levelTag2 = ObjectUtil.Find<UISprite>("SendRender/Friend/Level/levelTag2", cellTransform);
			CellDict[cell] = cellStruct;
			return cellStruct;
		}
	}
}
