/*
 * Protobuf-net contracts deriving from Data: SellequipSendBase names equipment in one string, and
 * SellequipReturnBase has just the common reply tags 1 to 10 with no extra payload.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class SellequipReturnBase : Data {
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
public class SellequipSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    /// <summary>
    /// A single string, not a repeated field; any split into several ids is not defined by this
    /// contract.
    /// </summary>
    [ProtoBuf.ProtoMember(3)]
    public string equipIdStr;

}
