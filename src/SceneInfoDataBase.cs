/*
 * Protobuf-net contract of eight tagged fields, seven ints and a background string, among them
 * postSceneId, stageId and keyMonsterId.
 */
using ProtoBuf;
[ProtoContract]
public class SceneInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int postSceneId;
	[ProtoMember(3)]
    public int stageId;
	[ProtoMember(4)]
    public string background;
	[ProtoMember(5)]
    public int keyMonsterId;
	[ProtoMember(6)]
    public int winRule;
	[ProtoMember(7)]
    public int winCondition;
	[ProtoMember(8)]
    public int score;
}
