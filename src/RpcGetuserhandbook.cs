/// <summary>
/// Requests handbook data; this handler only adds the server error report.
/// </summary>
public class RpcGetuserhandbook : RpcGetuserhandbookBase
{
    public RpcGetuserhandbook()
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
