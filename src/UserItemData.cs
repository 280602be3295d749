using System.Collections.Generic;

/// <summary>
/// An item given as type, id and amount. Heroes, equipment and skills (and their _MAX kinds) are
/// described by their info rows; every other kind by its SpecialItemInfoData row.
/// </summary>
public class UserItemData : UserItemDataBase, IPackageData, IAward
{
    public static UserItemData CreateFrom(int itemType, int itemId, int itemNum)
    {
        UserItemData item = new UserItemData();
        item.itemType = itemType;
        item.itemId = itemId;
        item.itemNum = itemNum;
        return item;
    }

    /// <summary>
    /// Reads an award written as "type_id_num", e.g. "100_1_500" for 500 gold.
    /// </summary>
    public static UserItemData CreateFrom(string award)
    {
        int[] values = Util.ConvertToIntArray(award, '_');
        return CreateFrom(values[0], values[1], values[2]);
    }

    /// <summary>
    /// The cost row as a user item of its costType, num times over; a TYPE_MINUS row takes the
    /// amount away.
    /// </summary>
    public static UserItemData CreateFrom(CostInfoData cost, int num)
    {
        int sign = cost.plusMinus == CostInfoDataBase.TYPE_PLUS ? 1 : -1;
        return CreateFrom(CATEGORY_USER, cost.costType, sign * cost.costNum * num);
    }

    /// <summary>
    /// Every row of the drop group, in table order.
    /// </summary>
    public static List<UserItemData> GetByDropGroupId(int dropGroupId)
    {
        List<UserItemData> list = new List<UserItemData>();
        foreach (DropGroupInfoData drop in StaticData.Instance.DropGroupInfoDataDictionary.Values)
        {
            if (drop.dropGroupId == dropGroupId)
            {
                list.Add(CreateFrom(drop.itemType, drop.itemId, drop.itemNum));
            }
        }
        return list;
    }

    /// <summary>
    /// Applies this item to the player's profile (a negative amount takes it away).
    /// </summary>
    public void GetAward()
    {
        Profile.Instance.getAward(itemType, itemId, itemNum);
    }

    public HeroInfoData getHero()
    {
        return StaticData.Instance.HeroInfoDataDictionary[itemId];
    }

    public EquipInfoData getEquip()
    {
        return StaticData.Instance.EquipInfoDataDictionary[itemId];
    }

    public SkillInfoData getSkill()
    {
        return StaticData.Instance.SkillInfoDataDictionary[itemId];
    }

    /// <summary>
    /// The info row that describes this item.
    /// </summary>
    private IPackageData GetPackageData()
    {
        if (itemType == CATEGORY_HERO || itemType == CATEGORY_HERO_MAX)
        {
            return getHero();
        }
        if (itemType == CATEGORY_EQUIP || itemType == CATEGORY_EQUIP_MAX)
        {
            return getEquip();
        }
        if (itemType == CATEGORY_SKILL)
        {
            return getSkill();
        }
        return StaticData.Instance.GetSpecialItem(itemType, itemId);
    }

    public string GetName()
    {
        return GetPackageData().GetName();
    }

    public string GetIcon()
    {
        return GetPackageData().GetIcon();
    }

    public int GetStar()
    {
        return GetPackageData().GetStar();
    }

    /// <summary>
    /// The star that picks the award frame.
    /// </summary>
    public int GetGoldStar()
    {
        return GetStar();
    }

    public string GetDesc()
    {
        return GetPackageData().GetDesc();
    }

    public int GetID()
    {
        return itemId;
    }

    public int GetNumber()
    {
        return itemNum;
    }

    public bool IsNew()
    {
        return false;
    }

    public int GetItemType()
    {
        return itemType;
    }

    public int GetItemId()
    {
        return itemId;
    }

    public int GetItemNum()
    {
        return itemNum;
    }

    public bool IsGold()
    {
        return itemType == CATEGORY_USER && itemId == USER_GOLD;
    }

    /// <summary>
    /// Diamonds are the USER_CASH currency.
    /// </summary>
    public bool IsDiamond()
    {
        return itemType == CATEGORY_USER && itemId == USER_CASH;
    }

    public bool IsSpirit()
    {
        return itemType == CATEGORY_USER && itemId == USER_SPIRIT;
    }

    public bool IsSweepCard()
    {
        return itemType == CATEGORY_USER && itemId == USER_SWEEP_PROP;
    }
}
