using ProtoBuf;

/*
JSON:
QueryCdkeyBatchRsp->{"CdkeyBatchData":[{"beginTime":1422287556,"endTime":1422338110,"serverId":-32,"limitNum":2,"item":"|3001|2005|1;|2002|2009|2|;|3002|3167|2;|3002|3168|2;|3002|3169|2;|3004|10|2;|3|10000|50|","id":20,"batch":"test","total":1,"used":null}]}
*/
[ProtoContract]
public class CdkeyBatchDataBase : Data
{
    /// <summary>
    /// Tags 1 to 9 are the protobuf field numbers.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// batch:batch
    /// </summary>
    public string batch;

    /// <summary>
    /// beginTime and endTime are ints, like the other time fields.
    /// </summary>
    [ProtoMember(3)]
    /// <summary>
    /// beginTime:beginTime
    /// </summary>
    public int beginTime;

    [ProtoMember(4)]
    /// <summary>
    /// endTime:endTime
    /// </summary>
    public int endTime;

    /// <summary>
    /// Can be negative, as in the sample.
    /// </summary>
    [ProtoMember(5)]
    /// <summary>
    /// serverId:serverId
    /// </summary>
    public int serverId;

    [ProtoMember(6)]
    /// <summary>
    /// limitNum:limitNum
    /// </summary>
    public int limitNum;

    /// <summary>
    /// One string of entries separated by semicolons, with parts delimited by pipes, as in the
    /// sample.
    /// </summary>
    [ProtoMember(7)]
    /// <summary>
    /// item:item
    /// </summary>
    public string item;

    [ProtoMember(8)]
    /// <summary>
    /// total:total
    /// </summary>
    public int total;

    /// <summary>
    /// The sample sends null here.
    /// </summary>
    [ProtoMember(9)]
    /// <summary>
    /// used:used
    /// </summary>
    public int used;
}
