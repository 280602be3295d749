/// <summary>
/// Requests boss data; this handler adds only the server error report.
/// </summary>
public class RpcGetfboss : RpcGetfbossBase
{
    public RpcGetfboss() :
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
