/*
 * Loads the announcement prefab and binds ElementList as a looping list. The list builds cells
 * from the AnnounceUI_ElementList_Cell prefab and reports cell updates and selections to
 * OnContentUpdate and OnContentSelected. The base Initialite runs after this setup.
 */
using UnityEngine;

public class BaseAnnounceUI : UIBase
{
	public UILoopDraggablePanel elementList;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/AnnounceUI", transform, false);
		this.elementList = ObjectUtil.Find<UILoopDraggablePanel>("ElementList", transform);
		this.elementList.PrefabPath = "Cell/AnnounceUI_ElementList_Cell";
		this.elementList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
		this.elementList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
		base.Initialite(buttonType, tips);
	}
}
