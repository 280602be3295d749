using ProtoBuf;

/*
JSON:
QueryAnnounRsp->{"AnnounData":[{"userId":66,"userName":"","vipLevel":2,"type":9,"speId":102,"itemType":3,"itemId":2114,"itemNum":1,"content":"","createTime":1422436700}]}
*/
[ProtoContract]
public class AnnounDataBase : Data
{
    /// <summary>
    /// Values for the type field. How speId and content are read depends on which type is set.
    /// </summary>
    public static readonly int TYPE_STAGE = 1;
    public static readonly int TYPE_TOWER = 2;
    public static readonly int TYPE_BOSS = 3;
    public static readonly int TYPE_ARENA = 4;
    public static readonly int TYPE_BLOOD = 5;
    public static readonly int TYPE_GOODS = 6;
    public static readonly int TYPE_COMPOSE = 7;
    public static readonly int TYPE_ADVENTURE = 8;   
    /// <summary>
    /// 神秘商人
    /// </summary>
    public static readonly int TYPE_TREASURE = 9;   

    /// <summary>
    /// Tags 1 to 10 are the protobuf field numbers.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// userId:玩家Id
    /// </summary>
    public int userId;

    /// <summary>
    /// Can arrive empty, as in the sample rows.
    /// </summary>
    [ProtoMember(2)]
    /// <summary>
    /// userName:玩家名称
    /// </summary>
    public string userName;

    [ProtoMember(3)]
    /// <summary>
    /// vipLevel:VIP等级
    /// </summary>
    public int vipLevel;

    [ProtoMember(4)]
    /// <summary>
    /// type:类别
    /// </summary>
    public int type;

    /// <summary>
    /// Its meaning changes with type, so read it only after checking type.
    /// </summary>
    [ProtoMember(5)]
    /// <summary>
    /// speId:特殊标记, 类型:BLOOD_WAR时 为英雄ID,type:BOSS_WAR时 为BOSSId
    /// </summary>
    public int speId;

    [ProtoMember(6)]
    /// <summary>
    /// itemType:物品类别
    /// </summary>
    public int itemType;

    [ProtoMember(7)]
    /// <summary>
    /// itemId:物品Id
    /// </summary>
    public int itemId;

    [ProtoMember(8)]
    /// <summary>
    /// itemNum:物品数量
    /// </summary>
    public int itemNum;

    /// <summary>
    /// Text for most types, but a stage id in string form for story announcements.
    /// </summary>
    [ProtoMember(9)]
    /// <summary>
    /// content:content,当type为剧情公告时,表示剧情关卡id
    /// </summary>
    public string content;

    [ProtoMember(10)]
    /// <summary>
    /// createTime:createTime
    /// </summary>
    public int createTime; 
}
