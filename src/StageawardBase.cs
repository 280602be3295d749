/*
 * Protobuf-net contracts deriving from Data: StageawardSendBase names a stage by stageId, and
 * StageawardReturnBase adds an int awardIndex at tag 11 to the common reply tags 1 to 10.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class StageawardReturnBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public int serverTime = 0;

    [ProtoBuf.ProtoMember(2)]
    public int ret = 0;

    [ProtoBuf.ProtoMember(3)]
    public string retmsg;

    [ProtoBuf.ProtoMember(4)]
    public int newMailNumber = 0;

    [ProtoBuf.ProtoMember(5)]
    public int newFSMailNumber = 0;

    [ProtoBuf.ProtoMember(6)]
    public int newFriendNum = 0;

    [ProtoBuf.ProtoMember(7)]
    public List<AnnounDataBase> announ = new List<AnnounDataBase>();

    [ProtoBuf.ProtoMember(8)]
    public List<AnnounDataBase> loopAnnoun = new List<AnnounDataBase>();

    [ProtoBuf.ProtoMember(9)]
    public List<AnnounDataBase> treasureAnnoun = new List<AnnounDataBase>();

    [ProtoBuf.ProtoMember(10)]
    public int newAct = 0;

    /// <summary>
    /// Defaults to 0 and zero is not written, so an awardIndex of 0 and an absent tag 11 cannot be
    /// told apart.
    /// </summary>
    [ProtoBuf.ProtoMember(11)]
    public int awardIndex = 0;

}

[ProtoBuf.ProtoContract]
public class StageawardSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    [ProtoBuf.ProtoMember(3)]
    public int stageId = 0;

}
