/*
 * Protobuf-net contract of eight tagged fields; vipLevel is a string here, while
 * SigninInfoDataBase and TowerRankDataBase store vipLevel as an int.
 */
using ProtoBuf;
[ProtoContract]
public class NpcInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string npcName;
	[ProtoMember(3)]
    public string vipLevel;
	[ProtoMember(4)]
    public int godshipLevel;
	[ProtoMember(5)]
    public int heroId;
	[ProtoMember(6)]
    public int arenaScore;
	[ProtoMember(7)]
    public int bloodWins;
	[ProtoMember(8)]
    public int musouSkill;
}
