using ProtoBuf;

/*
JSON:
QueryDropGroupInfoRsp->{"DropGroupInfoData":[{"id":13,"dropGroupId":13,"itemType":1,"itemId":11,"itemNum":1}]}
*/
[ProtoContract]
public class DropGroupInfoDataBase : Data
{
    /// <summary>
    /// id is unique, while several rows can share a dropGroupId. In the sample both are 13.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// dropGroupId:掉落组id
    /// </summary>
    public int dropGroupId;

    [ProtoMember(3)]
    /// <summary>
    /// itemType:道具类型
    /// </summary>
    public int itemType;

    [ProtoMember(4)]
    /// <summary>
    /// itemId:道具ID
    /// </summary>
    public int itemId;

    [ProtoMember(5)]
    /// <summary>
    /// itemNum:数量
    /// </summary>
    public int itemNum;
}
