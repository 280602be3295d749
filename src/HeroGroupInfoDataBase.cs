using ProtoBuf;

/*
JSON:
QueryHeroGroupInfoRsp->{"HeroGroupInfoData":[{"id":3004,"name":"无敌金刚组【0】","heroId1":1003,"heroId2":0,"heroId3":0,"buffId1":4,"buffId2":0}]}
*/
[ProtoContract]
public class HeroGroupInfoDataBase : Data
{
    /// <summary>
    /// Tags 1 to 7 are the protobuf field numbers.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// name:名称
    /// </summary>
    public string name;

    /// <summary>
    /// Unused hero slots carry 0, as heroId2 and heroId3 do in the sample.
    /// </summary>
    [ProtoMember(3)]
    /// <summary>
    /// heroId1:【这三个用于显示，因为是从protobuf生成的】
    /// </summary>
    public int heroId1;

    [ProtoMember(4)]
    /// <summary>
    /// heroId2:英雄ID2
    /// </summary>
    public int heroId2;

    [ProtoMember(5)]
    /// <summary>
    /// heroId3:英雄3
    /// </summary>
    public int heroId3;

    /// <summary>
    /// Unused buff slots carry 0, as buffId2 does in the sample.
    /// </summary>
    [ProtoMember(6)]
    /// <summary>
    /// buffId1:范围增幅，防御减幅buffID
    /// </summary>
    public int buffId1;

    [ProtoMember(7)]
    /// <summary>
    /// buffId2:单体增幅，攻击减幅buffID
    /// </summary>
    public int buffId2;
}
