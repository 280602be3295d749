using ProtoBuf;

/*
JSON:
QueryDevilStoreInfoRsp->{"DevilStoreInfoData":[{"id":1201,"name":"英雄成长加速卡","desc":"可以提升1级英雄等级","icon":"i_yr003","buyType":3,"price":0,"starLevel":3,"type":0,"itemType":3,"itemId":0,"itemNum":0}]}
*/
[ProtoContract]
public class DevilStoreInfoDataBase : Data
{
    /// <summary>
    /// Tags 1 to 11 are the protobuf field numbers.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:id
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
    /// icon:图标名称
    /// </summary>
    public string icon;

    [ProtoMember(5)]
    /// <summary>
    /// buyType:购买渠道
    /// </summary>
    public int buyType;

    /// <summary>
    /// The sample row has price 0 with buyType 3.
    /// </summary>
    [ProtoMember(6)]
    /// <summary>
    /// price:价格
    /// </summary>
    public int price;

    [ProtoMember(7)]
    /// <summary>
    /// starLevel:等级
    /// </summary>
    public int starLevel;

    /// <summary>
    /// Kept apart from itemType; the sample has type 0 with itemType 3.
    /// </summary>
    [ProtoMember(8)]
    /// <summary>
    /// type:type【即物品类型】
    /// </summary>
    public int type;

    [ProtoMember(9)]
    /// <summary>
    /// itemType:itemType【物品类型】
    /// </summary>
    public int itemType;

    [ProtoMember(10)]
    /// <summary>
    /// itemId:物品ID
    /// </summary>
    public int itemId;

    /// <summary>
    /// The sample row sends 0 for both itemId and itemNum.
    /// </summary>
    [ProtoMember(11)]
    /// <summary>
    /// itemNum:物品数量
    /// </summary>
    public int itemNum;
}
