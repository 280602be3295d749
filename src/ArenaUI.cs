/*
 * Main arena screen. Initialite sets the static instance, loads the around-me ranking, starts
 * refresh, fetches an enemy profile when visitEnemy was set, and shows help on the first visit.
 * Ranking and arena data arrive through RPC coroutines run on Main, and each continuation checks
 * instance so it does nothing once the screen has closed. Update redraws the challenge count,
 * energy and next-energy timer every frame. The buttons open the reward, shop, store, help and
 * fight-prep panels, with an energy or cash check before a challenge.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ArenaUI : BaseBossMainUI, IPushPanel
{
	public static ArenaUI instance;

	private UserArenaData arenaData;

	protected override void Initialite()
	{
		instance = this;

		base.Initialite();

		titleStr = Localization.Get("systemTitle_18");

		bossInfo.SetText();
		btnBossInfo.gameObject.SetActive(false);

		rankGroup.SetSelected(0);

		playerList.onConstrainToBound += OnConstrainToBound;

		LoadSelfRank();

		refresh ();

		print("Profile.Instance.visitEnemy" + Profile.Instance.visitEnemy);

		if (Profile.Instance.visitEnemy) {
			Main.instance.StartCoroutine (new RpcFriendinfo (Profile.Instance.arenaEnemyId).GetRequestEnum ());
			// Cleared right after the request starts, so one flag set gives one fetch.
			Profile.Instance.visitEnemy = false;
		}

		if (Profile.Instance.user.GetIsArenaFirst()) {
			StartCoroutine (ShowHelp ());
		}
	}

	void OnConstrainToBound(Vector3 pos)
	{
		Debug.Log(pos.y);
	}

	IEnumerator ShowHelp ()
	{
		// Waits for UIManager's opening animation before stacking the help panel on top.
		yield return StartCoroutine (UIManager.WaitForUIAnim ());
		UIManager.Open<ArenaHelpUI>();
		// Adds the arena flag to firstJoin once the help has opened.
		Profile.Instance.user.firstJoin += UserDataBase.FIRST_JOIN_ARENA;
	}

	private void LoadSelfRank()
	{
		Main.instance.StartCoroutine(ShowSelfRank());
	}

	private void LoadTopRank()
	{
		Main.instance.StartCoroutine(ShowTopRank());
	}
	

	IEnumerator ShowSelfRank()
	{
		// Cached: the request is sent only while the list is empty, so later clicks reuse the
		// stored ranking.
		if(Profile.Instance.arenaRankSelf.Count == 0){
			yield return Main.instance.StartCoroutine(new RpcGetrank(RpcGetrank.ARENARANK, 0, 1).GetRequestEnum());
		}

		// Goes through instance because the screen may have closed during the request.
		if (instance != null) {
			instance.setRankListInfo(1);
		}
	}
	
	IEnumerator ShowTopRank()
	{
		if(Profile.Instance.arenaRankTop.Count == 0){
			yield return Main.instance.StartCoroutine(new RpcGetrank(RpcGetrank.ARENARANK, 0, 0).GetRequestEnum());
		}
		
		if (instance != null) {
			instance.setRankListInfo(0);
		}
	}
	
	private void setRankListInfo(int aroundMe)
	{
		// aroundMe 1 picks the around-me list; any other value picks the top list.
		List<ArenaRankData> data = aroundMe == 1 ? Profile.Instance.arenaRankSelf : Profile.Instance.arenaRankTop;
		
		int selfIndex = 0;
		int selfId = Profile.Instance.user.id;
		int count = data.Count;
		// Keeps the last index whose userId matches; if none match, selfIndex stays 0 and the list
		// scrolls to the start.
		for (int i = 0; i < count; i++){
			if (data[i].userId == selfId){
				selfIndex = i;
			}
		}
		
		playerList.setData(data);

		if(aroundMe == 1){
			playerList.gotoData(selfIndex);			
		}else{
			playerList.gotoData(0);
		}
	}
	
	public void refresh()
	{
		StartCoroutine(RefreshDataByHour());
	}
	
	/// <summary> 每个整点检测数据是否需要刷新 </summary>
	IEnumerator RefreshDataByHour() 
	{
		// Draws the cached data at once so the screen is filled before any refetch returns.
		setFightInfo();

		System.DateTime timeNow = TimeUtil.GetNow();
		System.DateTime lastModify = TimeUtil.IntToDataTime(Profile.Instance.userArena.rankModify);
		
		// Refetches when the hour or the day of the year is later than rankModify. For example, a
		// last change at 13:40 on day 100 and a current time of 14:05 on day 100 give 14 > 13, so
		// RpcGetuserarena runs.
		if (timeNow.Hour > lastModify.Hour || timeNow.DayOfYear > lastModify.DayOfYear) {
			yield return Main.instance.StartCoroutine (new RpcGetuserarena().GetRequestEnum());
			if(instance != null)
			instance.setFightInfo();
		}
	}
	
	private void setFightInfo()
	{
		arenaData = Profile.Instance.userArena;
		bossInfo.label1.text = Localization.Get("arena_label1");
		bossInfo.label2.text = Localization.Get("arena_label2");
		bossInfo.label3.text = Localization.Get("arena_label3");
		bossInfo.label4.text = Localization.Get("arena_label4");
		bossInfo.label5.text = Localization.Get("arena_label5");
		bossInfo.num1.text = arenaData.score.ToString() + Localization.Get("tower_point_mark");
		// percent is a fraction, so 0.25 reads as "(25%)".
		bossInfo.num2.text = arenaData.rank.ToString() + Localization.Get("tower_rank_mark") + " (" + (Profile.Instance.userArena.percent * 100).ToString() + "%)";
		
		SetNewItemInfo();
	}
	
	public void SetNewItemInfo ()
	{
		// The award badge shows only while lastAward is 1, the same test the award button uses.
		awardCount.gameObject.SetActive( Profile.Instance.userArena.lastAward == 1 );
	}
	
	public void BackConfirm (GameObject go, bool confirm)
	{
		UIManager.ReOpenForward(2);
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		// During the result period every button is blocked; confirming the popup calls
		// BackConfirm, which reopens through UIManager.ReOpenForward(2).
		if (TimeUtil.GetIsResultDuring())
		{
			UIManager.Open<PopUpUI>().SetPopUI(PopUpUI.TYLE_1, Localization.Get("daily_cantEnter_time"), null, null, BackConfirm);
			return;
		}

		if (gameObj == btnRank.gameObject){
			LoadSelfRank();			
		}else if (gameObj == btnRankTop.gameObject){
			LoadTopRank();			
		}else if (gameObj == btnAwardTake.gameObject){
			if(Profile.Instance.userArena.lastAward == 1){
				UIManager.Open<ArenaTakeAwardUI>();	
			}else{
				UIManager.Open<PopUpUI>().SetPopUI(PopUpUI.TYLE_1, Localization.Get("noTakeAwardText"), null);
			}			
		}else if (gameObj == btnAwardView.gameObject){
			UIManager.Open<ArenaAwardListUI>();
		}else if (gameObj == btnExchange.gameObject){
			UIManager.Open<ArenaShopListUI>();
		}else if (gameObj == btnStore.gameObject){
			UIManager.Open<StoreUI>();
		}else if (gameObj == btnHelp.gameObject){
			UIManager.Open<ArenaHelp2UI>();
		}else if (gameObj == btnOK.gameObject){			
			// With energy left, the challenge is free (isCost 0). Otherwise it costs
			// GetChallengCost cash after confirmation, or opens the charge popup when cash is
			// short.
			if(arenaData.energy > 0){
				FightPrepareUI.isPackage = false;
				FightPrepareUI.isCost = 0;
				FightPrepareUI.playMode = BattleMode.ARENA;
				UIManager.Open<FightPrepareUI>();
			}else{
				int cash = Profile.Instance.userArena.GetChallengCost();
							
				if (Profile.Instance.user.cash >= cash) {
					UIManager.Open<PopUpUI>().SetPopUI(PopUpUI.TYLE_2, Util.TranslateWildcard(string.Format(Localization.Get("noArenaTimeText"), cash)), null, null, CostChallenge);
					return;
				}else{
					Profile.Instance.ChargePopUI(2);
				}
			}
		}
	}

	public void CostChallenge (GameObject go, bool confirm)
	{
		if (confirm == true) {
			FightPrepareUI.isPackage = false;
			FightPrepareUI.playMode = BattleMode.ARENA;
			// isCost 1 marks the challenge as paid.
			FightPrepareUI.isCost = 1;
			UIManager.Open<FightPrepareUI>(); 
		}
	}
	
	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}

	void Update()
	{
		// updateEnergy runs every frame before the labels below read energy and times.
		if(arenaData != null)
			arenaData.updateEnergy();

		bossInfo.num3.text = arenaData.times.ToString() + Localization.Get("tower_time_mark");
		bossInfo.num4.text = arenaData.energy.ToString() + "/" + UserArenaData.ENERGY_MAX;		
		bossInfo.num5.text = arenaData.getNextEnergyTime();
	}
}
