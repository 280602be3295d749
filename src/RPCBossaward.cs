/*
 * Claims the boss award. On success it grants the returned items through the profile and resets
 * lastAward to 0 before the base handler runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcBossaward : RpcBossawardBase
{
    public RpcBossaward()
    { }


    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg) == true)
            return;

        List<UserItemData> itemList = Data.CreateList<UserItemData>(getInfoData.userItem);
        Profile.Instance.getAward(itemList, true);
        Profile.Instance.userBoss.lastAward = 0;

        base.resultHandler();
    }
}
