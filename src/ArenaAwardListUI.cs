/*
 * Shows the arena reward table in two tabs: tab 0 lists rank rewards and tab 1 lists rewards by
 * challenge count. Initialite fills the tab labels from Localization, hooks tab clicks to
 * setAwardListInfo, and refresh opens on tab 0. Each tab switch clears the award list and rebuilds
 * it from StaticData.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaAwardListUI : BaseBossAwardListUI, IModal
{
	protected override void Initialite()
	{
		base.Initialite();

		List<string> groupName = new List<string>();
		groupName.Add(Localization.Get("boss_rank_tab1"));
		groupName.Add(Localization.Get("boss_rank_tab2"));

		tabs.setData(groupName);
		tabs.onContentClick += TabClickHandler;

		refresh();
	}

	/// <summary> 刷新显示 </summary>
	private void refresh()
	{
		tabs.SetSelected(0);
		setAwardListInfo(0);
	}

	private void setAwardListInfo(int groupId)
	{
		// Cleared first so a tab switch never keeps rows from the previous tab; a groupId other
		// than 0 or 1 leaves the list empty.
		awardList.clearDatas();
		List<AwardInfoData> dataList = new List<AwardInfoData>();
		
		if(groupId == 0){
			List<AwardInfoData> rankList = StaticData.Instance.getAwardByType(AwardInfoData.ARENA_AWARD, AwardInfoData.ASSIGN_RANK);
			List<AwardInfoData> rangeList = StaticData.Instance.getAwardByType(AwardInfoData.ARENA_AWARD, AwardInfoData.SECTION_RANK);
			List<AwardInfoData> percentList = StaticData.Instance.getAwardByType(AwardInfoData.ARENA_AWARD, AwardInfoData.SECTION_RANK_PERCENT);
			// Rows are shown in the order range, percent, then fixed rank, not the order they were
			// fetched.
			dataList.AddRange(rangeList);
			dataList.AddRange(percentList);
			dataList.AddRange(rankList);
		}else if(groupId == 1){
			List<AwardInfoData> timesList = StaticData.Instance.getAwardByType(AwardInfoData.ARENA_AWARD, AwardInfoData.TIMES);
			// Reversed in place, so the challenge-count rewards are shown in the opposite order to
			// the one getAwardByType returns.
			timesList.Reverse();
			dataList.AddRange(timesList);
		}

		// The scroll position goes back to the start before the new rows are set.
		awardList.SetDragAmount(0,true);
		awardList.setData(dataList);
	}

	private void TabClickHandler(UIGroup content, GameObject gameObj)
	{
		setAwardListInfo(content.selectIndex);
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject){
			UIManager.Close(this);
		}
	}
}
