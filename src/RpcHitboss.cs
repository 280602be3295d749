/// <summary>
/// Sends a boss hit for a friend, adventure and property; only server errors are reported here.
/// </summary>
public class RpcHitboss : RpcHitbossBase
{
    public RpcHitboss(int friendId, int adventureId, int property) :
        base(friendId, adventureId, property)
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
