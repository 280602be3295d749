/*
 * Reloads tower data without locking the screen and empties both tower rank lists before base
 * handling runs.
 */
using UnityEngine;

public class RpcGetusertower : RpcGetusertowerBase
{
    public RpcGetusertower()
    {
        lockScreen = false;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }

        Profile.Instance.userTower.SetData(getInfoData.userTower);
        Profile.Instance.towerRankSelf.Clear();
        Profile.Instance.towerRankTop.Clear();
        base.resultHandler();
    }
}
