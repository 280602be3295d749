/*
 * Protobuf-net contract attaching type, fireType and linkId to a skillId, with the floats
 * standardTime and distance.
 */
using ProtoBuf;
[ProtoContract]
public class SkillEffectInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int skillId;
	[ProtoMember(3)]
    public int type;
	[ProtoMember(4)]
    public int fireType;
	[ProtoMember(5)]
    public int linkId;
	[ProtoMember(6)]
    public float standardTime;
	[ProtoMember(7)]
    public float distance;
}
