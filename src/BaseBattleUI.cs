/// <summary>
/// Binds the single-player battle screen. It loads the prefab at assetId, or Prefabs/Gui/BattleUI
/// when that is null, then resolves each widget by its path under this transform into a public
/// field. Three buttons get a UIEventListener whose onClick goes to the one ButtonClickHandler: the
/// auto-skill toggle, the summon head and the pause button. Because the handlers are shared, the
/// clicked GameObject that NGUI passes to the handler is what tells the buttons apart. The widgets
/// are grouped under anchors for the HUD, the boss progress bar, the skills, and the time and
/// reward bar. The base Initialite runs once every field is set.
/// </summary>
public class BaseBattleUI : UIBase
{
	public UIPanel header;

	public UIPanel hud;

	public UIPanel skillText;

	public BattleBossBloodBarUI bossHpBar;

	public BuffBarUI buffBar;

	public UIZoomButton autoSkillToggle;

	public UIEventListener autoSkillToggleListener;

	public BattleAngerUI anger;

	public UIGroup skills;

	public UIZoomButton summonHead;

	public UIEventListener summonHeadListener;

	public UILabel summonTimeLabel;

	public UITexture summonIcon;

	public UILabel summonNameLabel;

	public UIZoomButton btnPause;

	public UIEventListener btnPauseListener;

	public UIProgressBar pointBar;

	public UITexture award1;

	public UITexture award2;

	public UITexture award3;

	public UITexture award4;

	public UISprite stageIcon;

	public UISprite sprite;

	public UISprite star1;

	public UISprite star3;

	public UISprite star2;

	public UILabel timeLabel;

	public UISprite time;

	public UISprite goldIcon;

	public UILabel stageLabel;

	public UITextCounter goldLabel;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var transform = this.transform;
		// Every lookup below is resolved under this transform, so the prefab has to be loaded
		// before them. A null assetId picks the default path.
		UIBase.LoadUIPrefab(base.assetId == null
			? "Prefabs/Gui/BattleUI"
			: base.assetId,
			transform,
			false
		);

		header =
			ObjectUtil.Find<UIPanel>("AnchorHud/Header", transform);
		hud =
			ObjectUtil.Find<UIPanel>("AnchorHud/Hud", transform);
		skillText =
			ObjectUtil.Find<UIPanel>("AnchorHud/SkillText", transform);
		bossHpBar =
			ObjectUtil.Find<BattleBossBloodBarUI>("AnchorProgress/BossHpBar", transform);
		// buffBar is found inside the boss bar's Progress child, so it only exists where the boss
		// bar does.
		buffBar =
			ObjectUtil.Find<BuffBarUI>("AnchorProgress/BossHpBar/Progress/BuffBar", transform);
		autoSkillToggle =
			ObjectUtil.Find<UIZoomButton>("AnchorAutoFight/AutoSkillToggle", transform);
		// The listener is attached only when the toggle was found. A prefab without
		// AnchorAutoFight/AutoSkillToggle leaves autoSkillToggleListener null rather than
		// dereferencing a missing button.
		if (autoSkillToggle != null) {
			autoSkillToggleListener =
				UIEventListener.Get(autoSkillToggle.gameObject);
			// onClick is assigned with = rather than +=, so it replaces any delegate the listener
			// already held.
			autoSkillToggleListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		anger =
			ObjectUtil.Find<BattleAngerUI>("AnchorSkill/Anger", transform);
		skills =
			ObjectUtil.Find<UIGroup>("AnchorSkill/Skills", transform);
		summonHead =
			ObjectUtil.Find<UIZoomButton>("AnchorSkill/SummonHead", transform);
		if (summonHead != null) {
			summonHeadListener =
				UIEventListener.Get(summonHead.gameObject);
			summonHeadListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		summonTimeLabel =
			ObjectUtil.Find<UILabel>("AnchorSkill/SummonHead/SummonTimeLabel", transform);
		summonIcon =
			ObjectUtil.Find<UITexture>("AnchorSkill/SummonHead/SummonIcon", transform);
		summonNameLabel =
			ObjectUtil.Find<UILabel>("AnchorSkill/SummonHead/SummonNameLabel", transform);
		btnPause =
			ObjectUtil.Find<UIZoomButton>("AnchorTime/BtnPause", transform);
		if (btnPause != null) {
			btnPauseListener =
				UIEventListener.Get(btnPause.gameObject);
			btnPauseListener.onClick =
				new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		} // if
		pointBar =
			ObjectUtil.Find<UIProgressBar>("AnchorTime/PointBar", transform);
		// The four award textures sit one per item node, item1 to item4, in the same order as
		// award1 to award4.
		award1 =
			ObjectUtil.Find<UITexture>("AnchorTime/PointBar/item1/Award1", transform);
		award2 =
			ObjectUtil.Find<UITexture>("AnchorTime/PointBar/item2/Award2", transform);
		award3 =
			ObjectUtil.Find<UITexture>("AnchorTime/PointBar/item3/Award3", transform);
		award4 =
			ObjectUtil.Find<UITexture>("AnchorTime/PointBar/item4/Award4", transform);
		stageIcon =
			ObjectUtil.Find<UISprite>("AnchorTime/StageIcon", transform);
		sprite =
			ObjectUtil.Find<UISprite>("AnchorTime/Sprite", transform);
		// The stars are bound in the order 1, 3, 2, but only the path decides which sprite a field
		// gets, so star3 always holds Star3.
		star1 =
			ObjectUtil.Find<UISprite>("AnchorTime/Sprite/Star1", transform);
		star3 =
			ObjectUtil.Find<UISprite>("AnchorTime/Sprite/Star3", transform);
		star2 =
			ObjectUtil.Find<UISprite>("AnchorTime/Sprite/Star2", transform);
		timeLabel =
			ObjectUtil.Find<UILabel>("AnchorTime/Sprite/TimeLabel", transform);
		time =
			ObjectUtil.Find<UISprite>("AnchorTime/Sprite/Time", transform);
		goldIcon =
			ObjectUtil.Find<UISprite>("AnchorTime/GoldIcon", transform);
		stageLabel =
			ObjectUtil.Find<UILabel>("AnchorTime/StageLabel", transform);
		// goldLabel is a UITextCounter, unlike the other text fields in this anchor, which are
		// UILabel.
		goldLabel =
			ObjectUtil.Find<UITextCounter>("AnchorTime/GoldLabel", transform);

		// Runs after all bindings, so the base setup sees every field already filled in.
		base.Initialite(buttonType, tips);
	}
} // class BaseBattleUI
