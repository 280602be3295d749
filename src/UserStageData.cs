using System.Collections.Generic;

/// <summary>
/// Progress on one stage, and the stage being fought (adventureID when it is an adventure's
/// stage, firstAwardIndex the 1-based pick from GetAwards for a first pass).
/// </summary>
public class UserStageData : UserStageDataBase
{
    public int adventureID;
    public int firstAwardIndex;

    public StageInfoData GetInfo()
    {
        return StaticData.Instance.StageInfoDataDictionary[stageId];
    }

    /// <summary>
    /// The stage's awards: the items of its drop group.
    /// </summary>
    public List<UserItemData> GetAwards()
    {
        return GetInfo().GetDropGroups();
    }
}
