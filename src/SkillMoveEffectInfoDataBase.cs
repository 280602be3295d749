/*
 * Protobuf-net contract with the floats angle and speed and the ints throughType and haltAble.
 */
using ProtoBuf;
[ProtoContract]
public class SkillMoveEffectInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public float angle;
	[ProtoMember(3)]
    public float speed;
	[ProtoMember(4)]
    public int throughType;
	[ProtoMember(5)]
    public int haltAble;
}
