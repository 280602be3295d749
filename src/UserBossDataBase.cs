/*
 * Serializable boss-mode record for one user, with score and paired current and last rank and
 * percent values under tags 1 to 12.
 */
using ProtoBuf;

[ProtoContract]
public class UserBossDataBase : Data
{
	/// <summary>
	/// MAX_TIMES (5) is a shared constant. This class puts no cap on times or totalTimes.
	/// </summary>
	public static readonly int MAX_TIMES = 5;
	
	[ProtoMember(1)]
	public int times;
	[ProtoMember(2)]
	public int lastModify;
	[ProtoMember(3)]
	public int score;
	[ProtoMember(4)]
	public int totalTimes;
	[ProtoMember(5)]
	public int lastRank;
	[ProtoMember(6)]
	public float lastPercent;
	[ProtoMember(7)]
	public int lastAward;
	[ProtoMember(8)]
	public int rank;
	[ProtoMember(9)]
	public float percent;
	[ProtoMember(10)]
	public int rankModify;
	[ProtoMember(11)]
	public int join;
	[ProtoMember(12)]
	public int lastTimes;
}
