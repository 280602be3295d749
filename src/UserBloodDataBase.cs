/*
 * Serializable blood-mode counters for one user: fights, wins, losses and three streak counters
 * under tags 1 to 9.
 */
using ProtoBuf;

[ProtoContract]
public class UserBloodDataBase : Data
{
	/// <summary>
	/// WIN_MAX (12) and LOSE_MAX (3) are shared constants. This class itself enforces no bound on
	/// win or lose.
	/// </summary>
	public static readonly int WIN_MAX = 12;
	public static readonly int LOSE_MAX = 3;
	
	[ProtoMember(1)]
	public int fightNum;
	[ProtoMember(2)]
	public int win;
	[ProtoMember(3)]
	public int lose;
	[ProtoMember(4)]
	public int award;
	[ProtoMember(5)]
	public int status;
	[ProtoMember(6)]
	public int lastModify;
	[ProtoMember(7)]
	public int winStreak;
	[ProtoMember(8)]
	public int loseStreak;
	[ProtoMember(9)]
	public int tempStreak;
}
