/*
 * Sets up the treasure log screen by loading its prefab (assetId when set, else the default path),
 * finding the ElementList loop panel, giving it a cell prefab and update/selection handlers, then
 * running base initialization.
 */
using UnityEngine;

public class BaseTreasureLogUI : UIBase
{
	public UILoopDraggablePanel elementList;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UIBase.LoadUIPrefab((this.assetId == null) ? "Prefabs/Gui/TreasureLogUI" : this.assetId, base.transform, false);
		this.elementList = ObjectUtil.Find<UILoopDraggablePanel>("ElementList", base.transform);
		this.elementList.PrefabPath = "Cell/TreasureLogUI_ElementList_Cell";
		this.elementList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
		this.elementList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
		// Base initialization runs only after the prefab is loaded and the list is wired.
		base.Initialite(buttonType, tips);
	}
}
