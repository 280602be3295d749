/// <summary>
/// Binds the two-player battle screen by loading a prefab and storing each widget, found by its
/// path under this transform, in a public field. The prefab is Prefabs/Gui/BattlePVPUI when assetId
/// is null. The prefab holds two matching user blocks, one under AnchorActor2/User2 and one under
/// AnchorActor/User, plus a HUD, two anger bars and a time label. No click listeners are attached
/// here, and the base Initialite runs after every field is set.
/// </summary>
public class BaseBattlePVPUI : UIBase
{
	public UIGroup actors2;

	public BattleUserUI user2;

	/// <summary>
	/// level through vipBkg have no number at the end, yet they are found under AnchorActor2/User2;
	/// the fields for the AnchorActor/User block end in 1 instead.
	/// </summary>
	public TeamlevelRender level;

	public UISprite levelBkg;

	public UISprite levelTag0;

	public UISprite levelTag1;

	public UISprite levelTag2;

	public UILabel nameLabel;

	public UnityEngine.Transform vip;

	public UISprite vipBkg;

	public UIPanel header;

	public UIPanel hud;

	public UIPanel skillText;

	public UIGroup actors;

	public BattleUserUI user;

	public UnityEngine.Transform vip1;

	public UISprite vipBkg1;

	public TeamlevelRender level1;

	public UISprite levelBkg1;

	public UISprite levelTag01;

	public UISprite levelTag11;

	public UISprite levelTag21;

	public UILabel nameLabel1;

	public BattleAngerUI anger;

	public BattleAngerUI anger2;

	public UILabel timeLabel;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		var transform = this.transform;
		// Every path below is looked up under this transform, so the prefab is loaded onto it
		// first. A null assetId picks the default path, and any other value is used as given.
		UIBase.LoadUIPrefab(base.assetId == null
			? "Prefabs/Gui/BattlePVPUI"
			: base.assetId,
			transform,
			false
		);

		actors2 =
			ObjectUtil.Find<UIGroup>("AnchorActor2/Actors2", transform);
		user2 =
			ObjectUtil.Find<BattleUserUI>("AnchorActor2/User2", transform);
		level =
			ObjectUtil.Find<TeamlevelRender>("AnchorActor2/User2/Level", transform);
		levelBkg =
			ObjectUtil.Find<UISprite>("AnchorActor2/User2/Level/LevelBkg", transform);
		levelTag0 =
			ObjectUtil.Find<UISprite>("AnchorActor2/User2/Level/levelTag0", transform);
		levelTag1 =
			ObjectUtil.Find<UISprite>("AnchorActor2/User2/Level/levelTag1", transform);
		levelTag2 =
			ObjectUtil.Find<UISprite>("AnchorActor2/User2/Level/levelTag2", transform);
		nameLabel =
			ObjectUtil.Find<UILabel>("AnchorActor2/User2/Name/NameLabel", transform);
		vip =
			ObjectUtil.Find<UnityEngine.Transform>("AnchorActor2/User2/Vip", transform);
		vipBkg =
			ObjectUtil.Find<UISprite>("AnchorActor2/User2/Vip/VipBkg", transform);
		header =
			ObjectUtil.Find<UIPanel>("AnchorHud/Header", transform);
		hud =
			ObjectUtil.Find<UIPanel>("AnchorHud/Hud", transform);
		skillText =
			ObjectUtil.Find<UIPanel>("AnchorHud/SkillText", transform);
		actors =
			ObjectUtil.Find<UIGroup>("AnchorActor/Actors", transform);
		user =
			ObjectUtil.Find<BattleUserUI>("AnchorActor/User", transform);
		vip1 =
			ObjectUtil.Find<UnityEngine.Transform>("AnchorActor/User/Vip", transform);
		vipBkg1 =
			ObjectUtil.Find<UISprite>("AnchorActor/User/Vip/VipBkg", transform);
		level1 =
			ObjectUtil.Find<TeamlevelRender>("AnchorActor/User/Level", transform);
		levelBkg1 =
			ObjectUtil.Find<UISprite>("AnchorActor/User/Level/LevelBkg", transform);
		// The trailing 1 marks the AnchorActor block, not the tag index: levelTag01 is tag 0 of
		// that block, and levelTag21 is tag 2.
		levelTag01 =
			ObjectUtil.Find<UISprite>("AnchorActor/User/Level/levelTag0", transform);
		levelTag11 =
			ObjectUtil.Find<UISprite>("AnchorActor/User/Level/levelTag1", transform);
		levelTag21 =
			ObjectUtil.Find<UISprite>("AnchorActor/User/Level/levelTag2", transform);
		nameLabel1 =
			ObjectUtil.Find<UILabel>("AnchorActor/User/Name/NameLabel", transform);
		anger =
			ObjectUtil.Find<BattleAngerUI>("AnchorSkill/Anger", transform);
		// anger2 sits under its own AnchorSkill2 root rather than next to anger under AnchorSkill.
		anger2 =
			ObjectUtil.Find<BattleAngerUI>("AnchorSkill2/Anger2", transform);
		timeLabel =
			ObjectUtil.Find<UILabel>("AnchorTime/Sprite/TimeLabel", transform);

		// Called last, so the base setup runs with every widget reference above already assigned.
		base.Initialite(buttonType, tips);
	}
} // class BaseBattlePVPUI
