/*
 * Runs the panel for selling equipment (mode 0), selling skills (mode 1) or decomposing heroes
 * (mode 2). InitData sets the mode and labels, then refresh fills the list and the summary. The
 * chosen items live in selectedElement, which SellRender cells change directly. curGold and
 * badgeNum hold the running totals. The sell button may show a warning popup, then
 * SendSellCoroutine sends the joined ids to the server, deletes the items locally on success,
 * grants gold or badges and redraws. Initialite publishes the static instance and Terminate clears
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SellUI : BaseSellUI, IPushPanel {

	/// <summary>
	/// Cells read this to find the panel, so it is null before Initialite and after Terminate.
	/// </summary>
	public static SellUI instance = null;

	/// <summary>
	/// Cells hold this same list object. The shown code only clears it and never reassigns it, so
	/// their cached reference stays valid.
	/// </summary>
	public List<object> selectedElement = new List<object>();
	/// <summary>
	/// 0 is equipment, 1 is skills and 2 is heroes. The value picks the list source, the labels and
	/// the itemTypes entry.
	/// </summary>
	public int sellType;
	public int curGold;
	/// <summary>
	/// Four badge totals, one per hero price type minus 8. The slots line up with badgeID in
	/// SendSellCoroutine and with the four labels in RefreshInfo.
	/// </summary>
	public int[] badgeNum = new int[4];

	private int equipSelected;
	private int skillSelected;
	/// <summary>
	/// These are localization keys indexed by sellType, used to name the item kind in the warning
	/// text.
	/// </summary>
	private string[] itemTypes = new string[] { "godBlessHardWorker_equip", "godBlessHardWorker_skill", "godBlessHardWorker_hero" };
    
	protected override void Initialite () {

		base.Initialite ();
		instance = this;

    }

	/// <summary>
	/// sellType has to be set before SetLabel and refresh, because both of them branch on it.
	/// </summary>
	public void InitData(SellType type, int elementSelected) {
		sellType = (int) type;
		titleStr = sellType == 2 ? "sell_decompose" : "sell_sell";
		MainUI.instance.ToggleCross(sellType == 2);
		MainUI.instance.SetTitle();

		equipSelected = elementSelected;
		skillSelected = elementSelected;
		
		SetLabel();
		refresh();
	}

	public void refresh () {
		RefreshList();
		RefreshInfo();
	}

	/// <summary>
	/// Any mode other than 0 to 2 leaves the list as it was. When something is already selected,
	/// the list scrolls to the first selected item.
	/// </summary>
	public void RefreshList() {

		if(sellType == 0) {
			elementList.setData((System.Collections.IEnumerable) GetDisplayEquipmentList(), true);
		}
		else if(sellType == 1) {
			elementList.setData((System.Collections.IEnumerable) GetDisplaySkillList(), true);
		}
		else if(sellType == 2) {
			elementList.setData((System.Collections.IEnumerable) GetDisplayHeroList(), true);
		}

		if(selectedElement.Count > 0) {
			elementList.gotoData(selectedElement[0]);
		}
	}
	
	public void RefreshInfo() {

		// The count label shows only how many items are selected, not what they are.
		selectValue.text = selectedElement.Count.ToString();

		// The order of these labels matches the badgeNum slots.
		UILabel[] allLabelNames = { allLabelName0, allLabelName1, allLabelName2, allLabelName3};

		if(sellType == 2) {
			for(int i = 0; i < 4; i++) {
				allLabelNames[i].text = badgeNum[i].ToString();
			}

			MainUI.instance.RefreshBadge();
		}
		else {			
			sellValue.text = Util.ConvertIntToStringWithComma(curGold, 3);
		}
	}

	List<UserEquipData> GetDisplayEquipmentList() {

		// Works on a copy of the profile list, so filtering and sorting never reorder the
		// profile's own list. Only items with heroId 0 are kept.
		List<UserEquipData> displayList = new List<UserEquipData>(Profile.Instance.userEquip.ToArray());
		displayList = displayList.FindAll(FindEquipContent);
		displayList.Sort(EquipSortRule);
		return displayList;
    }

	/// <summary>
	/// stars[i] stands for star i+1. For example, {false, true} selects every unassigned 2-star
	/// item. The selection and curGold are rebuilt from nothing, and any mode other than 0 is
	/// treated as skills.
	/// </summary>
	public void SetSelectedItemByStar(bool[] stars) {
		selectedElement.Clear();
		curGold = 0;

		for(int i = 0; i < stars.Length; i++) {
			if(stars[i]) {
				if (sellType == 0) {
					List<UserEquipData> displayList = GetEquipmentByStar(i+1);
					foreach(UserEquipData equip in displayList) {
						selectedElement.Add((object) equip);
						curGold += equip.GetPrice();
					}
				}
				else {
					List<UserSkillData> displayList = GetSkillByStar(i+1);
					foreach(UserSkillData skill in displayList) {
						selectedElement.Add((object) skill);
						curGold += skill.GetPrice();
					}
				}
			}
		}

		refresh();
	}

	/// <summary>
	/// Indices 0 to 5 pick stars 1 to 6. Index 7 adds heroes below their max level and index 6 adds
	/// heroes at max level, so the array needs at least 8 entries. For example, [2] and [7] set
	/// selects 3-star heroes below max level that are not in a formation.
	/// </summary>
	public void SetSelectedHeros(bool[] checkedItem) {
		selectedElement.Clear();
		badgeNum[0] = badgeNum[1] = badgeNum[2] = badgeNum[3] = 0;

		for(int i = 0; i < 6; i++) {
			
			if(!checkedItem[i]) continue;
			
			List<UserHeroData> displayList = GetHeroByStar(i + 1);
			foreach(UserHeroData hero in displayList) {
				// && binds tighter than ||, so each of the two level filters is paired with its
				// own checkbox.
				if(checkedItem[7] && hero.level < hero.GetInfo().maxLevel || checkedItem[6] && hero.level == hero.GetInfo().maxLevel) {
					selectedElement.Add((object)hero);
					badgeNum[hero.GetPriceType() - 8] += hero.GetPriceNum();
				}
			}
		}
		
		refresh();
	}

	List<UserEquipData> GetEquipmentByStar(int star) {
		List<UserEquipData> displayList = new List<UserEquipData>(Profile.Instance.userEquip.ToArray());

		// The loop walks backwards so that removing an element does not shift the ones not yet
		// checked.
		for (int i = displayList.Count - 1; i >= 0; i--) {

			if (displayList[i].GetStar () != star || displayList[i].heroId != 0) {
				displayList.Remove(displayList[i]);
			}
		}

		return displayList;
	}

	List<UserHeroData> GetHeroByStar(int star) {
		List<UserHeroData> displayList = new List<UserHeroData>(Profile.Instance.userHero.ToArray());
		
		for (int i = displayList.Count - 1; i >= 0; i--) {			
			if(displayList[i].GetStar () != star || displayList[i].IsInFormation()) {
				displayList.Remove(displayList[i]);
			}
		}
		
		return displayList;
	}

	List<UserSkillData> GetSkillByStar(int star) {
		List<UserSkillData> displayList = new List<UserSkillData>(Profile.Instance.userSkill.ToArray());

		for (int i = displayList.Count -1; i >= 0; i--) {

			if(displayList[i].GetStar() != star || displayList[i].heroId != 0) {
				displayList.Remove(displayList[i]);
			}
		}

		return displayList;
	}

	bool FindEquipContent(UserEquipData v) {
		return v.heroId == 0;
	}

	List<UserSkillData> GetDisplaySkillList() {

		List<UserSkillData> displayList = new List<UserSkillData> (Profile.Instance.userSkill.ToArray ());
		displayList = displayList.FindAll (FindSkillContent);
		displayList.Sort (SkillSortRule);
		return displayList;
	}

	bool FindSkillContent(UserSkillData v) {
		return v.heroId == 0;
	}

	List<UserHeroData> GetDisplayHeroList() {
		List<UserHeroData> displayList = new List<UserHeroData> (Profile.Instance.userHero.ToArray ());
		displayList = displayList.FindAll (FindHeroContent);
		displayList.Sort (HeroSortRules);
		return displayList;
    }

	bool FindHeroContent(UserHeroData v) {
		return ! v.IsInFormation();
	}

	/// <summary>
	/// Comparing v2 to v1 puts the higher values first: star, then strengthening level, then level,
	/// then heroId.
	/// </summary>
	int HeroSortRules(UserHeroData v1, UserHeroData v2) {
		if (v2.GetStar() != v1.GetStar()) {
			return v2.GetStar().CompareTo(v1.GetStar ());
		}
		
		if (v2.GetStrLevel() != v1.GetStrLevel()) {
			return v2.GetStrLevel().CompareTo(v1.GetStrLevel());
		}
		
		if (v1.level != v2.level) {
			return v2.level.CompareTo(v1.level);
		}
		
		return v2.heroId.CompareTo(v1.heroId);
	}

	int EquipSortRule(UserEquipData v1, UserEquipData v2) {
		// These are slot ranks indexed by slot minus 1, higher first, which gives the order slot
		// 1, 4, 3, 5, 2. A slot outside 1 to 5 would index out of range.
		int[] jobSlotOrder = { 5, 1, 3, 4, 2 };

		if (v1.GetStar() != v2.GetStar()) {
			return v2.GetStar().CompareTo(v1.GetStar());
		}

		if (jobSlotOrder[v2.GetInfo().slot - 1] != jobSlotOrder[v1.GetInfo().slot - 1]) {
			return jobSlotOrder[v2.GetInfo().slot - 1].CompareTo(jobSlotOrder[v1.GetInfo().slot - 1]);
		}

		if (v1.GetStrLevel() != v2.GetStrLevel()) {
			return v2.GetStrLevel().CompareTo(v1.GetStrLevel());
		}

		return v2.id.CompareTo(v1.id);
	}

	/// <summary>
	/// Sorts by star, then job rank, then strengthening level, then id, with the highest first at
	/// each step.
	/// </summary>
	int SkillSortRule(UserSkillData v1, UserSkillData v2) {
		// Job 0 ranks highest and sorts first; jobs above 3 rank as job 0, as in the package screen.
		int[] jobSlotOrder = { 3, 2, 1, 0 };

		if (v1.GetStar() != v2.GetStar()) {
			return v2.GetStar().CompareTo(v1.GetStar());
		}

		int job1 = v1.GetInfo().job > 3 ? 0 : v1.GetInfo().job;
		int job2 = v2.GetInfo().job > 3 ? 0 : v2.GetInfo().job;
		if (jobSlotOrder[job2] != jobSlotOrder[job1]) {
			return jobSlotOrder[job2].CompareTo(jobSlotOrder[job1]);
		}

		if (v1.GetStrLevel() != v2.GetStrLevel()) {
			return v2.GetStrLevel().CompareTo(v1.GetStrLevel());
		}

		return v2.id.CompareTo(v1.id);
	}

	void SetLabel() {

		// Hero mode shows the badge panel and the two sell modes show the gold panel.
		heroDecompose.gameObject.SetActive(sellType == 2);
		selltInfo.gameObject.SetActive(sellType < 2);

		sellTitle.text = sellType < 2 ? Localization.Get("sell_allSellCost"): Localization.Get("sell_allDecomposeCost");
		btnSellLabel.text = sellType < 2 ? Localization.Get("sell_sell") : Localization.Get("sell_decompose");
		
		if (sellType == 0) {
            tips.text = Localization.Get("sell_selectEquipTip");
			selectTitle.text = Localization.Get("sell_selectedEquip");
			sellBtnLabel.text = Localization.Get("sell_byStar");
		}
		else if (sellType == 1) {
			tips.text = Localization.Get("sell_selectSkillTip");
			selectTitle.text = Localization.Get("sell_selectedSkill");
			sellBtnLabel.text = Localization.Get("sell_byStar");
		}
		else if (sellType == 2) {
			tips.text = Localization.Get("sell_selectHeroTip");
			selectTitle.text = Localization.Get("sell_selectedHero");
			sellBtnLabel.text = Localization.Get("sell_batch");
		}
	}

	/// <summary>
	/// Joins the ids of the selected items with underscores, for example "12_40_7". An empty
	/// selection gives an empty string. Every selected object must be an IPackageData.
	/// </summary>
	string composeRequest() {
		string ids = string.Empty;
		IPackageData data;

		foreach(object s in selectedElement) {
			data = s as IPackageData;

			if (ids.Length != 0) {
				ids += "_";
			}
			
			ids += data.GetID().ToString();
		}
		return ids;
	}

	void chooseCallBack(GameObject go, bool confirm) {

		if(confirm) {
			StartCoroutine(SendSellCoroutine());
		}
	}

	/// <summary>
	/// Ticking the popup's checkbox turns off future warnings by clearing showSellPopup.
	/// </summary>
	void checkCallBack(GameObject go, bool confirm, bool checkBox) {

		if(confirm) {
			StartCoroutine(SendSellCoroutine());
			Profile.Instance.showSellPopup = !checkBox;
		}
	}

	protected override void ButtonClickHandler(GameObject gameObj) {

		if(gameObj == btnSell.gameObject) {
			if(selectedElement.Count == 0) {
				// The message key ends in the mode number, for example "sell_noTarget2" in hero
				// mode.
				UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("sell_noTarget" + sellType));
				return;
			}

			// Warnings appear only while showSellPopup is set, and then only for a selection that
			// is not Valid. The sale waits for the player to confirm through checkCallBack.
			if(Profile.Instance.showSellPopup) {
				SellCondition condition = GetCurrentSellCondition();
				if(condition != SellCondition.Valid) {
					string description = string.Empty;
					if(condition == SellCondition.HighStar) {
						description = string.Format(Localization.Get("sell_tipsStar"), Localization.Get(sellType == 2 ? "sell_decompose" : "sell_sell"), Localization.Get(itemTypes[sellType]));
					}
					else if(condition == SellCondition.Strengthened) {
						description = string.Format(Localization.Get("sell_tipsStr"), Localization.Get(sellType == 2 ? "sell_decompose" : "sell_sell"), Localization.Get(itemTypes[sellType]));
					}
					else if(condition == SellCondition.MaxLevel) {
						description = string.Format(Localization.Get("sell_tipsMaxLevel"));
					}

					UIManager.Open<PopUpUI>().SetPopUI(2, description, (string) null, (object) null, (ChooseDelegate) null, new CheckDelegate(checkCallBack));
					return;
				}
			}

			StartCoroutine(SendSellCoroutine());
		}
		else if(gameObj == btnSellByStar.gameObject) {
			// The star picker serves equipment and skills, and the batch picker serves heroes.
			if (sellType < 2) {
				UIManager.Open<SellByStarUI>();
			}
			else {
				UIManager.Open<SellHeroBatchUI>();
			}
		}
	}

	/// <summary>
	/// Waits for the request through CoroutineUtil. A non-null getInfoData counts as success, and
	/// then each item is deleted from the profile and the selection is emptied.
	/// </summary>
	IEnumerator SendSellCoroutine() {		
		if (selectedElement.Count < 1) yield break;

		if (sellType == 0) {
			RpcSellequip sellEquip = new RpcSellequip(composeRequest());
			yield return CoroutineUtil.Instance.StartCoroutine (sellEquip.GetRequestEnum ());
			if (sellEquip.getInfoData != null) {
				for (int i = 0; i < selectedElement.Count; i++) {
					Profile.Instance.DeleteEquipById((selectedElement[i] as UserEquipData).id);
				}
				selectedElement.Clear();
			}
		} 
		else if (sellType == 1) {
			RpcSellskill sellSkill = new RpcSellskill(composeRequest());
			yield return CoroutineUtil.Instance.StartCoroutine (sellSkill.GetRequestEnum ());
			if (sellSkill.getInfoData != null) {
				for (int i = 0; i < selectedElement.Count; i++) {
					Profile.Instance.DeleteSkillById((selectedElement[i] as UserSkillData).id);
				}
				selectedElement.Clear();
			}
		}
		else if(sellType == 2) {
			RpcSellhero sellHero = new RpcSellhero(composeRequest());
			yield return CoroutineUtil.Instance.StartCoroutine (sellHero.GetRequestEnum ());
			if (sellHero.getInfoData != null) {
				for (int i = 0; i < selectedElement.Count; i++) {
					Profile.Instance.DeleteHeroById((selectedElement[i] as UserHeroData).id);
				}
				selectedElement.Clear();
			}
		}

		// The selection is still filled when the server returned no data, so nothing is awarded.
		if (selectedElement.Count > 0) yield break;

		if(sellType != 2) {
			AudioManager.instance.PlayClip("ui/sell");

			UserItemData item = new UserItemData();
			item.itemType = UserItemDataBase.CATEGORY_USER;
			item.itemId = UserItemDataBase.USER_GOLD;
			// The whole running total is granted as gold and then reset, so a later sale starts
			// from 0.
			item.itemNum = curGold;
			Profile.Instance.getAward((IAward) item, true);
			
			curGold = 0;
		}
		else {
			AudioManager.instance.PlayClip("ui/sell2");

			// This order matches the badgeNum slots, so badgeNum[i] is granted as badgeID[i].
			int[] badgeID = {
				UserItemDataBase.USER_IBADGE,
				UserItemDataBase.USER_CBADGE,
				UserItemDataBase.USER_SBADGE,
				UserItemDataBase.USER_GBADGE	
			 };

			List<UserItemData> awards = new List<UserItemData>();

			for(int i = 0; i < badgeNum.Length; i++) {
				// Slots with nothing in them are left out, so no zero-count awards are made.
				if(badgeNum[i] > 0){
					UserItemData item = new UserItemData();
					item.itemType = UserItemDataBase.CATEGORY_USER;
					item.itemId = badgeID[i];
					item.itemNum = badgeNum[i];
					awards.Add(item);
				}
			}

			// The reversal lists the highest slot's badge first in the award.
			awards.Reverse();
			Profile.Instance.getAward(awards, true);
			badgeNum[0] = badgeNum[1] = badgeNum[2] = badgeNum[3] = 0;
		}

		refresh ();
	}

	/// <summary>
	/// In modes 0 and 1 the checks cover the whole selection, so HighStar outranks Strengthened. In
	/// hero mode each hero is checked in selection order, so the first flagged hero decides which
	/// condition is returned. The high-star mark is any star of Const.TOP_STAR minus 1 or more.
	/// </summary>
	SellCondition GetCurrentSellCondition() {

		if(sellType == 1 || sellType == 0) {
			IPackageData s;
			foreach(object data in selectedElement) {
				s = data as IPackageData;
				if(s.GetStar() >= Const.TOP_STAR - 1) {
					return SellCondition.HighStar;
				}
			}
			
			IStrengthData p;
			foreach(object data in selectedElement) {
				p = data as IStrengthData;
				if(p.GetStrLevel() > 0) {
					return SellCondition.Strengthened;
				}
			}
			
			return SellCondition.Valid;
		}
		else if(sellType == 2) {
			UserHeroData s;
			foreach(object data in selectedElement) {
				s = data as UserHeroData;
				if(s.GetStar() >= Const.TOP_STAR - 1) {
					return SellCondition.HighStar;
				}
				if(s.GetStrLevel() > 0) {
					return SellCondition.Strengthened;
				}
				if(s.level == s.GetInfo().maxLevel) {
					return SellCondition.MaxLevel;
				}
			}
			
			return SellCondition.Valid;
		}

		return SellCondition.Valid;
	}

	/// <summary>
	/// Clears instance so that cells stop seeing this panel, then redraws the other panels that are
	/// still open so they show the changed inventory.
	/// </summary>
	protected override void Terminate () {
		base.Terminate ();
		instance = null;

		if (PackageUI.instance != null) {
			PackageUI.instance.refresh(true);
		}
		if (MainUI.instance != null) {
			MainUI.instance.ToggleCross(false);
		}
		if (FightPrepareUI.instance != null) {
			FightPrepareUI.instance.refresh();
		}

		if(MysteryStoreUI.instance != null) {
			MysteryStoreUI.instance.SetMyCrossIconNum();
		}
	}

}
