
public partial class ShareInfoData : ShareInfoDataBase, IAward
{
    /// <summary>
    /// Share reward record whose display getters each build a fresh UserItemData from itemType,
    /// itemId and itemNum through CreateFrom. The name, star, icon, description and number
    /// therefore come from that item, while the id and raw item fields come from this row.
    /// </summary>
    public UserItemData GetAward()
    {
        return UserItemData.CreateFrom(itemType, itemId, itemNum);
    }

    public int GetNumber()
    {
        return GetAward().GetNumber();
    }

    public int GetID()
    {
        return id;
    }

    public string GetName()
    {
        return GetAward().GetName();
    }

    public int GetStar()
    {
        return GetAward().GetStar();
    }

    public string GetIcon()
    {
        return GetAward().GetIcon();
    }

    public string GetDesc()
    {
        return GetAward().GetDesc();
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

    public bool IsNew()
    {
        return false;
    }
}
