/*
 * Binds the widgets of an announcement detail screen after loading its prefab. The screen has an
 * equipment section with a slot and three property rows, and a hero section with base stats, a
 * detail button, lethal-skill tips, six relation labels and a model loader. It also has an item
 * info block, a skill section and a title. Only the close and detail buttons get click listeners,
 * both routed to the shared ButtonClickHandler. All other fields are plain references for later
 * code to fill.
 */
using UnityEngine;

public class BaseAnnounceItemUI : UIBase
{
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	public Transform equip;

	public UILabel slotValue;

	public UILabel propertyTitle1;

	public UILabel propertyTitle2;

	public UILabel propertyTitle3;

	public UILabel propertyValue1;

	public UILabel propertyValue2;

	public UILabel propertyValue3;

	public Transform hero;

	public Transform heroDetailInfo;

	public UILabel valueAttack;

	public UILabel valueDefense;

	public UILabel valueLife;

	public UILabel valueSkilledAttack;

	public UILabel valueSkilledDefense;

	public UIZoomButton btnDetail;

	public UIEventListener btnDetailListener;

	public Transform emptyInfo;

	public UILabel heroRelationTips;

	/// <summary>
	/// A TipsHandler on the LethalSkill node; the icon, name and description labels bound below sit
	/// beneath it.
	/// </summary>
	public TipsHandler lethalSkill;

	public UITexture lethalSkillIcon;

	public UILabel lethalSkillName;

	public UILabel lethalSkillDesc;

	public UILabel relation0;

	public UILabel relation5;

	public UILabel relation4;

	public UILabel relation3;

	public UILabel relation2;

	public UILabel relation1;

	public UITexture bossBackGround;

	public UISprite elementTag;

	public UILabel labelName;

	public UILabel strength;

	public AwardStar stars;

	public UISprite tag;

	public UIModelLoader heroPanel;

	/// <summary>
	/// Found as an ElementInfo component on the ItemInfo child, while elementInfo is the plain
	/// Transform of ItemInfo/ElementInfo nested inside it.
	/// </summary>
	public ElementInfo itemInfo;

	public Transform elementInfo;

	public UILabel hostName;

	public Transform skill;

	public Transform item;

	public Transform skillInfo;

	public UISprite skillJobTag;

	public UILabel skillJobValue;

	public UILabel skillDescription;

	public Transform mISC;

	public UILabel title;

	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform transform = this.transform;
		// When assetId is set it overrides the default prefab path, and the replacement must keep
		// the same child names or the lookups below find nothing.
		UIBase.LoadUIPrefab((this.assetId != null) ? this.assetId : "Prefabs/Gui/AnnounceItemUI", transform, false);
		this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		// Close is optional: without a BtnClose child no listener is made and the field stays
		// empty.
		if (this.btnClose != null)
		{
			this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
			// onClick is assigned, not added to, so it replaces any earlier delegate on this
			// listener.
			this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		// Each section root is bound together with the widgets beneath it, so the whole Equip,
		// Hero or Skill subtree can be reached through one Transform.
		this.equip = ObjectUtil.Find<Transform>("Equip", transform);
		this.slotValue = ObjectUtil.Find<UILabel>("Equip/SlotInfo/SlotValue", transform);
		this.propertyTitle1 = ObjectUtil.Find<UILabel>("Equip/Property/PropertyTitle1", transform);
		this.propertyTitle2 = ObjectUtil.Find<UILabel>("Equip/Property/PropertyTitle2", transform);
		this.propertyTitle3 = ObjectUtil.Find<UILabel>("Equip/Property/PropertyTitle3", transform);
		this.propertyValue1 = ObjectUtil.Find<UILabel>("Equip/Property/PropertyValue1", transform);
		this.propertyValue2 = ObjectUtil.Find<UILabel>("Equip/Property/PropertyValue2", transform);
		this.propertyValue3 = ObjectUtil.Find<UILabel>("Equip/Property/PropertyValue3", transform);
		this.hero = ObjectUtil.Find<Transform>("Hero", transform);
		this.heroDetailInfo = ObjectUtil.Find<Transform>("Hero/HeroDetailInfo", transform);
		this.valueAttack = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/BaseProperty/Attack/ValueAttack", transform);
		this.valueDefense = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/BaseProperty/Defense/ValueDefense", transform);
		this.valueLife = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/BaseProperty/Life/ValueLife", transform);
		this.valueSkilledAttack = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/BaseProperty/SkilledAttack/ValueSkilledAttack", transform);
		this.valueSkilledDefense = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/BaseProperty/SkilledDefense/ValueSkilledDefense", transform);
		this.btnDetail = ObjectUtil.Find<UIZoomButton>("Hero/HeroDetailInfo/BtnDetail", transform);
		// Close and detail feed the same handler. NGUI passes the clicked GameObject to that
		// handler, and that object is what tells the two buttons apart.
		if (this.btnDetail != null)
		{
			this.btnDetailListener = UIEventListener.Get(this.btnDetail.gameObject);
			this.btnDetailListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
		}
		this.emptyInfo = ObjectUtil.Find<Transform>("Hero/HeroDetailInfo/EmptyInfo", transform);
		this.heroRelationTips = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/EmptyInfo/HeroRelationTips", transform);
		this.lethalSkill = ObjectUtil.Find<TipsHandler>("Hero/HeroDetailInfo/LethalSkill", transform);
		this.lethalSkillIcon = ObjectUtil.Find<UITexture>("Hero/HeroDetailInfo/LethalSkill/LethalSkillInfo/LethalSkillIcon", transform);
		this.lethalSkillName = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/LethalSkill/LethalSkillName", transform);
		this.lethalSkillDesc = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/LethalSkill/LethalSkillDesc", transform);
		// One label is bound per CN node. The order 0, 5, 4, 3, 2, 1 matches the field
		// declarations, and each RelationN comes from child CN, so the number in the name matches
		// the path.
		this.relation0 = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/Relations/C0/Relation0", transform);
		this.relation5 = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/Relations/C5/Relation5", transform);
		this.relation4 = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/Relations/C4/Relation4", transform);
		this.relation3 = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/Relations/C3/Relation3", transform);
		this.relation2 = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/Relations/C2/Relation2", transform);
		this.relation1 = ObjectUtil.Find<UILabel>("Hero/HeroDetailInfo/Relations/C1/Relation1", transform);
		this.bossBackGround = ObjectUtil.Find<UITexture>("Hero/Left/BossBackGround", transform);
		this.elementTag = ObjectUtil.Find<UISprite>("Hero/Left/HeroInfo/ElementTag", transform);
		this.labelName = ObjectUtil.Find<UILabel>("Hero/Left/HeroInfo/LabelName", transform);
		this.strength = ObjectUtil.Find<UILabel>("Hero/Left/HeroInfo/Strength", transform);
		this.stars = ObjectUtil.Find<AwardStar>("Hero/Left/HeroInfo/Stars", transform);
		this.tag = ObjectUtil.Find<UISprite>("Hero/Left/HeroInfo/Tag", transform);
		this.heroPanel = ObjectUtil.Find<UIModelLoader>("Hero/Left/heroPanel", transform);
		this.itemInfo = ObjectUtil.Find<ElementInfo>("ItemInfo", transform);
		this.elementInfo = ObjectUtil.Find<Transform>("ItemInfo/ElementInfo", transform);
		this.hostName = ObjectUtil.Find<UILabel>("ItemInfo/ElementInfo/HostInfo/HostName", transform);
		this.skill = ObjectUtil.Find<Transform>("Skill", transform);
		this.item = ObjectUtil.Find<Transform>("Skill/Item", transform);
		this.skillInfo = ObjectUtil.Find<Transform>("Skill/Item/ItemDetailInfo/SkillInfo", transform);
		this.skillJobTag = ObjectUtil.Find<UISprite>("Skill/Item/ItemDetailInfo/SkillInfo/SkillJobInfo/SkillJobTag", transform);
		this.skillJobValue = ObjectUtil.Find<UILabel>("Skill/Item/ItemDetailInfo/SkillInfo/SkillJobInfo/SkillJobValue", transform);
		this.skillDescription = ObjectUtil.Find<UILabel>("Skill/Item/ItemDetailInfo/SkillInfo/Property/SkillDescription", transform);
		// MISC is kept only as a Transform; nothing beneath it is bound.
		this.mISC = ObjectUtil.Find<Transform>("MISC", transform);
		this.title = ObjectUtil.Find<UILabel>("Title", transform);
		// This runs after every field is bound, so the base step sees a fully wired screen.
		base.Initialite(buttonType, tips);
	}
}
