using UnityEngine;

/// <summary>
/// A friend. After the friend's hero has helped in a battle (useTime) it rests for USE_INTERVAL
/// seconds.
/// </summary>
public class UserFriendData : UserFriendDataBase, IFriend
{
    /// <summary>
    /// Seconds left before the friend's hero can help again, never below 0.
    /// </summary>
    public float GetCoolTime()
    {
        return Mathf.Max(0, useTime + USE_INTERVAL - TimeUtil.GetNowInt());
    }

    public bool HasCoolTime()
    {
        return GetCoolTime() > 0;
    }

    /// <summary>
    /// Star of the friend's hero.
    /// </summary>
    public int GetStar()
    {
        return StaticData.Instance.HeroInfoDataDictionary[heroId].star;
    }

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
    /// A friend record carries no recharge.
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
