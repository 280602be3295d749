/*
 * Achievement panel with tabs for daily, weekly, battle, pay and collect achievements. Choosing a
 * tab sets currentSelectId, whose setter reloads the list from AchievementManager along with the
 * get-all button and the reset hint. updateNewFlag refreshes the badge counts on every tab. A
 * claim is either one row by click or all rows of the tab by button; it updates AchievementManager
 * and the list locally first, then sends RpcGetachieveaward with the chosen ids. Before returning
 * home the new flags are cleared, and a clean-status request may be sent.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchieveUI : BaseAchieveUI , IPushPanel
{
	public static AchieveUI instance;

	public List<AchievementInfoData> CurList;

	private AchieveType _currentSelectId = AchieveType.Daily;

	private string newAchieves = string.Empty;

	public AchieveType currentSelectId
	{
		get { return _currentSelectId; }
		set 
		{ 
			// Reloads only on an actual change, so clicking the already-selected tab does nothing.
			if (_currentSelectId != value) {
				_currentSelectId = value;
				updateData();
			}
		}
	}

	protected override void Initialite ()
	{
		base.Initialite();
		instance = this;
		titleStr = "systemTitle_7";
		// Loads the default Daily list before the tab handlers are attached.
		updateData();
		setFont();
		topBtns.SetSelected(0);
		topBtns.onContentClick+=TabClickHandler;
		acheiveList.onContentClick += OnContentClick;
		AchievementManager.Instance.ComposeNewFlag();
	}
	protected override void Terminate()
	{
		topBtns.onContentClick -= TabClickHandler;
		instance = null;
		base.Terminate();
	}
	public void TabClickHandler(UIGroup content, GameObject gameObj){
		base.ButtonClickHandler(gameObj);
		if(gameObj == btnBattle.gameObject){
			currentSelectId = AchieveType.Battle;
		}
		else if(gameObj == btnDaily.gameObject){
			currentSelectId = AchieveType.Daily;
		}
		else if(gameObj == btnWeek.gameObject){
			currentSelectId = AchieveType.Weekly;
		}
		else if(gameObj == btnPay.gameObject){
			currentSelectId = AchieveType.Pay;
		}
		else if(gameObj == btCollect.gameObject){
			currentSelectId = AchieveType.Collect;
		}
	}

	protected override void ButtonClickHandler(GameObject go)
	{
		base.ButtonClickHandler(go);
		if (go == btnGetAll.gameObject) {
			// isSingle false, together with the tab type, claims every claimable achievement of
			// the tab.
			StartCoroutine(rewardCoroutine(false, (int)currentSelectId));
		}
	}
	
	private void RefreshWithoutReOrder(){
		acheiveList.refresh(CurList.ToArray());
		// The get-all button is shown only while FormatIds finds at least one id for this tab.
		btnGetAll.gameObject.SetActive(AchievementManager.Instance.FormatIds(false, (int)currentSelectId).Length > 0);
		updateNewFlag();
	}
	
	System.Collections.IEnumerator rewardCoroutine(bool isSingle,int param){
		// Ids are joined with underscores, so 3, 7 and 9 become "3_7_9". They are read before
		// UpdateReward changes local state, and the request is sent after the list has been
		// redrawn.
		string ids = string.Join("_", AchievementManager.Instance.FormatIds(isSingle,param));
		AchievementManager.Instance.UpdateReward(isSingle,param);
		RefreshWithoutReOrder();
		yield return CoroutineUtil.Instance.StartCoroutine(new RpcGetachieveaward(ids).GetRequestEnum());
	}
	
	System.Collections.IEnumerator updateCoroutine(){
		string flags = AchievementManager.Instance.GetNewFlag();
		string updateflag = AchievementManager.Instance.GetUpdateFlag();
		// Without pending new flags no request is sent; otherwise RpcCleanachievestatus(1) runs on
		// Main.instance.
		if(string.IsNullOrEmpty(flags)){
			yield break;
		}
		else{
			yield return Main.instance.StartCoroutine(new RpcCleanachievestatus(1).GetRequestEnum());
		}
	}
	
	public void updateData(){
		updateNewFlag();
		CurList = AchievementManager.Instance.GetAchieveByCatalog(currentSelectId);

		acheiveList.setData(CurList, false);
		btnGetAll.gameObject.SetActive(AchievementManager.Instance.FormatIds(false, (int)currentSelectId).Length > 0);
		if(currentSelectId == AchieveType.Daily){
			tips.text = Localization.Get("achieveDayReset");
		}
		else if(currentSelectId == AchieveType.Weekly){
			tips.text = Localization.Get("achieveWeekReset");
		}
		else{
			tips.text = string.Empty;
		}
		
	}
	
	public void updateNewFlag(){
		// Covers AchieveType values 1 to 6, and values with no case are ignored. The badge shows
		// the claimable count when there is one, otherwise the new count, capped at
		// Const.MAX_TAG_VALUE. Both copies of each tab's badge are set.
		for(int i = 1; i < 7; i++){
			int value = AchievementManager.Instance.GetNewFlagValue((AchieveType)i);
			int valueRwd = AchievementManager.Instance.GetRewardingFlagValue((AchieveType)i);
			int val = valueRwd>0?valueRwd: value;
			val = Mathf.Min(val, Const.MAX_TAG_VALUE);
			switch((AchieveType)i){
			case AchieveType.Daily:
				setNewFlg(count_Daily.gameObject, txtNum_Daily, val, spNum_Daily, valueRwd > 0);
                setNewFlg(count_Daily1.gameObject, txtNum_Daily1, val, spNum_Daily1, valueRwd > 0);
				if(Profile.Instance.user.newGuide < UserDataBase.GUIDE_GODSHIP_AWARD){
					count_Daily.gameObject.SetActive(false);
                    count_Daily1.gameObject.SetActive(false);
				}
				break;
			case AchieveType.Weekly:
				setNewFlg(count_Week.gameObject, txtNum_Week, val, spNum_Week, valueRwd > 0);
                setNewFlg(count_Week1.gameObject, txtNum_Week1, val, spNum_Week1, valueRwd > 0);
				if(Profile.Instance.user.newGuide < UserDataBase.GUIDE_GODSHIP_AWARD){
					count_Week.gameObject.SetActive(false);
                    count_Week1.gameObject.SetActive(false);
				}
				break;
			case AchieveType.Battle:
				setNewFlg(count_Battle.gameObject, txtNum_Battle, val, spNum_Battle, valueRwd > 0);
                setNewFlg(count_Battle1.gameObject, txtNum_Battle1, val, spNum_Battle1, valueRwd > 0);
				if(Profile.Instance.user.newGuide < UserDataBase.GUIDE_GODSHIP_AWARD){
					count_Battle.gameObject.SetActive(false);
                    count_Battle1.gameObject.SetActive(false);
				}
				break;
			case AchieveType.Collect:
				// Before the guide step the other tabs hide their badges, but Collect subtracts 2
				// and still shows what remains: 3 shows 1, while 2 or less hides both badges.
				if(Profile.Instance.user.newGuide < UserDataBase.GUIDE_GODSHIP_AWARD){
					val -= 2;
					if(val > 0){
						setNewFlg(count_Collect.gameObject, txtNum_Collect, val, spNum_collect, valueRwd > 0);
                        setNewFlg(count_Collect1.gameObject, txtNum_Collect1, val, spNum_collect1, valueRwd > 0);
					}
					else{
						count_Collect.gameObject.SetActive(false);
                        count_Collect1.gameObject.SetActive(false);
					}
				}
				else{
					setNewFlg(count_Collect.gameObject, txtNum_Collect, val, spNum_collect, valueRwd > 0);
                    setNewFlg(count_Collect1.gameObject, txtNum_Collect1, val, spNum_collect1, valueRwd > 0);
				}
				break;
			case AchieveType.Pay:
				setNewFlg(count_Pay.gameObject, txtNum_Pay, val, spNum_Pay, valueRwd > 0);
                setNewFlg(count_Pay1.gameObject, txtNum_Pay1, val, spNum_Pay1, valueRwd > 0);
				if(Profile.Instance.user.newGuide < UserDataBase.GUIDE_GODSHIP_AWARD){
					count_Pay.gameObject.SetActive(false);
                    count_Pay1.gameObject.SetActive(false);
				}
				break;
			}
		}
	}
	
	private void setNewFlg(GameObject parent, UILabel numTxt, int value, UISprite bkg, bool rewarding){
		numTxt.text = value.ToString();
		bkg.spriteName = rewarding? "GOD_zjm_tubiao_jiaobiao_di_2":"GOD_zjm_tubiao_jiaobiao_di";
		// A zero count hides the badge; the sprite differs when the count is of claimable rewards.
		parent.gameObject.SetActive(value != 0);
	}
	
	protected override void OnContentClick (UILoopDraggablePanel panel, GameObject go, GameObject target)
	{
		// Only clicks on the row itself, not on its children, lead to a claim.
		if(go != target){
			return;
		}
		base.OnContentClick (panel, go, target);
		if(panel == acheiveList)
		{
			AchieveRender widget = go.GetComponent<AchieveRender>();
			if(widget==null || widget.itemData==null){
				return;
			}
			// Only rows with isReward 0 are claimed; a single claim passes the achievement id as
			// param.
			if((int)widget.itemData.isReward == 0){
				// Hosted on Main.instance, so the request does not depend on this panel's
				// GameObject staying active.
				Main.instance.StartCoroutine(rewardCoroutine(true, widget.itemData.id));
			}
		}
	}

	public virtual void TaskBeforeReturnHome ()
	{
		// Flags are cleared before updateCoroutine reads GetNewFlag.
		AchievementManager.Instance.ClearNewFlag();
		Main.instance.StartCoroutine(updateCoroutine());
	}

	private void setFont ()
	{
		// Normal and selected labels get the same text, so a tab reads the same in both states.
		btnDaily.label.text = Localization.Get ("achieveDaily");
		btnDaily.selectLabel.text = Localization.Get ("achieveDaily");
		btnWeek.label.text = Localization.Get ("achieveWeek");
		btnWeek.selectLabel.text = Localization.Get ("achieveWeek");
		btnBattle.label.text = Localization.Get ("achieveFight");
		btnBattle.selectLabel.text = Localization.Get ("achieveFight");
        btCollect.label.text = Localization.Get("achieveCollect");
        btCollect.selectLabel.text = Localization.Get("achieveCollect");
        btnPay.label.text = Localization.Get("achievePay");
        btnPay.selectLabel.text = Localization.Get("achievePay");
	}
}
