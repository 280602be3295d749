/*
 * Protobuf-net contracts deriving from Data: SendfriendshipSendBase names the friend as a string,
 * and SendfriendshipReturnBase adds a status at tag 11 to the common reply tags 1 to 10.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class SendfriendshipReturnBase : Data {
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
    public int status = 0;

}

[ProtoBuf.ProtoContract]
public class SendfriendshipSendBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public string single;

    [ProtoBuf.ProtoMember(2)]
    public int reconnect = 0;

    /// <summary>
    /// A string here, unlike the int friendId in RequestfriendSendBase and SearchfriendSendBase, so
    /// the two cannot share a tag-3 value without conversion.
    /// </summary>
    [ProtoBuf.ProtoMember(3)]
    public string friendId;

}
