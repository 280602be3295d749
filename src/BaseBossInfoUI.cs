/// <summary>
/// Binds a boss detail popup. It loads the prefab at assetId, or Prefabs/Gui/BossInfoUI when that
/// is null, then finds the close button, a name label in the Forward panel, two text labels, three
/// titles, and a photo area holding a background texture and a model loader. The close button feeds
/// ButtonClickHandler when it is found, and the base Initialite runs last.
/// </summary>
public class BaseBossInfoUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UIPanel forward;

	public UILabel bossName;

	public UILabel label1;

	public UILabel label2;

	public UITexture backGround2;

	public UIModelLoader heroPanel;

	public UILabel title;

	public UILabel title1;

	public UILabel title2;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var transform = this.transform;
		UIBase.LoadUIPrefab(base.assetId == null
			? "Prefabs/Gui/BossInfoUI"
			: base.assetId,
			transform,
			false
		);

		btnClose =
			ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// The listener is attached only when BtnClose was found; otherwise btnCloseListener stays
		// null.
		if (btnClose != null) {
			btnCloseListener =
				UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		forward =
			ObjectUtil.Find<UIPanel>("Forward", transform);
		bossName =
			ObjectUtil.Find<UILabel>("Forward/BossName", transform);
		label1 =
			ObjectUtil.Find<UILabel>("Label1", transform);
		label2 =
			ObjectUtil.Find<UILabel>("Label2", transform);
		backGround2 =
			ObjectUtil.Find<UITexture>("PhotoInfo/BackGround2", transform);
		// heroPanel is a UIModelLoader, bound under PhotoInfo next to the BackGround2 texture.
		heroPanel =
			ObjectUtil.Find<UIModelLoader>("PhotoInfo/HeroPanel", transform);
		title =
			ObjectUtil.Find<UILabel>("Title", transform);
		title1 =
			ObjectUtil.Find<UILabel>("Title1", transform);
		title2 =
			ObjectUtil.Find<UILabel>("Title2", transform);

		base.Initialite(buttonType, tips);
	}
} // class BaseBossInfoUI
