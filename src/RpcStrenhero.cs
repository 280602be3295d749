/// <summary>
/// Strengthens a hero with the sources in mid (ids joined by '_'). StrengthenUI reads sucNum and
/// applies the result to the profile source by source.
/// </summary>
public class RpcStrenhero : RpcStrenheroBase
{
    public RpcStrenhero(int id, string mid) :
        base(id, mid)
    {
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        base.resultHandler();
    }
}
