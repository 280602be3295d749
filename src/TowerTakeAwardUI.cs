/*
 * Modal that shows the tower awards earned in the last ranking period and lets the player claim
 * them. refresh copies the last rank, percent and times into Profile's award fields. When
 * lastAward is 1, it keeps each award whose range holds those values; otherwise the list is empty.
 * Taking the award closes the panel, waits for the award request, then refreshes TowerUI if it is
 * open.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TowerTakeAwardUI : BaseBossTakeAwardUI, IModal {

    protected override void Initialite() {
        base.Initialite();
        refresh();
    }

    new void refresh() {
        Profile.Instance.awardRank = Profile.Instance.userTower.lastRank;
        Profile.Instance.awardPercent = Profile.Instance.userTower.lastPercent;
        Profile.Instance.awardTimes = Profile.Instance.userTower.lastTimes;

        List<AwardInfoData> infos = new List<AwardInfoData>();
        if (Profile.Instance.userTower.lastAward == 1) {
            List<AwardInfoData> assignRank = StaticData.Instance.getAwardByType(AwardInfoData.DRAGON_TOWER_AWARD, AwardInfoData.ASSIGN_RANK);
            List<AwardInfoData> sectionRank = StaticData.Instance.getAwardByType(AwardInfoData.DRAGON_TOWER_AWARD, AwardInfoData.SECTION_RANK);
            List<AwardInfoData> sectionPercent = StaticData.Instance.getAwardByType(AwardInfoData.DRAGON_TOWER_AWARD, AwardInfoData.SECTION_RANK_PERCENT);
            List<AwardInfoData> timesRank = StaticData.Instance.getAwardByType(AwardInfoData.DRAGON_TOWER_AWARD, AwardInfoData.TIMES);
            foreach (AwardInfoData info in assignRank) {
                // Assigned rank awards match one exact rank, stored in maxNum.
                if ((int)info.maxNum == Profile.Instance.awardRank) {
                    infos.Add(info);
                }
            }
            foreach (AwardInfoData info in sectionRank) {
                int maxNum = (int)info.maxNum;
                // The lower bound is exclusive: minNum 10 and maxNum 20 match ranks 11 to 20.
                int minNum = (int)info.minNum + 1;
                if (maxNum >= Profile.Instance.awardRank && minNum <= Profile.Instance.awardRank) {
                    infos.Add(info);
                }
            }
            foreach (AwardInfoData info in sectionPercent) {
                // Percent ranges also exclude the lower bound and include the upper one.
                if (info.maxNum >= Profile.Instance.awardPercent && info.minNum < Profile.Instance.awardPercent) {
                    infos.Add(info);
                }
            }
            foreach (AwardInfoData info in timesRank) {
                int maxNum = (int)info.maxNum;
                int minNum = (int)info.minNum + 1;
                // A maxNum of 0 means no upper limit on times; the lower bound is again exclusive.
                if (maxNum >= Profile.Instance.awardTimes || maxNum == 0) {
                    if (minNum <= Profile.Instance.awardTimes) {
                        infos.Add(info);
                    }
                }
            }
        }
        awardList.setData(infos, true);
    }

    protected override void ButtonClickHandler(GameObject gameObj) {
        if (gameObj == btnClose.gameObject) {
            UIManager.Close(this);
        } else if (gameObj == btnTake.gameObject) {
            Main.instance.StartCoroutine(TakeAward());
        }
    }

    IEnumerator TakeAward() {
        // The panel closes first; TowerUI is refreshed only after the award request completes.
        UIManager.Close(this);
        yield return Main.instance.StartCoroutine(new RpcToweraward().GetRequestEnum());
        if (TowerUI.instance != null) {
            TowerUI.instance.refresh();
        }
    }
}
