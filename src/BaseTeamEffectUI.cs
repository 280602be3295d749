/*
 * Binds the team effect panel. It loads the panel prefab under this object, then resolves each
 * label and container by its path below that root. The widgets fall into a current-effect group
 * under DetailInfo/CurEffect and a next-effect group under DetailInfo/NextEffect, each holding
 * skill, hero and equip entries with two condition lines apiece. Only the confirm button gets a
 * click hook, routed to the shared ButtonClickHandler. The lookups need the prefab loaded first,
 * and the base initialisation runs last, after every field is bound.
 */
using UnityEngine;

public class BaseTeamEffectUI : UIBase {

	public UIZoomButton btnConfirm;
	public UIEventListener btnConfirmListener;
	public UILabel skillsEffect1;
	public Transform skillsConditions;
	public UILabel skillsEffectCondition1;
	public UILabel skillsEffectCondition2;
	public UILabel herosEffect1;
	public UILabel herosEffect2;
	public Transform herosConditions;
	public UILabel herosEffectCondition1;
	public UILabel herosEffectCondition2;
	public UILabel equipsEffect1;
	public UILabel equipsEffect2;
	public Transform equipsConditions;
	public UILabel equipsEffectCondition1;
	public UILabel equipsEffectCondition2;
	public UILabel nextSkillsEffect1;
	public Transform nextSkillConditions;
	public UILabel nextSkillsEffectCondition1;
	public UILabel nextSkillsEffectCondition2;
	public UILabel nextHerosEffect1;
	public UILabel nextHerosEffect2;
	public Transform nextHeroConditions;
	public UILabel nextHerosEffectCondition1;
	public UILabel nextHerosEffectCondition2;
	public UILabel nextEquipsEffect1;
	public UILabel nextEquipsEffect2;
	public Transform nextEquipConditions;
	public UILabel nextEquipsEffectCondition1;
	public UILabel nextEquipsEffectCondition2;
	public UILabel title;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null) {

		Transform thisTransform = transform;
		// A null assetId falls back to the default TeamEffectUI prefab; any other value, including
		// an empty string, is passed through as the path. The prefab must be in place before the
		// Find calls below, since they all search beneath thisTransform.
		UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/TeamEffectUI" : assetId, thisTransform, false);
		btnConfirm = ObjectUtil.Find<UIZoomButton>("DetailInfo/BtnConfirm", thisTransform);
		// The listener is only attached when the button exists, so a prefab without BtnConfirm
		// leaves btnConfirmListener null and the confirm click unhandled.
		if (btnConfirm != null) {
			// UIEventListener.Get reuses or adds the NGUI listener on the button object, and
			// assigning onClick with = replaces any handler already set there rather than adding
			// to it.
			btnConfirmListener = UIEventListener.Get(btnConfirm.gameObject);
			btnConfirmListener.onClick = ButtonClickHandler;
		}
		// Skills have one effect label but two condition labels, while heros and equips have two
		// of each; the same split repeats in the next-effect group.
		skillsEffect1 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Skills/SkillsEffect1", thisTransform);
		skillsConditions = ObjectUtil.Find<Transform>("DetailInfo/CurEffect/Skills/SkillsConditions", thisTransform);
		skillsEffectCondition1 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Skills/SkillsConditions/SkillsEffectCondition1", thisTransform);
		skillsEffectCondition2 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Skills/SkillsConditions/SkillsEffectCondition2", thisTransform);
		herosEffect1 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Heros/HerosEffect1", thisTransform);
		herosEffect2 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Heros/HerosEffect2", thisTransform);
		herosConditions = ObjectUtil.Find<Transform>("DetailInfo/CurEffect/Heros/HerosConditions", thisTransform);
		herosEffectCondition1 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Heros/HerosConditions/HerosEffectCondition1", thisTransform);
		herosEffectCondition2 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Heros/HerosConditions/HerosEffectCondition2", thisTransform);
		equipsEffect1 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Equips/EquipsEffect1", thisTransform);
		equipsEffect2 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Equips/EquipsEffect2", thisTransform);
		equipsConditions = ObjectUtil.Find<Transform>("DetailInfo/CurEffect/Equips/EquipsConditions", thisTransform);
		equipsEffectCondition1 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Equips/EquipsConditions/EquipsEffectCondition1", thisTransform);
		equipsEffectCondition2 = ObjectUtil.Find<UILabel>("DetailInfo/CurEffect/Equips/EquipsConditions/EquipsEffectCondition2", thisTransform);
		// Same layout as the current block with the Next prefix, but the container names use the
		// singular NextSkill, NextHero and NextEquip, unlike the CurEffect paths.
		nextSkillsEffect1 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Skills/NextSkillsEffect1", thisTransform);
		nextSkillConditions = ObjectUtil.Find<Transform>("DetailInfo/NextEffect/Skills/NextSkillConditions", thisTransform);
		nextSkillsEffectCondition1 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Skills/NextSkillConditions/NextSkillsEffectCondition1", thisTransform);
		nextSkillsEffectCondition2 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Skills/NextSkillConditions/NextSkillsEffectCondition2", thisTransform);
		nextHerosEffect1 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Heros/NextHerosEffect1", thisTransform);
		nextHerosEffect2 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Heros/NextHerosEffect2", thisTransform);
		nextHeroConditions = ObjectUtil.Find<Transform>("DetailInfo/NextEffect/Heros/NextHeroConditions", thisTransform);
		nextHerosEffectCondition1 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Heros/NextHeroConditions/NextHerosEffectCondition1", thisTransform);
		nextHerosEffectCondition2 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Heros/NextHeroConditions/NextHerosEffectCondition2", thisTransform);
		nextEquipsEffect1 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Equips/NextEquipsEffect1", thisTransform);
		nextEquipsEffect2 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Equips/NextEquipsEffect2", thisTransform);
		nextEquipConditions = ObjectUtil.Find<Transform>("DetailInfo/NextEffect/Equips/NextEquipConditions", thisTransform);
		nextEquipsEffectCondition1 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Equips/NextEquipConditions/NextEquipsEffectCondition1", thisTransform);
		nextEquipsEffectCondition2 = ObjectUtil.Find<UILabel>("DetailInfo/NextEffect/Equips/NextEquipConditions/NextEquipsEffectCondition2", thisTransform);
		title = ObjectUtil.Find<UILabel>("DetailInfo/Title", thisTransform);
		// Called last, so the base step runs with every field above already assigned.
		base.Initialite(buttonType, tips);
	}
}
