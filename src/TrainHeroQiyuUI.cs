/*
 * Panel for a hero training adventure taken from AnotherActivityUI's current entry. updateData
 * loads the hero and two cost entries, computes two countdowns and calls InitUI to draw
 * experience, level previews and prices. Update counts down the free-claim wait and then the
 * closing time. The three claim buttons grant 1x experience free, 2x for the costinfo1 price or 4x
 * for the costinfo2 price through RpcGetadventureaward, and GetCost reports what the chosen option
 * cost. A hero already at max level is refused with a popup that removes the adventure.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TrainHeroQiyuUI : BaseTrainHeroQiyuUI
{
	/// <summary>
	/// Static handle set in Initialite and cleared in Terminate.
	/// </summary>
	public static TrainHeroQiyuUI instance = null;

	public UserHeroData herodata;
	private int createTime, limitTime, closeTime;

	/// <summary>
	/// Experience of the last chosen claim, set by TrainOver before its request.
	/// </summary>
	public int chooseAwardExp;
	private int basicAwardExp;
	
	private CostInfoData costinfo1, costinfo2;
	/// <summary>
	/// Cost entry of the paid claim chosen, or null for the free one; GetCost reads it.
	/// </summary>
	public CostInfoData chosenCostInfo;
	public UIZoomButton btnGet1, btnGet2, btnGet3;

	private bool inited = false;
	private int maxLevel;
	private bool switchFlag;
	private float lastLeftTime, lastLeftCloseTime;
	
	protected override void Initialite ()
	{
		base.Initialite();
		instance = this;

		btnGet1 = ObjectUtil.Find ("Right2/btnGet1", transform).GetComponent<UIZoomButton>();
		// Each claim button is routed to the same handler as the base buttons.
		UIEventListener.Get(btnGet1.gameObject).onClick = ButtonClickHandler;
		btnGet2 = ObjectUtil.Find ("Right2/btnGet2", transform).GetComponent<UIZoomButton>();
		UIEventListener.Get(btnGet2.gameObject).onClick = ButtonClickHandler;
		btnGet3 = ObjectUtil.Find ("Right2/btnGet3", transform).GetComponent<UIZoomButton>();
		UIEventListener.Get(btnGet3.gameObject).onClick = ButtonClickHandler;
		
		// getLeftTime must run before getLeftCloseTime, because the second reuses the limitTime
		// field the first sets.
		lastLeftTime = getLeftTime ();
		lastLeftCloseTime = getLeftCloseTime ();
	}
	
	protected override void Terminate ()
	{
		base.Terminate ();
		instance = null;
	}
	
	protected override void ButtonClickHandler (GameObject go)
	{
		base.ButtonClickHandler (go);

		if(go == btnGet1.gameObject || go == btnGet2.gameObject || go == btnGet3.gameObject){
			// maxLevel is set by InitUI, so this check depends on InitUI having run for the
			// current hero.
			if(herodata.level >= maxLevel){
				UIManager.Open<PopUpUI>().SetPopUI(string.Format(Localization.Get("trainHeroQiyu_maxLevel"), herodata.GetName()), null, PopUpUI.TYLE_1, (a, b)=>{
					AnotherActivityUI.instance.RemoveAdventureAndRefresh ();
				});
				return;
			}
		}
		if (go == btnGet2.gameObject)
		{
			// CheckPrice reads costNum, which GetCostNum overwrote while InitUI drew the price.
			if( Profile.Instance.CheckPrice( UserItemDataBase.CATEGORY_USER, costinfo1.costType, costinfo1.costNum ) )
			{
				Main.instance.StartCoroutine(TrainOver(go));
			}
		}
		else if (go == btnGet3.gameObject)
		{
			if( Profile.Instance.CheckPrice( UserItemDataBase.CATEGORY_USER, costinfo2.costType, costinfo2.costNum ) )
			{
				Main.instance.StartCoroutine(TrainOver(go));
			}
		}
		else if (go == btnGet1.gameObject)
		{
			// The free claim needs no price check; InitUI disables its collider while the wait is
			// still running, and Update enables it when the wait ends.
			Main.instance.StartCoroutine(TrainOver(go));
		}
	}


	public void updateData ()
	{
		herodata = Profile.Instance.GetHeroById (AnotherActivityUI.instance.currAdinfo.heroId);
		costinfo1 = StaticData.Instance.CostInfoDataDictionary [CostInfoDataBase.COST_ADVENTURE_EXP_1];
		costinfo2 = StaticData.Instance.CostInfoDataDictionary [CostInfoDataBase.COST_ADVENTURE_EXP_2];

		// Resets both countdowns before InitUI decides whether the free claim is open.
		lastLeftTime = leftTime = getLeftTime ();
		lastLeftCloseTime = leftCloseTime = getLeftCloseTime ();

		InitUI ();
	}

	/// <summary>
	/// -1 means no countdown is running, so Update does nothing until updateData sets these values.
	/// </summary>
	private float leftTime = -1f, leftCloseTime = -1f;
	void Update ()
	{	
		if (leftTime > 0) {
			leftTime -= Time.deltaTime;
			// RoundToInt turns the float remainder into whole seconds for display.
			timeFreeGet.text = TimeUtil.FormatTime (Mathf.RoundToInt (leftTime));
			// The wait has just ended: the free claim opens as InitUI opens it.
			if (leftTime <= 0) {
				btnPart.gameObject.SetActive (true);
				timeFreeGet.gameObject.SetActive (false);
				btnGet1.GetComponent<BoxCollider> ().enabled = true;
			}
		}

		if (leftCloseTime > 0) {
			leftCloseTime -= Time.deltaTime;

			// The closing countdown ticks the whole time, but its label shows only once the free
			// wait is over.
			if (leftTime <= 0) {
				timeValue1.text = TimeUtil.FormatTime (Mathf.RoundToInt (leftCloseTime));

				if(!timeInfo.gameObject.activeSelf){
					timeInfo.gameObject.SetActive(true);
				}
			}else{
				if(timeInfo.gameObject.activeSelf){
					timeInfo.gameObject.SetActive(false);
				}
			}
		} 
	}

	int getLeftTime ()
	{
		createTime = AnotherActivityUI.instance.currAdinfo.createTime;
		limitTime = AnotherActivityUI.instance.currAdData.conditionVar1;
		// Seconds left in the free wait: a createTime of 1000, a conditionVar1 of 3600 and a
		// current time of 2000 give 2600. Zero or less means the free claim is open.
		return createTime + limitTime - TimeUtil.GetNowInt ();
		
	}

	int getLeftCloseTime ()
	{
		createTime = AnotherActivityUI.instance.currAdinfo.createTime;
		closeTime = AnotherActivityUI.instance.currAdData.limitTime;
		// Closing is counted from the end of the free wait, not from createTime: createTime 1000,
		// limitTime 3600 and closeTime 7200 end at 11800.
		int limitEnd = createTime + limitTime;
		return limitEnd + closeTime - TimeUtil.GetNowInt ();
	}
	
	void InitUI ()
	{
		right1.gameObject.SetActive (false);
		right2.gameObject.SetActive (true);

		if (leftTime > 0) {
			btnPart.gameObject.SetActive (false);
			timeFreeGet.gameObject.SetActive (true);
			btnGet1.GetComponent<BoxCollider> ().enabled = false;
		} else {
			btnPart.gameObject.SetActive (true);
			timeFreeGet.gameObject.SetActive (false);
			btnGet1.GetComponent<BoxCollider> ().enabled = true;
		}

		heroPanel.data = herodata;

		// A missing hero stops drawing here and offers only the removal of the adventure.
		if (heroPanel.data == null) {
			UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("trainHeroQiyu_heronull"), null, PopUpUI.TYLE_1, (a, b)=>{
				AnotherActivityUI.instance.RemoveAdventureAndRefresh ();
			});
			return;
		}

		int tag = herodata.GetInfo().job;
		int strength = herodata.GetStrLevel();
		basicAwardExp = AnotherActivityUI.instance.currAdData.award;

		getLabel.text = basicAwardExp.ToString();
		// Labels for the three options show 1x, 2x and 4x the adventure's award.
		getLabel1.text = (basicAwardExp*2).ToString();
		getLabel2.text = (basicAwardExp*4).ToString();

		label1.text = string.Format (Localization.Get ("trainHeroQiyu_title3"), herodata.GetName());

		// Element and job ids are 1-based indexes into the Const arrays; a job of 0 or less shows
		// no sprite.
		elementTag.spriteName = Const.HERO_ELEMTNTS [herodata.GetInfo().element - 1];
		this.tag.spriteName = tag > 0 ? Const.HERO_JOB [tag - 1] : null;
		this.strength.text = strength > 0 ? "+" + strength.ToString () : string.Empty;

		labelName.text = string.Format (Localization.Get("trainHeroQiyu_heroName"), herodata.level, herodata.GetName());
		stars.GetComponent<AwardStar>().count = herodata.GetStar();

		HeroInfoData heroInfo = herodata.GetInfo();
		maxLevel = heroInfo.maxLevel;

		// Each preview is the level reached with the extra experience, capped at the hero's
		// maxLevel.
		levelup.text = Mathf.Min(LevelInfoData.GetLevel(herodata.exp + basicAwardExp), maxLevel).ToString();
		levelup1.text = Mathf.Min(LevelInfoData.GetLevel(herodata.exp + basicAwardExp * 2), maxLevel).ToString();
		levelup2.text = Mathf.Min(LevelInfoData.GetLevel(herodata.exp + basicAwardExp * 4), maxLevel).ToString();

		SetBuyBtn (costinfo1, 1);
		SetBuyBtn (costinfo2, 2);

		bossBackGround.mainTexture = Util.GetIconTexture ("GOD_yxxx_pai_di_" + herodata.GetStar());
		inited = true;
	}
	
	IEnumerator TrainOver (GameObject go)
	{
		if (go == btnGet1.gameObject) {
			// The free claim has no cost entry, so GetCost returns null after it.
			chosenCostInfo = null;
			chooseAwardExp = AnotherActivityUI.instance.currAdData.award;
			
			// The last argument picks the option: 0 for the free claim, 1 for costinfo1 and 2 for
			// costinfo2.
			yield return MainUI.instance.StartCoroutine (new RpcGetadventureaward (AnotherActivityUI.instance.currAdinfo.id, herodata.heroId, 0).GetRequestEnum ());
			
		} else if (go == btnGet2.gameObject) {
			chosenCostInfo = costinfo1;
			chooseAwardExp = AnotherActivityUI.instance.currAdData.award * 2;
			
			yield return MainUI.instance.StartCoroutine (new RpcGetadventureaward (AnotherActivityUI.instance.currAdinfo.id, herodata.heroId, 1).GetRequestEnum ());
			
		} else if (go == btnGet3.gameObject) {
			chosenCostInfo = costinfo2;
			chooseAwardExp = AnotherActivityUI.instance.currAdData.award*4;
			
			yield return MainUI.instance.StartCoroutine (new RpcGetadventureaward (AnotherActivityUI.instance.currAdinfo.id, herodata.heroId, 2).GetRequestEnum ());
			
		}
	}
	
	private void SetBuyBtn (CostInfoData costinfo, int index)
	{
		if (index == 1) {
			// costType is a 1-based index into BuyTypeImg; index 1 is priced by the gold formula
			// and index 2 by the cash formula.
			buyIcon.spriteName = GoodsInfoData.BuyTypeImg [costinfo.costType - 1];
			real_Cost1.text = GetCostNum (UserItemDataBase.USER_GOLD).ToString ();
		} else {
			buyIcon1.spriteName = GoodsInfoData.BuyTypeImg [costinfo.costType - 1];
			real_Cost2.text = GetCostNum (UserItemDataBase.USER_CASH).ToString ();
		}
	}
	
	private int GetCostNum (int costType)
	{
		if (costType == UserItemDataBase.USER_GOLD) {
			// The price scales with the award and never falls below 1: an award of 50 costs 40
			// gold, and since floor(0.6) is 0, 1 cash. The result is written back into the cost
			// entry.
			costinfo1.costNum = (int)Mathf.Max( Mathf.Floor( 0.8f * basicAwardExp ), 1);
			return costinfo1.costNum;
		} else {
			costinfo2.costNum = (int)Mathf.Max( Mathf.Floor( 0.012f * basicAwardExp ), 1);
			return costinfo2.costNum;
		}
	}
	
	public UserItemData GetCost ()
	{
		UserItemData item = new UserItemData ();
		item.itemType = UserItemDataBase.CATEGORY_USER;
		
		if (chosenCostInfo != null) {
			item.itemId = chosenCostInfo.costType;
			// itemNum is negative, as an amount taken away from the currency that costType names.
			item.itemNum = -GetCostNum (chosenCostInfo.costType);
			return item;
		}
		return null;
	}
}
