using ProtoBuf;



/*
JSON:
QueryGoodsInfoRsp->{"GoodsInfoData":[{"onSaleTime":1418963740,"id":3001,"name":"能量补充剂","desc":"可以补充50点能量","icon":"25010","productId":"yxqs_energy_5","buyType":2,"saleType":1,"price":5,"category":8,"vipLevel":0}]}
*/
[ProtoContract]
public class GoodsInfoDataBase : Data
{
    /// <summary>
    /// Constants for saleType; several values have no constant here.
    /// </summary>
    public static readonly int SALE_TYPE_1 = 1; //日常用品
    public static readonly int SALE_TYPE_2 = 2; //珍稀货物
    public static readonly int SALE_TYPE_6 = 6; //源质与碎钻
    public static readonly int SALE_TYPE_7 = 7; //特惠礼包
    public static readonly int SALE_TYPE_8 = 8; //月卡（佣兵代金券）
    public static readonly int SALE_TYPE_9 = 9;

    /// <summary>
    /// Values for buyType.
    /// </summary>
    public static readonly int BUY_TYPE_GOLD = 1; //源质
    public static readonly int BUY_TYPE_CASH = 2; //碎钻

    /// <summary>
    /// Value of status for goods that are off sale.
    /// </summary>
    public static readonly int GOODS_STATUS_OFFLINE = 0; //下架
    public static readonly int ENERGY_ID = 10; //能量ID

    /// <summary>
    /// Tags 1 to 19 are the protobuf field numbers.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:商品Id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// name:名称
    /// </summary>
    public string name;

    [ProtoMember(3)]
    /// <summary>
    /// desc:描述
    /// </summary>
    public string desc;

    [ProtoMember(4)]
    /// <summary>
    /// icon:图片名称
    /// </summary>
    public string icon;

    [ProtoMember(5)]
    /// <summary>
    /// category:品类
    /// </summary>
    public int category;

    /// <summary>
    /// BUY_TYPE_CASH is 2, the in-app channel; such goods also carry productId.
    /// </summary>
    [ProtoMember(6)]
    /// <summary>
    /// buyType:购买渠道[1:商店购买, 2应用内购]
    /// </summary>
    public int buyType;

    [ProtoMember(7)]
    /// <summary>
    /// saleType:销售渠道, [0:不销售,1:日用品,2:稀有物品,3:强化道具,4:升星道具,5:遣散道具],
    /// </summary>
    public int saleType;

    [ProtoMember(8)]
    /// <summary>
    /// price:价格
    /// </summary>
    public int price;

    [ProtoMember(9)]
    /// <summary>
    /// vipLevel:VIP限购等级
    /// </summary>
    public int vipLevel;

    [ProtoMember(10)]
    /// <summary>
    /// status:status
    /// </summary>
    public int status;

    /// <summary>
    /// onSaleTime and saleStopTime are ints marking the sale window.
    /// </summary>
    [ProtoMember(11)]
    /// <summary>
    /// onSaleTime:上架时间
    /// </summary>
    public int onSaleTime;

    [ProtoMember(12)]
    /// <summary>
    /// saleStopTime:下架时间
    /// </summary>
    public int saleStopTime;

    [ProtoMember(13)]
    /// <summary>
    /// itemType:物品类型
    /// </summary>
    public int itemType;

    [ProtoMember(14)]
    /// <summary>
    /// itemId:itemId
    /// </summary>
    public int itemId;

    [ProtoMember(15)]
    /// <summary>
    /// itemNum:itemNum
    /// </summary>
    public int itemNum;

    /// <summary>
    /// Kept next to price, so both the sale price and the regular price are available.
    /// </summary>
    [ProtoMember(16)]
    /// <summary>
    /// 物品原价【2013-10-28】
    /// </summary>
    public int regularPrice;

    /// <summary>
    /// Tag 17, which the sample does not send.
    /// </summary>
    [ProtoMember(17)]
    public int limitNum;

    [ProtoMember(18)]
    /// <summary>
    /// 最大叠加数
    /// </summary>
    public int maxNum;

    /// <summary>
    /// 产品ID【2014-11-03】
    /// </summary>
    [ProtoMember(19)]
    public string productId;
}
