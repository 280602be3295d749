/*
 * Equipment version of the strengthen panel: one target equipment is fed up to six source
 * equipments, and each strengthen attempt consumes one of them. Candidates come from the profile's
 * equipment list, filtered by star, equipped state and the strengthen table, then sorted for
 * display or for auto-fill. Confirm runs its checks before starting the shared send coroutine, and
 * ProcessStrResult applies each result, deducts gold and removes the consumed source. The static
 * instance lets list renderers reach the open panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StrengthenEquipUI : StrengthenUI
{
	public static StrengthenEquipUI instance;
	public StrenthInfoData strInfo;
	public int lastStrLevel;
	public UserEquipData propertyBeforeStr = new UserEquipData();

	protected override void Initialite()
	{
		base.Initialite();
		instance = this;
		strType = StrengthenUI.StrengthenType.StrengthenEquip;
		if (PackageUI.instance != null)
		{
			this.targetInfo.data = PackageUI.instance.selectedData;
		}
		this.btnSort.gameObject.SetActive(false);
		this.btnSortTip.gameObject.SetActive(false);
		// The offset is read as a percentage: an offset of 35 gives a bar value of 0.35 and the
		// label 35%.
		this.strProcess.value = (float)(this.targetInfo.data as UserEquipData).GetStrOffest() * 1f / 100f;
		this.labelProgressNum.text = (this.targetInfo.data as UserEquipData).GetStrOffest().ToString() + "%";
		this.maxStrLevel = (this.targetInfo.data as UserEquipData).GetInfo().maxStrenthLevel;
		this.refresh();
	}

	public override void refresh()
	{
		this.sourceList.setData(this.GetDisplayEquipmentList(this.sort), true);
		this.RefreshChosenElementments();
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == this.autoAdd.gameObject)
		{
			this.AutoAddSourceEquipment();
		}
		else
		{
			if (gameObj == this.confirm.gameObject)
			{
				// Checks run in order: target not maxed, at least one source, enough gold, no
				// invalid sources; the first failure ends the click.
				if (!(this.targetInfo.data as UserEquipData).IsAbleToStrength())
				{
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("equipmentStr_reachMax"));
					return;
				}
				if (this.strengthenElement.Count == 0)
				{
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("equipmentStr_noSource"));
					return;
				}
				if (this.CalculateStrengthenMoney() > Profile.Instance.user.gold)
				{
					Main.instance.StartCoroutine(this.LackGold());
					return;
				}
				// Invalid sources are flagged for removal and the list is refreshed, but nothing
				// is sent; the player must press confirm again.
				if (this.ContainInvalidSrc())
				{
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("strength_remove"));
					this.removeInvalid = true;
					this.refresh();
					return;
				}
				// Started on this component, so the coroutine stops if this panel's object is
				// destroyed or deactivated.
				base.StartCoroutine(this.SendStrengthenCoroutine());
				return;
			}
		}
	}

	private void LackGoldCallback(GameObject go, bool confirm)
	{
		if (confirm)
		{
			UIManager.Open<StoreUI>();
		}
	}

	/// <summary>
	/// Applies one attempt using only the first chosen source, which must exist. It snapshots the
	/// target's level and stats, then looks up strength data from the target star, source star and
	/// current level. It then raises the level or adds the failure offset, and deducts gold either
	/// way.
	/// </summary>
	protected override bool ProcessStrResult(bool IsSuccess)
	{
		bool result = false;
		UserEquipData userEquipData = this.targetInfo.data as UserEquipData;
		this.lastStrLevel = userEquipData.strLevel;
		userEquipData.CalBaseProperty();
		this.propertyBeforeStr.hp = userEquipData.hp;
		this.propertyBeforeStr.sp = userEquipData.sp;
		this.propertyBeforeStr.ac = userEquipData.ac;
		this.propertyBeforeStr.ap = userEquipData.ap;
		this.propertyBeforeStr.sc = userEquipData.sc;
		this.propertyBeforeStr.equipId = userEquipData.equipId;
		this.strInfo = StaticData.Instance.GetStrenghInfo((int)this.strType, userEquipData.GetInfo().star, (this.strengthenElement[0] as UserEquipData).GetInfo().star, userEquipData.strLevel);
		if (IsSuccess)
		{
			userEquipData.strLevel += this.strInfo.raiseLevel;
			// Clamps to the cap: level 8 with raiseLevel 3 and a cap of 10 ends at 10.
			userEquipData.strLevel = Mathf.Min(userEquipData.strLevel, userEquipData.GetInfo().maxStrenthLevel);
			userEquipData.strOffset = 0;
			result = true;
			AchievementManager.Instance.UpdateAchievement(AchieveSubType.EquipMaxLevel, new object[]
			{
				userEquipData.strLevel,
				userEquipData.equipId
			});
		}
		else
		{
			userEquipData.strOffset += this.strInfo.offset;
		}
		Profile.Instance.user.AddGold(-this.strInfo.cost);
		this.targetInfo.data = userEquipData;
		Profile.Instance.userEquip.Remove(this.strengthenElement[0] as UserEquipData);
		this.strengthenElement.Remove(this.strengthenElement[0]);
		this.RefreshChosenElementments();
		this.sourceList.setData(this.GetDisplayEquipmentList(this.sort), true);
		return result;
	}

	private List<UserEquipData> GetDisplayEquipmentList(bool sort)
	{
		List<UserEquipData> list = new List<UserEquipData>(Profile.Instance.userEquip.ToArray());
		list = list.FindAll(new Predicate<UserEquipData>(this.FindContent));
		list.Sort(new Comparison<UserEquipData>(this.SortRules));
		this.SetEmptyInfo(list.Count == 0, 1);
		return list;
	}

	/// <summary>
	/// Keeps equipment that is not above the target's star, is not on a hero, is not the target
	/// itself and is listed in the strengthen table.
	/// </summary>
	private bool FindContent(UserEquipData v)
	{
		UserEquipData userEquipData = this.targetInfo.data as UserEquipData;
		if (v.GetInfo().star > userEquipData.GetInfo().star || v.heroId != 0 || v == userEquipData)
		{
			return false;
		}
		if (!base.IsInStrTable(v, userEquipData, StrengthenUI.StrengthenType.StrengthenEquip))
		{
			return false;
		}
		return true;
	}

	private void AutoAddSourceEquipment()
	{
		UserEquipData userEquipData = this.targetInfo.data as UserEquipData;
		if (!userEquipData.IsAbleToStrength())
		{
			PopUpUI popUpUI = UIManager.Open<PopUpUI>();
			popUpUI.SetPopUI(0, Localization.Get("strength_notValid"), string.Empty, null, null, null);
			return;
		}
		if (this.strengthenElement.Count == 6)
		{
			PopUpUI popUpUI = UIManager.Open<PopUpUI>();
			popUpUI.SetPopUI(0, Localization.Get("equipmentStr_tipsArrayFull"), string.Empty, null, null, null);
			return;
		}
		// Fills only the free slots: with 2 chosen and 3 candidates, num is min(4, 3) = 3.
		int num = 6 - this.strengthenElement.Count;
		List<UserEquipData> list = new List<UserEquipData>(Profile.Instance.userEquip.ToArray());
		list = list.FindAll(new Predicate<UserEquipData>(this.FindContent));
		list.Sort(new Comparison<UserEquipData>(this.AutoAddSortRules));
		// FindAll keeps the sorted order, so the first num candidates are taken.
		list = list.FindAll(new Predicate<UserEquipData>(this.NotInSourceArrays));
		num = ((num <= list.Count) ? num : list.Count);
		if (num == 0)
		{
			UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("equipmentStr_tipsNoEquipAdd"));
			return;
		}
		for (int i = 0; i < num; i++)
		{
			this.strengthenElement.Add(list[i]);
		}
		this.refresh();
	}

	/// <summary>
	/// Display order: star descending, then strengthen level descending, then id descending.
	/// </summary>
	private int SortRules(UserEquipData v1, UserEquipData v2)
	{
		if (v2.GetInfo().star > v1.GetInfo().star)
		{
			return 1;
		}
		if (v2.GetInfo().star < v1.GetInfo().star)
		{
			return -1;
		}
		if (v2.strLevel != v1.strLevel)
		{
			return v2.strLevel.CompareTo(v1.strLevel);
		}
		return v2.id.CompareTo(v1.id);
	}

	/// <summary>
	/// Same as SortRules, except that lower strengthen levels come first within a star.
	/// </summary>
	private int AutoAddSortRules(UserEquipData v1, UserEquipData v2)
	{
		if (v2.GetInfo().star > v1.GetInfo().star)
		{
			return 1;
		}
		if (v2.GetInfo().star < v1.GetInfo().star)
		{
			return -1;
		}
		if (v2.strLevel != v1.strLevel)
		{
			return v1.strLevel.CompareTo(v2.strLevel);
		}
		return v2.id.CompareTo(v1.id);
	}

	private bool NotInSourceArrays(UserEquipData v)
	{
		// Besides skipping chosen items, this rejects equipment whose GetStar() is TOP_STAR - 1 or
		// more and equipment already at its maximum strengthen level.
		return v.GetStar() < Const.TOP_STAR - 1 && v.GetStrLevel() != v.GetInfo().maxStrenthLevel && !this.strengthenElement.Contains(v);
	}

	protected override void Terminate()
	{
		// The instance is cleared first; the package view is then refreshed so it reflects the
		// consumed sources and the new level.
		instance = null;
		base.Terminate();
		if (PackageUI.instance != null)
		{
			PackageUI.instance.refresh(true);
		}
	}

	protected override void SetLabels()
	{
		this.tips.text = Localization.Get("equipmentStr_tips");
		this.confirmBtn.text = Localization.Get("equipmentStr_confirm");
		this.title.text = Localization.Get("equipmentStr_array");
		this.strengthHeroTitle.text = Localization.Get("equipmentStr_target");
		this.strengthSourceTitle.text = Localization.Get("equipmentStr_source");
		this.emptyInfoTips.text = Localization.Get("equipmentStr_emptyInfoTips");
	}
}
