using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's tower. A climb starts at curTowerLevel and lasts TIME_OVER seconds from
/// updateTime; one climb can be started per day.
/// </summary>
public class UserTowerData : UserTowerDataBase
{
    /// <summary>
    /// Floor picked in the layer list.
    /// </summary>
    public int selectedLevel;
    /// <summary>
    /// Results of the floors cleared in this climb, "level|score|award|award", and whether the
    /// summary of them is still to be shown.
    /// </summary>
    public List<string> awardStrList = new List<string>();
    public bool isShowAwardList;
    public UserItemData towerAward;

    public TowerInfoData GetInfo()
    {
        return StaticData.Instance.TowerInfoDataDictionary[curTowerLevel];
    }

    public List<string> GetAwardList()
    {
        return awardStrList;
    }

    /// <summary>
    /// The chest of the floor fought next (curTowerLevel) as award items; empty above the top floor.
    /// </summary>
    public List<UserItemData> getNextAwards()
    {
        List<UserItemData> awards = new List<UserItemData>();
        TowerInfoData next = StaticData.Instance.Get(StaticData.Instance.TowerInfoDataDictionary, curTowerLevel);
        if (next != null)
        {
            foreach (ChestInfoData chest in StaticData.Instance.getChestsByChestId(next.chestId))
            {
                awards.Add(chest.GetAward());
            }
        }
        return awards;
    }

    /// <summary>
    /// Seconds left of the running climb, 0 when none runs.
    /// </summary>
    public int GetLastTime()
    {
        return Mathf.Max(0, updateTime + TIME_OVER - TimeUtil.GetNowInt());
    }

    /// <summary>
    /// Climbs that can still be started today: none once one was started today.
    /// </summary>
    public int GetEnableTimes()
    {
        return TimeUtil.IsSameDay(updateTime) ? 0 : 1;
    }

    /// <summary>
    /// Entries open to the player: the running climb, or the climbs left today.
    /// </summary>
    public int GetShowTimes()
    {
        return GetLastTime() > 0 ? 1 : GetEnableTimes();
    }
}
