using ProtoBuf;

/*
JSON:
QueryBossRsp->{"stageId":1025,"hpPercent":100}
*/
[ProtoContract]
public class BossDataBase : Data
{
    [ProtoMember(1)]
    /// <summary>
    /// stageId:关卡Id
    /// </summary>
    public int stageId;

    /// <summary>
    /// Float percentage; the sample sends 100.
    /// </summary>
    [ProtoMember(2)]
    /// <summary>
    /// hpPercent:当前剩余血量百分比
    /// </summary>
    public float hpPercent;

    /// <summary>
    /// Held as an int, like the other time fields in these records.
    /// </summary>
    [ProtoMember(3)]
    /// <summary>
    /// createTime:
    /// </summary>
    public int createTime;

    [ProtoMember(4)]
    /// <summary>
    /// 最后修改时间
    /// </summary>
    public int lastModify;
}
