/*
 * Protobuf-net contract of ten tagged int fields, with no field named id in this class.
 */
using ProtoBuf;
[ProtoContract]
public class UADataBase : Data {
	[ProtoMember(1)]
    public int zodiacLevel;
	[ProtoMember(2)]
    public int astralspirit;
	[ProtoMember(3)]
    public int zdCDendTime;
	[ProtoMember(4)]
    public int hunterEleReset;
	[ProtoMember(5)]
    public int hunterJobReset;
	[ProtoMember(6)]
    public int hunterExp;
	[ProtoMember(7)]
    public int hunterLevel;
	[ProtoMember(8)]
    public int nextMusouId;
	[ProtoMember(9)]
    public int hunterFormationId;
	[ProtoMember(10)]
    public int instExp;
	
	/// <summary>
	/// Static readonly and untagged, so it is not serialized and stays 48 for every instance.
	/// </summary>
	public static readonly int ZODIAC_CD_COST_ID = 48;
}
