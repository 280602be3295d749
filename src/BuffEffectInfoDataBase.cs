using ProtoBuf;

/*
JSON:
QueryBuffEffectInfoRsp->{"BuffEffectInfoData":[{"buffId":1,"effect":9,"subEffect":null,"percent":0.2,"value":2000000.0,"maxNum":15,"id":1,"durationChange":0,"timesBefore":0,"germanium":0}]}
*/
[ProtoContract]
public class BuffEffectInfoDataBase : Data
{
    //特效效果
    public static readonly int EFFECT_AP = 1; //攻击力↑（百分比）
    /// <summary>
    /// Only odd effect codes have constants here; the sample row uses 9.
    /// </summary>
    public static readonly int EFFECT_AC = 3; //攻击力↑（固定值）
    public static readonly int EFFECT_SP = 5; //防御力↑（百分比）
    public static readonly int EFFECT_SC = 7; //防御力↑（固定值）
    public static readonly int EFFECT_HP = 9; //HP↑（百分比）

    /// <summary>
    /// The sample also sends durationChange, timesBefore and germanium, which have no fields here.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:唯一标识
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// buffId:BUFFID
    /// </summary>
    public int buffId;

    [ProtoMember(3)]
    /// <summary>
    /// effect:效果
    /// </summary>
    public int effect;

    [ProtoMember(4)]
    /// <summary>
    /// subEffect:子效果
    /// </summary>
    public int subEffect;

    [ProtoMember(5)]
    /// <summary>
    /// percent:增幅
    /// </summary>
    public float percent;

    [ProtoMember(6)]
    /// <summary>
    /// value:增幅
    /// </summary>
    public float value;

    /// <summary>
    /// Upper limit for how many layers of this effect can stack.
    /// </summary>
    [ProtoMember(7)]
    /// <summary>
    /// maxNum:叠加层数上限
    /// </summary>
    public int maxNum;
}
