/// <summary>
/// Fetches the activity configuration again when a reply flagged it as changed (Profile.newAct).
/// </summary>
public class RpcActconf : RpcActconfBase
{
    public RpcActconf()
    {
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        // Read by Profile.ParseActConf and LoginAwardUI; the activity counts follow it as after
        // getInfo.
        Profile.Instance.actConf = getInfoData.actConf;
        Profile.Instance.CalcAllActivityNum();
        base.resultHandler();
    }
}
