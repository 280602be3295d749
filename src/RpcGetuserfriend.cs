/// <summary>
/// Reloads the friend list and resets the new friend count to zero. It then opens FriendUI, or
/// refreshes it when it is already open.
/// </summary>
public class RpcGetuserfriend : RpcGetuserfriendBase
{
    public RpcGetuserfriend() : base()
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();

        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }

        Profile.Instance.userFriendData = Data.CreateList<UserFriendData>(getInfoData.userFriend);
        Profile.Instance.newFriendNumber = 0;
        // FriendUI is looked up through UIManager but refreshed through its static instance, which
        // is checked separately.
        if (UIManager.Get<FriendUI>() == null)
        {
            UIManager.Open<FriendUI>();
        }
        else if (FriendUI.instance != null)
        {
            FriendUI.instance.SetFriensListData();
        }
    }
}
