/*
 * Protobuf-net contract for a stage row of 22 tagged fields. StageInfoData extends it with an
 * untagged challengeNum that protobuf-net does not write, so only these fields appear in the
 * serialized data.
 */
using ProtoBuf;
[ProtoContract]
public class StageInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string name;
	[ProtoMember(3)]
    public string icon;
	[ProtoMember(4)]
    public int chapterId;
	[ProtoMember(5)]
    public int initialSceneId;
	[ProtoMember(6)]
    public int stageNum;
	[ProtoMember(7)]
    public int ability;
	[ProtoMember(8)]
    public int energy;
	[ProtoMember(9)]
    public int type;
	[ProtoMember(10)]
    public int preStageId;
	[ProtoMember(11)]
    public int challengeTimes;
	[ProtoMember(12)]
    public int orderby;
	[ProtoMember(13)]
    public int starTime1;
	[ProtoMember(14)]
    public int starTime2;
	[ProtoMember(15)]
    public int starTime3;
	[ProtoMember(16)]
    public int maxTime;
	[ProtoMember(17)]
    public int dropGroupId;
	[ProtoMember(18)]
    public float showOdds;
	[ProtoMember(19)]
    public float firstOdds;
	[ProtoMember(20)]
    public float secondOdds;
	[ProtoMember(21)]
    public int commonGroupId;
	[ProtoMember(22)]
    public int weakness;
	/// <summary>
	/// The TYPE_ constants, 1 to 9, are static and untagged, so they are not serialized; the type
	/// field at tag 9 is an int of the same kind.
	/// </summary>
	public static readonly int TYPE_NORMAL = 1;
    public static readonly int TYPE_2STAR = 2;
    public static readonly int TYPE_3STAR = 3;
    public static readonly int TYPE_ADVENTURE = 4;
    public static readonly int TYPE_BOSS = 5;
    public static readonly int TYPE_CHEST = 6;
    public static readonly int TYPE_DEFEND = 7;
	public static readonly int TYPE_TIME = 8;
	public static readonly int TYPE_WORLDBOSS = 9;
}
