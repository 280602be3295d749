/*
 * Renders one row of an achievement list from an AchievementInfoData. Initialite looks up the
 * child widgets once, and OnDataChange sets the icons, tags, reward item and progress text each
 * time a record is bound. Rows whose condition equals CampFundCondition (17) use a treasure
 * layout. For those rows, getTreasureStatus turns growTime and isReward into a status of 0, 1 or
 * 2, which drives the button text, the treasure background, the award icon and the progress
 * wording. Pressing a row whose catalog is not 6 shrinks it slightly, and the treasure button
 * opens the store.
 */
using UnityEngine;
using ProtoBuf;

public class AchieveRender : UITemplate
{
	/// <summary>
	/// Condition value that marks a treasure row; such rows never show the awarded mask or tag and
	/// use status-based texts instead.
	/// </summary>
	private const int CampFundCondition = 17;

	private UILabel achieveProgress;

	private UILabel progressDesc;

	private UILabel awardCount;

	private UILabel gotAward;
	
	private UITexture categoryPic;

	private ItemRender awardInfo;

	private UISprite achieveNewTag;

	private UISprite achieveAwarding;

	private UISprite achieveCheckedTag;

	private UISprite achieveAwarded;
    private UISprite treasureBackGround;
	
	private Transform mask;

	private Transform backGround;
    private Transform bgRewarding;
    private Transform bgTreasure;
    private UIZoomButton btnTreasure;
    private UIEventListener btnTreasureListener;
	public AchievementInfoData itemData;

	private Vector3 baseScale;

	/// <summary>
	/// One UserItemData reused for every bound record; its fields are overwritten in OnDataChange
	/// before it is handed to awardInfo and the tips handler.
	/// </summary>
	private UserItemData awardData = new UserItemData();

	// Use this for initialization
	protected override void Initialite ()
	{
		base.Initialite ();
		achieveNewTag = ObjectUtil.Find("AchieveNewTag", transform).GetComponent<UISprite>();
		achieveAwarding = ObjectUtil.Find("AchieveAwarding", transform).GetComponent<UISprite>();
		categoryPic = ObjectUtil.Find("CategoryFrame/CategoryPic",transform).GetComponent<UITexture>();
		awardInfo = ObjectUtil.Find("AwardInfo",transform).GetComponent<ItemRender>();
		achieveCheckedTag = ObjectUtil.Find("AchieveCheckedTag", transform).GetComponent<UISprite>();
		achieveAwarded = ObjectUtil.Find("AchieveAwarded", transform).GetComponent<UISprite>();
		// achieveProgress is bound to the AchieveDesc node and later shows itemData.desc;
		// progressDesc is bound to AchieveProgress and shows the progress count.
		achieveProgress = ObjectUtil.Find("AchieveDesc",transform).GetComponent<UILabel>();
		progressDesc = ObjectUtil.Find("AchieveProgress",transform).GetComponent<UILabel>();
		awardCount = ObjectUtil.Find("AwardCount", transform).GetComponent<UILabel>();
		mask = ObjectUtil.Find ("Mask",transform).GetComponent<Transform> ();
		backGround  = ObjectUtil.Find ("spBg",transform).GetComponent<Transform> ();
        bgTreasure = ObjectUtil.Find("spBg_Treasure", transform).GetComponent<Transform>();
        btnTreasure = ObjectUtil.Find("spBg_Treasure/BtnTreasure", transform).GetComponent<UIZoomButton>();
        treasureBackGround = ObjectUtil.Find("spBg_Treasure/TreasureBackGround", transform).GetComponent<UISprite>();
        btnTreasureListener = UIEventListener.Get(btnTreasure.gameObject);
        btnTreasureListener.onClick = this.ButtonClickHandler;
		// Scale captured at setup so OnPress can return to it after shrinking.
		baseScale = transform.localScale;
	}

	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		if(data==null){
			return;
		}
		if(data is AchievementInfoData){
			itemData = data as AchievementInfoData;
            // The new tag is hidden while the reward is claimable, leaving only the awarding and
            // checked markers visible.
            achieveNewTag.gameObject.SetActive(itemData.isNew && ((int)itemData.isReward != (int)AchievementInfoData.RewardType.Rewarding));
            achieveAwarding.gameObject.SetActive((int)itemData.isReward == (int)AchievementInfoData.RewardType.Rewarding);
            // Treasure rows never show the awarded mask or tag; other rows show both once isReward
            // is Rewarded.
            mask.gameObject.SetActive((int)itemData.condition == CampFundCondition ? false : (int)itemData.isReward == (int)AchievementInfoData.RewardType.Rewarded);
            achieveAwarded.gameObject.SetActive((int)itemData.condition == CampFundCondition ? false : (int)itemData.isReward == (int)AchievementInfoData.RewardType.Rewarded);
            achieveCheckedTag.gameObject.SetActive((int)itemData.isReward == (int)AchievementInfoData.RewardType.Rewarding);
			backGround.gameObject.SetActive(true);
            // True only for status 1 or 2, which requires condition 17 and an isReward other than
            // 0.
            bool isTreasureType = DisplayTreasureBtn(itemData);
            bgTreasure.gameObject.SetActive(isTreasureType);
            treasureBackGround.gameObject.SetActive(isTreasureType);
            btnTreasure.text = getBtnStr(getTreasureStatus(itemData));
			awardData.itemId = itemData.itemId;
			awardData.itemType = itemData.itemType;
			awardData.itemNum = itemData.itemNum;
            // Treasure rows show the award icon only at status 0 (isReward 0), which is also when
            // the treasure button is hidden.
            if( (int)itemData.condition == CampFundCondition)
            {
                awardInfo.gameObject.SetActive( getTreasureStatus(itemData) == 0);
            }
            else
            {
                awardInfo.gameObject.SetActive(true);
                TipsHandler tipsHandler = awardInfo.gameObject.GetComponent<TipsHandler>();
                // TipsHandler, UIClickable and a BoxCollider sized to the icon's widget bounds are
                // added only the first time this row is bound to a non-treasure record; later
                // bindings reuse them.
                if (tipsHandler == null)
                {
                    tipsHandler = awardInfo.gameObject.AddComponent<TipsHandler>();
                    awardInfo.gameObject.AddComponent<UIClickable>();
                    tipsHandler.SetTypeBaseOnUserItem(awardData);
                    BoxCollider collider = awardInfo.gameObject.AddComponent<BoxCollider>();
                    Bounds colliderBounds = NGUIMath.CalculateRelativeWidgetBounds(awardInfo.gameObject.transform, true);
                    collider.size = colliderBounds.size;
                }
                // Runs on every binding so that a reused row's tip matches the new item; the first
                // binding calls it twice.
                tipsHandler.SetTypeBaseOnUserItem(awardData);
            }
			// The count is forced visible unless the award is a spirit.
			awardInfo.alwaysShowNum = !awardData.IsSpirit();
			awardInfo.data = awardData; 
			awardInfo.ToggleFlash((int)itemData.isReward == (int)AchievementInfoData.RewardType.Rewarding);
			awardInfo.scaling = false;
			categoryPic.mainTexture = Util.GetIconTexture(itemData.GetPicName(), false);
			achieveProgress.text = itemData.desc;

            // Treasure rows leave the count empty; other rows show itemNum.
            awardCount.text = isTreasureType==true?string.Empty:itemData.itemNum.ToString();
            setCompleteDes();
		}
	}

    /// <summary>
    /// True when getTreasureStatus is non-zero, which means status 1 or 2 on a condition 17 row.
    /// </summary>
    private bool DisplayTreasureBtn(AchievementInfoData itemData)
    {
        return getTreasureStatus(itemData)!=0 ||getTreasureStatus(itemData)==3;
    }

    /// <summary>
    /// Base handling runs for every click; the store opens only for the treasure button.
    /// </summary>
    protected override void ButtonClickHandler(GameObject go)
    {
        base.ButtonClickHandler(go);
        if (go == btnTreasure.gameObject)
        {//打开钻石界面
            
            UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Diamond;
        }
        
    }


	/// <summary>
	/// For treasure rows the text depends first on growTime, then on isReward. A growTime of 0 or
	/// less gives treasureDes2. Otherwise isReward 0 gives treasureDes0 and any other value gives
	/// treasureDes1, both formatted with growTime.
	/// </summary>
	private void setCompleteDes(){
        if ((int)itemData.condition == CampFundCondition)
        {
            if (Profile.Instance.user.growTime <= 0)
            {
                progressDesc.text = Localization.Get("treasureDes2");

            }
            else if ((int)itemData.isReward == 0)
            {
                progressDesc.text = string.Format(Localization.Get("treasureDes0"), Profile.Instance.user.growTime);
            }
            else
            {
                progressDesc.text = string.Format(Localization.Get("treasureDes1"), Profile.Instance.user.growTime);
            }
            progressDesc.color = new Color(254f / 255, 214f / 255, 112f / 255);
        }
        else
        {
            // For example, completeNum 3 with conditionVar1 10 gives "(3/10)". The text is green
            // when isReward is 0 or above, and the (254,214,112) colour when isReward is negative.
            progressDesc.text = string.Format("({0}/{1})", itemData.completeNum, getTotalNum(itemData));
            progressDesc.color = (int)itemData.isReward >= 0 ? Color.green : new Color(254f / 255, 214f / 255, 112f / 255);
        }
	}
    private string getBtnStr(int status)
    {
        if (status == 1)
        {
            return Localization.Get("treasuerBuy");
            
        }
        else if (status == 2)
        {
            return Localization.Get("treasureContinue");
        }
        else
        {
            return string.Empty;
        }
        
    }
    /// <summary>
    /// Starts at 1 for condition 17, becomes 2 when growTime is positive, and is reset to 0
    /// whenever isReward is 0, so isReward 0 wins. For example, growTime 5 with isReward 1 gives 2
    /// and the treasureContinue text. Every other condition gives 0.
    /// </summary>
    private int getTreasureStatus(AchievementInfoData item)
    {
        int status = 0;
        if (item.condition == CampFundCondition)
        {
            status = 1;
            if (Profile.Instance.user.growTime > 0)
            {
                status = 2;
            }
            if ((int)item.isReward == 0)
            {
                status = 0;
            }
        }
        return status;
    }

	/// <summary>
	/// BooldFail and DungonWithHero count as a single step, so their total is 1; every other
	/// sub-type uses conditionVar1.
	/// </summary>
	private int getTotalNum(AchievementInfoData data){
        switch ((AchieveSubType)data.condition)
        {
            case AchieveSubType.BooldFail:
            case AchieveSubType.DungonWithHero:
                return 1;
            default:
                return data.conditionVar1;

        }
	}
	/// <summary>
	/// A pressed row shrinks to 99.5% of baseScale over 0.1 s and returns on release; rows with
	/// catalog 6 do not animate.
	/// </summary>
	private void OnPress(bool isPressed){
		AchievementInfoData data = this.data as AchievementInfoData;
		if(data.catalog != 6){
			TweenScale.Begin(gameObject,0.1f,isPressed ? 0.995f*baseScale:baseScale);
		}

	}
}
