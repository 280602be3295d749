/// <summary>
/// The player's mystery shop (the slot fields of the base), or one cell of its grid: the goods in
/// a slot and its status (1 once bought).
/// </summary>
public class UserMysteryData : UserMysteryDataBase
{
    public GoodsInfoData goodsInfo;
    public int status;

    public UserMysteryData()
    {
    }

    public UserMysteryData(int goodsId, int status)
    {
        this.goodsInfo = StaticData.Instance.GoodsInfoDataDictionary[goodsId];
        this.status = status;
    }

    public string GetName()
    {
        return goodsInfo.GetName();
    }

    public string GetIcon()
    {
        return goodsInfo.GetIcon();
    }

    /// <summary>
    /// Icon of the currency the goods are bought with: one of the four badges (USER_IBADGE to
    /// USER_GBADGE), which BuyTypeImg does not hold, so the badge's own item icon.
    /// </summary>
    public string GetCrossIcon()
    {
        return UserItemData.CreateFrom(UserItemDataBase.CATEGORY_USER, goodsInfo.buyType, 0).GetIcon();
    }

    /// <summary>
    /// The price in that currency.
    /// </summary>
    public int GetNumber()
    {
        return goodsInfo.price;
    }
}
