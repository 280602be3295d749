/*
 * Protobuf-net contract of seven tagged fields; its static TYPE_ constants are not serialized, and
 * TYPE_EQUIP and TYPE_SKILL equal the 2 and 3 in HeroRelationshipInfoDataBase.
 */
using ProtoBuf;
[ProtoContract]
public class TeamBuffInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string name;
	[ProtoMember(3)]
    public string desc;
	[ProtoMember(4)]
    public int type;
	[ProtoMember(5)]
    public int star;
	[ProtoMember(6)]
    public int num;
	[ProtoMember(7)]
    public int buffId;
	
	public static readonly int TYPE_HERO = 1;
	public static readonly int TYPE_EQUIP = 2;
    public static readonly int TYPE_SKILL = 3;
}
