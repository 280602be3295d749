/// <summary>
/// An apprentice of the player.
/// </summary>
public class UserSlaveData : UserSlaveDataBase, IFriend
{
    public string GetName()
    {
        return userName;
    }

    public int GetHeroId()
    {
        return heroId;
    }

    public int GetVip()
    {
        return vipLevel;
    }

    public int GetRecharge()
    {
        return totalRecharge;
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
        return userId;
    }
}
