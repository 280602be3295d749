/*
 * Drives the skill star-raising screen: the skill shown in the package view becomes slot 0, the
 * list offers other skills of the same star with heroId 0, and a second pick fills slot 1. refresh
 * rebuilds the list and rebinds both slots and the result preview; on close the package view
 * selects the skill whose id composedElementID holds.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaiseSkillStarUI : RaiseStarUI
{
	public static RaiseSkillStarUI instance;
	private int sourceEquipLength = 2;
	bool sort;
	
	protected override void Initialite()
	{
		base.Initialite();
		instance  = this;
		raiseStarType = RaiseStarType.RaiseStarSkill;
		
		if(PackageUI.instance != null && PackageUI.instance.displayElement != null)
		{
			// Slot 0 has to exist before refresh, since FindByTarget reads it by key.
			raiseStarElements.Add(0,PackageUI.instance.displayElement);
		}

		SetLabels();
		InitcomposedElementID();
		refresh();
	}
	
	#region 进入界面的数据
	void InitcomposedElementID()
	{
		resultInfo.data = null;
		resultInfo.SetElementName(Const.NAME_DEFAULT);
		resultInfo.SetPhoto("GOD_zbsx_touxiang_0_1");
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
	public  void RefreshChosenElementments()
	{
		object equipment = null;
		if (raiseStarElements.ContainsKey(0))
		{
			if (raiseStarElements.TryGetValue(0, out equipment))
			{
				srcInfo1.data = equipment;
				srcInfo1.SetMask(false);
			}
		}
		else
		{
			srcInfo1.data = null;
		}
	
		if (raiseStarElements.ContainsKey(1))
		{	
			if (raiseStarElements.TryGetValue(1, out equipment ))
			{
				srcInfo2.data = equipment ;
				srcInfo2.SetMask(false); 
			}
		}
		else
		{
			srcInfo2.data = null;
		}
		// Called after the slots are bound because the preview reads srcInfo1.data.
		RefreshcomposedElementIDInfo();
	}
	#region 列表对话
	public override void refresh()
	{
		sourceList.setData(GetDisplayElement(sort), true);
		RefreshChosenElementments();
	}
	List<UserSkillData> GetDisplayElement(bool sort)
	{
		
		List<UserSkillData> display = new List<UserSkillData>(Profile.Instance.userSkill.ToArray());
		display = display.FindAll(FindByTarget);
		display.Sort(SortRules);
		// Index 2 selects the skill strings in SetEmptyInfo.
		SetEmptyInfo(display.Count == 0, 2);
		return display;
	}
	
	
	bool FindByTarget(UserSkillData v)
	{
		UserSkillData target = raiseStarElements[0] as UserSkillData;
		// Lists only skills with heroId 0 that can raise star, are not the target and share its
		// star.
		return v.heroId==0 && v.IsAbleToRaiseStar() && v != target && v.GetStar() == target.GetStar();
	}
	
	int SortRules(UserSkillData v1, UserSkillData v2)
	{
		// Highest id first.
		return  v2.id.CompareTo(v1.id);
	}
	#endregion
	
	protected override void Terminate() 
	{
		instance = null;
		base.Terminate();
		if(PackageUI.instance)
		{
			// Selects the newly composed skill in the package view and redraws it.
			PackageUI.instance.selectedData = Profile.Instance.GetSkillById(composedElementID);
			PackageUI.instance.refresh(true);	
		}
	}
	
	public  void RefreshcomposedElementIDInfo()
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
		
		UserSkillData sourceelement1 = raiseStarElements[0] as UserSkillData;
		UserSkillData sourceelement2 = raiseStarElements[1] as UserSkillData;
		resultInfo.SetStar((srcInfo1.data as UserSkillData).GetInfo().star + 1);		
		// Matching jobs give a certain result, shown as 100% on the second tag; different jobs
		// show both tags at 50%.
		if(sourceelement1.GetInfo().job == sourceelement2.GetInfo().job)
		{

			job2.enabled = true;
			prob2.enabled = true;
			prob2.text = "100%";
			job2.spriteName = GetJobTag(sourceelement1.GetInfo().job);
		}
		else
		{
			job1.enabled = true;
			job2.enabled = true;
			prob1.enabled = true;
			prob2.enabled = true;
			prob1.text = "50%";
			prob2.text = "50%";
			job1.spriteName = GetJobTag(sourceelement1.GetInfo().job);
			job2.spriteName = GetJobTag(sourceelement2.GetInfo().job);
		}
		
		
	}

	string GetJobTag(int job)
	{
		// Job 0 maps to index 3, other jobs are 1-based: job 2 gives index 1, job 0 gives index 3.
		return Const.HERO_JOB[(job == 0) ? 3 : job-1];
	}

	
	
	private void SetLabels()
	{
		title.text = Localization.Get("raisestarSkill_getSkill");
		title1.text = Localization.Get("raisestarSkill_source");
		title2.text = Localization.Get("raisestarSkill_source");
	}

	
	
	
}
