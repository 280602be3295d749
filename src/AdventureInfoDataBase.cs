/*
 * Describes one adventure configuration row as a protobuf contract. Members tagged 1 to 11 carry
 * id, name, icon, type, description, weight, two condition values, award, time limit and chapter.
 * The static TYPE_ and PRO_ constants have no tag, so they are never serialized. Because it
 * derives from Data, the reflection helpers in Data copy its public instance fields by name into
 * derived instances such as AdventureInfoData.
 */
using ProtoBuf;

/*
JSON:
QueryAdventureInfoRsp->{"AdventureInfoData":[{"type":1,"desc":"地下城战<size=20><color=00ff00ff>(1.改为获得vip经验2.VIP经验加成+1<color=ffff00ff>(vip1级以下无加成)3.增加弹药技能使用BUFF<color=ffff00ff>(2层)4,·提高奖励几率，见弹药出处)</color></color></color>","id":302,"name":"哈利波特· 波特 ","icon":"character_d1_3.png","weight":100,"award":0,"limitTime":0,"chapter":0,"conditionVar1":1,"conditionVar2":0}]}
*/
[ProtoContract]
public class AdventureInfoDataBase :Data
{
        ///type:冒险类型
    public static readonly int TYPE_1 = 1;
    /// <summary>
    /// Each TYPE_ constant equals its own suffix, so TYPE_7 is 7.
    /// </summary>
    public static readonly int TYPE_2 = 2;
    public static readonly int TYPE_3 = 3;
    public static readonly int TYPE_4 = 4;
    public static readonly int TYPE_5 = 5;
    public static readonly int TYPE_6 = 6;
    public static readonly int TYPE_7 = 7;
    public static readonly int TYPE_8 = 8;
    public static readonly int TYPE_9 = 9;
    public static readonly int TYPE_10 = 10;
    public static readonly int TYPE_11 = 11;
    public static readonly int TYPE_12 = 12;
    public static readonly int TYPE_13 = 13;
    public static readonly int TYPE_14 = 14;
    public static readonly int TYPE_15 = 15;

    //概率类型
    public static readonly int PRO_1 = 1; //进入有祝福的地下城冒险
    public static readonly int PRO_2 = 2; //进入有诅咒的地下城冒险        
    public static readonly int PRO_3 = 3; //进入神的地下城冒险
    public static readonly int PRO_4 = 4; //进入草间的地下城冒险
    public static readonly int PRO_5 = 5; //进入神殿废墟冒险

    /// <summary>
    /// Protobuf matches members by these tag numbers, not by field names. Renumbering a tag stops
    /// older encoded data from filling that field.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:冒险项ID
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// name:冒险性格名称
    /// </summary>
    public string name;

    [ProtoMember(3)]
    /// <summary>
    /// icon:冒险性格图标
    /// </summary>
    public string icon;

    [ProtoMember(4)]
    /// <summary>
    /// type:冒险类型,见枚举TYPE
    /// </summary>
    public int type;

    [ProtoMember(5)]
    /// <summary>
    /// desc:冒险描述
    /// </summary>
    public string desc;

    [ProtoMember(6)]
    /// <summary>
    /// weight:冒险权重
    /// </summary>
    public int weight;

    /// <summary>
    /// conditionVar1 and conditionVar2 form a left and right pair, as the existing comments label
    /// them.
    /// </summary>
    [ProtoMember(7)]
    /// <summary>
    /// conditionVar1:条件左值
    /// </summary>
    public int conditionVar1;

    [ProtoMember(8)]
    /// <summary>
    /// conditionVar2:条件右值
    /// </summary>
    public int conditionVar2;

    /// <summary>
    /// award is a plain integer here; nothing in this class resolves it to an item.
    /// </summary>
    [ProtoMember(9)]
    /// <summary>
    /// award:冒险奖励
    /// </summary>
    public int award;

    [ProtoMember(10)]
    /// <summary>
    /// limitTime:限定时间
    /// </summary>
    public int limitTime;

    [ProtoMember(11)]
    /// <summary>
    /// chapter:章节Id,0为全章节
    /// </summary>
    public int chapter;
}
