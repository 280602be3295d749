/*
 * Protobuf-net contracts deriving from Data: RequestfriendSendBase names one friend by an int
 * friendId, and RequestfriendReturnBase extends the common tags 1 to 10 with status and a
 * userFriends list.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class RequestfriendReturnBase : Data {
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
    /// A zero status is not written, so the receiver cannot tell it from a missing tag 11.
    /// </summary>
    [ProtoBuf.ProtoMember(11)]
    public int status = 0;

    /// <summary>
    /// Initialised empty, so an absent tag 12 decodes as an empty list, not null.
    /// </summary>
    [ProtoBuf.ProtoMember(12)]
    public List<UserFriendDataBase> userFriends = new List<UserFriendDataBase>();

}

[ProtoBuf.ProtoContract]
public class RequestfriendSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    [ProtoBuf.ProtoMember(3)]
    public int friendId = 0;

}
