/*
 * Loads the other-activity screen and binds a description button, a container, a looping element
 * list with its scroll bar, and a title. The list builds cells from
 * AnotherActivityUI_ElementList_Cell and forwards content updates and selections to
 * OnContentUpdate and OnContentSelected. PanelElementList then finds each cell's mark, new-icon
 * tween and count label once per cell GameObject and caches them.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseAnotherActivityUI : UIBase
{
	public UIZoomButton btnDes;

	public UIEventListener btnDesListener;

	public Transform container;

	public UILoopDraggablePanel elementList;

	public UIScrollBar scrollBar;

	public UILabel titleName;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/AnotherActivityUI", transform, false);
		this.btnDes = ObjectUtil.Find<UIZoomButton>("btnDes", transform);
		if (this.btnDes != null)
		{
			this.btnDesListener = UIEventListener.Get(this.btnDes.gameObject);
			this.btnDesListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.container = ObjectUtil.Find<Transform>("Container", transform);
		// The list is used without a null check, so the prefab must contain an ElementList child.
		this.elementList = ObjectUtil.Find<UILoopDraggablePanel>("ElementList", transform);
		this.elementList.PrefabPath = "Cell/AnotherActivityUI_ElementList_Cell";
		this.elementList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
		this.elementList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
		this.scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", transform);
		this.titleName = ObjectUtil.Find<UILabel>("Title/TitleName", transform);
		base.Initialite(buttonType, tips);
	}

	protected static class PanelElementList
	{
		public struct Cell
		{
			public UISprite Mark;

			public TweenScale NewIcon;

			public UILabel CountLabel;
		}

		/// <summary>
		/// One static cache serves all instances. Entries are added on the first Get and never
		/// removed here, so the cache grows with the number of distinct cell objects seen.
		/// </summary>
		private static Dictionary<GameObject, BaseAnotherActivityUI.PanelElementList.Cell> CellDict = new Dictionary<GameObject, BaseAnotherActivityUI.PanelElementList.Cell>();

		/// <summary>
		/// The cell's widgets are looked up only on the first call for a GameObject; later calls
		/// return a copy of the cached struct, whose fields still point at the same widgets.
		/// </summary>
		public static BaseAnotherActivityUI.PanelElementList.Cell Get(GameObject cell)
		{
			if (BaseAnotherActivityUI.PanelElementList.CellDict.ContainsKey(cell))
			{
				return BaseAnotherActivityUI.PanelElementList.CellDict[cell];
			}
			Transform transform = cell.transform;
			BaseAnotherActivityUI.PanelElementList.Cell value = new BaseAnotherActivityUI.PanelElementList.Cell
			{
				Mark = ObjectUtil.Find<UISprite>("Mark", transform),
				NewIcon = ObjectUtil.Find<TweenScale>("NewIcon", transform),
				CountLabel = ObjectUtil.Find<UILabel>("NewIcon/CountLabel", transform)
			};
			BaseAnotherActivityUI.PanelElementList.CellDict[cell] = value;
			return value;
		}
	}
}
