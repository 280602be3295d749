/*
 * Loads the bag-limit prefab and binds two background sprites, close, OK and expand buttons, and a
 * central message label. Every button that is found is wired to the shared ButtonClickHandler. The
 * base Initialite runs after all lookups, so it sees the bound fields.
 */
using UnityEngine;

public class BaseBagLimitUI : UIBase
{
	public UISprite backGround0;

	public UISprite backGround1;

	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UIZoomButton btnOK;

	public UIEventListener btnOKListener;

	public UIZoomButton btnExpand;

	public UIEventListener btnExpandListener;

	public UILabel centralLabel;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/BagLimitUI", transform, false);
		this.backGround0 = ObjectUtil.Find<UISprite>("BackGround0", transform);
		this.backGround1 = ObjectUtil.Find<UISprite>("BackGround1", transform);
		this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// Each button is optional: without its child neither the field nor a listener is set, and
		// the other buttons still work.
		if (this.btnClose != null)
		{
			this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
			this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.btnOK = ObjectUtil.Find<UIZoomButton>("BtnOK", transform);
		if (this.btnOK != null)
		{
			this.btnOKListener = UIEventListener.Get(this.btnOK.gameObject);
			// Because onClick is assigned rather than added to, this listener ends up with exactly
			// one handler.
			this.btnOKListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.btnExpand = ObjectUtil.Find<UIZoomButton>("BtnExpand", transform);
		if (this.btnExpand != null)
		{
			this.btnExpandListener = UIEventListener.Get(this.btnExpand.gameObject);
			this.btnExpandListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.centralLabel = ObjectUtil.Find<UILabel>("CentralLabel", transform);
		base.Initialite(buttonType, tips);
	}
}
