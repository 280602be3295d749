/*
 * Serializable arena standing for one user. It keeps paired current and last values side by side:
 * rank/lastRank, percent/lastPercent, times/lastTimes. WIN_STEAK is a shared constant and is not
 * written with the record.
 */
using ProtoBuf;

[ProtoContract]
public class UserArenaDataBase : Data
{
	public static readonly int WIN_STEAK = 8;
	
	[ProtoMember(1)]
	public int score;
	[ProtoMember(2)]
	public int energy;
	[ProtoMember(3)]
	public int lastModify;
	[ProtoMember(4)]
	public int lastTime;
	[ProtoMember(5)]
	public int winTimes;
	[ProtoMember(6)]
	public int times;
	[ProtoMember(7)]
	public int lastRank;
	/// <summary>
	/// The percent fields are protobuf 32-bit floats, unlike the int fields around them.
	/// </summary>
	[ProtoMember(8)]
	public float lastPercent;
	[ProtoMember(9)]
	public int lastAward;
	[ProtoMember(10)]
	public int rank;
	[ProtoMember(11)]
	public float percent;
	[ProtoMember(12)]
	public int rankModify;
	[ProtoMember(13)]
	public int start;
	[ProtoMember(14)]
	public int join;
	[ProtoMember(15)]
	public int lastTimes;
	[ProtoMember(16)]
	public int costNum;
	
}
