using ProtoBuf;

/*
JSON:
QueryCostInfoRsp->{"CostInfoData":[{"costType":1,"costNum":20,"plusMinus":1,"direction":"1","id":1}]}
*/
[ProtoContract]
public class CostInfoDataBase : Data
{
    /// <summary>
    /// Values for plusMinus.
    /// </summary>
    public static readonly int TYPE_MINUS = 0;
    public static readonly int TYPE_PLUS = 1;

    [ProtoMember(1)]
    /// <summary>
    /// id:消费项ID
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// costType:消费类型
    /// </summary>
    public int costType;

    [ProtoMember(3)]
    /// <summary>
    /// costNum:影响数量
    /// </summary>
    public int costNum;

    [ProtoMember(4)]
    /// <summary>
    /// plusMinus:正负影响
    /// </summary>
    public int plusMinus;

    /// <summary>
    /// A string even when the sample holds a digit.
    /// </summary>
    [ProtoMember(5)]
    /// <summary>
    /// direction:详细去向
    /// </summary>
    public string direction;

    //敏捷大殿练习增设　连续一次 废墟大厅经验 稀有和非稀有冒险
    public static readonly int COST_ADVENTURE_EXP_1 = 38;
    public static readonly int COST_ADVENTURE_EXP_2 = 39;

    // 消耗钻石更改昵称
    public static readonly int COST_NICKNAME_MODIFY = 40;

    // Opening one more chest after a won stage (BattleChestGet, RpcStageaward).
    public static readonly int COST_STAGE_AWARD = 50;
}
