/*
 * Modal list of tower rank rewards with two tabs. Tab 0 lists section rank, section percent and
 * assigned rank awards, in that order. Tab 1 lists the times awards in the reverse of the order
 * StaticData returns. Each tab click clears the award list and refills it for the clicked tab
 * index.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TowerAwardListUI : BaseBossAwardListUI, IModal {

    protected override void Initialite() {
        base.Initialite();

        List<string> labels = new List<string>();
        labels.Add(Localization.Get("boss_rank_tab1"));
        labels.Add(Localization.Get("boss_rank_tab2"));
        tabs.setData(labels);
        tabs.onContentClick += TabClickHandler;

        refresh();
    }

    /// <summary>
    /// Hides the base refresh; opening always starts on the first tab.
    /// </summary>
    new void refresh() {
        tabs.SetSelected(0);
        setAwardListInfo(0);
    }

    void setAwardListInfo(int groupId) {
        // Any group id other than 0 or 1 leaves the list empty.
        awardList.clearDatas(false);
        List<AwardInfoData> infos = new List<AwardInfoData>();
        if (groupId == 0) {
            List<AwardInfoData> assignRank = StaticData.Instance.getAwardByType(AwardInfoData.DRAGON_TOWER_AWARD, AwardInfoData.ASSIGN_RANK);
            List<AwardInfoData> sectionRank = StaticData.Instance.getAwardByType(AwardInfoData.DRAGON_TOWER_AWARD, AwardInfoData.SECTION_RANK);
            List<AwardInfoData> sectionPercent = StaticData.Instance.getAwardByType(AwardInfoData.DRAGON_TOWER_AWARD, AwardInfoData.SECTION_RANK_PERCENT);
            infos.AddRange(sectionRank);
            infos.AddRange(sectionPercent);
            infos.AddRange(assignRank);
        } else if (groupId == 1) {
            List<AwardInfoData> assignTimes = StaticData.Instance.getAwardByType(AwardInfoData.DRAGON_TOWER_AWARD, AwardInfoData.TIMES);
            // Reverse works in place on the returned list before it is copied into infos.
            assignTimes.Reverse();
            infos.AddRange(assignTimes);
        }
        awardList.setData(infos, true);
    }


    private void TabClickHandler(UIGroup content, GameObject gameObj) {
        setAwardListInfo(content.selectIndex);
    }

    protected override void ButtonClickHandler(GameObject gameObj) {
        // Only the close button is handled; other buttons do nothing.
        if (gameObj == btnClose.gameObject) {
            UIManager.Close(this);
        }
    }
}
