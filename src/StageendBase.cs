/*
 * Protobuf-net contracts deriving from Data: StageendSendBase reports stageId with win, gold, exp,
 * spirit, star and forceout as ints, and StageendReturnBase extends the common reply tags 1 to 10
 * with awardIndex, a userAdventure object and a userItem list.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class StageendReturnBase : Data {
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

    [ProtoBuf.ProtoMember(11)]
    public int awardIndex = 0;

    /// <summary>
    /// Null when tag 12 is absent, while userItem at tag 13 starts empty and so decodes as an empty
    /// list rather than null.
    /// </summary>
    [ProtoBuf.ProtoMember(12)]
    public UserAdventureDataBase userAdventure = null;

    [ProtoBuf.ProtoMember(13)]
    public List<UserItemDataBase> userItem = new List<UserItemDataBase>();

}

[ProtoBuf.ProtoContract]
public class StageendSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    [ProtoBuf.ProtoMember(3)]
    public int stageId = 0;

    /// <summary>
    /// Tags 4 to 9 are plain ints defaulting to 0, so any of them left at 0 is omitted and decodes
    /// as 0.
    /// </summary>
    [ProtoBuf.ProtoMember(4)]
    public int win = 0;

    [ProtoBuf.ProtoMember(5)]
    public int gold = 0;

    [ProtoBuf.ProtoMember(6)]
    public int exp = 0;

    [ProtoBuf.ProtoMember(7)]
    public int spirit = 0;

    [ProtoBuf.ProtoMember(8)]
    public int star = 0;

    [ProtoBuf.ProtoMember(9)]
    public int forceout = 0;

}
