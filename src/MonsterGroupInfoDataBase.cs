/*
 * Protobuf-net contract in which each row links one monsterId and monsterNum to a monsterGroupId.
 */
using ProtoBuf;
[ProtoContract]
public class MonsterGroupInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int monsterGroupId;
	[ProtoMember(3)]
    public int monsterId;
	[ProtoMember(4)]
    public int type;
	[ProtoMember(5)]
    public int monsterNum;
}
