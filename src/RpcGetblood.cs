/*
 * Requests blood data; beyond base handling, this handler only reports server errors.
 */
using UnityEngine;

public class RpcGetblood : RpcGetbloodBase
{
    public RpcGetblood() :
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
    }
}
