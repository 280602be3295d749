/*
 * Loads the sweep screen prefab (assetId or the default SweepUI path) under this object, wires the
 * close button to ButtonClickHandler if found, finds the list panel, its collider, scroll bar and
 * title by relative path, then initialises the base class.
 */
using UnityEngine;

public class BaseSweepUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UIPanel elementList;

	public BoxCollider box;

	public UIScrollBar scrollBar;

	public UILabel title;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((assetId == null) ? "Prefabs/Gui/SweepUI" : assetId, transform, false);
		btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		if (btnClose != null)
		{
			btnCloseListener = UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick = ButtonClickHandler;
		}
		elementList = ObjectUtil.Find<UIPanel>("ElementList", transform);
		// box is a child of ElementList, found by its lowercase name.
		box = ObjectUtil.Find<BoxCollider>("ElementList/box", transform);
		scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", transform);
		title = ObjectUtil.Find<UILabel>("Title", transform);
		base.Initialite(buttonType, tips);
	}
}
