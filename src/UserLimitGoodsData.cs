/// <summary>
/// The player's purchases of goods with a buy limit.
/// </summary>
public class UserLimitGoodsData : UserLimitGoodsDataBase
{
    /// <summary>
    /// A new record starts at count 0 and is stamped with the current time, as
    /// LimitGoodsData.createFrom does.
    /// </summary>
    public static UserLimitGoodsData createFrom(GoodsInfoData _goods)
    {
        UserLimitGoodsData o = new UserLimitGoodsData();
        o.goodsId = _goods.id;
        o.limitType = _goods.buyType;
        o.number = 0;
        o.lastModify = TimeUtil.GetNowInt();
        return o;
    }
}
