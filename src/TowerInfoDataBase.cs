/*
 * Protobuf-net contract whose sceneId is a string, while SceneMapInfoDataBase stores sceneId as an
 * int.
 */
using ProtoBuf;
[ProtoContract]
public class TowerInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string sceneId;
	[ProtoMember(3)]
    public int chestId;
	[ProtoMember(4)]
    public int ability;
	[ProtoMember(5)]
    public int gold;
}
