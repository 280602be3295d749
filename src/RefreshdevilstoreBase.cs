/*
 * Protobuf-net contracts deriving from Data: RefreshdevilstoreSendBase holds single, reconnect and
 * type, and RefreshdevilstoreReturnBase holds the common reply fields in tags 1 to 10 plus tag 11.
 * Tags, not names, identify values on the wire, so changing a tag or its type breaks decoding.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class RefreshdevilstoreReturnBase : Data {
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
    /// Starts null and stays null after decoding when tag 11 is absent, so check it before use.
    /// </summary>
    [ProtoBuf.ProtoMember(11)]
    public UserDevilStoreDataBase userDevilStore = null;

}

[ProtoBuf.ProtoContract]
public class RefreshdevilstoreSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    [ProtoBuf.ProtoMember(3)]
    public int type = 0;

}
