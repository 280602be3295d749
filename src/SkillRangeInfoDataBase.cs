/*
 * Protobuf-net contract with an int hurtShape, the floats hurtLength, hurtWidth and hurtAngle, and
 * the ints hurtCamp and maxNum.
 */
using ProtoBuf;
[ProtoContract]
public class SkillRangeInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int hurtShape;
	[ProtoMember(3)]
    public float hurtLength;
	[ProtoMember(4)]
    public float hurtWidth;
	[ProtoMember(5)]
    public float hurtAngle;
	[ProtoMember(6)]
    public int hurtCamp;
	[ProtoMember(7)]
    public int maxNum;
}
