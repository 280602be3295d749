/*
 * Protobuf-net contract pairing a rangeId and a condition with a float buffOdds and a buffId.
 */
using ProtoBuf;
[ProtoContract]
public class SkillBuffEffectInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int rangeId;
	[ProtoMember(3)]
    public int condition;
	[ProtoMember(4)]
    public float buffOdds;
	[ProtoMember(5)]
    public int buffId;
}
