public class RpcGetachievements : RpcGetachievementsBase
{
    public RpcGetachievements()
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
        // Nothing is done after the error check besides base handling.
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
    }
}
