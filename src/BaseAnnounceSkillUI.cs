/*
 * Loads the skill announcement prefab and binds a close button, a description block with its job
 * label and tag sprite, and three title labels, then hands off to the base Initialite.
 */
using UnityEngine;

public class BaseAnnounceSkillUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public Transform descriptionTransform;

	public UILabel description;

	public UILabel job;

	public UISprite tag;

	public UILabel title;

	public UILabel title1;

	public UILabel title2;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/AnnounceSkillUI", transform, false);
		this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// The close listener is only created when BtnClose exists, and its onClick assignment
		// replaces any earlier delegate.
		if (this.btnClose != null)
		{
			this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
			this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		// The description, job and tag widgets are children of this Transform, so deactivating it
		// hides all three together.
		this.descriptionTransform = ObjectUtil.Find<Transform>("DescriptionTransform", transform);
		this.description = ObjectUtil.Find<UILabel>("DescriptionTransform/Description", transform);
		this.job = ObjectUtil.Find<UILabel>("DescriptionTransform/job", transform);
		this.tag = ObjectUtil.Find<UISprite>("DescriptionTransform/Tag", transform);
		this.title = ObjectUtil.Find<UILabel>("Title", transform);
		this.title1 = ObjectUtil.Find<UILabel>("Title1", transform);
		this.title2 = ObjectUtil.Find<UILabel>("Title2", transform);
		base.Initialite(buttonType, tips);
	}
}
