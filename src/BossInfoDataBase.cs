using ProtoBuf;

/*
JSON:
QueryBossInfoRsp->{"BossInfoData":[{"monsterId":1015,"skillId":5200,"id":1024,"fullScreen":1}]}
*/
[ProtoContract]
public class BossInfoDataBase : Data
{
    /// <summary>
    /// Holds a stage id, the same kind of value as BossDataBase.stageId.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:关卡id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// monsterId:怪物Id
    /// </summary>
    public int monsterId;

    [ProtoMember(3)]
    /// <summary>
    /// skillId:技能Id
    /// </summary>
    public int skillId;

    [ProtoMember(4)]
    /// <summary>
    /// fullScreen:技能效果, 0 非全屏效果 1全屏效果
    /// </summary>
    public int fullScreen;
}
