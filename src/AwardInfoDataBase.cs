/*
 * Describes one award configuration row as a protobuf contract. It holds an id, an award type and
 * a rule, a float range from minNum to maxNum, and the rewarded item's type, id and count. The
 * JSON keys type and rule land in the fields awardType and awardRule. The static RULE_ and TYPE_
 * constants carry no tag and are never serialized.
 */
using ProtoBuf;

/*
JSON:
QueryAwardInfoRsp->{"AwardInfoData":[{"type":1,"description":"血战排名奖励","rule":1,"id":1,"name":"血战排名奖励","minNum":1.0,"maxNum":1.0,"itemType":1,"itemId":410,"itemNum":10}]}
*/
[ProtoContract]
public class AwardInfoDataBase : Data
{
    [ProtoMember(1)]
    /// <summary>
    /// id:唯一标识
    /// </summary>
    public int id;
    /// <summary>
    /// RULE_ values 1 to 4 match the rank rule constants in AwardInfoData, such as ASSIGN_RANK,
    /// which is 1.
    /// </summary>
    public static readonly int RULE_1 = 1;
    public static readonly int RULE_2 = 2;
    public static readonly int RULE_3 = 3;
    public static readonly int RULE_4 = 4;
    public static readonly int TYPE_BLOOD = 1;
    public static readonly int TYPE_TOWER = 2;
    public static readonly int TYPE_BOSS = 3;
    public static readonly int TYPE_ARENA = 4;
    public static readonly int TYPE_INST_BOSS = 5;
    public static readonly int TYPE_INST_CHEST = 6;
    public static readonly int TYPE_INST_DEFEND = 7;
    public static readonly int TYPE_INST_TIME = 8;

    /// <summary>
    /// The field name differs from its JSON key type, so reflection-based copying goes by the C#
    /// name.
    /// </summary>
    [ProtoMember(2)]
    /// <summary>
    /// type:协议号
    /// </summary>
    public int awardType;

    [ProtoMember(3)]
    /// <summary>
    /// rule:规则
    /// </summary>
    public int awardRule;

    /// <summary>
    /// minNum and maxNum are floats, and the sample row sends 1.0 for both.
    /// </summary>
    [ProtoMember(4)]
    /// <summary>
    /// minNum:最小值
    /// </summary>
    public float minNum;

    [ProtoMember(5)]
    /// <summary>
    /// maxNum:最大值
    /// </summary>
    public float maxNum;

    [ProtoMember(6)]
    /// <summary>
    /// itemType:物品类型
    /// </summary>
    public int itemType;

    [ProtoMember(7)]
    /// <summary>
    /// itemId:物品ID
    /// </summary>
    public int itemId;

    [ProtoMember(8)]
    /// <summary>
    /// itemNum:物品数量
    /// </summary>
    public int itemNum;
}
