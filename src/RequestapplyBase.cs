/*
 * Protobuf-net contracts deriving from Data: RequestapplySendBase sends friendId and status after
 * single and reconnect, and RequestapplyReturnBase extends the common tags 1 to 10 with one
 * friend, a friend list and fBossNum.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class RequestapplyReturnBase : Data {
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
    /// Tag 11 carries one UserFriendDataBase and tag 12 a list of them; the single one stays null
    /// when absent, while the list stays empty.
    /// </summary>
    [ProtoBuf.ProtoMember(11)]
    public UserFriendDataBase userFriend = null;

    [ProtoBuf.ProtoMember(12)]
    public List<UserFriendDataBase> userFriends = new List<UserFriendDataBase>();

    [ProtoBuf.ProtoMember(13)]
    public int fBossNum = 0;

}

[ProtoBuf.ProtoContract]
public class RequestapplySendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    [ProtoBuf.ProtoMember(3)]
    public int friendId = 0;

    /// <summary>
    /// Zero is the default and protobuf-net omits it, so a status of 0 and no status decode alike.
    /// </summary>
    [ProtoBuf.ProtoMember(4)]
    public int status = 0;

}
