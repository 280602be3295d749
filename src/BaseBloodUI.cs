/// <summary>
/// Binds a results screen that has a three-row player list. It loads the prefab at assetId, or
/// Prefabs/Gui/BloodUI when that is null, then resolves each widget by its path under this
/// transform. Each row, ListRender1 to ListRender3, has a HeroInfo group of three ElementInfo
/// entries and a Level block, and these are flattened into numbered fields. BtnOK and
/// BattleResult/BtnHelp both feed ButtonClickHandler when they are found. A text panel, result
/// labels, a lose counter and a finish label complete the screen. The base Initialite runs once
/// every field is bound.
/// </summary>
public class BaseBloodUI : UIBase
{
	public UIZoomButton btnOK;

	public UIEventListener btnOKListener;

	public UIPanel textPanel;

	public UILabel text1;

	public UILabel text;

	public UILabel text2;

	public UILabel text3;

	public UIGroup listRenders;

	public UIGroup heroInfo;

	public UnityEngine.Transform elementInfo;

	/// <summary>
	/// elementInfo and hostName are numbered row by row, using index = 3 × (row − 1) + (entry − 1);
	/// the field with no number is index 0. For example, ListRender2's ElementInfo3 gives 3 × 1 + 2
	/// = 5, which is hostName5, and ListRender3's ElementInfo1 gives 6, which is hostName6.
	/// </summary>
	public UILabel hostName;

	public UnityEngine.Transform elementInfo1;

	public UILabel hostName1;

	public UnityEngine.Transform elementInfo2;

	public UILabel hostName2;

	/// <summary>
	/// Row 1's level widgets have no number at the end, row 2's end in 1 and row 3's end in 2. So
	/// levelTag12 is tag 1 of ListRender3, and levelBkg2 is ListRender3's background.
	/// </summary>
	public TeamlevelRender level;

	public UISprite levelBkg;

	public UISprite levelTag0;

	public UISprite levelTag1;

	public UISprite levelTag2;

	public UIGroup heroInfo1;

	public UnityEngine.Transform elementInfo3;

	public UILabel hostName3;

	public UnityEngine.Transform elementInfo4;

	public UILabel hostName4;

	public UnityEngine.Transform elementInfo5;

	public UILabel hostName5;

	public TeamlevelRender level1;

	public UISprite levelBkg1;

	public UISprite levelTag01;

	public UISprite levelTag11;

	public UISprite levelTag21;

	public UIGroup heroInfo2;

	public UnityEngine.Transform elementInfo6;

	public UILabel hostName6;

	public UnityEngine.Transform elementInfo7;

	public UILabel hostName7;

	public UnityEngine.Transform elementInfo8;

	public UILabel hostName8;

	public TeamlevelRender level2;

	public UISprite levelBkg2;

	public UISprite levelTag02;

	public UISprite levelTag12;

	public UISprite levelTag22;

	public UILabel tip1;

	public UIZoomButton btnHelp;

	public UIEventListener btnHelpListener;

	public UILabel textWinNum;

	public BloodWarLoseNum loseNum;

	public UILabel tip2;

	public UILabel textFinish;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var transform = this.transform;
		// The prefab is loaded first because every path below is looked up under this transform.
		UIBase.LoadUIPrefab(base.assetId == null
			? "Prefabs/Gui/BloodUI"
			: base.assetId,
			transform,
			false
		);

		btnOK =
			ObjectUtil.Find<UIZoomButton>("BtnOK", transform);
		// BtnOK is optional: its listener is made only when the lookup returned a button, and
		// otherwise btnOKListener stays null.
		if (btnOK != null) {
			btnOKListener =
				UIEventListener.Get(btnOK.gameObject);
			// Assigned with =, so ButtonClickHandler replaces whatever onClick held before;
			// BtnHelp is wired the same way.
			btnOKListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		textPanel =
			ObjectUtil.Find<UIPanel>("TextPanel", transform);
		text1 =
			ObjectUtil.Find<UILabel>("TextPanel/text1", transform);
		text =
			ObjectUtil.Find<UILabel>("TextPanel/text", transform);
		text2 =
			ObjectUtil.Find<UILabel>("TextPanel/text2", transform);
		text3 =
			ObjectUtil.Find<UILabel>("TextPanel/text3", transform);
		// listRenders is the parent of all three rows. The row nodes themselves are not stored,
		// only the widgets inside them.
		listRenders =
			ObjectUtil.Find<UIGroup>("PlayerList/ListRenders", transform);
		heroInfo =
			ObjectUtil.Find<UIGroup>("PlayerList/ListRenders/ListRender1/HeroInfo", transform);
		// Each path goes through a numbered ElementInfoN node before reaching the ElementInfo that
		// is kept. The matching HostName sits two levels further down, under HostInfo.
		elementInfo =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender1/HeroInfo/ElementInfo1/ElementInfo", transform);
		hostName =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender1/HeroInfo/ElementInfo1/ElementInfo/HostInfo/HostName", transform);
		elementInfo1 =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender1/HeroInfo/ElementInfo2/ElementInfo", transform);
		hostName1 =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender1/HeroInfo/ElementInfo2/ElementInfo/HostInfo/HostName", transform);
		elementInfo2 =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender1/HeroInfo/ElementInfo3/ElementInfo", transform);
		hostName2 =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender1/HeroInfo/ElementInfo3/ElementInfo/HostInfo/HostName", transform);
		level =
			ObjectUtil.Find<TeamlevelRender>("PlayerList/ListRenders/ListRender1/Level", transform);
		levelBkg =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender1/Level/LevelBkg", transform);
		levelTag0 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender1/Level/levelTag0", transform);
		levelTag1 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender1/Level/levelTag1", transform);
		levelTag2 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender1/Level/levelTag2", transform);
		heroInfo1 =
			ObjectUtil.Find<UIGroup>("PlayerList/ListRenders/ListRender2/HeroInfo", transform);
		elementInfo3 =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender2/HeroInfo/ElementInfo1/ElementInfo", transform);
		hostName3 =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender2/HeroInfo/ElementInfo1/ElementInfo/HostInfo/HostName", transform);
		elementInfo4 =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender2/HeroInfo/ElementInfo2/ElementInfo", transform);
		hostName4 =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender2/HeroInfo/ElementInfo2/ElementInfo/HostInfo/HostName", transform);
		elementInfo5 =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender2/HeroInfo/ElementInfo3/ElementInfo", transform);
		hostName5 =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender2/HeroInfo/ElementInfo3/ElementInfo/HostInfo/HostName", transform);
		level1 =
			ObjectUtil.Find<TeamlevelRender>("PlayerList/ListRenders/ListRender2/Level", transform);
		levelBkg1 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender2/Level/LevelBkg", transform);
		levelTag01 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender2/Level/levelTag0", transform);
		levelTag11 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender2/Level/levelTag1", transform);
		levelTag21 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender2/Level/levelTag2", transform);
		heroInfo2 =
			ObjectUtil.Find<UIGroup>("PlayerList/ListRenders/ListRender3/HeroInfo", transform);
		elementInfo6 =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender3/HeroInfo/ElementInfo1/ElementInfo", transform);
		hostName6 =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender3/HeroInfo/ElementInfo1/ElementInfo/HostInfo/HostName", transform);
		elementInfo7 =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender3/HeroInfo/ElementInfo2/ElementInfo", transform);
		hostName7 =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender3/HeroInfo/ElementInfo2/ElementInfo/HostInfo/HostName", transform);
		elementInfo8 =
			ObjectUtil.Find<UnityEngine.Transform>("PlayerList/ListRenders/ListRender3/HeroInfo/ElementInfo3/ElementInfo", transform);
		hostName8 =
			ObjectUtil.Find<UILabel>("PlayerList/ListRenders/ListRender3/HeroInfo/ElementInfo3/ElementInfo/HostInfo/HostName", transform);
		level2 =
			ObjectUtil.Find<TeamlevelRender>("PlayerList/ListRenders/ListRender3/Level", transform);
		levelBkg2 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender3/Level/LevelBkg", transform);
		levelTag02 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender3/Level/levelTag0", transform);
		levelTag12 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender3/Level/levelTag1", transform);
		levelTag22 =
			ObjectUtil.Find<UISprite>("PlayerList/ListRenders/ListRender3/Level/levelTag2", transform);
		tip1 =
			ObjectUtil.Find<UILabel>("PlayerList/Tip1", transform);
		// The help button belongs to the BattleResult group, along with the win label, the lose
		// counter and the second tip, apart from the player list.
		btnHelp =
			ObjectUtil.Find<UIZoomButton>("BattleResult/BtnHelp", transform);
		if (btnHelp != null) {
			btnHelpListener =
				UIEventListener.Get(btnHelp.gameObject);
			btnHelpListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		textWinNum =
			ObjectUtil.Find<UILabel>("BattleResult/TextWinNum", transform);
		// loseNum is bound as a BloodWarLoseNum component rather than as a plain label.
		loseNum =
			ObjectUtil.Find<BloodWarLoseNum>("BattleResult/LoseNum", transform);
		tip2 =
			ObjectUtil.Find<UILabel>("BattleResult/Tip2", transform);
		// TextFinish sits directly under the root, outside both PlayerList and BattleResult.
		textFinish =
			ObjectUtil.Find<UILabel>("TextFinish", transform);

		// Called last, so the base setup runs with all bindings in place.
		base.Initialite(buttonType, tips);
	}
} // class BaseBloodUI
