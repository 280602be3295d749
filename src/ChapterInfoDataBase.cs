using ProtoBuf;

/*
JSON:
QueryChapterInfoRsp->{"ChapterInfoData":[{"id":11,"name":"minion","icon":"3"},{"id":12,"name":"clown","icon":"3"}]}
*/
[ProtoContract]
public class ChapterInfoDataBase : Data
{
    /// <summary>
    /// Tags 1 to 3 are the protobuf field numbers.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:唯一标识
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// name:名称
    /// </summary>
    public string name;

    /// <summary>
    /// A string even when it looks numeric, as in the sample.
    /// </summary>
    [ProtoMember(3)]
    /// <summary>
    /// icon:图标
    /// </summary>
    public string icon;
}
