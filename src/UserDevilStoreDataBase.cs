/*
 * Serializable devil store state: a create time, a last prop time and luck, then three slots of
 * the same four fields.
 */
using ProtoBuf;

[ProtoContract]
public class UserDevilStoreDataBase : Data
{
	/// <summary>
	/// The three costs are the consecutive values 49, 50 and 51. They are code constants and are
	/// not written with the record.
	/// </summary>
	public static readonly int REFRESH_COST = 49;
	public static readonly int PROGRESS_1_COST = 50;
	public static readonly int PROGRESS_2_COST = 51;
	public static readonly int FREEUP_CD = 28800;
	
	[ProtoMember(1)]
	public int createTime;
	[ProtoMember(2)]
	public int lastPropTime;
	[ProtoMember(3)]
	public int luck;
	/// <summary>
	/// Each slot repeats id, progressNum, freeTime and get with suffixes _1 to _3, on tags 4–7,
	/// 8–11 and 12–15. A fourth slot would continue at 16–19.
	/// </summary>
	[ProtoMember(4)]
	public int id_1;
	[ProtoMember(5)]
	public int progressNum_1;
	[ProtoMember(6)]
	public int freeTime_1;
	[ProtoMember(7)]
	public int get_1;
	[ProtoMember(8)]
	public int id_2;
	[ProtoMember(9)]
	public int progressNum_2;
	[ProtoMember(10)]
	public int freeTime_2;
	[ProtoMember(11)]
	public int get_2;
	[ProtoMember(12)]
	public int id_3;
	[ProtoMember(13)]
	public int progressNum_3;
	[ProtoMember(14)]
	public int freeTime_3;
	[ProtoMember(15)]
	public int get_3;
}
