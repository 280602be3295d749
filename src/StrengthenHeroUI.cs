/*
 * Hero version of the strengthen panel: one target hero is fed up to six source heroes, and each
 * strengthen attempt consumes one of them. Candidates come from the profile's hero list, filtered
 * by star, formation and the strengthen table. A toggle button shows them sorted by star or by
 * level. Confirm runs its checks and starts the shared send coroutine on Main.instance.
 * ProcessStrResult applies each result, deletes the consumed hero and deducts gold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StrengthenHeroUI : StrengthenUI, IPushPanel
{
	public static StrengthenHeroUI instance;
	public int lastStrLevel;
	/// <summary>
	/// Chooses the comparer in GetDisplayHeroList; the sort button toggles it.
	/// </summary>
	private SortRule sortRule;
	public StrenthInfoData strInfo;
	public UserHeroData propertyBeforeStr = new UserHeroData();

	protected override void Initialite()
	{
		base.Initialite();
		instance = this;
		strType = StrengthenUI.StrengthenType.StrengthenHero;
		if (FightPrepareUI.instance != null)
		{
			this.targetInfo.data = FightPrepareUI.instance.selectedHero;
		}
		this.strProcess.value = (float)(this.targetInfo.data as UserHeroData).GetStrOffest() * 1f / 100f;
		this.labelProgressNum.text = (this.targetInfo.data as UserHeroData).GetStrOffest().ToString() + "%";
		this.maxStrLevel = (this.targetInfo.data as UserHeroData).GetInfo().maxStrenthLevel;
		this.refresh();
	}

	public override void refresh()
	{
		this.sourceList.setData(this.GetDisplayHeroList(this.sort), true);
		this.RefreshChosenElementments();
	}

	protected override void Terminate()
	{
		instance = null;
		base.Terminate();
		// After teardown, the hero info view is refreshed if it is open, so it shows the new
		// level.
		if (HeroInfoUI.instance != null)
		{
			HeroInfoUI.instance.refresh();
		}
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == this.autoAdd.gameObject)
		{
			this.AutoAddSourceHero();
		}
		else
		{
			if (gameObj == this.confirm.gameObject)
			{
				if (!(this.targetInfo.data as UserHeroData).IsAbleToStrength())
				{
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("heroStr_reachMax"));
					return;
				}
				if (this.strengthenElement.Count == 0)
				{
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("heroStr_noSource"));
					return;
				}
				if (this.CalculateStrengthenMoney() > Profile.Instance.user.gold)
				{
					Main.instance.StartCoroutine(this.LackGold());
					return;
				}
				// Unlike the equipment panel, invalid sources open a popup. Its callback ignores
				// isChoose and removes them, refreshes and sends in one step.
				if (this.ContainInvalidSrc())
				{
					PopUpUI popUpUI = UIManager.Open<PopUpUI>();
					popUpUI.SetPopUI(1, Localization.Get("strength_remove"), null, null, delegate(GameObject o, bool isChoose)
					{
						this.removeInvalid = true;
						this.refresh();
						Main.instance.StartCoroutine(this.SendStrengthenCoroutine());
					}, null);
					return;
				}
				// Hosted on Main.instance, so the send keeps running even if this panel closes
				// first.
				Main.instance.StartCoroutine(this.SendStrengthenCoroutine());
				return;
			}
			else
			{
				if (gameObj == this.btnSort.gameObject)
				{
					// The tip shows the other sort: switching to level ordering displays the star
					// label, and the reverse.
					if (this.sortRule == SortRule.SortByStar)
					{
						this.sortRule = SortRule.SortByLevel;
						this.btnSortTip.text = Localization.Get("fightprepare_sortStar");
					}
					else
					{
						this.sortRule = SortRule.SortByStar;
						this.btnSortTip.text = Localization.Get("fightprepare_sortLevel");
					}
					this.refresh();
				}
				return;
			}
		}
	}

	/// <summary>
	/// Applies one attempt using only the first chosen hero, which must exist. It snapshots the
	/// target's level and stats, then looks up strength data from the target star, source star and
	/// current level. It then raises and clamps the level on success or adds the offset on failure.
	/// </summary>
	protected override bool ProcessStrResult(bool IsSuccess)
	{
		UserHeroData userHeroData = this.targetInfo.data as UserHeroData;
		this.lastStrLevel = userHeroData.strLevel;
		bool result = false;
		userHeroData.CalBaseProperty();
		this.propertyBeforeStr.hp = userHeroData.hp;
		this.propertyBeforeStr.sp = userHeroData.sp;
		this.propertyBeforeStr.ac = userHeroData.ac;
		this.propertyBeforeStr.ap = userHeroData.ap;
		this.propertyBeforeStr.sc = userHeroData.sc;
		this.strInfo = StaticData.Instance.GetStrenghInfo((int)this.strType, userHeroData.GetInfo().star, (this.strengthenElement[0] as UserHeroData).GetInfo().star, userHeroData.strLevel);
		if (IsSuccess)
		{
			userHeroData.strLevel += this.strInfo.raiseLevel;
			userHeroData.strLevel = Mathf.Min(userHeroData.strLevel, userHeroData.GetInfo().maxStrenthLevel);
			result = true;
			userHeroData.strOffset = 0;
			AchievementManager.Instance.UpdateAchievement(AchieveSubType.HeroStrenthenLevel, new object[]
			{
				userHeroData.strLevel,
				userHeroData.heroId
			});
		}
		else
		{
			userHeroData.strOffset += this.strInfo.offset;
		}
		this.targetInfo.data = userHeroData;
		// The source hero is removed from the profile by id before it leaves the chosen list; gold
		// is deducted whether or not the attempt succeeded.
		Profile.Instance.DeleteHeroById((this.strengthenElement[0] as UserHeroData).GetID());
		this.strengthenElement.Remove(this.strengthenElement[0]);
		Profile.Instance.user.AddGold(-this.strInfo.cost);
		this.RefreshChosenElementments();
		this.sourceList.setData(this.GetDisplayHeroList(this.sort), true);
		return result;
	}

	/// <summary>
	/// Filters the profile's heroes with FindByTarget and orders them by the current sortRule. The
	/// empty-state tip uses 0 here, where the equipment panel passes 1.
	/// </summary>
	private List<UserHeroData> GetDisplayHeroList(bool sort)
	{
		List<UserHeroData> list = new List<UserHeroData>(Profile.Instance.userHero.ToArray());
		list = list.FindAll(new Predicate<UserHeroData>(this.FindByTarget));
		if (this.sortRule == SortRule.SortByStar)
		{
			list.Sort(new Comparison<UserHeroData>(this.SortByStar));
		}
		else
		{
			list.Sort(new Comparison<UserHeroData>(this.SortByLevel));
		}
		this.SetEmptyInfo(list.Count == 0, 0);
		return list;
	}

	private bool FindByTarget(UserHeroData v)
	{
		UserHeroData userHeroData = this.targetInfo.data as UserHeroData;
		// Excludes the target itself, heroes of higher star than the target and heroes in a
		// formation.
		if (v == this.targetInfo.data || v.GetInfo().star > userHeroData.GetInfo().star || v.IsInFormation())
		{
			return false;
		}
		if (!base.IsInStrTable(v, userHeroData, StrengthenUI.StrengthenType.StrengthenHero))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Orders by star, then strengthen level, then level, then heroId, all descending.
	/// </summary>
	private int SortByStar(UserHeroData v1, UserHeroData v2)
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
		if (v2.level != v1.level)
		{
			return v2.level.CompareTo(v1.level);
		}
		return v2.heroId.CompareTo(v1.heroId);
	}

	/// <summary>
	/// Orders by level, then star, then strengthen level, then heroId, all descending.
	/// </summary>
	private int SortByLevel(UserHeroData v1, UserHeroData v2)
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
		if (v2.strLevel != v1.strLevel)
		{
			return v2.strLevel.CompareTo(v1.strLevel);
		}
		return v2.heroId.CompareTo(v1.heroId);
	}

	/// <summary>
	/// Star descending, then lowest strengthen level and lowest level first, then heroId
	/// descending.
	/// </summary>
	private int AutoAddSort(UserHeroData v1, UserHeroData v2)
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
		if (v2.level != v1.level)
		{
			return v1.level.CompareTo(v2.level);
		}
		return v2.heroId.CompareTo(v1.heroId);
	}

	private void AutoAddSourceHero()
	{
		UserHeroData userHeroData = this.targetInfo.data as UserHeroData;
		if (!userHeroData.IsAbleToStrength())
		{
			PopUpUI popUpUI = UIManager.Open<PopUpUI>();
			popUpUI.SetPopUI(0, Localization.Get("strength_notValid"), string.Empty, null, null, null);
			return;
		}
		if (this.strengthenElement.Count == 6)
		{
			PopUpUI popUpUI = UIManager.Open<PopUpUI>();
			popUpUI.SetPopUI(0, Localization.Get("strength_tipsArrayFull"), string.Empty, null, null, null);
			return;
		}
		// Free slots are 6 minus the chosen count, capped by the candidates: 5 chosen and 4
		// candidates gives min(1, 4) = 1.
		int num = 6 - this.strengthenElement.Count;
		List<UserHeroData> list = new List<UserHeroData>(Profile.Instance.userHero.ToArray());
		list = list.FindAll(new Predicate<UserHeroData>(this.FindByTarget));
		// Candidates must pass both the display filter and the auto-fill filter before the first
		// num are taken.
		list = list.FindAll(new Predicate<UserHeroData>(this.NotInSourceArrays));
		list.Sort(new Comparison<UserHeroData>(this.AutoAddSort));
		num = ((num <= list.Count) ? num : list.Count);
		if (num == 0)
		{
			UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("strength_tipsNoHeroAdd"));
			return;
		}
		for (int i = 0; i < num; i++)
		{
			this.strengthenElement.Add(list[i]);
		}
		this.refresh();
	}

	private bool NotInSourceArrays(UserHeroData v)
	{
		// Auto-fill only uses heroes that are below TOP_STAR - 1 stars, are not at their cap, have
		// strengthen level 0 or below and level 1 or below, and are not already chosen.
		return v.GetStar() < Const.TOP_STAR - 1 && v.GetStrLevel() != v.GetInfo().maxStrenthLevel && v.GetStrLevel() <= 0 && v.level <= 1 && !this.strengthenElement.Contains(v);
	}

	protected override void SetLabels()
	{
		this.tips.text = Localization.Get("strength_tips");
		this.confirmBtn.text = Localization.Get("strength_confirm");
		this.title.text = Localization.Get("strength_sourceArray");
		this.strengthHeroTitle.text = Localization.Get("strength_hero");
		this.strengthSourceTitle.text = Localization.Get("strength_source");
		this.emptyInfoTips.text = Localization.Get("strength_choose");
	}
}
