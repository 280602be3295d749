/// <summary>
/// A friend request or a recommended player.
/// </summary>
public class UserFriendRequestData : UserFriendRequestDataBase, IFriend
{
    public string GetName()
    {
        return name;
    }

    public int GetHeroId()
    {
        return heroId;
    }

    public int GetVip()
    {
        return vipLevel;
    }

    /// <summary>
    /// A request carries no recharge.
    /// </summary>
    public int GetRecharge()
    {
        return 0;
    }

    /// <summary>
    /// The team (godship) level.
    /// </summary>
    public int GetLevel()
    {
        return godshipLevel;
    }

    public int GetFriendId()
    {
        return id;
    }
}
