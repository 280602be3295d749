/*
 * Drives the hero star-raising screen: the hero selected in the fight-prepare view becomes slot 0,
 * the list offers other heroes of the same star that are not in a formation, and a second pick
 * fills slot 1. refresh rebuilds the list and rebinds both slots; RefreshComposedHeroInfo then
 * shows the result star and whether the result job is certain or a 50/50 split between the two
 * sources.
 */
using UnityEngine;
using System.Collections.Generic;
public class RaiseHeroStarUI : RaiseStarUI
{
	public static RaiseHeroStarUI instance;
	#region 变量
	private int sourceHeroLength = 2;
	/// <summary>
	/// Left false here, so the list keeps the profile order unless this is set.
	/// </summary>
	bool sort ;
	#endregion
	protected override void Initialite()
	{
		base.Initialite();
		instance  = this;
		raiseStarType = RaiseStarType.RaiseStarHero;

		if(FightPrepareUI.instance != null)
		{
			// Slot 0 is filled before refresh because FindByTarget reads it by key.
			raiseStarElements.Add (0, FightPrepareUI.instance.selectedHero);
		}

		SetLabels();
		InitComposedHero();
		refresh();
	}

	#region 进入界面的数据
	void InitComposedHero()
	{
		resultInfo.data = null;
		resultInfo.SetElementName(Const.NAME_DEFAULT);
		resultInfo.SetPhoto("GOD_yxsx_touxiang_0_2");
		resultInfo.SetStar(0);
		job1.enabled = false;
		job2.enabled = false;
		
		prob1.enabled = false;
		prob2.enabled = false;
		
	}
	#endregion
	
	
	
	/// <summary>
	/// 已经选择材料刷新
	/// </summary>
	public  void RefreshChosenElement()
	{
		object hero = null;
		if (raiseStarElements.ContainsKey(0))
		{
			
			if (raiseStarElements.TryGetValue(0, out hero))
			{
				srcInfo1.data = hero;
				srcInfo1.SetMask(false);
			}
		}
		else
		{
			srcInfo1.data = null;
		}
	
		
		if (raiseStarElements.ContainsKey(1))
		{
			
			if (raiseStarElements.TryGetValue(1, out hero ))
			{
				srcInfo2.data = hero ;
				srcInfo2.SetMask(false); 
			}
		}
		else
		{
			srcInfo2.data = null;
		}
	
		RefreshComposedHeroInfo();
	}
	#region 列表对话
	public override void refresh()
	{
		sourceList.setData(GetDisplayHeroList(sort), true);
		RefreshChosenElement();
	}
	List<UserHeroData> GetDisplayHeroList(bool sort)
	{
		
		List<UserHeroData> display = new List<UserHeroData>(Profile.Instance.userHero.ToArray());
		display = display.FindAll(FindByTarget);
		if(sort)
			display.Sort(SortRules);
		// Index 0 selects the hero strings; this also overwrites the tips text written earlier by
		// SetLabels.
		SetEmptyInfo(display.Count == 0, 0);
		return display;
	}
	
	
	bool FindByTarget(UserHeroData v)
	{
		UserHeroData target = raiseStarElements[0] as UserHeroData;
		// Heroes in a formation are excluded here, where the equipment and skill filters test
		// heroId instead.
		return v.IsAbleToRaiseStar() && v != target && !v.IsInFormation() && v.GetStar() == target.GetStar();
	}
	
	int SortRules(UserHeroData v1, UserHeroData v2)
	{
		// Higher star first, then lower id: stars 5 and 3 give 5 first; two 4-star heroes with ids
		// 7 and 4 give 4 first.
		if(v2.GetInfo().star > v1.GetInfo().star)
			return 1;

		if(v2.GetInfo().star < v1.GetInfo().star)
			return -1;

		return v1.id.CompareTo(v2.id);
	}
	#endregion
	
	protected override void Terminate() 
	{

		instance = null;
		// No package view is updated on close, unlike the equipment and skill screens.
		base.Terminate();
	}
	
	public  void RefreshComposedHeroInfo()
	{
		if(raiseStarElements.Count<2)
		{
			job1.enabled= false;
			job2.enabled= false;
			prob1.enabled= false;
			prob2.enabled= false;
			resultInfo.SetStar(0);
			return;
		}

		UserHeroData sourceHero1 = raiseStarElements[0] as UserHeroData;
		UserHeroData sourceHero2 = raiseStarElements[1] as UserHeroData;
		// The result is one star above the first source: two 3-star heroes preview 4 stars.
		resultInfo.SetStar((srcInfo1.data as UserHeroData).GetInfo().star + 1);
		if(sourceHero1.GetInfo().job == sourceHero2.GetInfo().job)
		{
			job2.enabled = true;
			prob2.enabled = true;
			prob2.text = "100%";
			// Jobs are 1-based indexes into Const.HERO_JOB.
			job2.spriteName = Const.HERO_JOB[sourceHero1.GetInfo().job - 1];
		}
		else
		{
			job1.enabled = true;
			job2.enabled = true;
			prob1.enabled = true;
			prob2.enabled = true;
			prob1.text = "50%";
			prob2.text = "50%";
			job1.spriteName = Const.HERO_JOB[sourceHero1.GetInfo().job - 1];
			job2.spriteName = Const.HERO_JOB[sourceHero2.GetInfo().job - 1];
		}
	}
	private void SetLabels()
	{
		title.text = Localization.Get("raisestar_getHero");
		title1.text = Localization.Get("raisestar_source");
		title2.text = Localization.Get("raisestar_source");

		tips.text = Localization.Get("raisestar_choose");
	}

}
