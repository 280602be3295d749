/// <summary>
/// Builds the tower layer selection screen by loading its prefab. It then binds the enter button,
/// layer list, scroll bar, two labels and background texture found under Box. Finally it wires the
/// list's click, update and selection events to this object's handlers.
/// </summary>
public class BaseTowerSelectedLayerUI : UIBase
{
	public UIZoomButton btnEnter;
	public UIEventListener btnEnterListener;
	public UILoopDraggablePanel layerList;
	public UIScrollBar scrollBar;
	public UILabel textTimes;
	public UILabel textTitle;
	public UITexture towerBG;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UnityEngine.Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId == null) ? ("Prefabs/Gui/TowerSelectedLayerUI") : this.assetId, transform, false);
		this.btnEnter = ObjectUtil.Find<UIZoomButton>("Box/BtnEnter", transform);
		// Enter clicks share ButtonClickHandler, and the listener is only wired when the button
		// exists.
		if (this.btnEnter != null)
		{
			this.btnEnterListener = UIEventListener.Get(this.btnEnter.gameObject);
			this.btnEnterListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.layerList = ObjectUtil.Find<UILoopDraggablePanel>("Box/LayerList", transform);
		// Sets the cell prefab path for the list's rows before the event handlers are attached.
		this.layerList.PrefabPath = "Cell/TowerSelectedLayerUI_LayerList_Cell";
		this.layerList.onContentClick += new UILoopDraggablePanel.OnContentClick(this.OnContentClick);
		this.layerList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
		this.layerList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
		this.scrollBar = ObjectUtil.Find<UIScrollBar>("Box/Scroll Bar", transform);
		this.textTimes = ObjectUtil.Find<UILabel>("Box/TextTimes", transform);
		this.textTitle = ObjectUtil.Find<UILabel>("Box/TextTitle", transform);
		this.towerBG = ObjectUtil.Find<UITexture>("Box/TowerBG", transform);
		// Runs after all bindings so the fields are set when base setup executes.
		base.Initialite(buttonType, tips);
	}
}
