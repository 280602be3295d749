/*
 * Drives the mystery store page: it rebuilds eight slot entries from the cached profile, shows the
 * four badge balances, the next refresh hour and the refresh price, and handles the refresh and
 * hero-decompose buttons. updateData reads Profile.Instance.userMystery on every call, so the page
 * reflects whatever the profile holds at that moment. The paid and the free refresh each send one
 * request through CoroutineUtil. Sold-out state is read straight from the profile's eight status
 * fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

public class MysteryStoreUI : BaseMysteryStoreUI
{
	/// <summary>
	/// Set while the page is alive and cleared in Terminate.
	/// </summary>
	public static MysteryStoreUI instance;
	UserMysteryData mysteryData;
	/// <summary>
	/// Reused list of slot entries; cleared at the start of each updateData so repeated calls do
	/// not append.
	/// </summary>
	List<UserMysteryData> testlist = new List<UserMysteryData>();
	public int refreshcost;

	protected override void Initialite()
	{
		base.Initialite();
		instance = this;
	}
	
	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}

	public void updateData(){
		testlist.Clear();
		mysteryData =  Profile.Instance.userMystery;
		// Slot n pairs goodsId_n with status_n, added in order 1 to 8.
		UserMysteryData data1 = new UserMysteryData(mysteryData.goodsId_1,mysteryData.status_1);
		testlist.Add(data1);
		UserMysteryData data2 = new UserMysteryData(mysteryData.goodsId_2,mysteryData.status_2);
		testlist.Add(data2);
		UserMysteryData data3 = new UserMysteryData(mysteryData.goodsId_3,mysteryData.status_3);
		testlist.Add(data3);
		UserMysteryData data4 = new UserMysteryData(mysteryData.goodsId_4,mysteryData.status_4);
		testlist.Add(data4);
		UserMysteryData data5 = new UserMysteryData(mysteryData.goodsId_5,mysteryData.status_5);
		testlist.Add(data5);
		UserMysteryData data6 = new UserMysteryData(mysteryData.goodsId_6,mysteryData.status_6);
		testlist.Add(data6);
		UserMysteryData data7 = new UserMysteryData(mysteryData.goodsId_7,mysteryData.status_7);
		testlist.Add(data7);
		UserMysteryData data8 = new UserMysteryData(mysteryData.goodsId_8,mysteryData.status_8);
		testlist.Add(data8);

		items.setData(testlist);
		nextRefreshTime.text = GetNextRefreshTime();
		SetMyCrossIconNum();
		InitTips();
		// The refresh price comes from the cost entry at COST_ID and is written to StoreUI, so
		// StoreUI.instance must exist when this runs.
		refreshcost = StaticData.Instance.CostInfoDataDictionary[UserMysteryDataBase.COST_ID].costNum;
		StoreUI.instance.refreshPrice.text = refreshcost.ToString();
	}

	public void SetMyCrossIconNum()
	{
		print("ibadge " + Profile.Instance.user.ibadge);
		labelName.text = Profile.Instance.user.ibadge.ToString();
		labelName1.text = Profile.Instance.user.cbadge.ToString();
		labelName2.text = Profile.Instance.user.sbadge.ToString();
		labelName3.text = Profile.Instance.user.gbadge.ToString();
	}

	protected override void ButtonClickHandler(GameObject go)
	{
		base.ButtonClickHandler(go);
		print(go.name);
		if (go == btnRefreshStore.gameObject)
		{
				RefreshStore();

		}
		else if (go == btnDecomposeHero.gameObject)
		{
			SellUI ui = UIManager.Open<SellUI>();
			ui.InitData(SellType.SHero, 0);
		}
	}
	
	
	/// <summary>
	/// Sends the refresh request only when CheckPrice accepts the cost entry's amount in its
	/// currency; otherwise no request is sent.
	/// </summary>
	public void RefreshStore()
	{
		CostInfoData tmp = StaticData.Instance.CostInfoDataDictionary[UserMysteryDataBase.COST_ID];
		if (Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, tmp.costType, tmp.costNum, false))
		{
			StartCoroutine(DoRefreshStore());
		}
	}
	
	/// <summary>
	/// Runs the request on CoroutineUtil rather than on this component, and this coroutine waits
	/// for it to finish.
	/// </summary>
	private IEnumerator DoRefreshStore()
	{
			yield return CoroutineUtil.Instance.StartCoroutine(new RpcRefreshmystery().GetRequestEnum());
	}

	public IEnumerator RefreshUserMysteryFree()
	{
		yield return CoroutineUtil.Instance.StartCoroutine(new RpcGetmysteryfree().GetRequestEnum());
	
	}
	
	/// <summary>
	/// Picks the next refresh hour from the current hour: before 9 gives 9, 9 to 11 gives 12, 12 to
	/// 17 gives 18, and 18 or later gives 21. For example at 10:30 the localized format string is
	/// filled with 12.
	/// </summary>
	private string GetNextRefreshTime()
	{
		DateTime now = TimeUtil.GetNow();
		string s = Localization.Get("mysteryStore_time");

		if (now.Hour >= 0 && now.Hour < 9)
		{
			return string.Format(s,9);
		}
		else if (now.Hour >= 9 && now.Hour < 12)
		{
			return string.Format(s, 12);
		}
		else if (now.Hour >= 12 && now.Hour < 18)
		{
			return string.Format(s, 18);
		}
		else
		{
			return  string.Format(s, 21);
		}
	}
	
	/// <summary>
	/// True only when all eight status fields are nonzero; returns false at the first slot still at
	/// 0.
	/// </summary>
	public bool CheckIsAllSellOut()
	{
		if (Profile.Instance.userMystery.status_1 == 0)
			return false;
		if (Profile.Instance.userMystery.status_2 == 0)
			return false;
		if (Profile.Instance.userMystery.status_3 == 0)
			return false;
		if (Profile.Instance.userMystery.status_4 == 0)
			return false;
		if (Profile.Instance.userMystery.status_5 == 0)
			return false;
		if (Profile.Instance.userMystery.status_6 == 0)
			return false;
		if (Profile.Instance.userMystery.status_7 == 0)
			return false;
		if (Profile.Instance.userMystery.status_8 == 0)
			return false;
		return true;
	}

	/// <summary>
	/// Each badge tooltip is set from a user item built with that badge's id and count 0.
	/// </summary>
	private void InitTips()
	{
		UserItemData tmpbadge0 = UserItemData.CreateFrom(UserItemDataBase.CATEGORY_USER, UserItemDataBase.USER_IBADGE, 0);
		TipsHandler tip0 = badge0.GetComponent<TipsHandler>();
		tip0.SetTypeBaseOnUserItem(tmpbadge0);

		UserItemData tmpbadge1 = UserItemData.CreateFrom(UserItemDataBase.CATEGORY_USER, UserItemDataBase.USER_CBADGE, 0);
		TipsHandler tip1 = badge1.GetComponent<TipsHandler>();
		tip1.SetTypeBaseOnUserItem(tmpbadge1);

		UserItemData tmpbadge2 = UserItemData.CreateFrom(UserItemDataBase.CATEGORY_USER, UserItemDataBase.USER_SBADGE, 0);
		TipsHandler tip2 = badge2.GetComponent<TipsHandler>();
		tip2.SetTypeBaseOnUserItem(tmpbadge2);

		UserItemData tmpbadge3 = UserItemData.CreateFrom(UserItemDataBase.CATEGORY_USER, UserItemDataBase.USER_GBADGE, 0);
		TipsHandler tip3 = badge3.GetComponent<TipsHandler>();
		tip3.SetTypeBaseOnUserItem(tmpbadge3);
	}


}
