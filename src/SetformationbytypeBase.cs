/// <summary>
/// Protobuf-net contracts for setting a formation by type and formationId; the reply has only tags
/// 1 to 4.
/// </summary>
[ProtoBuf.ProtoContract]
public class SetformationbytypeReturnBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public int serverTime = 0;

    [ProtoBuf.ProtoMember(2)]
    public int ret = 0;

    [ProtoBuf.ProtoMember(3)]
    public string retmsg;

    [ProtoBuf.ProtoMember(4)]
    public int newMailNumber = 0;

}

[ProtoBuf.ProtoContract]
public class SetformationbytypeSendBase : Data {
    /// <summary>
    /// Tag 1 is version here, with single at tag 2.
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    public string version;

    [ProtoBuf.ProtoMember(2)]
    public string single;

    [ProtoBuf.ProtoMember(3)]
    public int type = 0;

    [ProtoBuf.ProtoMember(4)]
    public int formationId = 0;

}
