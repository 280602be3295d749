/*
 * Protobuf-net contracts deriving from Data: SetformationSendBase sends playId, playFormation and
 * three hero slots, and SetformationReturnBase returns only the common reply tags 1 to 10.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class SetformationReturnBase : Data {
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
public class SetformationSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    [ProtoBuf.ProtoMember(3)]
    public int playId = 0;

    [ProtoBuf.ProtoMember(4)]
    public int playFormation = 0;

    /// <summary>
    /// The three slots interleave: each heroId_N string is followed by its musouSkill_N int, giving
    /// tags 5 and 6, 7 and 8, then 9 and 10.
    /// </summary>
    [ProtoBuf.ProtoMember(5)]
    public string heroId_1;

    /// <summary>
    /// A musouSkill left at 0 is not written and a null heroId is skipped too, so an unfilled slot
    /// sends no bytes.
    /// </summary>
    [ProtoBuf.ProtoMember(6)]
    public int musouSkill_1 = 0;

    [ProtoBuf.ProtoMember(7)]
    public string heroId_2;

    [ProtoBuf.ProtoMember(8)]
    public int musouSkill_2 = 0;

    [ProtoBuf.ProtoMember(9)]
    public string heroId_3;

    [ProtoBuf.ProtoMember(10)]
    public int musouSkill_3 = 0;

}
