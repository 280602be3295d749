/*
 * Loads the system settings prefab (assetId or the default SystemSettingUI path) under this object
 * and binds its widgets to public fields by path relative to this transform, so the prefab must be
 * loaded before any lookup. Four buttons, for close, user centre, code exchange and name change,
 * are each wired to ButtonClickHandler only if found. Rows under contents/SettingPanel expose open
 * and close sprites per option, the graphics row exposes three colliders for low, middle and high,
 * and base initialisation runs last.
 */
using UnityEngine;

public class BaseSystemSettingUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public UIZoomButton btnUserCenter;

	public UIEventListener btnUserCenterListener;

	public Transform cDKeyPanel;

	public UIZoomButton btnExchange;

	public UIEventListener btnExchangeListener;

	public UIInput input;

	public UIDragScrollView settingPanel;

	/// <summary>
	/// vIPPanel, vIPLabel and radioBG belong to the AutoReleaseSkill row; the suffix-1 set has the
	/// same layout under HeroGoldenEffect.
	/// </summary>
	public Transform vIPPanel;

	public UILabel vIPLabel;

	public UISprite radioBG;

	public Transform openClosePanel;

	/// <summary>
	/// Unsuffixed checkBoxOpen and checkBoxClose belong to AutoReleaseSkill, suffix 1 to BGMPanel,
	/// 2 to SoundEffect and 3 to HeroGoldenEffect; eleOpen and eleClose are the ElePanel pair.
	/// </summary>
	public UISprite checkBoxOpen;

	public UISprite checkBoxClose;

	public UISprite checkBoxClose1;

	public UISprite checkBoxOpen1;

	public UISprite eleClose;

	public UISprite eleOpen;

	public UISprite checkBoxOpen2;

	public UISprite checkBoxClose2;

	public Transform openClosePanel1;

	public UISprite checkBoxOpen3;

	public UISprite checkBoxClose3;

	public Transform vIPPanel1;

	public UILabel vIPLabel1;

	public UISprite radioBG1;

	public UILabel lowPanel;

	public UIGroup graphicsTabs;

	/// <summary>
	/// The three graphics options are bound as BoxColliders under graphicsTabs, while their labels
	/// are the separate LowPanel, MiddlePanel and HighPanel fields.
	/// </summary>
	public BoxCollider checkBoxLow;

	public BoxCollider checkBoxMiddle;

	public BoxCollider checkBoxHigh;

	public UILabel middlePanel;

	public UILabel highPanel;

	public UILabel fightNoLabel;

	public UIScrollBar scrollBar;

	public UILabel title;

	public UIGroup tabs;

	public Transform panel3;

	public UILabel verLabel;

	public Transform propertyNamePanel;

	public UIZoomButton btnModifyName;

	public UIEventListener btnModifyNameListener;

	public UILabel modifyNoLabel;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		// Must precede every Find, which resolves paths beneath the children this load creates.
		UIBase.LoadUIPrefab((assetId == null) ? "Prefabs/Gui/SystemSettingUI" : assetId, transform, false);
		btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		if (btnClose != null)
		{
			btnCloseListener = UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick = ButtonClickHandler;
		}
		btnUserCenter = ObjectUtil.Find<UIZoomButton>("BtnUserCenter", transform);
		if (btnUserCenter != null)
		{
			btnUserCenterListener = UIEventListener.Get(btnUserCenter.gameObject);
			btnUserCenterListener.onClick = ButtonClickHandler;
		}
		// The exchange button and input both live under CDKeyPanel, with input reached through
		// TextField.
		cDKeyPanel = ObjectUtil.Find<Transform>("CDKeyPanel", transform);
		btnExchange = ObjectUtil.Find<UIZoomButton>("CDKeyPanel/BtnExchange", transform);
		if (btnExchange != null)
		{
			btnExchangeListener = UIEventListener.Get(btnExchange.gameObject);
			btnExchangeListener.onClick = ButtonClickHandler;
		}
		input = ObjectUtil.Find<UIInput>("CDKeyPanel/TextField/Input", transform);
		settingPanel = ObjectUtil.Find<UIDragScrollView>("contents/SettingPanel", transform);
		vIPPanel = ObjectUtil.Find<Transform>("contents/SettingPanel/AutoReleaseSkill/VIPPanel", transform);
		vIPLabel = ObjectUtil.Find<UILabel>("contents/SettingPanel/AutoReleaseSkill/VIPPanel/VIPLabel", transform);
		radioBG = ObjectUtil.Find<UISprite>("contents/SettingPanel/AutoReleaseSkill/VIPPanel/RadioBG", transform);
		openClosePanel = ObjectUtil.Find<Transform>("contents/SettingPanel/AutoReleaseSkill/OpenClosePanel", transform);
		checkBoxOpen = ObjectUtil.Find<UISprite>("contents/SettingPanel/AutoReleaseSkill/OpenClosePanel/CheckBoxOpen", transform);
		checkBoxClose = ObjectUtil.Find<UISprite>("contents/SettingPanel/AutoReleaseSkill/OpenClosePanel/CheckBoxClose", transform);
		// BGMPanel binds Close before Open, the reverse of the other rows; this only changes
		// lookup order, not which sprite each field gets.
		checkBoxClose1 = ObjectUtil.Find<UISprite>("contents/SettingPanel/BGMPanel/CheckBoxClose", transform);
		checkBoxOpen1 = ObjectUtil.Find<UISprite>("contents/SettingPanel/BGMPanel/CheckBoxOpen", transform);
		eleClose = ObjectUtil.Find<UISprite>("contents/SettingPanel/ElePanel/EleClose", transform);
		eleOpen = ObjectUtil.Find<UISprite>("contents/SettingPanel/ElePanel/EleOpen", transform);
		checkBoxOpen2 = ObjectUtil.Find<UISprite>("contents/SettingPanel/SoundEffect/CheckBoxOpen", transform);
		checkBoxClose2 = ObjectUtil.Find<UISprite>("contents/SettingPanel/SoundEffect/CheckBoxClose", transform);
		openClosePanel1 = ObjectUtil.Find<Transform>("contents/SettingPanel/HeroGoldenEffect/OpenClosePanel", transform);
		checkBoxOpen3 = ObjectUtil.Find<UISprite>("contents/SettingPanel/HeroGoldenEffect/OpenClosePanel/CheckBoxOpen", transform);
		checkBoxClose3 = ObjectUtil.Find<UISprite>("contents/SettingPanel/HeroGoldenEffect/OpenClosePanel/CheckBoxClose", transform);
		vIPPanel1 = ObjectUtil.Find<Transform>("contents/SettingPanel/HeroGoldenEffect/VIPPanel", transform);
		vIPLabel1 = ObjectUtil.Find<UILabel>("contents/SettingPanel/HeroGoldenEffect/VIPPanel/VIPLabel", transform);
		radioBG1 = ObjectUtil.Find<UISprite>("contents/SettingPanel/HeroGoldenEffect/VIPPanel/RadioBG", transform);
		lowPanel = ObjectUtil.Find<UILabel>("contents/SettingPanel/GraphicsEffect/LowPanel", transform);
		graphicsTabs = ObjectUtil.Find<UIGroup>("contents/SettingPanel/GraphicsEffect/graphicsTabs", transform);
		checkBoxLow = ObjectUtil.Find<BoxCollider>("contents/SettingPanel/GraphicsEffect/graphicsTabs/CheckBoxLow", transform);
		checkBoxMiddle = ObjectUtil.Find<BoxCollider>("contents/SettingPanel/GraphicsEffect/graphicsTabs/CheckBoxMiddle", transform);
		checkBoxHigh = ObjectUtil.Find<BoxCollider>("contents/SettingPanel/GraphicsEffect/graphicsTabs/CheckBoxHigh", transform);
		middlePanel = ObjectUtil.Find<UILabel>("contents/SettingPanel/GraphicsEffect/MiddlePanel", transform);
		highPanel = ObjectUtil.Find<UILabel>("contents/SettingPanel/GraphicsEffect/HighPanel", transform);
		fightNoLabel = ObjectUtil.Find<UILabel>("contents/SettingPanel/GraphicsEffect/FightNoLabel", transform);
		// The path contains a space and must match the child name Scroll Bar exactly.
		scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", transform);
		title = ObjectUtil.Find<UILabel>("Title", transform);
		tabs = ObjectUtil.Find<UIGroup>("Tabs", transform);
		// panel3 groups the version label and the name-change controls.
		panel3 = ObjectUtil.Find<Transform>("panel3", transform);
		verLabel = ObjectUtil.Find<UILabel>("panel3/VerPanel/VerLabel", transform);
		propertyNamePanel = ObjectUtil.Find<Transform>("panel3/PropertyNamePanel", transform);
		btnModifyName = ObjectUtil.Find<UIZoomButton>("panel3/PropertyNamePanel/BtnModifyName", transform);
		// Each button gets a listener only when found; a missing button leaves its listener field
		// unset.
		if (btnModifyName != null)
		{
			btnModifyNameListener = UIEventListener.Get(btnModifyName.gameObject);
			btnModifyNameListener.onClick = ButtonClickHandler;
		}
		modifyNoLabel = ObjectUtil.Find<UILabel>("panel3/PropertyNamePanel/ModifyNoLabel", transform);
		// Runs after all bindings and receives the tips parameter unchanged.
		base.Initialite(buttonType, tips);
	}
}
