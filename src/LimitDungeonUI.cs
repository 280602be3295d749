using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A limited-time dungeon chosen on DailyActivityUI (userAD, an open InstTimeInfoData window):
/// its stages of that type as five difficulty tiers, and the time left in the window. Tapping an
/// unlocked tier prepares the TIME battle in FightPrepareUI.
/// </summary>
public class LimitDungeonUI : BaseLimitDungeonUI, IPushPanel
{
    public static LimitDungeonUI instance;

    /// <summary>
    /// Set by DailyActivityUI before opening.
    /// </summary>
    public static InstTimeInfoData userAD;

    /// <summary>
    /// Seconds left in userAD's window, updated every frame; FightPrepareUI checks it before the
    /// battle starts.
    /// </summary>
    public int leftTime;

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        UpdateLeftTime();
        items.toggleOnClick = false;
        items.onContentClick = ItemClickHandler;
        items.setData(GetStages(userAD.type));
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    void Update()
    {
        UpdateLeftTime();
    }

    private void UpdateLeftTime()
    {
        leftTime = userAD.GetEndTimeInt() - TimeUtil.GetNowInt();
        timeValue.text = TimeUtil.FormatTime(Mathf.Max(0, leftTime));
    }

    private void ItemClickHandler(UIGroup group, GameObject item)
    {
        StageInfoData stage = item.GetComponent<LimitDungeonRender>().stage;
        if (LimitDungeonRender.CheckTimeUp(leftTime))
        {
            // As on the prepare screen: the dungeon closes and the daily screen is redrawn.
            UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("limitDungeon_timeUp"), null, 1, delegate (GameObject obj, bool confirm)
            {
                UIManager.CloseBack(2);
                DailyActivityUI.instance.RefreshAll();
            });
            return;
        }
        if (stage == null || !stage.IsUnlock())
        {
            return;
        }
        FightPrepareUI.isPackage = false;
        FightPrepareUI.playMode = BattleMode.TIME;
        FightPrepareUI.stageData = stage;
        UIManager.Open<FightPrepareUI>();
    }

    /// <summary>
    /// The stages of a dungeon type, in table order (orderby).
    /// </summary>
    public static List<StageInfoData> GetStages(int type)
    {
        List<StageInfoData> stages = new List<StageInfoData>();
        foreach (StageInfoData stage in StaticData.Instance.StageInfoDataDictionary.Values)
        {
            if (stage.type == type)
            {
                stages.Add(stage);
            }
        }
        stages.Sort((a, b) => a.orderby != b.orderby ? a.orderby.CompareTo(b.orderby) : a.id.CompareTo(b.id));
        return stages;
    }

    /// <summary>
    /// Runs left today on a stage: its challengeTimes less today's runs (RpcInststart counts them
    /// and resets the count on a new day).
    /// </summary>
    public static int GetLeftTimes(StageInfoData stage)
    {
        UserInstData inst = stage.GetInstProfile();
        int times = TimeUtil.IsSameDay(inst.lastTime) ? inst.times : 0;
        return Mathf.Max(0, stage.challengeTimes - times);
    }

    /// <summary>
    /// Runs left today over the unlocked stages of a dungeon type, as counted on the daily cards.
    /// </summary>
    public static int GetFightAvailableTimes(int type)
    {
        int count = 0;
        foreach (StageInfoData stage in GetStages(type))
        {
            if (stage.IsUnlock())
            {
                count += GetLeftTimes(stage);
            }
        }
        return count;
    }

    public static bool LimitDungeonIsOpen(int type)
    {
        return DailyActivityUI.GetLimitDungeonData(type) != null;
    }
}
