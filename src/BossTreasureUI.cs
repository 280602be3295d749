/*
 * Shows a timed boss-challenge adventure: the boss of the stage named by the adventure's
 * conditionVar1, the stage ability, a countdown and the award. OnDataChange caches the adventure,
 * its award and its stage, and refresh fills the labels from those cached values. Every frame,
 * Update reads the remaining time from the adventure. On the frame that time crosses to zero, it
 * shows an expiry popup whose close callback may grant the award and then removes the adventure
 * from AnotherActivityUI. While time remains, the challenge button opens FightPrepareUI set up for
 * this stage.
 */
using UnityEngine;

public class BossTreasureUI : BaseBossTreasureUI
{
    UserAdventureData bossTreasureAdventure;
    public static BossTreasureUI instance;
    /// <summary>
    /// Holds the previous frame's leftTime, so the expiry popup opens only on the frame the time
    /// crosses to zero and not on every later frame.
    /// </summary>
    private float lastLeftTime;
    /// <summary>
    /// The 240 default is replaced by the adventure's own remaining time in refresh and in every
    /// Update.
    /// </summary>
    private float leftTime = 240.0f;
    private IPackageData awardData;
    private StageInfoData stage;
    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);

        bossTreasureAdventure = data as UserAdventureData;
        awardData = bossTreasureAdventure.GetAwardInfo();
        // conditionVar1 of the adventure's info holds the stage id for this boss.
        stage = StaticData.Instance.GetStageInfoByID(bossTreasureAdventure.GetInfo().conditionVar1);
    }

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

    public void refresh(object obj)
    {
        data = obj;
       
        MonsterInfoData boss = stage.GetBoss();
        leftTime = bossTreasureAdventure.GetLeftTime();
        // An already expired adventure shows zeros at once; otherwise Update fills in the
        // countdown.
        timeValue.text = leftTime <= 0 ? "00:00:00" : string.Empty;
        bossName.text = boss.name;
        value.text = stage.ability.ToString();
        heroPanel.data = boss;
        
        award.data = awardData;
        awardName.text = awardData.GetName();
        award.gameObject.GetComponent<TipsHandler>().SetTypeBaseOnIpackage(awardData);
        // Two localized tip lines, joined by a line break.
        tips.text = Localization.Get("bossTreasure_tip1")+"\n"+Localization.Get("bossTreasure_tip2");
    }

    void Update()
    {
        // Read fresh each frame instead of counted down locally, so the display follows the
        // adventure's own clock.
        leftTime = bossTreasureAdventure.GetLeftTime(); 
        if (leftTime > 0)
        {
            timeValue.text = TimeUtil.FormatTime(Mathf.RoundToInt(leftTime));
        }

        // lastLeftTime starts at 0, so an adventure that was already expired when opened never
        // raises this popup; only a live countdown that runs out does.
        if (leftTime <= 0 && lastLeftTime > 0)
        {
            timeValue.text = "00:00:00";
            UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("godBlessHardWorker_btnTip2"), null, null, TaskBeforeClose);
        }

        lastLeftTime = leftTime;
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnChallenge.gameObject)
        {
            // A challenge needs time left; an expired adventure gets the tip3 popup instead.
            if (bossTreasureAdventure != null && leftTime > 0)
            {
                // FightPrepareUI reads these static fields, so they are set before the panel is
                // opened.
                FightPrepareUI.isPackage = false;
                FightPrepareUI.playMode = BattleMode.STAGE;
                FightPrepareUI.stageData = stage;
                UIManager.Open<FightPrepareUI>().adventureID = bossTreasureAdventure.id;
            }
            else if (leftTime <= 0)
            {
                UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("bossTreasure_tip3"), null, null, TaskBeforeClose);
            }
        }
    }

    public void TaskBeforeClose(GameObject go, bool confirm)
    {
        // The award is granted only when the popup closes with confirm false.
        if (!confirm)
        {
            GetAward();
        }
        // The finished adventure is removed and the activity list refreshed whether or not the
        // award was taken.
        if (AnotherActivityUI.instance != null)
        {
            AnotherActivityUI.instance.RemoveAdventureAndRefresh();
        }
    }

    //领取物品
    private void GetAward()
    {
        // Branches on the award's runtime type and adds the adventure's itemId to the matching
        // collection; any other award type adds nothing.
        if (awardData is UserEquipData)
        {
            Profile.Instance.addEquip(bossTreasureAdventure.itemId);
        }
        else if (awardData is UserHeroData)
        {
            Profile.Instance.addHero(bossTreasureAdventure.itemId);
        }
        else if (awardData is UserSkillData)
        {
            Profile.Instance.addSkill(bossTreasureAdventure.itemId);
        }
    }
}
