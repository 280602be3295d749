/*
 * Fills a result report according to which screen is open, found through each screen's static
 * instance. The branches are tested in a fixed order (equipment, hero and skill star raises, then
 * equipment, skill and hero strengthening), and only the first match is shown. Star-raise branches
 * show a success title and the raised item, while strengthen branches show the failure background,
 * the current offset and tips. Hero branches hide the item cell, use heroPanel instead and turn
 * off HeroInfoUI's model camera, which the confirm button turns back on only after strengthening.
 */
using UnityEngine;

public class ReportUI : BaseReportUI, IModal
{
	public static ReportUI instance;

	protected override void Initialite()
	{
		base.Initialite();

		instance = this;

		if (RaiseEquipStarUI.instance != null)
		{
			failInfo.enabled = false;
			strengthenOffset.enabled = false;
			tips.enabled = false;
			title.text = Localization.Get("raisestar_success");

			// Looks the item up by the raise screen's composed id, so the report shows the
			// profile's updated record.
			UserEquipData userEquip = Profile.Instance.GetEquipById(RaiseEquipStarUI.instance.composedElementID);
			if (userEquip != null)
			{
				raiseStarInfo.text = Util.TranslateWildcard(string.Format(Localization.Get("raisestarInfo"), userEquip.GetInfo().star, userEquip.GetInfo().name));
				element.data = userEquip;
			}
			else
			{
				Debug.Log("Can't get equpment!");
			}
		}
		else if (RaiseHeroStarUI.instance != null)
		{
			failInfo.enabled = false;
			strengthenOffset.enabled = false;
			tips.enabled = false;
			title.text = Localization.Get("raisestar_success");

			UserHeroData userHero = Profile.Instance.GetHeroById(RaiseHeroStarUI.instance.composedElementID);
			// Heroes are shown through heroPanel, so the item cell is hidden even when the lookup
			// fails.
			element.gameObject.SetActive(false);
		if (userHero != null)
			{
				raiseStarInfo.text = Util.TranslateWildcard(string.Format(Localization.Get("raisestarInfo"), userHero.GetInfo().star, userHero.GetInfo().name));
				heroPanel.data = userHero;
			}
			else
			{
				Debug.Log("Can't get hero!");
			}

			shadow.enabled = false;
					
			if(HeroInfoUI.instance != null)
				HeroInfoUI.instance.heroPanel.GetComponent<UIModelLoader>().modelCamera.enabled = false;
		}
		else if (RaiseSkillStarUI.instance != null)
		{
			failInfo.enabled = false;
			strengthenOffset.enabled = false;
			tips.enabled = false;
			title.text = Localization.Get("raisestar_success");

			UserSkillData userSkill = Profile.Instance.GetSkillById(RaiseSkillStarUI.instance.composedElementID);
			if (userSkill != null)
			{
				raiseStarInfo.text = Util.TranslateWildcard(string.Format(Localization.Get("raisestarInfo"), userSkill.GetInfo().star, userSkill.GetInfo().name));
				element.data = userSkill;
			}
			else
			{
				Debug.Log("Can't get skill!");
			}
		
		}
		else if (StrengthenEquipUI.instance != null && StrengthenEquipUI.instance.targetInfo != null)
		{
			failInfo.enabled = true;
			strengthenOffset.enabled = true;

			UserEquipData equip = StrengthenEquipUI.instance.targetInfo.data as UserEquipData;

			backGroundFail.gameObject.SetActive(true);
			backGroundSuccess.gameObject.SetActive(false);

			title.text = Localization.Get("skillStr_strenghtenFail");
			// The offset comes from the strengthen screen's strInfo and is wrapped in two
			// localized fragments.
			failInfo.text = Localization.Get("strength_currentOffSet1") + StrengthenEquipUI.instance.strInfo.offset.ToString() + Localization.Get("strength_currentOffSet2");
			// The format receives the equipment's strOffset and the fixed value 100.
			strengthenOffset.text = string.Format(Localization.Get("strength_offSet"), equip.strOffset.ToString(), 100);
			tips.text = Localization.Get("equipmentStr_reportTips");

			element.data = equip;
		}
		else if (StrengthenSkillUI.instance != null && StrengthenSkillUI.instance.targetInfo != null)
		{
			failInfo.enabled = true;
			strengthenOffset.enabled = true;
			title.text = Localization.Get("skillStr_strenghtenFail");

			UserSkillData skill = StrengthenSkillUI.instance.targetInfo.data as UserSkillData;

			backGroundFail.gameObject.SetActive(true);
			backGroundSuccess.gameObject.SetActive(false);


			failInfo.text = Localization.Get("strength_currentOffSet1") + StrengthenSkillUI.instance.strInfo.offset.ToString() + Localization.Get("strength_currentOffSet2");
			strengthenOffset.text = string.Format(Localization.Get("strength_offSet"), skill.strOffset.ToString(), 100);
			tips.text = Localization.Get("skillStr_reportTips");

			element.data = skill;
		}
		else if (StrengthenHeroUI.instance != null && StrengthenHeroUI.instance.targetInfo != null)
		{
			failInfo.enabled = true;
			strengthenOffset.enabled = true;
			title.text = Localization.Get("skillStr_strenghtenFail");
			UserHeroData hero = StrengthenHeroUI.instance.targetInfo.data as UserHeroData;
			// The hero appears as a model in heroPanel with random animation off and "stun"
			// played.
			element.gameObject.SetActive(false);
			if (hero != null)
			{
				heroPanel.data = hero;
				heroPanel.enableRandomAnim = false;
				heroPanel.model.SetActive(true);
				heroPanel.PlayAnim("stun");
			}

			backGroundFail.gameObject.SetActive(true);
			backGroundSuccess.gameObject.SetActive(false);
			shadow.enabled = false;

			failInfo.text = Localization.Get("strength_currentOffSet1") + StrengthenHeroUI.instance.strInfo.offset.ToString() + Localization.Get("strength_currentOffSet2");
			strengthenOffset.text = string.Format(Localization.Get("strength_offSet"), hero.strOffset.ToString(), 100);
			tips.text = Localization.Get("heroStr_reportTips");

			if(HeroInfoUI.instance != null)
				HeroInfoUI.instance.heroPanel.GetComponent<UIModelLoader>().modelCamera.enabled = false;
		}
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnConfirm.gameObject)
		{
			// Confirm closes the raise screen, and for a hero star raise it also closes
			// HeroInfoUI.
			if (RaiseHeroStarUI.instance != null)
			{
				UIManager.Close<RaiseHeroStarUI>();
			    if (HeroInfoUI.instance != null)
			    {
			        UIManager.Close<HeroInfoUI>();
			    }
			}

			if (RaiseSkillStarUI.instance != null)
			{
				UIManager.Close<RaiseSkillStarUI>();
			}

			if (RaiseEquipStarUI.instance != null)
			{
				UIManager.Close<RaiseEquipStarUI>();
			}

			// Only after strengthening is the hero screen's model camera turned back on.
			if (StrengthenHeroUI.instance != null)
			{
				if(HeroInfoUI.instance != null)
					HeroInfoUI.instance.heroPanel.GetComponent<UIModelLoader>().modelCamera.enabled = true;
			}

			// The report closes itself last, after the screens behind it are handled.
			UIManager.Close<ReportUI>();
		}
	}

	protected override void Terminate()
	{
		// Cleared before base.Terminate so no later check finds a closing report through the
		// static.
		instance = null;
		base.Terminate();
	}
}
