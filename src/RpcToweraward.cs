/*
 * Claims the tower award. A reply without an error has its items given to the profile through
 * getAward, and the period's award is then marked as taken.
 */
using System.Collections.Generic;

public class RpcToweraward : RpcTowerawardBase
{
    public RpcToweraward()
    { }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
            return;

        List<UserItemData> itemList = Data.CreateList<UserItemData>(getInfoData.userItem);
        Profile.Instance.getAward(itemList, true);
        // The award of the last period is taken.
        Profile.Instance.userTower.lastAward = 0;

        base.resultHandler();
    }
}
