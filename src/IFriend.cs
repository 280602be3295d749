/// <summary>
/// A player shown on a friend card (FriendIcon, FriendRender).
/// </summary>
public interface IFriend
{
    string GetName();
    int GetHeroId();
    int GetVip();
    int GetRecharge();
    int GetLevel();
    int GetFriendId();
}
