/*
 * Protobuf-net contract with six tagged fields; the static TYPE_ constants below are not part of
 * the serialized data.
 */
using ProtoBuf;
[ProtoContract]
public class HeroRelationshipInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int heroId;
	[ProtoMember(3)]
    public string name;
	[ProtoMember(4)]
    public int itemType;
	[ProtoMember(5)]
    public int itemId;
	[ProtoMember(6)]
    public int buffId;
	
	public static readonly int TYPE_EQUIP = 2;
	public static readonly int TYPE_SKILL = 3;
}
