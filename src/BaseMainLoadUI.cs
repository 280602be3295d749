/*
 * Binds a loading screen from its prefab. The screen has a list of picture-and-title cells, up and
 * down buttons beside it, a mark strip, a progress slider, a load label, and an OK button with a
 * time label inside it. All three buttons share ButtonClickHandler. PanelList.Get caches each list
 * cell's picture, title node and label in a static dictionary, looking them up once per cell
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseMainLoadUI : UIBase
{
	protected static class PanelList
	{
		public struct Cell
		{
			public UITexture Pic;
			public UnityEngine.Transform TextTitle;
			public UILabel Label;
		}
		
		private static System.Collections.Generic.Dictionary<UnityEngine.GameObject, BaseMainLoadUI.PanelList.Cell> CellDict = new System.Collections.Generic.Dictionary<UnityEngine.GameObject, BaseMainLoadUI.PanelList.Cell>();
		public static BaseMainLoadUI.PanelList.Cell Get(UnityEngine.GameObject cell)
		{
			// A cell that was seen before returns a copy of its cached struct; the copy's fields
			// refer to the same components, so no Find runs again.
			if( CellDict.ContainsKey( cell ) ) 
				return CellDict[cell];
			UnityEngine.Transform cell_Transform = cell.transform;
			BaseMainLoadUI.PanelList.Cell ret;
			ret = new BaseMainLoadUI.PanelList.Cell();
			ret.Pic = ObjectUtil.Find<UITexture>("Pic", cell_Transform);
			ret.TextTitle = ObjectUtil.Find<UnityEngine.Transform>("TextTitle", cell_Transform);
			ret.Label = ObjectUtil.Find<UILabel>("TextTitle/Label", cell_Transform);
			CellDict[cell] = ret;
			return ret;
		}
	}
	public UIZoomButton btnDown;
	public UIEventListener btnDownListener;
	public UILoopDraggablePanel list;
	public UIZoomButton btnUp;
	public UIEventListener btnUpListener;
	public UISprite markList;
	public UISprite mark;
	public UISlider progressBar;
	public UISprite bg;
	public UILabel loadLabel;
	public UIZoomButton btnOk;
	public UIEventListener btnOkListener;
	public UILabel timeLabel;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UnityEngine.Transform anchor_Transform = transform;
		UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/MainLoadUI" : assetId, anchor_Transform, false);
		btnDown = ObjectUtil.Find<UIZoomButton>("btnDown", anchor_Transform);
		if( btnDown != null )
		{
			btnDownListener = UIEventListener.Get(btnDown.gameObject);
			btnDownListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		list = ObjectUtil.Find<UILoopDraggablePanel>("List", anchor_Transform);
		// The list gets its cell prefab path, and += adds the two callbacks to any handlers
		// already subscribed.
		list.PrefabPath = "Cell/MainLoadUI_List_Cell";
		list.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(OnContentUpdate);
		list.onContentSelected += new UILoopDraggablePanel.OnContentSelected(OnContentSelected);
		btnUp = ObjectUtil.Find<UIZoomButton>("btnUp", anchor_Transform);
		if( btnUp != null )
		{
			btnUpListener = UIEventListener.Get(btnUp.gameObject);
			btnUpListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		markList = ObjectUtil.Find<UISprite>("MarkList", anchor_Transform);
		mark = ObjectUtil.Find<UISprite>("MarkList/Mark", anchor_Transform);
		progressBar = ObjectUtil.Find<UISlider>("ProgressBar", anchor_Transform);
		bg = ObjectUtil.Find<UISprite>("bg", anchor_Transform);
		loadLabel = ObjectUtil.Find<UILabel>("LoadLabel", anchor_Transform);
		btnOk = ObjectUtil.Find<UIZoomButton>("btnOk", anchor_Transform);
		if( btnOk != null )
		{
			btnOkListener = UIEventListener.Get(btnOk.gameObject);
			btnOkListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		// TimeLabel sits under the btnOk node, so hiding or moving the OK button's node carries
		// the time label with it.
		timeLabel = ObjectUtil.Find<UILabel>("btnOk/TimeLabel", anchor_Transform);
		base.Initialite(buttonType, tips);
	}
}
