/// <summary>
/// Claims a share reward by id; only the server error report is added here.
/// </summary>
public class RpcGetshare : RpcGetshareBase
{
    public RpcGetshare(int shareId) : base(shareId)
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
