/*
 * Drives the daily activity panel. It fills the tower, arena, world boss, blood battle and four
 * limit-time dungeon cards from Profile data, and locks each card whose subsystem is not opened.
 * It lays out the visible cards in one row and routes each challenge button to its screen.
 * Initialite registers the static instance and runs RefreshAll; OnEnable starts a coroutine on
 * Main that refreshes again and re-fetches stale rank data. Update keeps the tower countdown and
 * the arena and tower counters current every frame. A limit dungeon card shows only while a
 * matching InstTimeInfoData is open, and clicking the card checks this again.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class DailyActivityUI : BaseDailyActivityUI, IPushPanel
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate. Coroutines and the popup callback reach the live
    /// panel through it, since the panel may have closed meanwhile.
    /// </summary>
    public static DailyActivityUI instance;

    protected override void Initialite()
    {
        base.Initialite();
        DailyActivityUI.instance = this;

        titleStr = Localization.Get("systemTitle_2");
        // All four listeners share one handler, which picks the card by comparing the clicked
        // transform.
        dragonSlayTower.btnCloseListener.onClick = ButtonClickHandler;
        arenas.btnCloseListener.onClick = ButtonClickHandler;
        globalBOSS.btnCloseListener.onClick = ButtonClickHandler;
        bloodyBattle.btnCloseListener.onClick = ButtonClickHandler;
        // Makes the blood battle loss markers also toggle their plain tags, as
        // BloodWarLoseNum.OnDataChange does when hideBack is set.
        loseNum.hideBack = true;
        RefreshAll();
    }
    protected override void Terminate()
    {
        base.Terminate();
        DailyActivityUI.instance = null;
    }
    /// <summary>
    /// The order matters. refresh sets texts and locks, and MoveList decides which limit dungeon
    /// cards are active and positions them. InitLimitDungeonTips configures tips only for the cards
    /// MoveList left active. The scroll view resets last so it fits the new layout.
    /// </summary>
    public void RefreshAll()
    {
        refresh();
        MoveList();
        InitLimitDungeonTips();
        box.scrollView.ResetPosition();
    }

    private void refresh()
    {
        dragonSlayTower.ActiveName.text = Localization.Get("dailyActiveName1");
        dragonSlayTower.ActiveDescription.text = Localization.Get("daily_tower_des");
        dragonSlayTower.Score.text = Localization.Get("daily_scoreLabel") + Profile.Instance.userTower.score.ToString();
        dragonSlayTower.RankValue.text = Localization.Get("daily_rank") + Profile.Instance.userTower.rank.ToString();
        // percent is scaled to a percentage, so 0.25 shows as ( 25% ).
        dragonSlayTower.RankPerent.text = "( " + (Profile.Instance.userTower.percent * 100f).ToString() + "% )";

        arenas.ActiveName.text = Localization.Get("dailyActiveName2");
        arenas.ActiveDescription.text = Localization.Get("daily_arenas_des");
        arenas.Score.text = Localization.Get("daily_scoreLabel") + Profile.Instance.userArena.score.ToString();
        arenas.RankValue.text = Localization.Get("daily_rank") + Profile.Instance.userArena.rank.ToString();
        arenas.RankPerent.text = "( " + (Profile.Instance.userArena.percent * 100f).ToString() + "% )";

        globalBOSS.ActiveName.text = Localization.Get("dailyActiveName3");
        globalBOSS.ActiveDescription.text = Localization.Get("daily_global_des");
        globalBOSS.Score.text = Localization.Get("daily_scoreLabel") + Profile.Instance.userBoss.score.ToString();
        globalBOSS.RankValue.text = Localization.Get("daily_rank") + Profile.Instance.userBoss.rank.ToString();
        globalBOSS.RankPerent.text = "( " + (Profile.Instance.userBoss.percent * 100f).ToString() + "% )";
        targetName.text = Profile.Instance.boss.GetMonsterInfo().name;

        bloodyBattle.ActiveName.text = Localization.Get("dailyActiveName4");
        bloodyBattle.ActiveDescription.text = Localization.Get("daily_battle_des");
        // Assigning data triggers the loss marker display in BloodWarLoseNum.
        loseNum.data = Profile.Instance.userBlood.lose;
        // daily_winlose is a format string whose only argument is the win count.
        textLoseTime.text = string.Format(Localization.Get("daily_winlose"), Profile.Instance.userBlood.win);

        limitDungeonDaily1.ActiveName.text = Localization.Get("limitDungeon_title_skill");
        limitDungeonDaily1.ActiveImage.mainTexture = Util.GetIconTexture("GOD_rc_xsfb_jnkj_01", false);
        limitDungeonDaily1.ActiveDescription.text = Localization.Get("limitDungeon_daily_des_skill");
        // Only the equipment card passes a second icon; the others give itemRender2 null.
        limitDungeonDaily1.SetAwardTexture("GOD_ty_tubiao_bdjn");

        limitDungeonDaily2.ActiveName.text = Localization.Get("limitDungeon_title_wuku");
        limitDungeonDaily2.ActiveImage.mainTexture = Util.GetIconTexture("GOD_rc_xsfb_tswk_01", false);
        limitDungeonDaily2.ActiveDescription.text = Localization.Get("limitDungeon_daily_des_equip");
        limitDungeonDaily2.SetAwardTexture("GOD_ty_tubiao_wq", "GOD_ty_tubiao_jz");

        limitDungeonDaily3.ActiveName.text = Localization.Get("limitDungeon_title_exp");
        limitDungeonDaily3.ActiveImage.mainTexture = Util.GetIconTexture("GOD_rc_xsfb_jyzd_01", false);
        limitDungeonDaily3.ActiveDescription.text = Localization.Get("limitDungeon_daily_des_exp");
        limitDungeonDaily3.SetAwardTexture("GOD_dwjy_tubiao");

        limitDungeonDaily4.ActiveName.text = Localization.Get("limitDungeon_title_gold");
        limitDungeonDaily4.ActiveImage.mainTexture = Util.GetIconTexture("GOD_rc_xsfb_hjzl_01", false);
        limitDungeonDaily4.ActiveDescription.text = Localization.Get("limitDungeon_daily_des_gold");
        limitDungeonDaily4.SetAwardTexture("GOD_st_gold_1");

        // Locks and counters are reapplied on every refresh, so they follow profile changes.
        SetNewItemInfo();
    }

    public void SetNewItemInfo()
    {
        // Each card is locked while its subsystem is not opened. SetLock runs before SetCount, so
        // a locked card's counter stays hidden.
        bloodyBattle.SetLock(!Profile.Instance.subSystemOpened(SubSystem.BloodBattle));
        globalBOSS.SetLock(!Profile.Instance.subSystemOpened(SubSystem.WorldBoss));
        arenas.SetLock(!Profile.Instance.subSystemOpened(SubSystem.Arena));
        dragonSlayTower.SetLock(!Profile.Instance.subSystemOpened(SubSystem.Tower));

        // The tower counter is not set here; Update refreshes it and the arena energy every frame.
        arenas.SetCount(Profile.Instance.userArena.energy);
        globalBOSS.SetCount(Profile.Instance.userBoss.GetLeftTimes());
        bloodyBattle.SetCount(Profile.Instance.userBlood.GetEnables());

		limitDungeonDaily1.SetLock(!Profile.Instance.subSystemOpened(SubSystem.LimitTime));
		limitDungeonDaily2.SetLock(!Profile.Instance.subSystemOpened(SubSystem.LimitTime));
		limitDungeonDaily3.SetLock(!Profile.Instance.subSystemOpened(SubSystem.LimitTime));
		limitDungeonDaily4.SetLock(!Profile.Instance.subSystemOpened(SubSystem.LimitTime));
		// The four dungeon cards map to CHEST, BOSS, DEFEND and TIME in that order. The same
		// mapping is used in MoveList, ButtonClickHandler and InitLimitDungeonTips.
		limitDungeonDaily1.SetCount(LimitDungeonUI.GetFightAvailableTimes(StageInfoDataBase.TYPE_CHEST));
		limitDungeonDaily2.SetCount(LimitDungeonUI.GetFightAvailableTimes(StageInfoDataBase.TYPE_BOSS));
		limitDungeonDaily3.SetCount(LimitDungeonUI.GetFightAvailableTimes(StageInfoDataBase.TYPE_DEFEND));
		limitDungeonDaily4.SetCount(LimitDungeonUI.GetFightAvailableTimes(StageInfoDataBase.TYPE_TIME));
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // The coroutine runs on Main rather than on this component, so it keeps going if the panel
        // is disabled or destroyed. This is why it checks instance before each refresh that
        // follows a request.
        Main.instance.StartCoroutine(RefreshDataByHour());
    }

    /// <summary>
    /// Refreshes at once from cached data. It then fetches arena, boss and tower rank data in turn,
    /// each only when its rankModify is more than 600 behind now, and refreshes after each
    /// response. The requests run one after another, not in parallel.
    /// </summary>
    private IEnumerator RefreshDataByHour()
    {
        refresh();

        int timeNow = TimeUtil.GetNowInt();
        if (timeNow - Profile.Instance.userArena.rankModify > 600)
        {
            yield return Main.instance.StartCoroutine(new RpcGetuserarena().GetRequestEnum());
            if (instance != null)
                instance.refresh();
        }

        if (timeNow - Profile.Instance.userBoss.rankModify > 600)
        {
            yield return Main.instance.StartCoroutine(new RpcGetuserboss().GetRequestEnum());
            if (instance != null)
                instance.refresh();
        }

        if (timeNow - Profile.Instance.userTower.rankModify > 600)
        {
            yield return Main.instance.StartCoroutine(new RpcGetusertower().GetRequestEnum());
            if (instance != null)
                instance.refresh();
        }
    }

    /// <summary>
    /// When userBlood.lastModify is still 0, the player first joins blood battle, and BloodUI opens
    /// only after that request finishes.
    /// </summary>
    public IEnumerator OpenBlood()
    {
        if (Profile.Instance.userBlood.lastModify == 0)
        {
            yield return Main.instance.StartCoroutine(new RpcJoinblood().GetRequestEnum());
        }

        UIManager.Open<BloodUI>();
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        // World boss, arena and tower share one gate order. A locked card shows the subsystem
        // warning. While GetIsResultDuring is true, entry is refused with daily_cantEnter_time.
        // Otherwise the screen opens.
        if (gameObj.transform == globalBOSS.BtnChallenge.transform)
        {
            if (globalBOSS.isLock)
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.WorldBoss), globalBOSS.BtnChallenge.gameObject);
            else if (TimeUtil.GetIsResultDuring())
                TipsManager.ShowTips(CommonTipsType.Text, Localization.Get("daily_cantEnter_time"), globalBOSS.BtnChallenge.gameObject);
            else
                UIManager.Open<BossUI>();
        }
        else if (gameObj.transform == bloodyBattle.BtnChallenge.transform)
        {
            // Blood battle has no result-time check. It opens through OpenBlood on Main because it
            // may need a join request first.
            if (!bloodyBattle.isLock)
            {
                Main.instance.StartCoroutine(OpenBlood());
            }
            else
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.BloodBattle), bloodyBattle.BtnChallenge.gameObject);
        }
        else if (gameObj.transform == arenas.BtnChallenge.transform)
        {
            if (arenas.isLock)
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.Arena), arenas.BtnChallenge.gameObject);
            else if (TimeUtil.GetIsResultDuring())
                TipsManager.ShowTips(CommonTipsType.Text, Localization.Get("daily_cantEnter_time"), arenas.BtnChallenge.gameObject);
            else
                UIManager.Open<ArenaUI>();
        }
        else if (gameObj.transform == dragonSlayTower.BtnChallenge.transform)
        {
            if (dragonSlayTower.isLock)
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.Tower), dragonSlayTower.BtnChallenge.gameObject);
            else if (TimeUtil.GetIsResultDuring())
                TipsManager.ShowTips(CommonTipsType.Text, Localization.Get("daily_cantEnter_time"), dragonSlayTower.BtnChallenge.gameObject);
            else
                UIManager.Open<TowerUI>();
        }
        else if (gameObj.transform == limitDungeonDaily1.BtnChallenge.transform)
        {
            // The open dungeon entry is stored in the static LimitDungeonUI.userAD before the
            // screen opens, and this happens even for a locked card. If the dungeon closed after
            // the list was built, the time-up popup appears, which rebuilds the list, and the lock
            // check is skipped.
            LimitDungeonUI.userAD = GetLimitDungeonData(StageInfoDataBase.TYPE_CHEST);
            if (LimitDungeonUI.userAD == null)
            {
                DoLimitDungeonTimeUp();
                return;
            }
            if (!limitDungeonDaily1.isLock)
            {
                UIManager.Open<LimitDungeonUI>();
            }
            else
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.LimitTime), limitDungeonDaily1.BtnChallenge.gameObject);
        }
        else if (gameObj.transform == limitDungeonDaily2.BtnChallenge.transform)
        {
            LimitDungeonUI.userAD = GetLimitDungeonData(StageInfoDataBase.TYPE_BOSS);
            if (LimitDungeonUI.userAD == null)
            {
                DoLimitDungeonTimeUp();
                return;
            }
            if (!limitDungeonDaily2.isLock)
            {
                UIManager.Open<LimitDungeonUI>();
            }
            else
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.LimitTime), limitDungeonDaily2.BtnChallenge.gameObject);
        }
        else if (gameObj.transform == limitDungeonDaily3.BtnChallenge.transform)
        {
            LimitDungeonUI.userAD = GetLimitDungeonData(StageInfoDataBase.TYPE_DEFEND);
            if (LimitDungeonUI.userAD == null)
            {
                DoLimitDungeonTimeUp();
                return;
            }
            if (!limitDungeonDaily3.isLock)
            {
                UIManager.Open<LimitDungeonUI>();
            }
            else
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.LimitTime), limitDungeonDaily3.BtnChallenge.gameObject);
        }
        else if (gameObj.transform == limitDungeonDaily4.BtnChallenge.transform)
        {
            LimitDungeonUI.userAD = GetLimitDungeonData(StageInfoDataBase.TYPE_TIME);
            if (LimitDungeonUI.userAD == null)
            {
                DoLimitDungeonTimeUp();
                return;
            }
            if (!limitDungeonDaily4.isLock)
            {
                UIManager.Open<LimitDungeonUI>();
            }
            else
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.LimitTime), limitDungeonDaily4.BtnChallenge.gameObject);
        }
    }

    /// <summary>
    /// Runs every frame. The tower timer is hidden by default and shown only when the tower's
    /// updateTime is today and GetLastTime is positive. The remaining time is updateTime +
    /// TIME_OVER - now; for example, updateTime 1000, TIME_OVER 3600 and now 2000 give 2600,
    /// formatted by FormatTime.
    /// </summary>
    void Update()
    {
        towerTimeText.gameObject.SetActive(false);
        if (Profile.Instance.userTower != null)
        {
            UserTowerData _userTower = Profile.Instance.userTower;
            if (TimeUtil.IsSameDay(_userTower.updateTime) && _userTower.GetLastTime() > 0)
            {
                towerTimeText.gameObject.SetActive(true);
                towerTimeText.color = new Color(1f, 224f / 255f, 55f / 255f, 1f);
                towerTimeText.text = TimeUtil.FormatTime(_userTower.updateTime + UserTowerDataBase.TIME_OVER - TimeUtil.GetNowInt());
            }

            dragonSlayTower.SetCount(Profile.Instance.userTower.GetShowTimes());
        }
        if (Profile.Instance.userArena != null)
        {
            // updateEnergy runs before energy is read, so the counter shows the current value each
            // frame.
            Profile.Instance.userArena.updateEnergy();
            arenas.SetCount(Profile.Instance.userArena.energy);
        }
    }

    private void MoveList()
    {
        limitDungeonDaily1.gameObject.SetActive(GetLimitDungeonData(StageInfoDataBase.TYPE_CHEST) != null ? true : false);
        limitDungeonDaily2.gameObject.SetActive(GetLimitDungeonData(StageInfoDataBase.TYPE_BOSS) != null ? true : false);
        limitDungeonDaily3.gameObject.SetActive(GetLimitDungeonData(StageInfoDataBase.TYPE_DEFEND) != null ? true : false);
        limitDungeonDaily4.gameObject.SetActive(GetLimitDungeonData(StageInfoDataBase.TYPE_TIME) != null ? true : false);

        // This is a fixed display order in which dungeon 2 (BOSS) comes after dungeons 3 and 4.
        ActivityUI[] objChilds = new ActivityUI[] { limitDungeonDaily1, limitDungeonDaily3, limitDungeonDaily4, limitDungeonDaily2, globalBOSS, dragonSlayTower, arenas, bloodyBattle };
        // Inactive cards take no slot, and visible cards are packed left to right 221 apart. For
        // example, with dungeons 1 and 3 hidden and the rest active, dungeon 4 sits at 0, dungeon
        // 2 at 221 and the world boss at 442.
        int curMove = 221; int curIndex = 0;
        foreach (ActivityUI objChild in objChilds)
        {
            if (objChild.gameObject.activeSelf)
            {
                objChild.transform.localPosition = new Vector3(curMove * curIndex, 0, 0);
                curIndex ++;
            }
        }
    }

    /// <summary>
    /// Returns a new list of every configured limit-time entry whose IsOpen is true, in source
    /// order. The list is empty when none is open.
    /// </summary>
    public static List<InstTimeInfoData> GetOpenLimitDungeons()
    {
        List<InstTimeInfoData> ltAD = StaticData.Instance.GetInstTimeInfoList();
        List<InstTimeInfoData> ltAD1 = new List<InstTimeInfoData>();
        for (int i = 0; i < ltAD.Count; i++)
        {
            if (ltAD[i].IsOpen())
                ltAD1.Add(ltAD[i]);
        }
        return ltAD1;
    }

    /// <summary>
    /// Returns the first open entry of the given type, or null when none is open. Callers treat
    /// null as the card being unavailable.
    /// </summary>
    public static InstTimeInfoData GetLimitDungeonData(int type)
    {
        List<InstTimeInfoData> ltAD = StaticData.Instance.GetInstTimeInfoList();
        foreach (InstTimeInfoData ad in ltAD)
        {
            if (ad.type == type && ad.IsOpen())
                return ad;
        }
        return null;
    }

    private void DoLimitDungeonTimeUp()
    {
        // The popup callback rebuilds the list through the static instance, hiding dungeons that
        // are no longer open.
        UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("limitDungeon_timeUp"), null, 1, delegate (GameObject obj, bool state)
        {
            instance.RefreshAll();
        });
    }

    /// <summary>
    /// Only active cards get tips, matching MoveList. The BOSS card has two reward icons, and each
    /// gets its own tip.
    /// </summary>
    private void InitLimitDungeonTips()
    {
        if (limitDungeonDaily1.gameObject.activeSelf)
        {
            limitDungeonDaily1.itemRender.GetComponent<TipsHandler>().SetItemDes(Localization.Get("limitDungeon_reward_skill"));
        }
        if (limitDungeonDaily2.gameObject.activeSelf)
        {
            limitDungeonDaily2.itemRender.GetComponent<TipsHandler>().SetItemDes(Localization.Get("limitDungeon_reward_weapon"));
            limitDungeonDaily2.itemRender2.GetComponent<TipsHandler>().SetItemDes(Localization.Get("limitDungeon_reward_ring"));
        }
        if (limitDungeonDaily3.gameObject.activeSelf)
        {
            limitDungeonDaily3.itemRender.GetComponent<TipsHandler>().SetItemDes(Localization.Get("limitDungeon_reward_exp"));
        }
        if (limitDungeonDaily4.gameObject.activeSelf)
        {
            limitDungeonDaily4.itemRender.GetComponent<TipsHandler>().SetItemDes(Localization.Get("limitDungeon_reward_gold"));
        }
    }
}
