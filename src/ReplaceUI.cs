/*
 * Drives the panel for swapping one hero equipment slot or one passive skill slot. A positive slot
 * picks equipment mode and a positive jobOfSkill picks skill mode; slot is checked first, and both
 * are 1-based indexes into Const tables. refresh() loads relationships, sets the title, draws the
 * current-versus-candidate comparison and fills the candidate list, while item cells write
 * subEquip or subSkill back through the static instance. Replace or take-off actions change
 * heroInfo, raise HeroInfoUI's changed flags and close the panel, and Terminate clears new-item
 * markers and refreshes HeroInfoUI.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReplaceUI : BaseReplaceUI, IPushPanel
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate; ReplaceRender cells reach the panel through it.
    /// </summary>
    public static ReplaceUI instance;

	public int slot = 0;
	public int jobOfSkill = 0;

	public UserHeroData heroInfo;
	public UserEquipData targetEquip;
	public UserEquipData subEquip;
	public UserSkillData targetSkill;
	public UserSkillData subSkill;

	private ChosenGlow glow;

	public List<HeroRelationshipInfoData> heroRelationships;

	private bool firstFresh = true;

	protected override void Initialite()
	{
		base.Initialite();

		glow = ObjectUtil.Find("RightArea/ElementList/Glow", transform).GetComponent<ChosenGlow>();
		glow.targetList = elementList;
		elementList.selectedCanBeNone = false;

		instance = this;
	}

	public void refresh()
	{
		// Must run before the list is filled, because each ReplaceRender reads these relationships
		// in OnDataChange.
		heroRelationships = heroInfo.GetHeroRelationships(false);
		if (slot > 0)
	    {
			titleStr = "systemTitle_15";
		}
		else if(jobOfSkill > 0)
		{
			titleStr = "systemTitle_16";
		}

		if(MainUI.instance != null && this is IPushPanel)
			MainUI.instance.SetTitle(Localization.Get(titleStr));

		FreshSelected();
		FreshElementList();
	}

	public void FreshSelected()
	{
	    if (slot > 0)
	    {
			// The current item is read back from the hero each time, so after a change the
			// comparison shows the hero's live state.
			targetEquip = HeroInfoUI.instance.hero.GetEquip(slot);

			curItem.data = targetEquip;
			if (targetEquip == null)
			{
                curInfo.gameObject.SetActive(false);
				curName.text = Localization.Get("replace_noEquip");
				btnTakeOff.gameObject.SetActive(false);
			}
			else
			{
				curInfo.gameObject.SetActive(true);

				SetEquipProperty(curPropertyTitle1, curPropertyTitle2, curPropertyTitle3, curPropertyValue1, curPropertyValue2, curPropertyValue3, targetEquip);
			    curName.text = targetEquip.GetInfo().name;
			}

			subItem.data = subEquip;
			if (subEquip == null)
			{
                subInfo.gameObject.SetActive(false);
				arrowTips.enabled = false;
				actionTips.text = Localization.Get("replace_actionTipEquip");
				subName.text = string.Empty;
			}
			else
			{
                subInfo.gameObject.SetActive(true);
				arrowTips.enabled = true;
				actionTips.text = string.Empty;

				subName.text = subEquip.GetInfo().name;

				SetEquipProperty(subPropertyTitle1, subPropertyTitle2, subPropertyTitle3, subPropertyValue1, subPropertyValue2, subPropertyValue3, subEquip);
				
				SetEquipPropertyDiff(diffValue1, diffValue2, diffValue3, targetEquip, subEquip);
			}

			// Slot is 1-based: slot 1 reads EQUIP_SLOTS[0].
			tips.text = Localization.Get(Const.EQUIP_SLOTS[slot - 1]);
			
		}
		else if (jobOfSkill > 0)
		{
			targetSkill = heroInfo.GetPassiveSkill(jobOfSkill);

			curItem.data = targetSkill;

			curEquipDetail.gameObject.SetActive(false);
			subEquipDetail.gameObject.SetActive(false);

			if (targetSkill != null)
			{
                curInfo.gameObject.SetActive(true);
				curSkillDetail.gameObject.SetActive(true);
				curSkillDesc.text = targetSkill.GetInfo().desc;
                
                curName.text = targetSkill.GetInfo().name;
			}
			else
			{
                curInfo.gameObject.SetActive(false);
				curName.text = Localization.Get("replace_noSkill");
			}

			subItem.data = subSkill;

			if (subSkill != null)
			{
                subInfo.gameObject.SetActive(true);
				subSkillDetail.gameObject.SetActive(true);

				subSkillDesc.text = subSkill.GetInfo().desc;
				subName.text = subSkill.GetInfo().name;
				actionTips.text = Localization.Get(string.Empty);
				arrowTips.enabled = true;
			}
			else
			{
				subInfo.gameObject.SetActive(false);
				actionTips.text = Localization.Get("replace_actionTipSkill");
				arrowTips.enabled = false;
			}

			tips.text = Localization.Get(Const.SKILL_SLOTS[heroInfo.GetInfo().job - 1]);
		}
	}

	void SetEquipProperty(UILabel title1, UILabel title2, UILabel title3, UILabel value1, UILabel value2, UILabel value3, UserEquipData equip)
	{
		int[] properties = equip.GetInfo().GetValidProperty();
		// Skips drawing when the valid-property array and the declared count disagree.
		if (properties.Length != equip.GetInfo().GetValidPropertyNumber())
			return;

		title1.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(properties[0])) + ":";
		value1.text = equip.GetPropertyByIndex(properties[0]).ToString();

		title2.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(properties[1])) + ":";
		value2.text = equip.GetPropertyByIndex(properties[1]).ToString();
		
		title3.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(properties[2])) + ":";
		value3.text = equip.GetPropertyByIndex(properties[2]).ToString();
	}

	private void SetEquipPropertyDiff(UILabel diff1, UILabel diff2, UILabel diff3, UserEquipData curEquip, UserEquipData subEquip)
	{
		// With nothing equipped there is no baseline, so every diff label is blanked.
		if (curEquip == null)
		{
			diff3.text = diff2.text = diff1.text = string.Empty;			
			return;
		}
		int[] curProperties = curEquip.GetInfo().GetValidProperty();
		int[] subProperties = subEquip.GetInfo().GetValidProperty();
		int diffValue = 0;

		UILabel[] diffLabels = { diff1, diff2, diff3 };

		if (curProperties.Length != curEquip.GetInfo().GetValidPropertyNumber() || subProperties.Length != curEquip.GetInfo().GetValidPropertyNumber())
			return;

		for (int i = 0; i < curEquip.GetInfo().GetValidPropertyNumber(); ++i)
		{
			int index = 0;

			// Looks up the candidate's i-th property among the current item's properties; if none
			// matches, index ends equal to the count.
			for (index = 0; index < curEquip.GetInfo().GetValidPropertyNumber(); ++index)
				if (curProperties[index] == subProperties[i])
					break;

			// An unmatched property counts against 0. Example: current properties {2,5,7},
			// candidate {5,2,9}; for i = 0, property 5 is found at current index 1, so diff =
			// candidate value of 5 minus current value of 5.
			diffValue = subEquip.GetPropertyByIndex(subProperties[i]) - (index != curEquip.GetInfo().GetValidPropertyNumber() ? curEquip.GetPropertyByIndex(curProperties[index]) : 0);
            
			if (i == 0)
			    SetDiffLabel(diffLabels[i], diffValue);
		}
	}

	private void SetDiffLabel(UILabel label, int diffValue)
	{
		// Positive shows "↑n", negative shows "↓" with the absolute value (-4 gives "↓4"), and
		// zero leaves the label empty.
		label.text = diffValue == 0 ? string.Empty : diffValue > 0 ? "↑" + diffValue.ToString() : "↓" + (0 - diffValue).ToString();
		// Only a positive diff gets the first colour; zero and negative share the second.
		label.gameObject.GetComponent<UIWidget>().color = diffValue > 0 ? new Color(85f / 255f, 222f / 255f, 17f / 255f, 1f) : new Color(223f / 255f, 80f / 255f, 17f / 255f, 1f);
	}

	private void FreshElementList()
	{
		if (slot > 0)
		{
			elementList.setData(GetDisplayEquipmentList(true));
		}

		if (jobOfSkill > 0)
		{
			elementList.setData(GetDisplaySkillList(true));
		}
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (heroInfo == null)
		    return;

		// Take-off needs an item in the slot; with an empty slot the click does nothing and the
		// panel stays open.
		if (gameObj == btnTakeOff.gameObject)
		{
			if (slot > 0)
			{
				if (targetEquip == null)
					return;
				heroInfo.TakeOffEquipment(slot);
				HeroInfoUI.equipChanged = true;
			}
			else if(jobOfSkill > 0)
			{
			    if (targetSkill == null)
                    return;
                heroInfo.TakeOffSkill(heroInfo.GetPassiveSkill(jobOfSkill));
				HeroInfoUI.skillChanged = true;
			}

			UIManager.Close<ReplaceUI>();
		}
		else if (gameObj == btnReplace.gameObject)
		{
			if (slot > 0)
			{
				if (subEquip == null)
					return;
				targetEquip = subEquip;
				heroInfo.SetEquipment(subEquip);
				HeroInfoUI.equipChanged = true;
				subEquip = null;
				UIManager.Close<ReplaceUI>();
			}
			else if(jobOfSkill > 0)
			{
			    UserSkillData sameSkill;
				int sameSlot = heroInfo.IsSameTypeSkillWithHero(subSkill, out sameSkill);

			    if (subSkill == null)
                    return;
			    // A result of 0 means no skill of the same type is on the hero; a result equal to
			    // jobOfSkill means it sits in this slot, so a direct swap is allowed.
			    if (sameSlot == 0 || sameSlot == jobOfSkill)
			    {
                    targetSkill = subSkill;
                    heroInfo.SetSkill(jobOfSkill, subSkill);
				    HeroInfoUI.skillChanged = true;
				    subSkill = null;
				    UIManager.Close<ReplaceUI>();
			    }
			    else
			    {
			    	PopUpUI popUp = UIManager.Open<PopUpUI>();
					// Otherwise the same-type skill sits in another slot, so the player must
					// confirm before SameGroupSkillCallback moves the candidate there.
					popUp.SetPopUI(2, null, string.Format(Localization.Get("replace_sameSkillGroup"), sameSkill.GetName()), sameSkill, SameGroupSkillCallback);
				}
			}
		}
	}

	private void SameGroupSkillCallback(GameObject go, bool confirm)
	{
		if(confirm)
		{
		    UserSkillData sameSkill;
			// Asks again rather than caching, so the target slot reflects the hero's state at
			// confirm time.
			int sameSlot = heroInfo.IsSameTypeSkillWithHero(subSkill, out sameSkill);

			// The candidate goes into the slot that holds the same-type skill, not into
			// jobOfSkill.
			heroInfo.SetSkill(sameSlot, subSkill);
			HeroInfoUI.skillChanged = true;
			subSkill = null;
			UIManager.Close<ReplaceUI>();
		}
	}

	private List<UserEquipData> GetDisplayEquipmentList(bool sort)
	{
		List<UserEquipData> list = new List<UserEquipData>();
		List<UserEquipData> equips = new List<UserEquipData>();
		List<UserEquipData> myEquip = new List<UserEquipData>(Profile.Instance.userEquip.ToArray());

		// Keeps only items for this slot, leaving out the item already equipped here.
		myEquip = myEquip.FindAll(FindContentEquip);

		foreach (UserEquipData equip in myEquip)
		{
			// A non-zero heroId means another hero holds the item; those come first in the result,
			// each group sorted on its own.
			if (equip.heroId != 0)
				list.Add(equip);
			else
				equips.Add(equip);
		}

		list.Sort(SortRulesEquip);
		equips.Sort(SortRulesEquip);

		list.AddRange(equips);

		// Mode 0 selects the equipment wording in SetEmptyInfo and 1 the skill wording.
		this.SetEmptyInfo(list.Count == 0, 0);

		return list;
	}

	private List<UserSkillData> GetDisplaySkillList(bool sort)
	{
		List<UserSkillData> list = new List<UserSkillData>();
		List<UserSkillData> equips = new List<UserSkillData>();
		List<UserSkillData> myEquip = new List<UserSkillData>(Profile.Instance.userSkill.ToArray());

		myEquip = myEquip.FindAll(FindContentSkill);

		foreach (UserSkillData equip in myEquip)
		{
			if (equip.heroId != 0)
				list.Add(equip);
			else
				equips.Add(equip);
		}

		list.Sort(SortRulesSkill);
		equips.Sort(SortRulesSkill);

		list.AddRange(equips);

		this.SetEmptyInfo(list.Count == 0, 1);

		return list;
	}

	private bool FindContentEquip(UserEquipData v)
	{
		if (v == targetEquip)
			return false;
		if (slot != v.GetInfo().slot)
			return false;

		return true;
	}

	private bool FindContentSkill(UserSkillData v)
	{
		// Skills already on this hero are excluded; job 0 passes for any hero, and any other job
		// must match the hero's.
		if (heroInfo.IsSkillWithHero(v))
			return false;
		if (v.GetInfo().job != 0 && v.GetInfo().job != heroInfo.GetInfo().job)
			return false;

		return true;
	}

	private int SortRulesEquip(UserEquipData v1, UserEquipData v2)
	{
		// Orders by star descending, then strengthen level descending, then id descending: stars 5
		// and 4 give the 5 first, and two 5-star level-3 items with ids 12 and 30 put 30 first.
		if (v2.GetInfo().star > v1.GetInfo().star)
			return 1;
		else if (v2.GetInfo().star < v1.GetInfo().star)
			return -1;
		else if (v2.strLevel != v1.strLevel)
			return v2.strLevel.CompareTo(v1.strLevel);
		else
			return v2.id.CompareTo(v1.id);
	}

	private int SortRulesSkill(UserSkillData v1, UserSkillData v2)
	{
		if (v2.GetStar() != v1.GetStar())
			return v2.GetStar().CompareTo(v1.GetStar());
		else if(v2.GetStrLevel() != v1.GetStrLevel())
			return v2.GetStrLevel().CompareTo(v1.GetStrLevel());
		else
			return v2.id.CompareTo(v1.id);
	}

	protected override void Terminate()
	{
	    // Cleared before base.Terminate so cells do not reach a closing panel through the static.
	    instance = null;
		base.Terminate();

		// New-item markers for this slot or job are cleared on close, not while browsing.
		if(slot > 0)
		{
			Profile.Instance.ClearEquipNewInfo(slot);
		}
		if(jobOfSkill > 0)
		{
			Profile.Instance.ClearSkillNewInfo(jobOfSkill);
		}

		// The hero screen is redrawn last, after the changed flags and new-item data are settled.
		if (HeroInfoUI.instance != null)
			HeroInfoUI.instance.refresh();
	}

	private void SetEmptyInfo(bool empty, int mode)
	{
		emptyTips.gameObject.SetActive(empty);

		// The source-missing text names the slot for mode 0 and the hero's job slot otherwise.
		noSourceLabel.text = empty ? string.Format(Localization.Get("replace_NoSrc"),
			mode == 0 ?
			Localization.Get(Const.EQUIP_SLOTS[slot - 1]) :
			Localization.Get(Const.SKILL_SLOTS[heroInfo.GetInfo().job - 1])) :
		string.Empty;
	}
}
