/*
 * Shows a package screen in one of two modes: mode 0 lists the user's equipment and mode 1 their
 * skills, and most methods branch on that field. InitData sets the mode and labels, then calls
 * refresh. refresh rebuilds the filtered, sorted list and then redraws the detail panel for
 * selectedData and the new-item counters. The elementTypes tabs filter the list: tab 0 shows
 * everything, and later tabs map through small index tables to an equipment slot or a skill job.
 * Buttons act on the selected item (strengthen, raise star, hero) or on the whole bag (sell, and a
 * priced bag expansion confirmed through PopUpUI).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PackageUI : BasePackageUI, IPushPanel {
	/// <summary>
	/// Indexed by slot - 1 in RefreshChosenElement, so slots 1 to 5 read weapon, ring, helmet,
	/// cloth, belt.
	/// </summary>
	private readonly string[] EquipTypeNames = {"equipPackage_weapon", "equipPackage_ring", "equipPackage_helmet", "equipPackage_cloth", "equipPackage_belt"};
	/// <summary>
	/// Indexed by skill job; jobs above 3 use index 0.
	/// </summary>
	private readonly string[] SkillTypeNames = {"skillPackage_general", "skillPackage_tank", "skillPackage_attack", "skillPackage_assist"};
	private float origOffset = 252;
	private float selectedOffset = 273;
	/// <summary>
	/// Horizontal gap added after the bag count label's width when the expand button is placed.
	/// </summary>
	private float btnExpandOffset = 40;
	
	/// <summary>
	/// Set in Initialite and cleared in Terminate, so it is non-null only while a package panel is
	/// live.
	/// </summary>
	[HideInInspector]
	public static PackageUI instance;
	[HideInInspector]
	public int curElementSelected = 0;
	private bool sort = false;
	private TweenScale[] packageTab;
	[HideInInspector]
	public int mode = 0;
	public ChosenGlow glow;
	/// <summary>
	/// The item shown in the left panel; it is either a UserEquipData or a UserSkillData, and the
	/// two properties below cast it, giving null for the other kind.
	/// </summary>
	public IPackageData selectedData = null;
	public UserSkillData displayElement {
		get {
			return selectedData as UserSkillData;
		}
	}
	public UserEquipData displayEquip {
		get {
			return selectedData as UserEquipData;
		}
	}
	
	/// <summary>
	/// Wires the glow highlight to the element list and hides the hero button if it exists. It
	/// selects tab 0 before the tab handler is attached, which matches curElementSelected starting
	/// at 0.
	/// </summary>
	protected override void Initialite() {
		base.Initialite();
		instance = this;
		glow = ObjectUtil.Find ("RightAera/ElementList/Glow", transform).GetComponent<ChosenGlow> ();
		glow.targetList = elementList;
		if (btnHero != null) {
			btnHero.gameObject.SetActive(false);
		}
		packageTab = new TweenScale[]{countTab1, countTab2, countTab3, countTab4, countTab5, countTab6};
		elementTypes.SetSelected(0);
		elementTypes.onContentSelected = ElementTabChanged;
	}
	
	protected override void Terminate() {
		base.Terminate();
		instance = null;
	}
	
	/// <summary>
	/// Clears the "new" markers for the current mode, with argument 0, when leaving the screen.
	/// </summary>
	public virtual void TaskBeforeReturnHome() {
		if (mode == 0) {
			Profile.Instance.ClearEquipNewInfo(0);
		} else {
			Profile.Instance.ClearSkillNewInfo(0);
		}
	}
	
	public void InitData(int mode) {
		this.mode = mode;
		// Mode 0 gives "systemTitle_5" and mode 1 gives "systemTitle_6"; SetLabels later writes
		// the same keys.
		titleStr = "systemTitle_" + (mode + 5).ToString();
		if (MainUI.instance != null && this is IPushPanel) {
			MainUI.instance.SetTitle(Localization.Get(titleStr));
		}
		SetLabels();
		refresh();
	}
	
	/// <summary>
	/// saveList is passed through to the list's setData; a tab change passes false.
	/// </summary>
	public void refresh(bool saveList = true) {
		RefreshList(saveList);
		RefreshChosenElement();
	}
	
	/// <summary>
	/// Sets only tabs 2 to 6; their order must match the tables in FindEquipContent and
	/// FindSkillContent and in RefreshCountTag. For equipment, weapon, cloth, helmet, belt and ring
	/// are slots 1, 4, 3, 5, 2.
	/// </summary>
	protected void SetLabels() {
		if (mode == 0) {
			property1.gameObject.SetActive(true);
			property2.gameObject.SetActive(true);
			property3.gameObject.SetActive(true);
			skillEffect.gameObject.SetActive(false);
			tab2.data = Localization.Get("equipPackage_weapon");
			tab3.data = Localization.Get("equipPackage_cloth");
			tab4.data = Localization.Get("equipPackage_helmet");
			tab5.data = Localization.Get("equipPackage_belt");
			tab6.data = Localization.Get("equipPackage_ring");
			titleStr = "systemTitle_5";
		} else if (mode == 1) {
			property1.gameObject.SetActive(false);
			property2.gameObject.SetActive(false);
			property3.gameObject.SetActive(false);
			skillEffect.gameObject.SetActive(true);
			tab2.data = Localization.Get("skillPackage_general");
			tab3.data = Localization.Get("skillPackage_tank");
			tab4.data = Localization.Get("skillPackage_attack");
			tab5.data = Localization.Get("skillPackage_assist");
			// Skill mode has only four type tabs, so the sixth tab is hidden.
			tab6.gameObject.SetActive(false);
			propertyTitle.text = Localization.Get("skillPackage_peroperty");
			titleStr = "systemTitle_6";
		}
	}
	
	/// <summary>
	/// Each tab has two counter badges, for example countTab1 and countTab10, and both get the same
	/// value. That value is the new-item count capped at Const.MAX_TAG_VALUE, and the badge is
	/// hidden when the value is 0.
	/// </summary>
	public void RefreshCountTag() {
		UILabel[] countValues = new UILabel[]{countTabValue1, countTabValue2, countTabValue3, countTabValue4, countTabValue5, countTabValue6};
		UILabel[] countValues0 = new UILabel[]{countTabValue10, countTabValue20, countTabValue30, countTabValue40, countTabValue50, countTabValue60};
		TweenScale[] temp = new TweenScale[]{countTab1, countTab2, countTab3, countTab4, countTab5, countTab6};
		TweenScale[] temp0 = new TweenScale[]{countTab10, countTab20, countTab30, countTab40, countTab50, countTab60};
		
		if (mode == 0) {
			// Position i is tab i: 0 for the "all" tab, then the same slot numbers
			// FindEquipContent uses for tabs 1 to 5.
			int[] equipTypes = new int[]{0, 1, 4, 3, 5, 2};
			int count = 0;
			for (int i = 0; i < equipTypes.Length; i++) {
				count = Mathf.Min(Profile.Instance.GetNewEquipCount(equipTypes[i]), Const.MAX_TAG_VALUE);
				countValues[i].text = countValues0[i].text = count.ToString();
				temp[i].gameObject.SetActive(count > 0);
				temp0[i].gameObject.SetActive(count > 0);
			}
		}
		if (mode == 1) {
			// The "all" tab passes -1 and tabs 1 to 4 pass jobs 0 to 3; with only five entries,
			// the sixth badge pair is hidden below.
			int[] equipTypes = new int[]{-1, 0, 1, 2, 3};
			int count = 0;
			for (int i = 0; i < equipTypes.Length; i++) {
				count = Mathf.Min(Profile.Instance.GetNewSkillCount(equipTypes[i]), Const.MAX_TAG_VALUE);
				countValues[i].text = countValues0[i].text = count.ToString();
				temp[i].gameObject.SetActive(count > 0);
				temp0[i].gameObject.SetActive(count > 0);
			}
			countTab6.gameObject.SetActive(false);
			countTab60.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows whole-bag usage against the limit, not the filtered tab; for example, 37 items with
	/// equipLimit 50 shows "37/50".
	/// </summary>
	public void RefreshBagInfo() {
		if (mode == 0) {
			bagCount.text = Profile.Instance.userEquip.Count.ToString() + "/" + Profile.Instance.user.equipLimit.ToString();
		} else {
			bagCount.text = Profile.Instance.userSkill.Count.ToString() + "/" + Profile.Instance.user.skillLimit.ToString();
		}
		btnExpand.transform.localPosition = bagCount.transform.localPosition + new Vector3(bagCount.width + btnExpandOffset, 0, 0);
	}
	
	/// <summary>
	/// Filters the bag by the current tab, splits the result by whether heroId is set, sorts each
	/// part, and lists items worn by heroes first.
	/// </summary>
	public virtual void RefreshList(bool saveList = true) {
		if (mode == 0) {
			List<UserEquipData> total = Profile.Instance.userEquip.FindAll(FindEquipContent);
			List<UserEquipData> subListNotAttached = total.FindAll(FindEquipNotAttachedToHero);
			List<UserEquipData> subListAttached = total.FindAll(FindEquipAttachedToHero);
			
			subListAttached.Sort(EquipSortRule);
			subListNotAttached.Sort(EquipSortRule);
			subListAttached.AddRange(subListNotAttached);

			bagCount.text = Profile.Instance.userEquip.Count.ToString() + "/" + Profile.Instance.user.equipLimit.ToString();

			// A selection that is null, of the other mode's type, or filtered out by the tab is
			// not found, so the first listed item, or null for an empty list, becomes the
			// selection.
			if (!subListAttached.Contains(selectedData as UserEquipData)) {
				selectedData = subListAttached.Count > 0 ? subListAttached[0] : null;
			}
			elementList.setData(subListAttached, saveList);
			SetEmptyInfo(subListAttached.Count == 0, 0);
		} else if (mode == 1) {
			List<UserSkillData> total = Profile.Instance.userSkill.FindAll(FindSkillContent);
			List<UserSkillData> subListNotAttached = total.FindAll(FindSkillNotAttachedToHero);
			List<UserSkillData> subListAttached = total.FindAll(FindSkillAttachedToHero);
			
			subListNotAttached.Sort(SkillSortRule);
			subListAttached.Sort(SkillSortRule);
			subListAttached.AddRange(subListNotAttached);

			bagCount.text = Profile.Instance.userSkill.Count.ToString() + "/" + Profile.Instance.user.skillLimit.ToString();
			if (!subListAttached.Contains(selectedData as UserSkillData)) {
				selectedData = subListAttached.Count > 0 ? subListAttached[0] : null;
			}
			elementList.setData(subListAttached, saveList);
			SetEmptyInfo(subListAttached.Count == 0, 1);
		}
		// The label width changes with its text, so the expand button is placed again after each
		// update.
		btnExpand.transform.localPosition = bagCount.transform.localPosition + new Vector3(bagCount.width + btnExpandOffset, 0, 0);
		
		elementList.setSelected((object)selectedData);
	}
	
	/// <summary>
	/// Rebuilds only when the tab index actually changed, and passes false so the list is not
	/// saved.
	/// </summary>
	private void ElementTabChanged(UIGroup groupPanel, GameObject go, bool isSelected) {
		if (curElementSelected != elementTypes.selectIndex) {
			curElementSelected = elementTypes.selectIndex;
			refresh(false);
		}
	}
	
	/// <summary>
	/// The counters are updated even when nothing is selected; with no selection the whole left
	/// panel is hidden.
	/// </summary>
	public void RefreshChosenElement() {
		RefreshCountTag();
		if (selectedData == null) {
			leftAera.gameObject.SetActive(false);
		} else {
			leftAera.gameObject.SetActive(true);
			if (mode == 0) {
				name.text = displayEquip.GetInfo().name;
				// The slot must be between 1 and 5 to index EquipTypeNames.
				typeValue.text = Localization.Get(EquipTypeNames[displayEquip.GetInfo().slot - 1]);
				starTag.SetLevelStarCount(displayEquip.GetInfo().star);
				strengthenValue.text = "+" + displayEquip.strLevel.ToString();
				SetEquipProperty(propertyTitle1, propertyTitle2, propertyTitle3, propertyValue1, propertyValue2, propertyValue3, displayEquip);
				starValue.text = string.Empty;
				equipPic.mainTexture = Util.GetIconTexture(displayEquip.GetInfo().icon, false);
				equipFrame.spriteName = Const.AWARD_FRAME_NAMES[displayEquip.GetInfo().star];
				// A heroId of 0 means the item is not worn; otherwise the wearing hero's job
				// sprite (HERO_JOB at job - 1), level and data are shown.
				if (displayEquip.heroId == 0) {
					equipHost.gameObject.SetActive(false);
				} else {
					equipHost.gameObject.SetActive(true);
					UserHeroData temp = Profile.Instance.GetHeroById(displayEquip.heroId);
					jobLabel.text = string.Empty;
					jobSprite.enabled = true;
					jobSprite.spriteName = Const.HERO_JOB[temp.GetInfo().job - 1];
					hostLevel.text = temp.level.ToString();
					hostInfo.data = temp;
				}
			} else if (mode == 1) {
				name.text = displayElement.GetInfo().name;
				// Jobs above 3 are shown with the general label.
				typeValue.text = Localization.Get(SkillTypeNames[displayElement.GetInfo().job > 3 ? 0 : displayElement.GetInfo().job]);
				starTag.SetLevelStarCount(displayElement.GetInfo().star);
				// For skills the "+" value is the info's level, whereas equipment shows strLevel.
				strengthenValue.text = "+" + displayElement.GetInfo().level.ToString();
				starValue.text = string.Empty;
				skillEffectDescribe.text = displayElement.GetInfo().desc;
				// Clamps the star to the last frame index; for example, with 6 frame names a
				// 7-star skill uses index 5.
				equipFrame.spriteName = Const.AWARD_FRAME_NAMES[Math.Min((displayElement.GetInfo().star), Const.AWARD_FRAME_NAMES.Length - 1)];
				// Falls back to the skill's name as the icon key when the icon string is null or
				// empty.
				equipPic.mainTexture = Util.GetIconTexture(string.IsNullOrEmpty(displayElement.GetInfo().icon) ? displayElement.GetInfo().name : displayElement.GetInfo().icon, false);
				if (displayElement.heroId == 0) {
					equipHost.gameObject.SetActive(false);
				} else {
					equipHost.gameObject.SetActive(true);
					UserHeroData temp = Profile.Instance.GetHeroById(displayElement.heroId);
					jobLabel.text = string.Empty;
					jobSprite.enabled = true;
					jobSprite.spriteName = Const.HERO_JOB[temp.GetInfo().job - 1];
					hostLevel.text = temp.level.ToString();
					hostInfo.data = temp;
				}
			}
		}
	}
	
	/// <summary>
	/// Fills the three title/value pairs from the first three valid property indices. With fewer
	/// than three indices it returns early and the labels keep their previous text. Names come from
	/// the equip's info and values from the equip after CalBaseProperty.
	/// </summary>
	private void SetEquipProperty(UILabel title1, UILabel title2, UILabel title3, UILabel value1, UILabel value2, UILabel value3, UserEquipData equip) {
		int[] cur = equip.GetInfo().GetValidProperty();
		if (cur.Length < 3) {
			return;
		}
		equip.CalBaseProperty();
		title1.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(cur[0]));
		value1.text = equip.GetPropertyByIndex(cur[0]).ToString();
		title2.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(cur[1]));
		value2.text = equip.GetPropertyByIndex(cur[1]).ToString();
		title3.text = Localization.Get(equip.GetInfo().GetPropertyNameByIndex(cur[2]));
		value3.text = equip.GetPropertyByIndex(cur[2]).ToString();
	}
	
	/// <summary>
	/// The strengthen, raise-star and hero buttons act only when an item is selected; sell and
	/// expand work without a selection.
	/// </summary>
	protected override void ButtonClickHandler(GameObject gameObj) {
		if (selectedData != null) {
			if (mode == 0) {
				if (gameObj == btnStrengthen.gameObject) {
					if (displayEquip.IsAbleToStrength()) {
						UIManager.Open<StrengthenEquipUI>();
					} else {
						PopUpUI popUI = UIManager.Open<PopUpUI>();
						popUI.SetPopUI(0, Localization.Get("equipPackage_cannotStr"));
					}
				} else if (gameObj == btnRaiseStar.gameObject) {
					// An item worn by a hero cannot have its star raised; the return skips the
					// rest of the handler.
					if (displayEquip.heroId != 0) {
						UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("raisestarEquip_withhero"));
						return;
					}
					if (displayEquip.IsAbleToRaiseStar()) {
						UIManager.Open<RaiseEquipStarUI>();
					} else {
						PopUpUI popUI = UIManager.Open<PopUpUI>();
						// A 6-star item gets the top-star message instead of the general one.
						if (displayEquip.GetStar() == 6) {
							popUI.SetPopUI(Localization.Get("equipPackage_cannotRaiseTopStar0"));
						} else {
							popUI.SetPopUI(Localization.Get("equipPackage_cannotRaise"));
						}
					}
				} else if (gameObj == btnHero.gameObject) {
					// These static fields are set before FightPrepareUI opens.
					FightPrepareUI.isPackage = true;
					FightPrepareUI.playMode = BattleMode.NONE;
					UIManager.Open<FightPrepareUI>();
				}
			}
			
			if (mode == 1) {
				if (gameObj == btnStrengthen.gameObject) {
					if (displayElement.IsAbleToStrength()) {
						UIManager.Open<StrengthenSkillUI>();
					} else {
						PopUpUI popUI = UIManager.Open<PopUpUI>();
						popUI.SetPopUI(Localization.Get("equipPackage_cannotStr"));
					}		
				} else if (gameObj == btnRaiseStar.gameObject) {
					if (displayElement.heroId != 0) {
						UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("raisestarSkill_withhero"));
						return;
					}
					if (displayElement.IsAbleToRaiseStar()) {
						UIManager.Open<RaiseSkillStarUI>();
					} else {
						PopUpUI popUI = UIManager.Open<PopUpUI>();
						if (displayElement.GetStar() == 6) {
							popUI.SetPopUI(Localization.Get("equipPackage_cannotRaiseTopStar1"));
						} else {
							popUI.SetPopUI(Localization.Get("equipPackage_cannotRaise"));
						}
					}
				} else if (gameObj == btnHero.gameObject) {
					FightPrepareUI.isPackage = true;
					FightPrepareUI.playMode = BattleMode.NONE;
					UIManager.Open<FightPrepareUI>();
				}
			}
		}
		
		// Sell checks the whole bag, not the filtered list, and passes the current tab index to
		// SellUI.
		if (gameObj == btnSell.gameObject) {
			if (mode == 0) {
				if (Profile.Instance.userEquip.Count > 0) {
					SellUI sellui = UIManager.Open<SellUI>();
					sellui.InitData(SellType.SEquip, elementTypes.selectIndex);
				} else {
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("equipPackage_NoSrcSell"));
				}
			} else {
				if (Profile.Instance.userSkill.Count > 0) {
					SellUI sellui = UIManager.Open<SellUI>();
					sellui.InitData(SellType.SSkill, elementTypes.selectIndex);
				} else {
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("skillPackage_NoSrcSell"));
				}
			}
		}

		// The check is strictly less: with cash 200 and a price of 200, the confirmation popup
		// opens, while 199 opens the charge prompt instead.
		if (gameObj == btnExpand.gameObject && mode == 1) {
			int budget = BagInfoData.GetExpandPrice(Profile.Instance.user.skillLimit);
			if (Profile.Instance.user.cash < budget) {
				Profile.Instance.ChargePopUI(2);
				return;
			}
			// The "bagLimit_type3" key names the skill bag and "bagLimit_type2" below names the
			// equipment bag, matching the LimitType numbers.
			UIManager.Open<PopUpUI>().SetPopUI(2, Util.TranslateWildcard(string.Format(Localization.Get("equipPackage_expBag"), budget.ToString(), Const.BAG_EXPAND_NUMBER, Localization.Get("bagLimit_type3"))), null, null, (ChooseDelegate)ExpandBag);
		} else if(gameObj == btnExpand.gameObject && mode == 0) {
			int budget = BagInfoData.GetExpandPrice(Profile.Instance.user.equipLimit);
			if (Profile.Instance.user.cash < budget) {
				Profile.Instance.ChargePopUI(2);
				return;
			}
			UIManager.Open<PopUpUI>().SetPopUI(2, Util.TranslateWildcard(string.Format(Localization.Get("equipPackage_expBag"), budget.ToString(), Const.BAG_EXPAND_NUMBER, Localization.Get("bagLimit_type2"))), null, null, (ChooseDelegate)ExpandBag);
		}
	}
	
	/// <summary>
	/// Recomputes the price from the current limit when the popup answers. mode + 2 gives bag type
	/// 2 for equipment and 3 for skills, and the request is sent only on confirm when CheckPrice
	/// passes.
	/// </summary>
	private void ExpandBag(GameObject go, bool confirm) {
		int budget = BagInfoData.GetExpandPrice(mode == 0 ? Profile.Instance.user.equipLimit : Profile.Instance.user.skillLimit);

		if (confirm && Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, UserItemDataBase.USER_CASH, budget, false)) {
			RpcAddbag rpc = new RpcAddbag(mode + 2);
			rpc.price = budget;
			Main.instance.StartCoroutine(rpc.GetRequestEnum());
		}
	}
	
	bool FindEquipAttachedToHero(UserEquipData v) {
		return v.heroId != 0;
	}
	
	bool FindEquipNotAttachedToHero(UserEquipData v) {
		return v.heroId == 0;
	}
	
	bool FindSkillAttachedToHero(UserSkillData v) {
		return v.heroId != 0;
	}
	
	bool FindSkillNotAttachedToHero(UserSkillData v) {
		return v.heroId == 0;
	}
	
	/// <summary>
	/// Tab 0 accepts everything; tab i accepts slot equipTypes[i - 1], so tab 2 shows slot 4
	/// (cloth).
	/// </summary>
	bool FindEquipContent(UserEquipData v) {
		int[] equipTypes = new int[]{1, 4, 3, 5, 2};
		if (elementTypes.selectIndex == 0) {
			return true;
		} else {
			return v.GetInfo().slot == equipTypes[elementTypes.selectIndex - 1];
		}
	}
	
	/// <summary>
	/// Tab i accepts job i - 1. A skill with a job above 3 matches no type tab and appears only
	/// under tab 0.
	/// </summary>
	bool FindSkillContent(UserSkillData v) {
		int[] skillTypes = new int[]{0, 1, 2, 3};
		if (elementTypes.selectIndex == 0) {
			return true;
		} else {
			return v.GetInfo().job == skillTypes[elementTypes.selectIndex - 1];
		}
	}
	
	/// <summary>
	/// Orders by higher star first, then by slot rank, then by higher strengthen level, then by
	/// higher id. The ranks for slots 1 to 5 are 5, 1, 3, 4, 2, giving weapon, cloth, helmet, belt,
	/// ring, the same order as the tabs.
	/// </summary>
	int EquipSortRule(UserEquipData v1, UserEquipData v2) {
		int[] equipSort = new int[]{5, 1, 3, 4, 2};
		if (v1.GetStar() != v2.GetStar()) {
			return v2.GetStar().CompareTo(v1.GetStar());
		}
		if (equipSort[v2.GetInfo().slot - 1] != equipSort[v1.GetInfo().slot - 1]) {
			return equipSort[v2.GetInfo().slot - 1].CompareTo(equipSort[v1.GetInfo().slot - 1]);
		} else {
			if (v1.GetStrLevel() != v2.GetStrLevel()) {
				return v2.GetStrLevel().CompareTo(v1.GetStrLevel());
			}
		}
		return v2.id.CompareTo(v1.id);
	}
		
	/// <summary>
	/// Follows the same chain as EquipSortRule: higher star, then job rank, then higher strengthen
	/// level, then higher id, so items with different ids never compare equal.
	/// </summary>
	int SkillSortRule(UserSkillData v1, UserSkillData v2) {
		// Indexed by job, so jobs 0 to 3 rank in that order; jobs above 3 rank as job 0, as in the display.
		int[] skillSort = new int[]{3, 2, 1, 0};
		if (v1.GetStar() != v2.GetStar()) {
			return v2.GetStar().CompareTo(v1.GetStar());
		}
		int job1 = v1.GetInfo().job > 3 ? 0 : v1.GetInfo().job;
		int job2 = v2.GetInfo().job > 3 ? 0 : v2.GetInfo().job;
		if (skillSort[job2] != skillSort[job1]) {
			return skillSort[job2].CompareTo(skillSort[job1]);
		} else {
			if (v1.GetStrLevel() != v2.GetStrLevel()) {
				return v2.GetStrLevel().CompareTo(v1.GetStrLevel());
			}
		}
		return v2.id.CompareTo(v1.id);
	}
	
	/// <summary>
	/// The mode parameter hides the field of the same name; when the list is not empty, the tip is
	/// hidden and its label cleared.
	/// </summary>
	void SetEmptyInfo(bool empty, int mode) {
		emptyTips.gameObject.SetActive(empty);
		noSourceLabel.text = !empty ? string.Empty : (mode == 0 ? Localization.Get("equipPackage_NoSrc") : Localization.Get("skillPackage_NoSrc"));
	}
}
