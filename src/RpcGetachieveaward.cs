/*
 * Claims one or more achievement awards, given as ids joined by underscores. It grants the
 * returned items and refreshes the friend master page when that page is open.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetachieveaward : RpcGetachieveawardBase
{
    private GetachieveawardReturnBase infoData;
    private bool isSingle = true;

    private List<UserItemData> userItem;

    public RpcGetachieveaward(string achieveIds) :
        base(achieveIds)
    {
        string[] strArray = achieveIds.Split('_');
        // "7" counts as single and "7_8" as two claims; any id string without an underscore is
        // single.
        isSingle = strArray.Length == 1;
    }

    public override void resultHandler()
    {
        infoData = getInfoData;
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        // After ShowErrMessage, the else branch runs only for a null reply or a nonzero ret it let
        // through, and shows a generic reward error.
        if (infoData != null && infoData.ret == 0)
        {
            userItem = Data.CreateList<UserItemData>(infoData.userItem);
            // A single claim shows its awards in GetAwardsUI (the guide waits for it there).
            Profile.Instance.getAward(userItem, isSingle);
            if (FriendUI.instance)
            {
                FriendUI.instance.setMasterPage();
            }
        }
        else
        {
            UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("alertRewardError"), null, null, null, null);
        }
        base.resultHandler();
    }
}
