/*
 * Protobuf-net contract giving a summonId, a num and a position, all ints.
 */
using ProtoBuf;
[ProtoContract]
public class SkillSummonEffectInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int summonId;
	[ProtoMember(3)]
    public int num;
	[ProtoMember(4)]
    public int position;
}
