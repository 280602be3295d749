/*
 * Claims the next godship reward. The chest list comes from static data for the level stored in
 * user.nextGodship, and those awards are granted. nextGodship then moves to the following award
 * level, and the team-level and VIP windows refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetgodshipaward : RpcGetgodshipawardBase
{
    public RpcGetgodshipaward() :
        base()
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }

        // Both lookups read nextGodship before it is overwritten below; moving that update up
        // would grant the next level's chests instead.
        int awardGodLv = LevelInfoData.GetCurAwardGodLevel(Profile.Instance.user.nextGodship);
        List<ChestInfoData> userItemlist = StaticData.Instance.getChestsByChestId(LevelInfoData.GetNextGodLevelChestId(Profile.Instance.user.nextGodship), 1);
        // Shown in GetAwardsUI, as the other award replies do (the guide waits for it there).
        Profile.Instance.getAward(userItemlist, true);

        Profile.Instance.user.nextGodship = LevelInfoData.GetNextAwardGodLevel(awardGodLv);

        if (TeamLevelUI.instance != null)
        {
            TeamLevelUI.instance.RefreshAwardInfo();
        }
        if(VipTeamUI.instance != null)
        {
            VipTeamUI.instance.RefreshCountTag();
        }
    }

    private void GetAwardCallback(GameObject go, bool confirm)
    {
        int awardGodLv = LevelInfoData.GetCurAwardGodLevel(Profile.Instance.user.nextGodship);
        List<ChestInfoData> userItemlist = StaticData.Instance.getChestsByChestId(LevelInfoData.GetNextGodLevelChestId(Profile.Instance.user.nextGodship), 1);
        foreach (var aChest in userItemlist)
        {
            Profile.Instance.getAward(aChest, false);
        }

        Profile.Instance.user.nextGodship = LevelInfoData.GetNextAwardGodLevel(awardGodLv);
    }
}
