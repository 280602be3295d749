
public partial class LimitGoodsData : LimitGoodsDataBase
{
	/// <summary>
	/// Starts a limit counter for goods at zero, stamped with the current time, using buyType as
	/// its limit type.
	/// </summary>
	public static LimitGoodsData createFrom(GoodsInfoData _goods)
	{
		LimitGoodsData o = new LimitGoodsData();
		o.goodsId = _goods.id;
		o.limitType = _goods.buyType;
		o.number = 0;
		o.lastModify = TimeUtil.GetNowInt();
		return o;
	}
}
