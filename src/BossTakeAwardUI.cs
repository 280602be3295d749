/*
 * Modal screen for claiming last period's boss rewards. On open it copies the last rank, percent
 * and attempt count from the user boss data into Profile, where the list rows read them. Only when
 * lastAward is 1 does it pick the matching rows from the four boss award tables. Taking the reward
 * closes the panel, sends the claim request, and refreshes BossUI if it is still open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossTakeAwardUI : BaseBossTakeAwardUI, IModal {
	
	override protected void Initialite(){
		base.Initialite();
		refresh();
	}
	
	private void refresh () {
		Profile.Instance.awardRank = Profile.Instance.userBoss.lastRank;
		Profile.Instance.awardPercent = Profile.Instance.userBoss.lastPercent;
		Profile.Instance.awardTimes = Profile.Instance.userBoss.lastTimes;
		List<AwardInfoData> list = new List<AwardInfoData>();
		if (Profile.Instance.userBoss.lastAward == 1) {
			List<AwardInfoData> rankList1 = StaticData.Instance.getAwardByType(AwardInfoData.BOSS_AWARD, AwardInfoData.ASSIGN_RANK);
			List<AwardInfoData> rankList2 = StaticData.Instance.getAwardByType(AwardInfoData.BOSS_AWARD, AwardInfoData.SECTION_RANK);
			List<AwardInfoData> rankList3 = StaticData.Instance.getAwardByType(AwardInfoData.BOSS_AWARD, AwardInfoData.SECTION_RANK_PERCENT);
			List<AwardInfoData> rankList4 = StaticData.Instance.getAwardByType(AwardInfoData.BOSS_AWARD, AwardInfoData.TIMES);
			foreach (AwardInfoData info in rankList1) {
				// ASSIGN_RANK rows match a single exact rank, stored in maxNum.
				if ((int) info.maxNum == Profile.Instance.awardRank) {
					list.Add(info);
				}
			}
			foreach (AwardInfoData info in rankList2) {
				// min and max hold maxNum and minNum + 1. A row with minNum 10 and maxNum 20
				// therefore matches ranks 11 through 20.
				int min = (int) info.maxNum;
				int max = (int) info.minNum + 1;
				if (min >= Profile.Instance.awardRank && max <= Profile.Instance.awardRank) {
					list.Add(info);
				}
			}
			foreach (AwardInfoData info in rankList3) {
				// Percent rows are half-open. With minNum 0.1 and maxNum 0.2, a row matches a
				// percent above 0.1 up to and including 0.2.
				if (info.maxNum >= Profile.Instance.awardPercent && info.minNum < Profile.Instance.awardPercent) {
					list.Add(info);
				}
			}
			foreach (AwardInfoData info in rankList4) {
				int min = (int) info.maxNum;
				int max = (int) info.minNum + 1;
				// A maxNum of 0 removes the upper bound. A row with minNum 50 and maxNum 0 matches
				// any attempt count of 51 or more.
				if (min >= Profile.Instance.awardTimes || min == 0) {
					if (max <= Profile.Instance.awardTimes) {
						list.Add(info);
					}
				}
			}
		}
		awardList.setData(list);
	}
	
	override protected void ButtonClickHandler(GameObject gameObj){
		if(gameObj == btnClose.gameObject){
			UIManager.Close(this);
		} else if(gameObj == btnTake.gameObject){
			Main.instance.StartCoroutine(TakeAward());
		}
		
	}
	
	private IEnumerator TakeAward() {
		// The panel closes before the request is sent. The coroutine runs on Main.instance, not on
		// this panel, and BossUI is refreshed only if it is still open when the claim returns.
		UIManager.Close(this);
		yield return Main.instance.StartCoroutine(new RpcBossaward().GetRequestEnum());
		if (BossUI.instance != null) {
			BossUI.instance.refresh();
		}
	}
	
}
