using ProtoBuf;

/*
JSON:
QueryContentInfoRsp->{"ContentInfoData":[{"creator":"unknown","contentType":1,"contentVar":3,"content":"test333","icon":"333","protected":false,"defaultScreen":true,"time":1416534031,"id":333}]}
*/
[ProtoContract]
public class ContentInfoDataBase : Data
{
    /// <summary>
    /// The sample also sends creator, protected, defaultScreen and time, which have no fields here.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// contentType:类型
    /// </summary>
    public int contentType;

    /// <summary>
    /// How this is read depends on contentType.
    /// </summary>
    [ProtoMember(3)]
    /// <summary>
    /// contentVar:相关变量
    /// </summary>
    public int contentVar;

    [ProtoMember(4)]
    /// <summary>
    /// content:内容
    /// </summary>
    public string content;

    [ProtoMember(5)]
    /// <summary>
    /// icon:图标
    /// </summary>
    public string icon;
}
