/*
 * Modal listing boss awards in two tabs: tab 0 shows section-rank, then percent, then
 * assigned-rank awards, and tab 1 shows the times awards in reverse order. Clicking a tab rebuilds
 * the list from the tab's selectIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BossAwardListUI : BaseBossAwardListUI, IModal
{
	protected override void Initialite()
	{
		base.Initialite();
        List<string> tabsNames = new List<string>();
        tabsNames.Add(Localization.Get("boss_rank_tab1"));
        tabsNames.Add(Localization.Get("boss_rank_tab2"));
        this.tabs.setData(tabsNames);
        this.tabs.onContentClick += TabClickHandler;
        this.refresh();
	}

    private void refresh()
    {
        // Opening the modal always starts on tab 0.
        tabs.SetSelected(0);
        setAwardListInfo(0);
    }

    private void setAwardListInfo(int groupId)
    {
        // The old rows are cleared before new data is set; any groupId other than 0 or 1 leaves
        // the list empty.
        this.awardList.clearDatas(false);
        List<AwardInfoData> awardInfoDatas = new List<AwardInfoData>();
        if (groupId == 0)
        {
            List<AwardInfoData> AssignRankDatas = StaticData.Instance.getAwardByType(AwardInfoData.BOSS_AWARD, AwardInfoData.ASSIGN_RANK);
            List<AwardInfoData> SectionRankDatas = StaticData.Instance.getAwardByType(AwardInfoData.BOSS_AWARD, AwardInfoData.SECTION_RANK);
            List<AwardInfoData> SectionRankPercentDatas = StaticData.Instance.getAwardByType(AwardInfoData.BOSS_AWARD, AwardInfoData.SECTION_RANK_PERCENT);
            awardInfoDatas.AddRange(SectionRankDatas);
            awardInfoDatas.AddRange(SectionRankPercentDatas);
            awardInfoDatas.AddRange(AssignRankDatas);
        }
        else if (groupId == 1)
        {
            List<AwardInfoData> TimesDatas = StaticData.Instance.getAwardByType(AwardInfoData.BOSS_AWARD, AwardInfoData.TIMES);
            // Reverse changes the list returned by getAwardByType in place.
            TimesDatas.Reverse();
            awardInfoDatas.AddRange(TimesDatas);
        }
        awardList.setData(awardInfoDatas, true);
    }

    private void TabClickHandler(UIGroup content, GameObject gameObj)
    {
        setAwardListInfo(content.selectIndex);
    }

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == this.btnClose.gameObject)
		{
			UIManager.Close(this);
		}
	}
}
