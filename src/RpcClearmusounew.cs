/// <summary>
/// Non-blocking clear of the musou new marks; a failed reply is only reported and nothing local
/// changes.
/// </summary>
public class RpcClearmusounew : RpcClearmusounewBase
{
    public RpcClearmusounew()
    {
        lockScreen = false;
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
