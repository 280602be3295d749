/// <summary>
/// Reloads mail and clears the new mail counts. It recounts normal and friendship mail from the
/// list, then refreshes or opens MailUI.
/// </summary>
public class RpcGetusermail : RpcGetusermailBase
{
    public static int lastModify;
    public static int preTime = 0;

    public RpcGetusermail()
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }

        Profile.Instance.newMailNumber = 0;
        Profile.Instance.newFSMailNumber = 0;
        // preTime keeps the previous load time. On the first load lastModify is 0, so the last
        // login time is used; after that it is the previous load's time.
        preTime = (lastModify == 0) ? Profile.Instance.user.lastLoginTime : lastModify;
        lastModify = TimeUtil.GetNowInt();
        Profile.Instance.userMail = Data.CreateList<UserMailData>(getInfoData.userMail);
        Profile.Instance.allMailNum = Profile.Instance.getMailList(Profile.MailType.mail).Count;
        Profile.Instance.allMailFSNum = Profile.Instance.getMailList(Profile.MailType.friendShip).Count;

        if (MailUI.instance)
        {
            MailUI.instance.refresh();
        }
        else
        {
            UIManager.Open<MailUI>();
        }

    }
}
