
public partial class HeroRelationshipInfoData : HeroRelationshipInfoDataBase {


    public bool IsEquip()
    {
        return itemType == UserItemDataBase.CATEGORY_EQUIP;
    }

    public bool IsSkill()
    {
        return itemType == UserItemDataBase.CATEGORY_SKILL;
    }

    /// <summary>
    /// A buffId of zero means no buff and returns null.
    /// </summary>
    public BuffInfoData GetBuff()
    {
        return buffId == 0 ? null : StaticData.Instance.BuffInfoDataDictionary[buffId];
    }

    /// <summary>
    /// Builds a temporary UserItemData only to get the item's display name for the localized
    /// "friendBuffNeedEquip" template.
    /// </summary>
    public string GetNeedString()
    {
        UserItemData item = new UserItemData();
        item.itemType = itemType;
        item.itemId = itemId;
        return string.Format(Localization.Get("friendBuffNeedEquip"), item.GetName());
    }
}
