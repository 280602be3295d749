/// <summary>
/// Claims the sign-in award; this handler only adds the server error report.
/// </summary>
public class RpcGetsignaward : RpcGetsignawardBase
{
    public RpcGetsignaward() :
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
