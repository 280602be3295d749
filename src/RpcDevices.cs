public class RpcDevices : RpcDevicesBase
{
    public RpcDevices(string device) :
        base(device)
    {
        // Sent without locking the screen. Errors still go to ShowErrMessage.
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
