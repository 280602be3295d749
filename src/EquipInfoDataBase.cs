using ProtoBuf;

/*
JSON:
QueryEquipInfoRsp->{"EquipInfoData":[{"id":1808,"name":"没什么用的武器","desc":"一把普通的刀子 什么用都没有","hp":0.0,"hpStr":0.0,"ap":0.0,"apStr":0.0,"ac":0.0,"acStr":0.0,"sp":0.0,"spStr":0.0,"sc":0.0,"scStr":0.0,"icon":"w100","star":1,"maxStrenthLevel":100}]}
*/
[ProtoContract]
public class EquipInfoDataBase : Data
{
    /// <summary>
    /// Tags 1 to 7 are the item fields; 8 to 18 are equipment stats.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:道具Id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// name:名称
    /// </summary>
    public string name;

    [ProtoMember(3)]
    /// <summary>
    /// desc:描述
    /// </summary>
    public string desc;

    [ProtoMember(4)]
    /// <summary>
    /// icon:图标
    /// </summary>
    public string icon;

    [ProtoMember(5)]
    /// <summary>
    /// star:等级
    /// </summary>
    public int star;

    /// <summary>
    /// Name kept as spelled because it matches the wire key.
    /// </summary>
    [ProtoMember(6)]
    /// <summary>
    /// maxStrenthLevel:最大强化级别
    /// </summary>
    public int maxStrenthLevel;

    [ProtoMember(7)]
    /// <summary>
    /// slot:占用格子数
    /// </summary>
    public int slot;
    //以上为ItemInfoData的基本字段

    [ProtoMember(8)]
    /// <summary>
    /// hp:生命值
    /// </summary>
    public float hp;

    /// <summary>
    /// Each stat has a base value and a Str companion, all floats; the sample sends 0.0 for every
    /// one.
    /// </summary>
    [ProtoMember(9)]
    /// <summary>
    /// hpStr:生命强化补充
    /// </summary>
    public float hpStr;

    [ProtoMember(10)]
    /// <summary>
    /// ap:攻值
    /// </summary>
    public float ap;

    [ProtoMember(11)]
    /// <summary>
    /// apStr:攻强化补充
    /// </summary>
    public float apStr;

    [ProtoMember(12)]
    /// <summary>
    /// ac:攻击力
    /// </summary>
    public float ac;

    [ProtoMember(13)]
    /// <summary>
    /// acStr:攻击强化补充
    /// </summary>
    public float acStr;

    [ProtoMember(14)]
    /// <summary>
    /// sp:防御值
    /// </summary>
    public float sp;

    [ProtoMember(15)]
    /// <summary>
    /// spStr:防御强化补充
    /// </summary>
    public float spStr;

    [ProtoMember(16)]
    /// <summary>
    /// sc:防御力
    /// </summary>
    public float sc;

    [ProtoMember(17)]
    /// <summary>
    /// scStr:防御强化补充
    /// </summary>
    public float scStr;

    /// <summary>
    /// Tag 18, which the sample does not send.
    /// </summary>
    [ProtoMember(18)]
    /// <summary>
    /// source:来源描述
    /// </summary>
    public string source;
}
