/*
 * Achievement code tables held only as static readonly ints. The class has no ProtoMember fields,
 * so protobuf-net writes no data of its own for it, and changing a value touches no stored record.
 */
using ProtoBuf;

[ProtoContract]
public class UserAchieveTypeDataBase : Data
{
	/// <summary>
	/// The period codes 1 to 3 overlap numerically with the TYPE_ and TRIGGER_ codes below, so a
	/// bare int cannot show which group it belongs to; the caller must already know the group.
	/// </summary>
	public static readonly int ACHIEVE_DAY = 1;
	public static readonly int ACHIEVE_WEEK = 2;
	public static readonly int ACHIEVE_OTHER = 3;
	
	/// <summary>
	/// Type codes run from 1 to 25 with no gaps. A new type would take 26 to keep every value in
	/// this group unique.
	/// </summary>
	public static readonly int TYPE_STAGE = 1;
	public static readonly int TYPE_ARENA = 2;
	public static readonly int TYPE_ENEGY = 3;
	public static readonly int TYPE_STAR = 4;
	public static readonly int TYPE_BLOOD_WIN = 5;
	public static readonly int TYPE_BLOOD_LOSE = 6;
	public static readonly int TYPE_TOWER = 7;
	public static readonly int TYPE_INST = 8;
	public static readonly int TYPE_INST_JOB = 9;
	public static readonly int TYPE_CASH = 10;
	public static readonly int TYPE_HERO = 11;
	public static readonly int TYPE_EQUIP = 12;
	public static readonly int TYPE_SKILL = 13;
	public static readonly int TYPE_HERO_LEVEL = 14;
	public static readonly int TYPE_EQUIP_LEVEL = 15;
	public static readonly int TYPE_SKILL_LEVEL = 16;
	public static readonly int TYPE_GROWPLAN = 17;
	public static readonly int TYPE_INVITE = 18;
	public static readonly int TYPE_SLAVE_LEVEL = 19;
	public static readonly int TYPE_SLAVE_CHARGE = 20;
	public static readonly int TYPE_SLAVE_MASTER = 21;
	public static readonly int TYPE_BLOOD = 22;
	public static readonly int TYPE_HERO_STREN = 23;
	public static readonly int TYPE_FRIENDSHIP_SEND = 24;
	public static readonly int TYPE_SWEEP_PROP = 25;
	
	public static readonly int TRIGGER_ACHIEVE = 1;
	public static readonly int TRIGGER_HERO = 2;
	public static readonly int TRIGGER_EQUIP = 3;
	public static readonly int TRIGGER_SKILL = 4;
	/// <summary>
	/// TRIGGER_DISPLAY is 10, which leaves 5 to 9 unused between it and TRIGGER_SKILL.
	/// </summary>
	public static readonly int TRIGGER_DISPLAY = 10;
}
