public class RpcDismaster : RpcDismasterBase
{
    public RpcDismaster()
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
        // ret 1 ends the handler silently and leaves inuse unchanged.
        if (getInfoData.ret == 1)
        {
            return;
        }
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        Profile.Instance.userMaster.inuse = 0;
    }
}
