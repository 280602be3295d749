/// <summary>
/// JSON:
/// {"ArenaRankData":[{"rank":1,"userId":11,"userName":"","heroId":1003,"isFriend":0,"score":0,"vipLevel":0}]}
/// </summary>
public class ArenaRankData : ArenaRankDataBase, IFriend
{
    public ArenaRankData() { }

    public string GetName()
    {
        return userName;
    }

    public int GetHeroId()
    {
        return heroId;
    }

    //无所谓，数字模块不用看
    public int GetVip()
    {
        return vipLevel;
    }

    /// <summary>
    /// Rank rows carry no recharge or level, so both getters return 0.
    /// </summary>
    public int GetRecharge()
    {
        return 0;
    }

    public int GetLevel()
    {
        return 0;
    }

    /// <summary>
    /// The friend id is the ranked player's userId.
    /// </summary>
    public int GetFriendId()
    {
        return userId;
    }
}
