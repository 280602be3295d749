/*
 * Protobuf-net contract of nine tagged fields, all ints except the float prob, covering itemType,
 * targetStar, material, level, cost and raiseLevel.
 */
using ProtoBuf;
[ProtoContract]
public class StrenthInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int itemType;
	[ProtoMember(3)]
    public int targetStar;
	[ProtoMember(4)]
    public int material;
	[ProtoMember(5)]
    public int level;
	[ProtoMember(6)]
    public float prob;
	[ProtoMember(7)]
    public int offset;
	[ProtoMember(8)]
    public int cost;
	[ProtoMember(9)]
    public int raiseLevel;
}
