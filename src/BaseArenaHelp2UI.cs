/*
 * Loads the arena help prefab and binds two background sprites, a close button with its tag
 * sprite, and the box and TextBox containers. Only the close button gets a click listener, routed
 * to ButtonClickHandler.
 */
using UnityEngine;

public class BaseArenaHelp2UI : UIBase
{
	public UISprite backGround0;

	public UISprite backGround1;

	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UISprite closelTag;

	public Transform box;

	public Transform textBox;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/ArenaHelp2UI", transform, false);
		this.backGround0 = ObjectUtil.Find<UISprite>("BackGround0", transform);
		this.backGround1 = ObjectUtil.Find<UISprite>("BackGround1", transform);
		this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// With no BtnClose child the listener stays null, yet CloselTag is still searched for
		// under that same path.
		if (this.btnClose != null)
		{
			this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
			this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.closelTag = ObjectUtil.Find<UISprite>("BtnClose/CloselTag", transform);
		this.box = ObjectUtil.Find<Transform>("box", transform);
		this.textBox = ObjectUtil.Find<Transform>("TextBox", transform);
		base.Initialite(buttonType, tips);
	}
}
