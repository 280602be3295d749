/// <summary>
/// Binds a help popup. It loads the prefab at assetId, or Prefabs/Gui/BloodHelp2UI when that is
/// null, then finds two backgrounds, a close button and a rich-text box under this transform. The
/// close button's clicks are routed to ButtonClickHandler when the button exists, and the base
/// Initialite runs after the fields are set.
/// </summary>
public class BaseBloodHelp2UI : UIBase
{
	public UISprite backGround0;

	public UISprite backGround1;

	public UnityEngine.Transform box;

	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UISprite closelTag;

	public UnityEngine.Transform textBox;

	public UIRichText richText2;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var transform = this.transform;
		UIBase.LoadUIPrefab(base.assetId == null
			? "Prefabs/Gui/BloodHelp2UI"
			: base.assetId,
			transform,
			false
		);

		backGround0 =
			ObjectUtil.Find<UISprite>("BackGround0", transform);
		backGround1 =
			ObjectUtil.Find<UISprite>("BackGround0/BackGround1", transform);
		box =
			ObjectUtil.Find<UnityEngine.Transform>("box", transform);
		btnClose =
			ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// The listener is created only when BtnClose was found; otherwise btnCloseListener stays
		// null.
		if (btnClose != null) {
			btnCloseListener =
				UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		closelTag =
			ObjectUtil.Find<UISprite>("BtnClose/CloselTag", transform);
		textBox =
			ObjectUtil.Find<UnityEngine.Transform>("TextBox", transform);
		richText2 =
			ObjectUtil.Find<UIRichText>("TextBox/RichText2", transform);

		base.Initialite(buttonType, tips);
	}
} // class BaseBloodHelp2UI
