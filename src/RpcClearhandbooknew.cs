/// <summary>
/// Clears the handbook new marks without locking the screen; a failed reply is only reported
/// through ShowErrMessage.
/// </summary>
public class RpcClearhandbooknew : RpcClearhandbooknewBase
{
    public RpcClearhandbooknew()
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
