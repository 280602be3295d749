using ProtoBuf;

/// <summary>
/// Tower state. The rank fields are those of UserBossDataBase and UserArenaDataBase. A climb runs
/// for TIME_OVER seconds from updateTime.
/// </summary>
[ProtoContract]
public class UserTowerDataBase : Data
{
	public static readonly int TIME_OVER = 3600;

	[ProtoMember(1)]
	public int curTowerLevel;
	[ProtoMember(2)]
	public int maxTowerLevel;
	[ProtoMember(3)]
	public int times;
	[ProtoMember(4)]
	public int updateTime;
	[ProtoMember(5)]
	public int score;
	[ProtoMember(6)]
	public int lastRank;
	[ProtoMember(7)]
	public float lastPercent;
	[ProtoMember(8)]
	public int lastAward;
	[ProtoMember(9)]
	public int rank;
	/// <summary>
	/// A fraction: 0.05 shows as 5%.
	/// </summary>
	[ProtoMember(10)]
	public float percent;
	[ProtoMember(11)]
	public int rankModify;
	[ProtoMember(12)]
	public int lastTimes;
}
