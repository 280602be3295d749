/*
 * Declares the protobuf-net contract for a hero record. Each public field is bound to a fixed wire
 * tag from 1 to 32, and protobuf-net reads and writes the fields by those tags, not by name or
 * position. HeroInfoData extends it as an empty partial class, so the serialized shape is set
 * entirely here.
 */
using ProtoBuf;
[ProtoContract]
public class HeroInfoDataBase : Data {
	/// <summary>
	/// Tags must stay unique within the contract and must not be renumbered, or data written under
	/// the old numbers will deserialize into the wrong fields.
	/// </summary>
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string name;
	[ProtoMember(3)]
    public string icon;
	[ProtoMember(4)]
    public string image;
	[ProtoMember(5)]
    public int star;
	[ProtoMember(6)]
    public int job;
	[ProtoMember(7)]
    public int element;
	[ProtoMember(8)]
    public int maxLevel;
	[ProtoMember(9)]
    public int maxStrenthLevel;
	[ProtoMember(10)]
    public float hp;
	[ProtoMember(11)]
    public float ap;
	[ProtoMember(12)]
    public float ac;
	[ProtoMember(13)]
    public float sp;
	[ProtoMember(14)]
    public float sc;
	[ProtoMember(15)]
    public int uSkillId;
	[ProtoMember(16)]
    public int aSkillId;
	[ProtoMember(17)]
    public int guardRange;
	[ProtoMember(18)]
    public float speed;
	[ProtoMember(19)]
    public int mockValue;
	[ProtoMember(20)]
    public float hpInc;
	[ProtoMember(21)]
    public float apInc;
	[ProtoMember(22)]
    public float acInc;
	[ProtoMember(23)]
    public float spInc;
	[ProtoMember(24)]
    public float scInc;
	[ProtoMember(25)]
    public float hpGodship;
	[ProtoMember(26)]
    public float apGodship;
	[ProtoMember(27)]
    public float acGodship;
	[ProtoMember(28)]
    public float spGodship;
	[ProtoMember(29)]
    public float scGodship;
	[ProtoMember(30)]
    public int musou;
	[ProtoMember(31)]
    public string source;
	[ProtoMember(32)]
    public int order;
}
