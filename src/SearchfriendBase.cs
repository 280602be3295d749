/*
 * Protobuf-net contracts deriving from Data for a friend search: the request carries an int
 * friendId after single and reconnect, and the reply adds one UserFriendDataBase at tag 11 to the
 * common tags 1 to 10.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class SearchfriendReturnBase : Data {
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
    /// Stays null when the reply has no tag 11, so callers must check it before reading its fields.
    /// </summary>
    [ProtoBuf.ProtoMember(11)]
    public UserFriendDataBase userFriend = null;

}

[ProtoBuf.ProtoContract]
public class SearchfriendSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    [ProtoBuf.ProtoMember(3)]
    public int friendId = 0;

}
