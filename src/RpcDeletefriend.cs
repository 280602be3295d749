/// <summary>
/// Removes one or more friends. friendId may hold several ids joined by underscores, e.g. "12_40"
/// removes friends 12 and 40.
/// </summary>
public class RpcDeletefriend : RpcDeletefriendBase
{
    public string friendId;

    public RpcDeletefriend(string friendId) :
        base(friendId)
    {
        this.friendId = friendId;
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (getInfoData.ret == 0)
        {
            // int.Parse throws on any part that is not a number, such as an empty part from a
            // doubled underscore.
            string[] idArray = friendId.Split('_');
            foreach (string id in idArray)
            {
                Profile.Instance.RemoveFriendById(int.Parse(id));
            }
            if (FriendMainUI.instance != null)
            {
                FriendMainUI.instance.SetFriendState();
                AwardTipsManager.instance.showTips(Localization.Get("alertDeleteFriend"));
            }
        }
        else //RPC错误返回
        {
            AwardTipsManager.instance.showTips(Localization.Get("friend_delFriendError"));
            getInfoData.ret = 0; //RPC没有在本函数把错误弹出来，因为有些界面下是不是应该走下面的代码
        }
        // On the failure path ret has been set to 0, so this check sees the same code as a success
        // and the friend list below still refreshes.
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        if (FriendUI.instance)
        {
            FriendUI.instance.SetFriensListData();
        }
    }
}
