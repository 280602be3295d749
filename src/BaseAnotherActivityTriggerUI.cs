/*
 * Loads a trigger dialog for another activity. It binds close and OK buttons, each with a tag
 * sprite, plus an activity button renderer with its mark, new icon and count label, a rich-text
 * body and a title. Both buttons report clicks to the shared ButtonClickHandler, and the base
 * Initialite runs after all lookups.
 */
using UnityEngine;

public class BaseAnotherActivityTriggerUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UISprite closelTag;

	public UIZoomButton btnOK;

	public UIEventListener btnOKListener;

	public UISprite okTag;

	public AnotherActivityButtonRender buttonInfo;

	public UISprite mark;

	public TweenScale newIcon;

	public UILabel countLabel;

	public UIRichText mainContent;

	public UILabel titleName;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/AnotherActivityTriggerUI", transform, false);
		this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// Each button is optional: without it the listener stays null, yet its tag sprite is still
		// looked up under the button's path.
		if (this.btnClose != null)
		{
			this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
			this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.closelTag = ObjectUtil.Find<UISprite>("BtnClose/CloselTag", transform);
		this.btnOK = ObjectUtil.Find<UIZoomButton>("BtnOK", transform);
		if (this.btnOK != null)
		{
			this.btnOKListener = UIEventListener.Get(this.btnOK.gameObject);
			this.btnOKListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.okTag = ObjectUtil.Find<UISprite>("BtnOK/OkTag", transform);
		// Mark, NewIcon and NewIcon/CountLabel sit under buttonInfo in the same layout that
		// BaseAnotherActivityUI list cells use.
		this.buttonInfo = ObjectUtil.Find<AnotherActivityButtonRender>("root/buttonInfo", transform);
		this.mark = ObjectUtil.Find<UISprite>("root/buttonInfo/Mark", transform);
		this.newIcon = ObjectUtil.Find<TweenScale>("root/buttonInfo/NewIcon", transform);
		this.countLabel = ObjectUtil.Find<UILabel>("root/buttonInfo/NewIcon/CountLabel", transform);
		this.mainContent = ObjectUtil.Find<UIRichText>("root/mainContent", transform);
		this.titleName = ObjectUtil.Find<UILabel>("root/Title/TitleName", transform);
		base.Initialite(buttonType, tips);
	}
}
