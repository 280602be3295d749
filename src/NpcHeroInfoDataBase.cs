/*
 * Protobuf-net contract linking an npcId to a heroId with level and strenthLevel, plus formationId
 * and formationNum.
 */
using ProtoBuf;
[ProtoContract]
public class NpcHeroInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int npcId;
	[ProtoMember(3)]
    public int formationId;
	[ProtoMember(4)]
    public int formationNum;
	[ProtoMember(5)]
    public int heroId;
	[ProtoMember(6)]
    public int level;
	[ProtoMember(7)]
    public int strenthLevel;
}
