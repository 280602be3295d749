/// <summary>
/// Requests free mystery store data without locking the screen. On success the mystery state is
/// reloaded and an open mystery store redraws.
/// </summary>
public class RpcGetmysteryfree : RpcGetmysteryfreeBase
{
    public RpcGetmysteryfree() :
        base()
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
		Profile.Instance.userMystery.SetData(getInfoData.userMystery);
        if (MysteryStoreUI.instance != null)
        {
            MysteryStoreUI.instance.updateData();
        }
    }
}
