/// <summary>
/// Sends the achievement status clear without locking the screen and reports any server error
/// through ShowErrMessage.
/// </summary>
public class RpcCleanachievestatus : RpcCleanachievestatusBase
{
    public RpcCleanachievestatus(int type) :
        base(type)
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
