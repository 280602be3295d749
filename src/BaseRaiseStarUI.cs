/*
 * Loads the raise-star prefab under this transform and binds two groups of widgets. On the right
 * are a source list with its empty-state and tip labels; on the left is a display of one result
 * slot and two source slots, each a RaiseStarRender with host name and title labels. The source
 * list gets its cell prefab path, and its update and selection events are hooked to this class's
 * handlers. Cell widgets are resolved lazily through PanelSourceList, whose static cache stores
 * each cell's ElementInfo and HostName once per cell GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseRaiseStarUI : UIBase
{
	/// <summary>
	/// Static per-cell lookup cache for the source list, shared by every instance. A cell's two
	/// paths are searched on its first Get, and the stored copy is returned on later calls.
	/// </summary>
	protected static class PanelSourceList
	{
		public struct Cell
		{
			public Transform ElementInfo;

			public UILabel HostName;
		}

		/// <summary>
		/// Nothing here removes entries, so a cell's results stay cached for the dictionary's
		/// lifetime.
		/// </summary>
		private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject,Cell>();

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
				HostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", transform)
			};
			CellDict[cell] = result;
			return result;
		}
	}

	public Transform emptyTips;

	public UILabel noSourceLabel;

	/// <summary>
	/// The path names SourceList twice: the panel is the SourceList child of a SourceList node.
	/// </summary>
	public UILoopDraggablePanel sourceList;

	public UILabel tips;

	public UIGroup displayArray;

	public UILabel prob1;

	public UILabel prob2;

	public UILabel title;

	/// <summary>
	/// The result slot and both source slots use the same ElementInfo/HostInfo/HostName layout
	/// under their render, so each slot has its own hostName field.
	/// </summary>
	public RaiseStarRender resultInfo;

	public Transform elementInfo;

	public UILabel hostName;

	public UISprite job1;

	public UISprite job2;

	public RaiseStarRender srcInfo1;

	public Transform elementInfo1;

	public UILabel hostName1;

	public UILabel title1;

	public RaiseStarRender srcInfo2;

	public Transform elementInfo2;

	public UILabel hostName2;

	public UILabel title2;

	public UIZoomButton confirm;

	public UIEventListener confirmListener;

	/// <summary>
	/// The tips parameter shadows the tips field, so the label lookup below must use this.tips. The
	/// base call at the end passes the string parameter, not the label.
	/// </summary>
	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		Transform transform = base.transform;
		UIBase.LoadUIPrefab((assetId == null) ? "Prefabs/Gui/RaiseStarUI" : assetId, transform, false);
		emptyTips = ObjectUtil.Find<Transform>("RaiseStarRight/EmptyTips", transform);
		noSourceLabel = ObjectUtil.Find<UILabel>("RaiseStarRight/EmptyTips/NoSourceLabel", transform);
		// Dereferenced without a null check, so the prefab must contain this path or
		// initialisation fails here.
		sourceList = ObjectUtil.Find<UILoopDraggablePanel>("RaiseStarRight/SourceList/SourceList", transform);
		sourceList.PrefabPath = "Cell/RaiseStarUI_SourceList_Cell";
		sourceList.onContentUpdate += OnContentUpdate;
		sourceList.onContentSelected += OnContentSelected;
		this.tips = ObjectUtil.Find<UILabel>("RaiseStarRight/Tips", transform);
		displayArray = ObjectUtil.Find<UIGroup>("RaiseStarLeft/DisplayArray", transform);
		prob1 = ObjectUtil.Find<UILabel>("RaiseStarLeft/DisplayArray/ResultElement/prob1", transform);
		prob2 = ObjectUtil.Find<UILabel>("RaiseStarLeft/DisplayArray/ResultElement/prob2", transform);
		title = ObjectUtil.Find<UILabel>("RaiseStarLeft/DisplayArray/ResultElement/Title", transform);
		resultInfo = ObjectUtil.Find<RaiseStarRender>("RaiseStarLeft/DisplayArray/ResultElement/ResultInfo", transform);
		elementInfo = ObjectUtil.Find<Transform>("RaiseStarLeft/DisplayArray/ResultElement/ResultInfo/ElementInfo", transform);
		hostName = ObjectUtil.Find<UILabel>("RaiseStarLeft/DisplayArray/ResultElement/ResultInfo/ElementInfo/HostInfo/HostName", transform);
		// job1 and job2 sit beside the result render, not inside it.
		job1 = ObjectUtil.Find<UISprite>("RaiseStarLeft/DisplayArray/ResultElement/Job1", transform);
		job2 = ObjectUtil.Find<UISprite>("RaiseStarLeft/DisplayArray/ResultElement/Job2", transform);
		srcInfo1 = ObjectUtil.Find<RaiseStarRender>("RaiseStarLeft/DisplayArray/Source1/SrcInfo1", transform);
		elementInfo1 = ObjectUtil.Find<Transform>("RaiseStarLeft/DisplayArray/Source1/SrcInfo1/ElementInfo", transform);
		hostName1 = ObjectUtil.Find<UILabel>("RaiseStarLeft/DisplayArray/Source1/SrcInfo1/ElementInfo/HostInfo/HostName", transform);
		title1 = ObjectUtil.Find<UILabel>("RaiseStarLeft/DisplayArray/Source1/Title", transform);
		srcInfo2 = ObjectUtil.Find<RaiseStarRender>("RaiseStarLeft/DisplayArray/Source2/SrcInfo2", transform);
		elementInfo2 = ObjectUtil.Find<Transform>("RaiseStarLeft/DisplayArray/Source2/SrcInfo2/ElementInfo", transform);
		hostName2 = ObjectUtil.Find<UILabel>("RaiseStarLeft/DisplayArray/Source2/SrcInfo2/ElementInfo/HostInfo/HostName", transform);
		title2 = ObjectUtil.Find<UILabel>("RaiseStarLeft/DisplayArray/Source2/Title", transform);
		confirm = ObjectUtil.Find<UIZoomButton>("RaiseStarLeft/Confirm", transform);
		if (confirm != null)
		{
			confirmListener = UIEventListener.Get(confirm.gameObject);
			confirmListener.onClick = ButtonClickHandler;
		}
		base.Initialite(buttonType, tips);
	}
}
