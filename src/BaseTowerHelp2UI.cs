/// <summary>
/// Builds the second tower help panel by loading its prefab under this object's transform. It then
/// looks up the two backgrounds, the box, the close button and its tag, the text box and the rich
/// text by path, and stores them in public fields. The close button's click is routed to
/// ButtonClickHandler, and the base initializer runs only after every lookup is done.
/// </summary>
public class BaseTowerHelp2UI : UIBase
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
		UnityEngine.Transform transform = this.transform;
		// A null assetId falls back to the fixed tower help prefab path; any other value replaces
		// it, so the child paths below must exist in whichever prefab is loaded.
		UIBase.LoadUIPrefab((this.assetId == null) ? ("Prefabs/Gui/TowerHelp2UI") : this.assetId, transform, false);
		this.backGround0 = ObjectUtil.Find<UISprite>("BackGround0", transform);
		this.backGround1 = ObjectUtil.Find<UISprite>("BackGround0/BackGround1", transform);
		this.box = ObjectUtil.Find<UnityEngine.Transform>("box", transform);
		this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		if (this.btnClose != null)
		{
			this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
			this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.closelTag = ObjectUtil.Find<UISprite>("BtnClose/CloselTag", transform);
		this.textBox = ObjectUtil.Find<UnityEngine.Transform>("TextBox", transform);
		this.richText2 = ObjectUtil.Find<UIRichText>("TextBox/RichText2", transform);
		base.Initialite(buttonType, tips);
	}
}
