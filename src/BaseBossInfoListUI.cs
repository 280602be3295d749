/// <summary>
/// Binds a small list popup by loading the prefab at assetId, or Prefabs/Gui/BossInfoListUI when
/// that is null. It finds a title and a close button, wires the close button to ButtonClickHandler
/// when it exists, and then runs the base Initialite.
/// </summary>
public class BaseBossInfoListUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UILabel title;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var transform = this.transform;
		UIBase.LoadUIPrefab(base.assetId == null
			? "Prefabs/Gui/BossInfoListUI"
			: base.assetId,
			transform,
			false
		);

		btnClose =
			ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// The listener is made only when BtnClose exists.
		if (btnClose != null) {
			btnCloseListener =
				UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		title =
			ObjectUtil.Find<UILabel>("Title", transform);

		base.Initialite(buttonType, tips);
	}
} // class BaseBossInfoListUI
