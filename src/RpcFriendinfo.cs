/// <summary>
/// Fetches a friend's data and builds a separate friend Profile from the user, formation, hero,
/// equipment and skill lists. It stores that on FriendMainUI and opens the window.
/// </summary>
public class RpcFriendinfo : RpcFriendinfoBase
{
    public RpcFriendinfo(int friendId) : base(friendId)
    {
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }

        FriendMainUI.profile = Profile.CreateFriendProfile(getInfoData.user,
            getInfoData.ua,
            getInfoData.userFormation,
            getInfoData.userHero,
            getInfoData.userEquip,
            getInfoData.userSkill);
        UIManager.Open<FriendMainUI>();

        base.resultHandler();
    }
}
