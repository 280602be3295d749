/*
 * Protobuf-net contracts deriving from Data: RefreshmysterySendBase holds only single and
 * reconnect, and RefreshmysteryReturnBase holds the common reply fields in tags 1 to 10 plus a
 * UserMysteryDataBase at tag 11.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class RefreshmysteryReturnBase : Data {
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
    /// Null unless tag 11 arrives; protobuf-net leaves null members out when writing, so an unset
    /// value is never sent.
    /// </summary>
    [ProtoBuf.ProtoMember(11)]
    public UserMysteryDataBase userMystery = null;

}

[ProtoBuf.ProtoContract]
public class RefreshmysterySendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

}
