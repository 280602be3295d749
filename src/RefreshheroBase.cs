/*
 * Protobuf-net contracts for a hero refresh: the reply keeps only tags 1 to 4 of the common reply
 * fields and puts the userHero list at tag 5.
 */
using System.Collections.Generic;

[ProtoBuf.ProtoContract]
public class RefreshheroReturnBase : Data {
    [ProtoBuf.ProtoMember(1)]
    public int serverTime = 0;

    [ProtoBuf.ProtoMember(2)]
    public int ret = 0;

    [ProtoBuf.ProtoMember(3)]
    public string retmsg;

    [ProtoBuf.ProtoMember(4)]
    public int newMailNumber = 0;

    [ProtoBuf.ProtoMember(5)]
    public List<UserHeroDataBase> userHero = new List<UserHeroDataBase>();

}

[ProtoBuf.ProtoContract]
public class RefreshheroSendBase : Data {
    /// <summary>
    /// Tag 1 is version here, and single moves to tag 2.
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    public string version;

    [ProtoBuf.ProtoMember(2)]
    public string single;

    [ProtoBuf.ProtoMember(3)]
    public int type = 0;

    [ProtoBuf.ProtoMember(4)]
    public int combo = 0;

}
