/// <summary>
/// Fetches announcements and, unless the reply is an error, passes the regular and looping ones to
/// AnnounceUI.
/// </summary>
public class RpcGetannoun : RpcGetannounBase
{
    public RpcGetannoun()
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        AnnounceUI.DEBUGINFO(getInfoData.announ, getInfoData.loopAnnoun);
    }
}
