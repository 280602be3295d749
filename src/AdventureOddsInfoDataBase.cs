using ProtoBuf;

/*
JSON:
QueryAdventureOddsInfoRsp->{"AdventureOddsInfoData":[{"id":1403,"times":1,"odds":1.0}]}
*/
[ProtoContract]
public class AdventureOddsInfoDataBase : Data
{
    /// <summary>
    /// Tags 1 to 3 are the protobuf field numbers.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:概率配置id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// times:满足概率条件的次数
    /// </summary>
    public int times;

    /// <summary>
    /// Single-precision float; the sample row has odds 1.0 with times 1.
    /// </summary>
    [ProtoMember(3)]
    /// <summary>
    /// odds:概率大小
    /// </summary>
    public float odds;
}
