/*
 * A team-level (godship) panel that shows progress toward the next level, the current and next
 * level's stat bonuses, and the next reward chest. Initialite works out godshipLevel from
 * spiritNum and stores spiritNum in curSpirit. refresh then runs the base, detail and award parts
 * in that order. RefreshAwardInfo ends with SetBtn, which shows the claim button or a level hint.
 * Claiming starts an RPC coroutine on Main.instance. The static instance reference is valid only
 * between Initialite and Terminate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TeamLevelUI : BaseTeamLevelUI
{
	/// <summary>
	/// Tolerance for snapping curSpirit to the real spiritNum in RefreshDetailLevelInfo.
	/// </summary>
	private const int MAX_DIFF = 5;
	public const int spiritNum = 5;
	public const int awardNum = 5;
    /// <summary>
    /// Set in Initialite and cleared in Terminate, so it is null whenever the panel isn't open.
    /// </summary>
    public static TeamLevelUI instance;

    private float curSpirit;
    private float desSpirit;
	
	public TeamLevelUI() : base()
	{
	}
    protected override void Initialite()
	{
        instance = this;
		base.Initialite();
        Profile.Instance.user.godshipLevel = LevelInfoData.GetGodLevel(Profile.Instance.user.spiritNum);
        curSpirit = Profile.Instance.user.spiritNum;
	}

    /// <summary>
    /// RefreshBaseLevelInfo runs before RefreshDetailLevelInfo recomputes godshipLevel, so it reads
    /// the value left by Initialite or the previous refresh.
    /// </summary>
    public void refresh()
    {
        RefreshBaseLevelInfo();
        RefreshDetailLevelInfo();
        RefreshAwardInfo();
    }
	
	private void RefreshBaseLevelInfo()
	{
		int godLevel = Profile.Instance.user.godshipLevel;
        int spirit = (int)LevelInfoData.GetGodLevelExp(Profile.Instance.user.spiritNum);
        int maxNum = LevelInfoData.GetGodLevelMaxExp(godLevel);
        // The fill is the exp within the level over that level's maximum, e.g. 30 of 120 gives
        // 0.25 and the label "30/120"; at MAX_GODSHIP_LEVEL the bar is full and reads "Max".
        progressBar.value = godLevel == UserDataBase.MAX_GODSHIP_LEVEL ? 1 : (float)spirit / (float)maxNum;
        labelProgressNum.text = godLevel == UserDataBase.MAX_GODSHIP_LEVEL ? "Max" : spirit + "/" + maxNum;
        // The foreground is hidden only when exp is 0 and the bar isn't full.
        progressBar.foregroundWidget.enabled = spirit != 0 || progressBar.value == 1;
        level.SetTeamLevel(godLevel);        
	}
	
    public void RefreshAwardInfo()
    {
        int godLevel = Profile.Instance.user.godshipLevel;
        // Award icons flash when the reward level has been reached and that level does not exceed
        // MAX_GODSHIP_LEVEL.
        bool glow = godLevel >= Profile.Instance.user.nextGodship 
                                && Profile.Instance.user.nextGodship <= UserDataBase.MAX_GODSHIP_LEVEL;
        UILabel[] awardNames = new UILabel[] { spiritName, spiritName1, spiritName2, spiritName3, spiritName4 };
        int id = LevelInfoData.GetNextGodLevelChestId(Profile.Instance.user.nextGodship);
        // A chest id of 0 returns early, leaving the award slots and buttons unchanged.
        if (id == 0)
        {
            Debug.Log("Empty ChestID!");
            return;
        }
        List<ChestInfoData> list = StaticData.Instance.getChestsByChestId(id, 1); 	// ids of awards	
        // Exactly awardNum entries are required, because each one fills a fixed slot and label;
        // any other count skips the update, including SetBtn.
        if (list.Count != awardNum)
        {
            Debug.Log("awards number: " + list.Count.ToString());
            return;
        }
        for (int i = 0; i < awardNum; i++)
        {
            UserItemData aInfo = new UserItemData();
            // spirits must hold at least awardNum items, each with a TeamLevelAwardRender child.
            TeamLevelAwardRender render = spirits.items[i].GetComponentInChildren<TeamLevelAwardRender>();

            aInfo.itemType = list[i].itemType;
            aInfo.itemNum = list[i].itemNum;
            aInfo.itemId = list[i].itemId;

            render.data = aInfo;
            render.ToggleFlash(glow);

            awardNames[i].text = list[i].GetName();
            TipsHandler tip = render.gameObject.GetComponent<TipsHandler>();
            // The tip is set up only when the render object carries a TipsHandler.
            if (tip != null)
            {
                tip.SetTypeBaseOnUserItem(aInfo);
            }
        }

        SetBtn();
    }
	
    private void SetBtn()
    {
        int godLevel = Profile.Instance.user.godshipLevel;
		
        // The claim button shows once the level has reached nextGodship, and the hint shows
        // otherwise; e.g. level 8 with nextGodship 10 hides the button and shows the hint with 10.
        btnConsumeAll.gameObject.SetActive( godLevel >= Profile.Instance.user.nextGodship );
		
        awardLevelTips.enabled = godLevel < Profile.Instance.user.nextGodship;
        awardLevelTips.text = string.Format(Localization.Get("teamLevel_awardLevel"), Profile.Instance.user.nextGodship);
		
		// Past MAX_GODSHIP_LEVEL no reward remains, so both the button and the hint are hidden.
		if(Profile.Instance.user.nextGodship > UserDataBase.MAX_GODSHIP_LEVEL)
		{
			btnConsumeAll.gameObject.SetActive(false);
			awardLevelTips.enabled = false;
		}
    }	
	
	private void RefreshDetailLevelInfo()
	{
        int val = Mathf.CeilToInt(curSpirit);
        // When the rounded-up curSpirit is within MAX_DIFF of spiritNum it snaps to the real
        // value; e.g. curSpirit 97.2 becomes 98, and with spiritNum 100 the difference is 2, so
        // 100 is used.
        if (Mathf.Abs(val - Profile.Instance.user.spiritNum) < MAX_DIFF)
        {
            val = Profile.Instance.user.spiritNum;
        }
        int level = LevelInfoData.GetGodLevel(val);
        
        // Overwrites godshipLevel with the level for val, which the award and button logic then
        // read.
        Profile.Instance.user.godshipLevel = level;
        bool isMax = Profile.Instance.user.godshipLevel == UserDataBase.MAX_GODSHIP_LEVEL;
		LevelInfoData temp;
		//当前等级=============================
		temp = StaticData.Instance.LevelInfoDataDictionary[level];
		// Multipliers become percentage bonuses: 1.5 gives 150 - 100 = 50, shown as "50%"; the int
		// cast truncates.
		int hpNow =(int)(temp.hpGodship * 100f) - 100;
		int apNow =(int)(temp.apGodship * 100f) - 100;
		int acNow =(int)(temp.acGodship * 100f) - 100;
		int spNow =(int)(temp.spGodship * 100f) - 100;
		int scNow =(int)(temp.scGodship * 100f) - 100;
		//发送给UI
		propertyEnhanceNow1.text = hpNow.ToString()+"%";
		propertyEnhanceNow2.text = apNow.ToString()+"%";
		propertyEnhanceNow3.text = acNow.ToString()+"%";
		propertyEnhanceNow4.text = spNow.ToString()+"%";
		propertyEnhanceNow5.text = scNow.ToString()+"%";
		//====================================
		//下一等级=============================
		int hpNext, apNext, acNext, spNext, scNext;
        // The next level is looked up only below max, because at max level + 1 has no dictionary
        // entry to read.
        level += 1;
        if (!isMax)
        {
            temp = StaticData.Instance.LevelInfoDataDictionary[level];
            hpNext = (int)(temp.hpGodship * 100f) - 100;
            apNext = (int)(temp.apGodship * 100f) - 100;
            acNext = (int)(temp.acGodship * 100f) - 100;
            spNext = (int)(temp.spGodship * 100f) - 100;
            scNext = (int)(temp.scGodship * 100f) - 100;
        }
        else
        {
            // At max the next values are 0, so the differences below are not positive: those
            // labels stay white and the tags are hidden.
            hpNext = apNext = acNext = spNext = scNext = 0;
        }
		//发送给UI
		propertyEnhanceNext1.text = hpNext.ToString()+"%";
		propertyEnhanceNext2.text = apNext.ToString()+"%";
		propertyEnhanceNext3.text = acNext.ToString()+"%";
		propertyEnhanceNext4.text = spNext.ToString()+"%";
		propertyEnhanceNext5.text = scNext.ToString()+"%";
		//====================================
		//标记增量最大属性=====================
		propertyEnhanceNext1.gameObject.GetComponent<UIWidget>().color = hpNext - hpNow > 0 ? new Color(85.0f/255.0f, 222.0f/255.0f, 17.0f/255.0f) : new Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);
		propertyEnhanceNext2.gameObject.GetComponent<UIWidget>().color = apNext - apNow > 0 ? new Color(85.0f/255.0f, 222.0f/255.0f, 17.0f/255.0f) : new Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);
		propertyEnhanceNext3.gameObject.GetComponent<UIWidget>().color = acNext - acNow > 0 ? new Color(85.0f/255.0f, 222.0f/255.0f, 17.0f/255.0f) : new Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);
		propertyEnhanceNext4.gameObject.GetComponent<UIWidget>().color = spNext - spNow > 0 ? new Color(85.0f/255.0f, 222.0f/255.0f, 17.0f/255.0f) : new Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);
		propertyEnhanceNext5.gameObject.GetComponent<UIWidget>().color = scNext - scNow > 0 ? new Color(85.0f/255.0f, 222.0f/255.0f, 17.0f/255.0f) : new Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);
		//====================================
		//满级隐藏下一等级加成
		propertyEnhanceNext1.enabled = !isMax;
		propertyEnhanceNext2.enabled = !isMax;
		propertyEnhanceNext3.enabled = !isMax;
		propertyEnhanceNext4.enabled = !isMax;
		propertyEnhanceNext5.enabled = !isMax;
        titleNext.enabled = !isMax;
		//====================================
        tag1.enabled = hpNext - hpNow > 0;
        tag2.enabled = apNext - apNow > 0;
        tag3.enabled = acNext - acNow > 0;
        tag4.enabled = spNext - spNow > 0;
        tag5.enabled = scNext - scNow > 0;
	}	
    #region 界面组件事件响应
    /// <summary>
    /// 按钮事件响应
    /// </summary>
    /// <param name="gameObj"></param>单击的按钮
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnConsumeAll.gameObject)
        {
            int godLevel = Profile.Instance.user.godshipLevel;
            // The level is checked again here, so a click below the reward level shows a popup
            // naming the required level instead of sending the request.
            if (godLevel >= Profile.Instance.user.nextGodship)
            {
                Main.instance.StartCoroutine(GetTeamLevelAward());
            }
            else
            {
                UIManager.Open<PopUpUI>().SetPopUI(string.Format(Localization.Get("teamLevel_cannotGetAward"), Profile.Instance.user.nextGodship));
            }
        }

    }

    /// <summary>
    /// Wraps the award RPC so it runs as a nested coroutine on Main.instance.
    /// </summary>
    IEnumerator GetTeamLevelAward()
    {
        RpcGetgodshipaward getGodShipAward = new RpcGetgodshipaward();
        yield return Main.instance.StartCoroutine(getGodShipAward.GetRequestEnum());
    }

    protected override void Terminate()
    {
        // Refreshes the main UI's user values before teardown, because the panel can change them;
        // this is skipped when MainUI has no instance.
        if (MainUI.instance != null)
        MainUI.instance.RefreshUserValues();
        base.Terminate();
        instance = null;
    }
    #endregion
}
