using ProtoBuf;

/*
JSON:
BossRankRsp->{"BossRankData":[{"rank":1,"userId":10950501,"userName":"","heroId":0,"score":1009801,"vipLevel":11}]}
*/
[ProtoContract]
public class BossRankDataBase : Data
{
    /// <summary>
    /// Same layout and tags as ArenaRankDataBase.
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
    /// The sample row sends 0 here.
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
