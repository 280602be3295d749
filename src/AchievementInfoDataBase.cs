using ProtoBuf;

/*
JSON:
QueryAchievementCatalogRsp->{"catalog":1}
*/
/// <summary>
/// JSON:
///{"catalog":2,"condition":15,"conditionVar1":null,"conditionVar2":2003,"desc":"\u9999\u5B50\u5DF2\u83B7\u53D6 [2003]\u6B66\u5668ID","id":156,"itemId":50126,"itemNum":1,"itemType":5,"trigger":116,"triggerVar":2}
/// </summary>
[ProtoContract]
public class AchievementInfoDataBase : Data
{
    /// <summary>
    /// The ProtoMember tags fix the protobuf field numbers; renumbering breaks decoding of existing
    /// data.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:成就ID
    /// </summary>
    public int id;

    /// <summary>
    /// catalog is 1-based: AchievementInfoData indexes Const.ACHIEVE_TYPE[catalog - 1], and
    /// catalogs 1 and 2 have expiry rules.
    /// </summary>
    [ProtoMember(2)]
    /// <summary>
    /// catalog:成就目录 1:VIP
    /// </summary>
    public int catalog;

    [ProtoMember(3)]
    /// <summary>
    /// trigger:成就触发类型 见具体枚举：AchieveTrigger
    /// </summary>
    public int trigger;

    [ProtoMember(4)]
    /// <summary>
    /// triggerVar:触发类型针对的内容，见具体枚举
    /// </summary>
    public int triggerVar;

    [ProtoMember(5)]
    /// <summary>
    /// desc:成就描述
    /// </summary>
    public string desc;

    [ProtoMember(6)]
    /// <summary>
    /// condition:完成条件 见具体枚举AchieveCondition
    /// </summary>
    public int condition;

    /// <summary>
    /// The JSON sample sends null here.
    /// </summary>
    [ProtoMember(7)]
    /// <summary>
    /// conditionVar1:完成条件比较左值
    /// </summary>
    public int conditionVar1;

    /// <summary>
    /// Also used as the item id when building the icon for limit achievements.
    /// </summary>
    [ProtoMember(8)]
    /// <summary>
    /// conditionVar2:完成条件比较右值
    /// </summary>
    public int conditionVar2;

    [ProtoMember(9)]
    /// <summary>
    /// itemType:奖励物品类型
    /// </summary>
    public int itemType;

    [ProtoMember(10)]
    /// <summary>
    /// itemId:奖励物品ID
    /// </summary>
    public int itemId;

    [ProtoMember(11)]
    /// <summary>
    /// itemNum:奖励物品数量
    /// </summary>
    public int itemNum;
}
