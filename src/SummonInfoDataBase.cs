/*
 * Protobuf-net contract with the floats lifeTime and hurtLength and an int skillId.
 */
using ProtoBuf;
[ProtoContract]
public class SummonInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public float lifeTime;
	[ProtoMember(3)]
    public float hurtLength;
	[ProtoMember(4)]
    public int skillId;
}
