/// <summary>
/// Protobuf-net contracts for removing the formation named by formationId; the reply has only tags
/// 1 to 4.
/// </summary>
[ProtoBuf.ProtoContract]
public class RemoveformationbyidReturnBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public int serverTime = 0;

    [ProtoBuf.ProtoMember(2)]
    public int ret = 0;

    /// <summary>
    /// An int under tag 3 here, not a string as in the other replies, so it must be read as a
    /// number.
    /// </summary>
    [ProtoBuf.ProtoMember(3)]
    public int retmsg = 0;

    [ProtoBuf.ProtoMember(4)]
    public bool status = false;

}

[ProtoBuf.ProtoContract]
public class RemoveformationbyidSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string version;

    [ProtoBuf.ProtoMember(2)]
    public string single;

    [ProtoBuf.ProtoMember(3)]
    public int formationId = 0;

}
