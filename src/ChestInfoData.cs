/// <summary>
/// One item of a chest. As an award it is its item triple.
/// </summary>
public class ChestInfoData : ChestInfoDataBase, IAward, IPackageData
{
    /// <summary>
    /// Builds a UserItemData from the item triple; GetName, GetDesc, GetIcon and GetStar each call
    /// it anew and read their answer from that item.
    /// </summary>
    public UserItemData GetAward()
    {
        return UserItemData.CreateFrom(itemType, itemId, itemNum);
    }

    public string GetName()
    {
        return GetAward().GetName();
    }

    public string GetDesc()
    {
        return GetAward().GetDesc();
    }

    public string GetIcon()
    {
        return GetAward().GetIcon();
    }

    public int GetStar()
    {
        return GetAward().GetStar();
    }

    /// <summary>
    /// The chest row's own id, not itemId.
    /// </summary>
    public int GetID()
    {
        return id;
    }

    public int GetNumber()
    {
        return itemNum;
    }

    /// <summary>
    /// A chest item never shows the new-item badge.
    /// </summary>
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

    /// <summary>
    /// Same value as GetNumber.
    /// </summary>
    public int GetItemNum()
    {
        return itemNum;
    }
}
