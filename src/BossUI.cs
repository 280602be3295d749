/*
 * Drives the main boss screen. On open it registers the static instance, loads the rank list
 * around the player, fills the fight summary, and shows the help screen on the user's first visit.
 * Rank lists and user boss data come from RPCs run on Main.instance and are cached in Profile.
 * Coroutines that finish after the screen has closed check instance before touching it. Button
 * clicks open the related panels, and all clicks are blocked while TimeUtil reports the result
 * period.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class BossUI : BaseBossMainUI, IPushPanel {

	public static BossUI instance;

	UserBossData bossData;
	UserData userData;

	override protected void Initialite() {
		instance = this;
		base.Initialite();
		rankGroup.SetSelected(0);
		titleStr = Localization.Get("systemTitle_19");
		LoadSelfRank();
		refresh();
		if (Profile.Instance.user.GetIsBossFirst()) {
			StartCoroutine(ShowHelp());
		}
	}
	
	private IEnumerator ShowHelp() {
		yield return StartCoroutine(UIManager.WaitForUIAnim());
		UIManager.Open<BossHelpUI>();
		// firstJoin gains FIRST_JOIN_BOSS only after the UI animation wait and the opening of the
		// help panel.
		Profile.Instance.user.firstJoin += UserDataBase.FIRST_JOIN_BOSS;
	}
	
	//加载自己排行榜
	private void LoadSelfRank() {
		Main.instance.StartCoroutine(ShowSelfRank());
	}
	
	private void LoadTopRank() {
		Main.instance.StartCoroutine(ShowTopRank());
	}

	private IEnumerator ShowSelfRank () {
		// The around-me list is fetched only when its cache is empty, so later clicks reuse the
		// cache. RpcGetrank gets 1 here and 0 for the top list, matching the flag passed to
		// setRankListInfo.
		if (Profile.Instance.bossRankSelf.Count == 0) {
			yield return Main.instance.StartCoroutine(new RpcGetrank(RpcGetrank.BOSSRANK, 0, 1).GetRequestEnum());
		}
		// The request may finish after this screen closes, so the static instance is checked
		// rather than using this.
		if (instance != null) {
			instance.setRankListInfo(1);
		}
	}
	
	private IEnumerator ShowTopRank () {
		if (Profile.Instance.bossRankTop.Count == 0) {
			yield return Main.instance.StartCoroutine(new RpcGetrank(RpcGetrank.BOSSRANK, 0, 0).GetRequestEnum());
		}
		if (instance != null) {
			instance.setRankListInfo(0);
		}
	}
	
	public void refresh() {
		StartCoroutine(RefreshDataByHour());
	}
	
	private IEnumerator RefreshDataByHour () {
		// The summary is drawn from cached data first and redrawn only if fresh data was fetched.
		setFightInfo();
		DateTime timeNow = TimeUtil.GetNow();
		DateTime lastModify = TimeUtil.IntToDataTime(Profile.Instance.userBoss.rankModify);
		// A refetch happens when the current year, hour or day of year is greater than that of
		// rankModify; for example, a last modify at 14:xx and a current time of 15:xx on the same
		// day trigger it.
		if (timeNow.Year > lastModify.Year || timeNow.Hour > lastModify.Hour || timeNow.DayOfYear > lastModify.DayOfYear) {
			yield return Main.instance.StartCoroutine(new RpcGetuserboss().GetRequestEnum());
			if (instance != null) {
				instance.setFightInfo();
			}
		} 
	}

	private void setRankListInfo (int aroundMe) {
		List<BossRankData> rankList = aroundMe == 1 ? Profile.Instance.bossRankSelf : Profile.Instance.bossRankTop;
		int index = 0;
		int cnt = rankList.Count;
		int userId = Profile.Instance.user.id;
		// The loop has no break, so the last row carrying the player's id wins. If no row matches,
		// index stays 0 and the list scrolls to the top.
		for(int i = 0 ; i < cnt; i ++) {
			if (rankList[i].userId == userId) {
				index = i;
			}
		}
		Debug.Log(index);
		playerList.setData(rankList);
		if (aroundMe == 1) {
			playerList.gotoData(index);
		} else {
			playerList.gotoData(0);
		}

	}
	
	private void setFightInfo() {
		bossData = Profile.Instance.userBoss;
		userData = Profile.Instance.user;
		bossInfo.label1.text = Localization.Get("boss_total_points");
		bossInfo.label2.text = Localization.Get("boss_total_times");
		bossInfo.label3.text = Localization.Get("boss_curr_rank");
		bossInfo.label4.text = Localization.Get("boss_curr_money");
		bossInfo.label5.text = Localization.Get("boss_last_times");
		bossInfo.num1.text = bossData.score.ToString() + Localization.Get("tower_point_mark");
		bossInfo.num2.text = bossData.totalTimes.ToString() + Localization.Get("tower_time_mark");
		// For example, rank 12 and percent 0.25 give 12, the rank mark, then " (25%)".
		bossInfo.num3.text = bossData.rank.ToString() + Localization.Get("tower_rank_mark") + " (" + (Profile.Instance.userBoss.percent * 100).ToString() + "%)";
		bossInfo.num4.text = userData.badge.ToString();
		// Shows remaining attempts out of MAX_TIMES; for example, 3/5 when GetLeftTimes returns 3
		// and MAX_TIMES is 5.
		bossInfo.num5.text = bossData.GetLeftTimes().ToString() + "/" + UserBossDataBase.MAX_TIMES;
		SetNewItemInfo();
	}
	
	//设置new图片显隐
	public void SetNewItemInfo() {
		// The award marker shows exactly when lastAward is 1, the same test used below to decide
		// whether BossTakeAwardUI opens.
		awardCount.gameObject.SetActive(Profile.Instance.userBoss.lastAward == 1);
	}

	/// <summary>
	/// Returns to the home screen whatever the confirm value is.
	/// </summary>
	public void BackConfirm(GameObject go, bool confirm){
		UIManager.ReOpenForward(UIManager.UI_ID.HOME_UI);
	}
	
	override protected void ButtonClickHandler(GameObject gameObj){
		// During the result period every button click is refused, and the popup sends the player
		// home.
		if (TimeUtil.GetIsResultDuring()) {
			UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("daily_cantEnter_time"), null, null, BackConfirm);
			return;
		} 
		if(gameObj == btnRank.gameObject){
			LoadSelfRank();
		} else if (gameObj == btnRankTop.gameObject) {
			LoadTopRank();			
		} else if(gameObj == btnAwardTake.gameObject){
			if (Profile.Instance.userBoss.lastAward == 1) {
				UIManager.Open<BossTakeAwardUI>();
			} else {
				UIManager.Open<PopUpUI>().SetPopUI(0, Localization.Get("noTakeAwardText"));
			}
		}else if(gameObj == btnAwardView.gameObject){
			UIManager.Open<BossAwardListUI>();
		}else if(gameObj == btnHelp.gameObject){
			UIManager.Open<BossHelp2UI>();
		}else if(gameObj == btnExchange.gameObject){
			UIManager.Open<BossShopListUI>();
		}
		//怪物详情
		else if(gameObj == btnBossInfo.gameObject){
			UIManager.Open<BossInfoUI>();
		}
		else if(gameObj == btnStore.gameObject){
			UIManager.Open<StoreUI>();
		}
		//挑战按钮
		else if(gameObj == btnOK.gameObject){
			// This attempt check matches the replay check in BossResultUI. The static
			// FightPrepareUI settings are assigned before Open, so they are in place when that
			// panel opens.
			if (Profile.Instance.userBoss.times < UserBossDataBase.MAX_TIMES) {
				FightPrepareUI.isPackage = false;
				FightPrepareUI.playMode = BattleMode.BOSS;
				UIManager.Open<FightPrepareUI>();
			} else {
				UIManager.Open<PopUpUI>().SetPopUI(0, Localization.Get("noBossTimeText"));
			}
		}
	}

	override protected void Terminate () {
		// Clearing instance makes the pending rank and refresh coroutines skip this screen once it
		// is gone.
		base.Terminate ();
		instance = null;
	}
}
