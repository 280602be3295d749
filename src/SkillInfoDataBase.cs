/*
 * Protobuf-net contract for a skill row of sixteen tagged fields, including the ints nextId,
 * baseId and nextSectionId and the floats coolTime and needDistance.
 */
using ProtoBuf;
[ProtoContract]
public class SkillInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string name;
	[ProtoMember(3)]
    public string desc;
	[ProtoMember(4)]
    public string icon;
	[ProtoMember(5)]
    public int star;
	[ProtoMember(6)]
    public int job;
	[ProtoMember(7)]
    public int level;
	[ProtoMember(8)]
    public int nextId;
	[ProtoMember(9)]
    public int baseId;
	[ProtoMember(10)]
    public int nextSectionId;
	[ProtoMember(11)]
    public int group;
	[ProtoMember(12)]
    public int type;
	[ProtoMember(13)]
    public float coolTime;
	[ProtoMember(14)]
    public float needDistance;
	[ProtoMember(15)]
    public string movie;
	[ProtoMember(16)]
    public string source;
	
	/// <summary>
	/// These static constants have no ProtoMember tag, so they are not serialized; they hold the
	/// values 1 to 4.
	/// </summary>
	public static readonly int TYPE_1 = 1;
	public static readonly int TYPE_2 = 2;
    public static readonly int TYPE_3 = 3;
    public static readonly int TYPE_4 = 4;
}
