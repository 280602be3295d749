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
    /// Icon of the currency the goods are bought with (buyType is 1-based in BuyTypeImg).
    /// </summary>
    public string GetCrossIcon()
    {
        return GoodsInfoData.BuyTypeImg[goodsInfo.buyType - 1];
    }

    /// <summary>
    /// The price in that currency.
    /// </summary>
    public int GetNumber()
    {
        return goodsInfo.price;
    }
}
