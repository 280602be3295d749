using ProtoBuf;

[ProtoContract]
public class CdkeyDataBase : Data
{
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

    [ProtoMember(3)]
    /// <summary>
    /// cdkey:cdkey
    /// </summary>
    public string cdkey;

    /// <summary>
    /// A string here, whereas the other records hold userId as an int.
    /// </summary>
    [ProtoMember(4)]
    /// <summary>
    /// userId:userId
    /// </summary>
    public string userId;
}
