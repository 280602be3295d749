/*
 * Protobuf-net contracts deriving from Data: SetskillbyheroidSendBase pairs an int heroId with a
 * skillIds string, and SetskillbyheroidReturnBase has only the common reply tags 1 to 10.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class SetskillbyheroidReturnBase : Data {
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

}

[ProtoBuf.ProtoContract]
public class SetskillbyheroidSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    [ProtoBuf.ProtoMember(3)]
    public int heroId = 0;

    /// <summary>
    /// Named without the Str suffix of SellskillSendBase.skillIdStr, but likewise one string at its
    /// tag rather than a repeated field.
    /// </summary>
    [ProtoBuf.ProtoMember(4)]
    public string skillIds;

}
