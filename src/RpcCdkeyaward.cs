/*
 * Redeems a code. On failure it shows a localized message keyed by "cdk_" plus the server message
 * and resets ret. On success it grants the returned items and refreshes the main window.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcCdkeyaward : RpcCdkeyawardBase
{
    public RpcCdkeyaward(string cdkey) :
        base(cdkey)
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (ret != 0)
        {
            ret = 0;
            PopUpUI.Show(Localization.Get("cdk_" + retmsg));
            return;
        }
        else
        {
            List<UserItemData> itemList = Data.CreateList<UserItemData>(getInfoData.userItem);
            Profile.Instance.getAward(itemList);
        }

        if (MainUI.instance)
        {
            MainUI.instance.RefreshUserValues();
            MainUI.instance.SetNewItemInfo();
        }
    }
}
