/// <summary>
/// Logs in with a name and password, passing 1 as the third base argument. On success it stores c
/// in the Profile before base handling, then shows announcements.
/// </summary>
public class RpcDebuglogin : RpcDebugloginBase
{
    public RpcDebuglogin(string name, string pwd) :
        base(name, pwd, 1)
    {
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        Profile.Instance.c = getInfoData.c;
        base.resultHandler();
        AnnounceUI.DEBUGINFO(getInfoData.announ, getInfoData.loopAnnoun);
    }
}
