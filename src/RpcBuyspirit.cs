/// <summary>
/// Clears all spirit in the Profile once the server returns 0, then lets ShowErrMessage report any
/// failure.
/// </summary>
public class RpcBuyspirit : RpcBuyspiritBase
{
    public RpcBuyspirit()
    {
        lockScreen = false;
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (getInfoData.ret == 0)
        {
            Profile.Instance.UseAllSpirit();
        }
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
    }
}
