using System.Collections.Generic;

/// <summary>
/// The player's mentor. sendAwards lists the share gifts already sent (hasSendIds) and awards the
/// gifts waiting to be taken (shareIds), as ','-separated ShareInfo ids.
/// </summary>
public class UserMasterData : UserMasterDataBase, IFriend
{
    public List<int> hasSendIds = new List<int>();
    public List<int> shareIds = new List<int>();

    protected override void InitData()
    {
        hasSendIds = ParseIds(sendAwards);
        shareIds = ParseIds(awards);
    }

    private static List<int> ParseIds(string ids)
    {
        List<int> list = new List<int>();
        if (!string.IsNullOrEmpty(ids))
        {
            foreach (string id in ids.Split(','))
            {
                // Empty entries, such as from a trailing comma, are skipped.
                if (!string.IsNullOrEmpty(id))
                {
                    list.Add(int.Parse(id));
                }
            }
        }
        return list;
    }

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
