/*
 * Fills a result dialog for a strengthening, reading from whichever of StrengthenEquipUI,
 * StrengthenHeroUI or StrengthenSkillUI has a live static instance, tested in that order.
 * Equipment and heroes get before and after stat columns from a saved snapshot and the
 * recalculated target; skills get before and after descriptions. Each tip shows the level gain
 * times five. The HeroInfoUI model camera is switched off while the dialog is shown, and Confirm
 * closes it and switches it back on.
 */
using UnityEngine;

public class StrengthenReportUI : BaseStrengthenSuccessUI, IModal
{
	public static StrengthenReportUI instance;
	
	public StrengthenReportUI()
	{

	}
	protected override void Initialite()
	{
		// Set before base.Initialite, while refresh runs only after the base setup.
		instance = this;
		base.Initialite ();
		refresh ();
	}
	
	void refresh()
	{

		// The first open screen wins; if none is open, only the camera step at the end runs.
		if (StrengthenEquipUI.instance != null) 
		{
			UserEquipData data = StrengthenEquipUI.instance.targetInfo.data as UserEquipData;
			UserEquipData lastData = StrengthenEquipUI.instance.propertyBeforeStr;
			// Recalculated before reading so the labels ending in 1 show the new values; lastData,
			// from propertyBeforeStr, fills the unsuffixed labels.
			data.CalBaseProperty();
			attackValue.text = lastData.ap.ToString();
			defenseValue.text = lastData.ac.ToString();
			skillAttackValue.text = lastData.sp.ToString();

			lifeValue.text = lastData.hp.ToString();
			skillDefenseValue.text = lastData.sc.ToString();
			oldStrengthenValue.text = "+" + StrengthenEquipUI.instance.lastStrLevel.ToString();
			
			attackValue1.text = data.ap.ToString();
			defenseValue1.text = data.ac.ToString();
			skillAttackValue1.text = data.sp.ToString();
			
			lifeValue1.text = data.hp.ToString();
			skillDefenseValue1.text = data.sc.ToString();

			// Equipment hides the skill attack and skill defense rows set above, and
			// SetEquipProperty then rewrites the other three rows with the item's own valid
			// properties.
			skillDefenseValue1.enabled = skillDefenseValue.enabled = skillDefense1.enabled = skillDefense.enabled = false;
			skillAttackValue1.enabled = skillAttackValue.enabled = skillAttack1.enabled = skillAttack.enabled = false;

			SetEquipProperty(life1, attack1, defense1, lifeValue1, attackValue1, defenseValue1, data);
			SetEquipProperty(life, attack, defense, lifeValue, attackValue, defenseValue, lastData);

			// Additive to the current local position, so each block moves down 10 units per call.
			newEquipInfo.transform.localPosition += new Vector3 (0, -10, 0);
			oldEquipInfo.transform.localPosition += new Vector3 (0, -10, 0);

			newStrengthenValue.text = "+" + data.strLevel.ToString();
			
			// Gain times five: lastStrLevel 3 and strLevel 5 give (5 - 3) * 5 = 10.
			tips.text = string.Format(Localization.Get("equipmentStr_successTips"),(data.strLevel - StrengthenEquipUI.instance.lastStrLevel) * 5);
            heroPanel.gameObject.SetActive(true);
            heroPanel.data = data;
		}
		else if (StrengthenHeroUI.instance != null)
		{
			UserHeroData data = StrengthenHeroUI.instance.targetInfo.data as UserHeroData;
			UserHeroData lastData = StrengthenHeroUI.instance.propertyBeforeStr;
			data.CalBaseProperty();
			attackValue.text = lastData.ap.ToString();
			defenseValue.text = lastData.ac.ToString();
			skillAttackValue.text = lastData.sp.ToString();
			
			lifeValue.text = lastData.hp.ToString();
			skillDefenseValue.text = lastData.sc.ToString();

			oldStrengthenValue.text = "+" + StrengthenHeroUI.instance.lastStrLevel.ToString();
			
			attackValue1.text = data.ap.ToString();
			defenseValue1.text = data.ac.ToString();
			skillAttackValue1.text = data.sp.ToString();
			
			lifeValue1.text = data.hp.ToString();
			skillDefenseValue1.text = data.sc.ToString();

            newStrengthenValue.text = "+" + data.strLevel.ToString();

            heroPanel.data = data;

            newBoardTitle.text = Localization.Get("strength_strenghtenLevel");
            oldBoardTitle.text = Localization.Get("strength_strenghtenLevel");

			tips.text = string.Format(Localization.Get("strength_successTips"),(data.strLevel - StrengthenHeroUI.instance.lastStrLevel) * 5);
            // Unlike equipment, heroes keep all five rows and get a particle effect parented to
            // heroPanel.root, put on the Clip layer at local z -0.1, then played.
            ParticlesCtrl ptCtrl = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_YX_chenggong_chixu", true);
            ptCtrl.AddTo(heroPanel.root.transform);
            ptCtrl.SetLayer(LayerMask.NameToLayer("Clip"));
			ptCtrl.transform.localPosition = new Vector3(0, 0, -0.1f);
            ptCtrl.Play();

		}else if (StrengthenSkillUI.instance != null) {

			// Skills replace both stat blocks with descriptions: the new one from the current
			// info, the old one looked up by lastSkillID.
			oldEquipInfo.gameObject.SetActive(false);
			newEquipInfo.gameObject.SetActive(false);

			UserSkillData data =  StrengthenSkillUI.instance.targetInfo.data as UserSkillData;
			SkillInfoData sid = UserSkillData.GetSpecificInfo(StrengthenSkillUI.instance.lastSkillID);

			skillDescription1.gameObject.SetActive(true);
			skillDescription1.text = data.GetInfo().desc;

			skillDescription.gameObject.SetActive(true);
			skillDescription.text = sid.desc;

			newBoardTitle.text = Localization.Get("skillStr_strenghtenLevel");
			oldBoardTitle.text = Localization.Get("skillStr_strenghtenLevel");
			tips.text = string.Format(Localization.Get("skillStr_successTips"),(data.GetInfo().level - StrengthenSkillUI.instance.lastStrLevel) * 5);

			newStrengthenValue.text = "+" + data.GetInfo().level.ToString();
			oldStrengthenValue.text = "+" + StrengthenSkillUI.instance.lastStrLevel.ToString();


			heroPanel.gameObject.SetActive(true);
			heroPanel.data = data;
		}

		if (HeroInfoUI.instance != null)
		{
			// Re-enabled by the Confirm branch of ButtonClickHandler.
			HeroInfoUI.instance.heroPanel.gameObject.GetComponent<UIModelLoader>().modelCamera.enabled = false;
		}
	}
	
	/// <summary>
	/// Fills three title and value label pairs from the first three valid property indices, titles
	/// as localized names plus a colon; it changes nothing when GetValidProperty's length differs
	/// from GetValidPropertyNumber.
	/// </summary>
	private void SetEquipProperty(UILabel title1,UILabel title2,UILabel title3,UILabel value1,UILabel value2,UILabel value3, UserEquipData equip)
	{
		int[] propertyArray = equip.GetInfo().GetValidProperty();
		
		if (propertyArray.Length != equip.GetInfo().GetValidPropertyNumber()) return;
		
		title1.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(propertyArray[0])) + ":";
		value1.text = equip.GetPropertyByIndex(propertyArray[0]).ToString();
		
		title2.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(propertyArray[1])) + ":";
		value2.text = equip.GetPropertyByIndex(propertyArray[1]).ToString();
		
		title3.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(propertyArray[2])) + ":";
		value3.text = equip.GetPropertyByIndex(propertyArray[2]).ToString();
	}
	
	protected override void Terminate()
	{
		instance = null;
		base.Terminate ();
	}
	
	protected override void ButtonClickHandler (GameObject gameObj)
	{
		// Only Confirm is handled; other buttons do nothing.
		if (gameObj == btnConfirm.gameObject) {
			UIManager.Close<StrengthenReportUI>();

			if(HeroInfoUI.instance != null)
			{
				HeroInfoUI.instance.heroPanel.gameObject.GetComponent<UIModelLoader>().modelCamera.enabled = true;
			}
		}
	}
}
