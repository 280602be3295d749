/*
 * Hero-details panel for the profile in FriendMainUI.profile. Initialite registers the static
 * instance that list rows use, sorts that profile's heroes by star, and selects the first one. The
 * SelectedHero setter then fills every label, equipment slot, skill and stat from that hero. The
 * sort button flips the order and re-sorts the shared list in place, so the profile's own hero
 * order changes too. Terminate clears the instance so rows stop pushing selections into a closed
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendHeroInfoUI : BaseFriendHeroInfoUI, IPushPanel
{
	public static FriendHeroInfoUI instance;

	private bool orderByStart;

	private UserHeroData selectedHero;

	public bool OrderByStart
	{
		set
		{
			if (orderByStart != value)
			{
				orderByStart = value;
				// The label names the order a click would switch to. While sorting by star it
				// shows the level text, and the reverse.
				sortByLevel.text = Localization.Get((!orderByStart) ? "btn_sort_star" : "btn_sort_level");
				setHeroList();
			}
		}
	}

	public UserHeroData SelectedHero
	{
		get
		{
			return selectedHero;
		}
		set
		{
			selectedHero = value;
			// A null assignment only clears the field, and the displayed details stay as they
			// were.
			if (selectedHero != null)
			{
				setSelectedHeroData();
			}
		}
	}

	protected override void Initialite()
	{
		base.Initialite();
		instance = this;
		// orderByStart starts false, so this assignment passes the change check and performs the
		// first sort and list fill.
		OrderByStart = true;
		// Runs after the sort, so the first selection is the top hero by star; the profile needs
		// at least one hero for index 0 to exist.
		SelectedHero = FriendMainUI.profile.userHero[0];
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}

	protected override void ButtonClickHandler(GameObject go)
	{
		base.ButtonClickHandler(go);
		if (go.gameObject == sortByLevel.gameObject)
		{
			OrderByStart = !orderByStart;
		}
		else if (go.gameObject == btnHeroInfo.gameObject)
		{
			HeroDetailInfoUI heroDetailInfoUI = UIManager.Open<HeroDetailInfoUI>();
			// The opened detail panel's own layer is replaced by the UIForward layer.
			heroDetailInfoUI.gameObject.layer = LayerMask.NameToLayer("UIForward");
		}
	}

	/// <summary>
	/// Comparison for descending order: higher star first, then higher level, then higher id. For
	/// example, stars 5 and 4 put the 5-star first, and equal stars with levels 30 and 20 put level
	/// 30 first.
	/// </summary>
	private int ByStar(UserHeroData v1, UserHeroData v2)
	{
		if (v2.GetInfo().star > v1.GetInfo().star)
		{
			return 1;
		}
		if (v2.GetInfo().star < v1.GetInfo().star)
		{
			return -1;
		}
		if (v2.level != v1.level)
		{
			return v2.level.CompareTo(v1.level);
		}
		return v2.id.CompareTo(v1.id);
	}

	/// <summary>
	/// Uses the same descending scheme, with level as the first key, star as the second and id
	/// last.
	/// </summary>
	private int ByLevel(UserHeroData v1, UserHeroData v2)
	{
		if (v2.level > v1.level)
		{
			return 1;
		}
		if (v2.level < v1.level)
		{
			return -1;
		}
		if (v2.GetInfo().star != v1.GetInfo().star)
		{
			return v2.GetInfo().star.CompareTo(v1.GetInfo().star);
		}
		return v2.id.CompareTo(v1.id);
	}

	private void setHeroList()
	{
		if (orderByStart)
		{
			FriendMainUI.profile.userHero.Sort(ByStar);
		}
		else
		{
			FriendMainUI.profile.userHero.Sort(ByLevel);
		}
		heroList.setData(FriendMainUI.profile.userHero, true);
	}

	/// <summary>
	/// Rebuilds the whole panel from selectedHero, so selectedHero must already be set; every step
	/// reads it.
	/// </summary>
	private void setSelectedHeroData()
	{
		selectedHero.CalBaseProperty();
		fightLabel.data = selectedHero.CaluFightPower();
		// Uses colour tags inside the label text, so level 12 gives "[ffdd00]Lv12[ffffff] "
		// followed by the hero's name.
		name.text = "[ffdd00]Lv" + selectedHero.level + "[ffffff] " + selectedHero.GetInfo().name;
		heroPanel.enabledChangeAnim = true;
		heroPanel.moveDistance = 3f;
		heroPanel.data = selectedHero;
		heroList.setSelected(selectedHero);
		// The max-level tag is shown only when level equals the hero's maxLevel exactly.
		if (selectedHero.level == selectedHero.GetInfo().maxLevel)
		{
			levelTag.gameObject.SetActive(true);
			levelInfo.text = "Lv" + selectedHero.GetInfo().maxLevel;
		}
		else
		{
			levelTag.gameObject.SetActive(false);
		}
		// The five slot ids are resolved against the selected hero's own root profile, so a
		// visited player's gear comes from that player's data.
		equipInfo.setData(new UserEquipData[] { getRoot().GetEquipById(selectedHero.slot_1), getRoot().GetEquipById(selectedHero.slot_2), getRoot().GetEquipById(selectedHero.slot_3), getRoot().GetEquipById(selectedHero.slot_4), getRoot().GetEquipById(selectedHero.slot_5) });
		// Each equipment item's tips handler gets the matching data entry, so tapping it shows
		// that item's tip.
		for (int i = 0; i < equipInfo.items.Count; i++)
		{
			TipsHandler component = equipInfo.items[i].GetComponent<TipsHandler>();
			if (component != null)
			{
				component.type = CommonTipsType.EquipTips;
				component.data = equipInfo.GetData(i);
			}
		}
		// Job and element are 1-based indexes into the constant tables. Job must be at least 1,
		// while element 0 leaves the previous element sprite in place.
		jobValue.text = Localization.Get(Const.HERO_JOBNAMES[selectedHero.GetInfo().job - 1]);
		jobTag.spriteName = Const.HERO_JOB[selectedHero.GetInfo().job - 1];
		int element = selectedHero.GetInfo().element;
		if (element > 0)
		{
			this.element.spriteName = Const.HERO_ELEMTNTS[element - 1];
		}
		lethalSkill.type = CommonTipsType.LethalSkillTips;
		lethalSkill.data = StaticData.Instance.GetSkillByID(selectedHero.GetInfo().aSkillId);
		lethalSkillIcon.mainTexture = Util.GetIconTexture(StaticData.Instance.GetSkillByID(selectedHero.GetInfo().aSkillId).icon, true);
		skillName.text = StaticData.Instance.GetSkillByID(selectedHero.GetInfo().aSkillId).name;
		passiveSkill.setData(selectedHero.GetPassiveSkills());
		// The title is hidden when the hero has no passive skills.
		passiveSkillTitle.enabled = selectedHero.GetPassiveSkills().Count > 0;
		for (int j = 0; j < passiveSkill.items.Count; j++)
		{
			TipsHandler component2 = passiveSkill.items[j].GetComponent<TipsHandler>();
			if (component2 != null)
			{
				component2.type = CommonTipsType.PassiveSkillTips;
				component2.data = passiveSkill.GetData(j);
			}
		}
		heroStar.SetLevelStarCount(selectedHero.GetInfo().star);
		enforceValue.text = "+" + selectedHero.strLevel;
		// The shown stats come from a FightHeroData copy fed with the hero's skill buffs, its
		// friend buffs and the owner's zodiac effects, so they are buffed values rather than base
		// ones.
		FightHeroData fightHeroData = new FightHeroData();
		fightHeroData.CopyFrom(selectedHero, true);
		List<BuffEffectInfoData> effectsInBuffs = BuffInfoData.GetEffectsInBuffs(selectedHero.GetSkillBuff());
		effectsInBuffs.AddRange(BuffInfoData.GetEffectsInBuffs(selectedHero.friendBuffs));
		effectsInBuffs.AddRange(selectedHero.GetRoot().ua.GetZodiacData().ToBuffEffects());
		fightHeroData.CalAllProperty(effectsInBuffs);
		valueLife.text = fightHeroData.maxHealth.ToString();
		valueAttack.text = fightHeroData.damage.ToString();
		valueSkilledAttack.text = fightHeroData.damageS.ToString();
		valueDefense.text = fightHeroData.defend.ToString();
		valueSkilledDefense.text = fightHeroData.defendS.ToString();
	}

	/// <summary>
	/// Returns the selected hero's root cast to Profile; the cast gives null if the root is another
	/// type.
	/// </summary>
	private Profile getRoot()
	{
		return SelectedHero.root as Profile;
	}
}
