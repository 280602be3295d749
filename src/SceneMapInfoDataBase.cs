/*
 * Protobuf-net contract tying a sceneId to a monsterGroupId and a preMonsterGroupId, with four int
 * refresh fields tagged 5 to 8.
 */
using ProtoBuf;
[ProtoContract]
public class SceneMapInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int sceneId;
	[ProtoMember(3)]
    public int monsterGroupId;
	[ProtoMember(4)]
    public int preMonsterGroupId;
	[ProtoMember(5)]
    public int refreshNumber;
	[ProtoMember(6)]
    public int refreshPosition;
	[ProtoMember(7)]
    public int refreshRule;
	[ProtoMember(8)]
    public int refreshTime;
}
