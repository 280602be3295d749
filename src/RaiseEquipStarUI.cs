/*
 * Drives the equipment star-raising screen: the equipment shown in the package view becomes slot
 * 0, the list offers other unworn pieces of the same star, and a second pick fills slot 1. refresh
 * rebuilds the list and then rebinds both slots and the result preview, so each change to
 * raiseStarElements is followed by refresh or RefreshChosenElementments. On close the package view
 * selects the item whose id composedElementID holds.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaiseEquipStarUI : RaiseStarUI
{
	public static RaiseEquipStarUI instance;
	#region 变量
	private int sourceEquipLength = 2;
	bool sort = true;

	#endregion
	protected override void Initialite()
	{
		base.Initialite();
		instance  = this;
		raiseStarType = RaiseStarType.RaiseStarEquip;

		// Slot 0 must be filled before refresh runs, since FindByTarget reads raiseStarElements[0]
		// by key.
		if(PackageUI.instance != null && PackageUI.instance.displayEquip != null)
		{
			raiseStarElements.Add(0,PackageUI.instance.displayEquip);
		}
		SetLabels();
		InitComposedEquipment();
		refresh();
	}

	#region 进入界面的数据
	void InitComposedEquipment()
	{
		// Resets the result preview to a default face at star 0, with both tags and percentages
		// hidden.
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
		// Runs after both slots are bound because the result star is read from srcInfo1.data.
		RefreshComposedEquipInfo();
	}
	#region 列表对话
	public override void refresh()
	{
		sourceList.setData(GetDisplayEquipList(sort), true);
		RefreshChosenElementments();
	}
	List<UserEquipData> GetDisplayEquipList(bool sort)
	{
	
		List<UserEquipData> display = new List<UserEquipData>(Profile.Instance.userEquip.ToArray());
		display = display.FindAll(FindByTarget);
		if(sort)
			display.Sort(SortRules);
		// Index 1 selects the equipment strings in SetEmptyInfo.
		SetEmptyInfo(display.Count == 0, 1);
		return display;
	}


	bool FindByTarget(UserEquipData v)
	{
		UserEquipData target = raiseStarElements[0] as UserEquipData;
		// Keeps pieces with heroId 0 that can raise star, are not the target itself and share the
		// target's star.
		return v.heroId==0 && v.IsAbleToRaiseStar() && v != target && v.GetStar() == target.GetStar();
	}

	int SortRules(UserEquipData v1, UserEquipData v2)
	{
		// Highest id first: ids 5 and 9 list as 9, 5.
		return  v2.id.CompareTo(v1.id);
	}
	#endregion

	protected override void Terminate() 
	{
		instance = null;
		base.Terminate();
		if(PackageUI.instance)
		{
			// Points the package view at the composed equipment, whose id the compose request
			// stores on success.
			PackageUI.instance.selectedData = Profile.Instance.GetEquipById(composedElementID);
			PackageUI.instance.refresh(true);	
		}
	}

	public  void RefreshComposedEquipInfo()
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
		
		UserEquipData sourceEquipment1 = raiseStarElements[0] as UserEquipData;
		UserEquipData sourceEquipment2 = raiseStarElements[1] as UserEquipData;
		// Same slot makes the result slot certain, so only the second tag shows, at 100%;
		// different slots show both tags at 50%. Slots are 1-based, hence the -1 index.
		if(sourceEquipment1.GetInfo().slot == sourceEquipment2.GetInfo().slot)
		{
			job2.enabled = true;
			prob2.enabled = true;
			prob2.text = "100%";
			job2.spriteName = Const.EQUIP_SLOT_TAG[sourceEquipment1.GetInfo().slot - 1];
		}
		else
		{
			job1.enabled = true;
			job2.enabled = true;
			prob1.enabled = true;
			prob2.enabled = true;
			prob1.text = "50%";
			prob2.text = "50%";
			job1.spriteName = Const.EQUIP_SLOT_TAG[sourceEquipment1.GetInfo().slot - 1];
			job2.spriteName = Const.EQUIP_SLOT_TAG[sourceEquipment2.GetInfo().slot - 1];
		}
		resultInfo.SetStar((srcInfo1.data as UserEquipData).GetInfo().star + 1);		
	}
	
	
	private void SetLabels()
	{
		title.text = Localization.Get("raisestarEquip_getEquip");
		title1.text = Localization.Get("raisestarEquip_source");
		title2.text = Localization.Get("raisestarEquip_source");
	}

	
	


}
