/*
 * Main tower screen showing the player's tower stats, a ranking list centered on the player or
 * starting from the top, and buttons for awards, store, help and the tower battle. Initialite sets
 * the static instance and Terminate clears it. Coroutines run on Main check instance before
 * touching widgets, because they can finish after the panel closes. Rank lists are requested by
 * RPC only when the cached Profile lists are empty, and tower data only when it is stale; both are
 * then shown from Profile. Update runs every frame to show the cooldown countdown and to open any
 * pending award list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TowerUI : BaseBossMainUI, IPushPanel
{
	public static TowerUI instance;
	private UserTowerData towerData;
	private UserData userData;
	protected override void Initialite ()
	{
		// Assigned first, because the coroutines started below reach the panel through instance
		// rather than this.
		instance = this;
		base.Initialite ();
		bossInfo.SetExtra ();
		bossInfo.SetText ();
		btnBossInfo.gameObject.SetActive (false);
		btnExchange.gameObject.SetActive (false);
		LoadSelfRank ();
		rankGroup.SetSelected (0);
		refresh ();

		titleStr = Localization.Get ("daily_tower");

		if (Profile.Instance.user.GetIsTowerFirst()) {
			StartCoroutine(ShowHelp());
		}
	}

	IEnumerator ShowHelp()
	{
		yield return StartCoroutine(UIManager.WaitForUIAnim());
		UIManager.Open<TowerHelpUI>();
		// Adds the tower flag to firstJoin after the help panel opens. This only happens on the
		// path where GetIsTowerFirst returned true.
		Profile.Instance.user.firstJoin += UserDataBase.FIRST_JOIN_TOWER;
	}

	private void LoadSelfRank ()
	{
		// Started on Main rather than on this panel, so the request keeps running even if this
		// panel's object is disabled.
		Main.instance.StartCoroutine (ShowSelfRank ());
	}

	private void LoadTopRank ()
	{
		Main.instance.StartCoroutine (ShowTopRank ());
	}

	IEnumerator ShowSelfRank ()
	{
		// Fetches only when nothing is cached. The last RPC argument is 1 here and 0 in
		// ShowTopRank, matching the aroundMe value passed below.
		if (Profile.Instance.towerRankSelf.Count==0){
			yield return Main.instance.StartCoroutine(new RpcGetrank(RpcGetrank.TOWERRANK,0,1).GetRequestEnum());
		}

		// The panel may have closed while the request was pending, so the static instance is
		// checked first.
		if (instance != null)
			instance.setRankListInfo (1);
	}
	
	IEnumerator ShowTopRank ()
	{
		if (Profile.Instance.towerRankTop.Count==0){
			yield return Main.instance.StartCoroutine(new RpcGetrank(RpcGetrank.TOWERRANK,0,0).GetRequestEnum());
		}

		if (instance != null)
			instance.setRankListInfo (0);
	}

	public void refresh ()
	{
		StartCoroutine (RefreshDataByHour ());
	}

	IEnumerator RefreshDataByHour ()
	{
		setFightInfo ();
		DateTime timeNow = TimeUtil.GetNow ();
		DateTime lastModify = TimeUtil.IntToDataTime (Profile.Instance.userTower.rankModify);
		// Current values are drawn first, then reloaded when the hour or the date has passed the
		// last modification. For example, a last modification at 14:50 and a time now of 15:05
		// gives 15 > 14, so the data is fetched again.
		if (timeNow.Hour > lastModify.Hour || timeNow.Date > lastModify.Date) {
			yield return Main.instance.StartCoroutine (new RpcGetusertower ().GetRequestEnum ());
			if (instance != null)
				instance.setFightInfo ();
		}
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable ();
		setFightInfo ();	
	}
	
	private void setRankListInfo(int aroundMe)
	{
		// aroundMe 1 selects the list around the player; any other value selects the top list.
		List<TowerRankData> rankList = aroundMe == 1 ? Profile.Instance.towerRankSelf : Profile.Instance.towerRankTop;
		
		int position = 0;
		int count = rankList.Count;
		int userID = Profile.Instance.user.id;
		Debug.Log (rankList.Count);
		Debug.Log (userID);
		
		// Keeps the last index whose userId matches. If the player is absent, position stays 0.
		for (int i = 0; i < count; i ++) {
			if (rankList [i].userId == userID) {
				position = i;
			}
		}
		Debug.Log (position);
		playerList.setData (rankList, true);
		if (aroundMe == 1) {
			playerList.gotoData (position);
		} else {
			playerList.gotoData (0);
		}	
	}
	
	public void setFightInfo ()
	{
		towerData = Profile.Instance.userTower;
		userData = Profile.Instance.user;

		bossInfo.label1.text = Localization.Get ("tower_label1");
		bossInfo.label2.text = Localization.Get ("tower_label2");
		bossInfo.label3.text = Localization.Get ("tower_label3");
		bossInfo.label4.text = Localization.Get ("tower_label4");
		bossInfo.label5.text = Localization.Get ("tower_label5");

		bossInfo.num1.text = towerData.curTowerLevel.ToString () + Localization.Get ("tower_level_mark");
		bossInfo.num2.text = towerData.maxTowerLevel.ToString () + Localization.Get ("tower_level_mark");
		bossInfo.num3.text = towerData.score.ToString () + Localization.Get ("tower_point_mark");
		// percent is shown as a fraction times 100, so 0.25 appears as 25%.
		bossInfo.num4.text = towerData.rank.ToString () + Localization.Get ("tower_rank_mark") + " (" + (Profile.Instance.userTower.percent * 100).ToString () + "%)";
		bossInfo.num5.text = towerData.times.ToString () + Localization.Get ("tower_time_mark");

		SetNewItemInfo ();
	}
	
	public void SetNewItemInfo ()
	{
		// The badge shows only when lastAward is 1, the same value that lets btnAwardTake open the
		// take-award panel.
		awardCount.gameObject.SetActive (Profile.Instance.userTower.lastAward == 1);
	}
	
	void Update ()
	{
		UserTowerData data = Profile.Instance.userTower;
		
		// Defaults are reset every frame. While less than TIME_OVER has passed since updateTime,
		// they are replaced by a countdown of GetLastTime in a yellow tint.
		bossInfo.num6.color = new Color (1f, 1f, 1f, 1f);
		bossInfo.label6.text = Localization.Get ("tower_label6");
		bossInfo.num6.text = towerData.GetEnableTimes ().ToString () + Localization.Get ("tower_time_mark");
		if (TimeUtil.GetNowInt () - data.updateTime < UserTowerDataBase.TIME_OVER) {
			bossInfo.num6.color = new Color (1f, 0.8784314f, 0.21568628f, 1f);
			bossInfo.label6.text = Localization.Get ("tower_label6_1");
			bossInfo.num6.text = TimeUtil.FormatTime (data.GetLastTime ());
		}
		else if (Profile.Instance.userTower.isShowAwardList && Profile.Instance.userTower.GetAwardList().Count > 0) {
			Profile.Instance.userTower.isShowAwardList = false;
			UIManager.Open<TowerTotalAwardListUI>();
		}
	}
	
	protected override void Terminate ()
	{
		base.Terminate ();
		// Cleared so that coroutines still pending on Main skip their UI updates.
		instance = null;
	}
	
	public void BackConfirm (GameObject go, bool confirm)
	{
		UIManager.ReOpenForward (2);
	}
	
	protected override void ButtonClickHandler (GameObject gameObj)
	{
		// During the result period every button is blocked by a popup whose callback, BackConfirm,
		// calls ReOpenForward(2).
		if (TimeUtil.GetIsResultDuring()) {	
			UIManager.Open<PopUpUI> ().SetPopUI (1, Localization.Get ("daily_cantEnter_time"), null, null, BackConfirm, null);
			return;
		}
		if (gameObj == btnRank.gameObject) {
			LoadSelfRank ();
		} else if (gameObj == btnRankTop.gameObject) {
			LoadTopRank ();
		} else if (gameObj == btnAwardTake.gameObject) {
			if (Profile.Instance.userTower.lastAward == 1) {
				UIManager.Open<TowerTakeAwardUI>();
			} else {
				UIManager.Open<PopUpUI> ().SetPopUI (0, Localization.Get ("noTakeAwardText"), null, null, null, null);
			}
		} else if (gameObj == btnAwardView.gameObject) {
			UIManager.Open<TowerAwardListUI> ();
		} else if (gameObj == btnExchange.gameObject) {
		} else if (gameObj == btnStore.gameObject) {
			UIManager.Open<StoreUI> ();
		} else if (gameObj == btnHelp.gameObject) {
			UIManager.Open<TowerHelp2UI> ();
		} else if (gameObj == btnOK.gameObject) {
			// The battle can start when times remain or when GetLastTime is above zero. The static
			// mode fields on FightPrepareUI are set before the panel is opened.
			if (Profile.Instance.userTower.GetEnableTimes() > 0 || Profile.Instance.userTower.GetLastTime() > 0) {
				FightPrepareUI.isPackage = false;
				FightPrepareUI.playMode = BattleMode.TOWER;
				FightPrepareUI ui = UIManager.Open<FightPrepareUI> ();
			} else {
				UIManager.Open<PopUpUI>().SetPopUI(0,Localization.Get("noTowerTimeText"));
			}
		}
	}
}
