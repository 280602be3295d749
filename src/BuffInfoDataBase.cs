using ProtoBuf;

/*
JSON:
QueryBuffInfoRsp->{}
*/
[ProtoContract]
public class BuffInfoDataBase : Data
{
    /// <summary>
    /// Tags 1 to 13 are the protobuf field numbers; the sample response is empty.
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

    [ProtoMember(3)]
    /// <summary>
    /// desc:描述
    /// </summary>
    public string desc;

    [ProtoMember(4)]
    /// <summary>
    /// icon:图标
    /// </summary>
    public string icon;

    [ProtoMember(5)]
    /// <summary>
    /// type:战术类型
    /// </summary>
    public int type;

    [ProtoMember(6)]
    /// <summary>
    /// hurtCamp:hurtCamp
    /// </summary>
    public int hurtCamp;

    /// <summary>
    /// Float range value, unlike the int fields around it.
    /// </summary>
    [ProtoMember(7)]
    /// <summary>
    /// hurtLength:伤害范围
    /// </summary>
    public float hurtLength;

    /// <summary>
    /// dur, inv and odds are floats; vary and count are ints.
    /// </summary>
    [ProtoMember(8)]
    /// <summary>
    /// dur:dur
    /// </summary>
    public float dur;

    [ProtoMember(9)]
    /// <summary>
    /// inv:inv
    /// </summary>
    public float inv;

    [ProtoMember(10)]
    /// <summary>
    /// vary:vary
    /// </summary>
    public int vary;

    [ProtoMember(11)]
    /// <summary>
    /// count:count
    /// </summary>
    public int count;

    [ProtoMember(12)]
    /// <summary>
    /// odds:odds
    /// </summary>
    public float odds;

    [ProtoMember(13)]
    /// <summary>
    /// resourceName:resourceName
    /// </summary>
    public string resourceName;
}
