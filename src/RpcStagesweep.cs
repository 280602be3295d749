using System.Collections.Generic;

/// <summary>
/// Sweeps a stage times times. The reply gives the gold, exp and spirit of one clear, one award
/// per clear (userItem), the extra items (userProp) and the adventures the sweep found; SweepUI
/// replays the clears and applies them to the profile.
/// </summary>
public class RpcStagesweep : RpcStagesweepBase
{
    private StageInfoData stageData;
    private int times;

    public RpcStagesweep(StageInfoData stageData, int times) :
        base(stageData.id, times)
    {
        this.stageData = stageData;
        this.times = times;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        foreach (UserAdventureDataBase adventureData in getInfoData.userAdventure)
        {
            UserAdventureData adventure = Data.CreateObject<UserAdventureData>(adventureData);
            adventure.fixedType = UserAdventureData.FixedType.other;
            adventure.isNew = true;
            Profile.Instance.userAdventureData.Add(adventure);
            AnotherActivityUI.newAdvenList.Add(adventure);
        }
        List<UserItemData> awards = Data.CreateList<UserItemData>(getInfoData.userItem);
        List<UserItemData> userProp = Data.CreateList<UserItemData>(getInfoData.userProp);
        UIManager.Open<SweepUI>().UpdateData(stageData, getInfoData.gold, getInfoData.exp, getInfoData.spirit, times, awards, userProp);
        base.resultHandler();
    }
}
