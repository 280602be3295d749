/*
 * Protobuf-net contract with an int repelType and the floats repelLength and repelDur.
 */
using ProtoBuf;
[ProtoContract]
public class SkillRepelInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int repelType;
	[ProtoMember(3)]
    public float repelLength;
	[ProtoMember(4)]
    public float repelDur;
}
