using ProtoBuf;

/*
JSON:
ArenaRankRsp->{"ArenaRankData":[{"rank":1,"userId":11,"userName":"","heroId":1003,"isFriend":0,"score":0,"vipLevel":0}]}
*/
[ProtoContract]
public class ArenaRankDataBase : Data    
{
    /// <summary>
    /// Same layout and tags as BossRankDataBase. The sample's isFriend key has no field here.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// rank:排名号
    /// </summary>
    public int rank;

    [ProtoMember(2)]
    /// <summary>
    /// userId:用户ID
    /// </summary>
    public int userId;

    [ProtoMember(3)]
    /// <summary>
    /// userName:用户名称
    /// </summary>
    public string userName;

    /// <summary>
    /// ArenaRankData.GetHeroId returns this value.
    /// </summary>
    [ProtoMember(4)]
    /// <summary>
    /// heroId:英雄形象ID
    /// </summary>
    public int heroId;

    [ProtoMember(5)]
    /// <summary>
    /// score:积分
    /// </summary>
    public int score;

    [ProtoMember(6)]
    /// <summary>
    /// vipLevel:VIP等级
    /// </summary>
    public int vipLevel;
}
