/// <summary>
/// JSON:
///"AwardInfoData":
///[{"type":1,"description":"\u8840\u6218\u6392\u540D\u5956\u52B1",
///"rule":1,"id":1,"name":"\u8840\u6218\u6392\u540D\u5956\u52B1",
///"minNum":1.0,"maxNum":1.0,"itemType":1,"itemId":410,"itemNum":10}]}
/// </summary>
public class AwardInfoData : AwardInfoDataBase, IPackageData
{
    public AwardInfoData() { }

    /// <summary>
    /// Values 1 to 4 match AwardInfoDataBase TYPE_BLOOD through TYPE_ARENA.
    /// </summary>
    public static readonly int BLOOD_WAR_AWARD = 1;
    public static readonly int DRAGON_TOWER_AWARD = 2;
    public static readonly int BOSS_AWARD = 3;
    public static readonly int ARENA_AWARD = 4;

    public static readonly int TIMELIMIT_BLOOD_WAR_AWARD = 5; //血战限时奖励
    public static readonly int TIMELIMIT_DRAGON_TOWER_AWARD = 6; //龙塔
    public static readonly int TIMELIMIT_BOSS_AWARD = 7;
    public static readonly int TIMELIMIT_ARENA_AWARD = 8;

    /// <summary>
    /// Values 1 to 4 match AwardInfoDataBase RULE_1 through RULE_4.
    /// </summary>
    public static readonly int ASSIGN_RANK = 1;
    public static readonly int SECTION_RANK = 2;
    public static readonly int SECTION_RANK_PERCENT = 3;
    public static readonly int TIMES = 4; //每日次数奖励

    /// <summary>
    /// Fills only itemId and itemType; itemNum keeps its default here, while getAwardName sets it.
    /// </summary>
    public UserItemData getUserItem()
    {
        UserItemData temp = new UserItemData();
        temp.itemId = itemId;
        temp.itemType = itemType;
        return temp;
    }

    /// <summary>
    /// Looks the special item up in StaticData by the same type and id pair.
    /// </summary>
    public SpecialItemInfoData getSpecialUserItem()
    {
        SpecialItemInfoData temp = StaticData.Instance.GetSpecialItem(itemType, itemId);
        return temp;
    }

    public string getAwardName()
    {
        UserItemData item = new UserItemData();
        item.itemId = itemId;
        item.itemType = itemType;
        item.itemNum = itemNum;
        return item.GetName();
    }

    #region IPackageData Members

    /// <summary>
    /// Each IPackageData getter below builds a fresh UserItemData through getUserItem rather than
    /// caching one.
    /// </summary>
    public int GetNumber()
    {
        return getUserItem().GetNumber();
    }

    public string GetName()
    {
        return getUserItem().GetName();
    }

    public int GetStar()
    {
        return getUserItem().GetStar();
    }

    public string GetIcon()
    {
        return getUserItem().GetIcon();
    }

    /// <summary>
    /// This award has no description, strength or new state of its own, so these return fixed
    /// values.
    /// </summary>
    public string GetDesc()
    {
        return null;
    }

    public int GetStrength()
    {
        return 0;
    }

    /// <summary>
    /// GetID returns the award row id, while GetItemID returns the rewarded item's id.
    /// </summary>
    public int GetID()
    {
        return id;
    }

    public int GetItemID()
    {
        return itemId;
    }

    public bool IsNew()
    {
        return false;
    }
    #endregion
}
