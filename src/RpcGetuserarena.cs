/*
 * Reloads arena data without locking the screen. It also empties both arena rank lists, which
 * RpcGetrank fills.
 */
using UnityEngine;

public class RpcGetuserarena : RpcGetuserarenaBase
{
    public RpcGetuserarena()
    {
        lockScreen = false;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        if (getInfoData.ret == 0)
        {
            Profile.Instance.userArena.SetData(getInfoData.userArena);
            Profile.Instance.arenaRankSelf.Clear();
            Profile.Instance.arenaRankTop.Clear();
        }
        base.resultHandler();
    }
}
