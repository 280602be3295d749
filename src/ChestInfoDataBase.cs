using ProtoBuf;

/*
JSON:
QueryChestInfoRsp->{"ChestInfoData":[{"id":1,"chestId":1,"group":1,"itemType":1,"itemId":1,"itemNum":1}]}
*/
[ProtoContract]
public class ChestInfoDataBase : Data
{
    /// <summary>
    /// One row per item. chestId and group together place the item within a chest.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// chestId:宝箱Id
    /// </summary>
    public int chestId;

    /// <summary>
    /// Several rows can share a chestId and group, so id is the unique key.
    /// </summary>
    [ProtoMember(3)]
    /// <summary>
    /// group:掉落组
    /// </summary>
    public int group;

    [ProtoMember(4)]
    /// <summary>
    /// itemType:道具类型
    /// </summary>
    public int itemType;

    [ProtoMember(5)]
    /// <summary>
    /// itemId:道具ID
    /// </summary>
    public int itemId;

    [ProtoMember(6)]
    /// <summary>
    /// itemNum:道具数量
    /// </summary>
    public int itemNum;
}
