/*
 * Serializable state of one adventure entry. It combines an item (type, id, count), a boss
 * encounter (id, hp, prop, user ids) and friend link fields under fixed tags 1 to 18. The static
 * readonly values are not serialized.
 */
using ProtoBuf;

[ProtoContract]
public class UserAdventureDataBase : Data
{
	/// <summary>
	/// These are code constants, not per-record data. CD_FIGHTNUM_RECOVER (3600) is twice CD_BOSS
	/// (1800).
	/// </summary>
	public static readonly int CD_BOSS = 1800;
	public static readonly int CD_FIGHTNUM_RECOVER = 3600;
	public static readonly int BOSS_MAX_HP = 15;
	public static readonly int MAX_FIGHT_NUM = 10;
	
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int adventureId;
	[ProtoMember(3)]
	public int status;
	[ProtoMember(4)]
	public int itemType;
	[ProtoMember(5)]
	public int itemId;
	[ProtoMember(6)]
	public int itemNum;
	[ProtoMember(7)]
	public int getAward;
	[ProtoMember(8)]
	public int createTime;
	[ProtoMember(9)]
	public int heroId;
	[ProtoMember(10)]
	public int bossId;
	[ProtoMember(11)]
	public int bossHp;
	[ProtoMember(12)]
	public int bossProp;
	/// <summary>
	/// bossUserIds is held as a single string, and this class does not define its contents.
	/// </summary>
	[ProtoMember(13)]
	public string bossUserIds;
	[ProtoMember(14)]
	public int friendId;
	[ProtoMember(15)]
	public int friendVipLevel;
	[ProtoMember(16)]
	public string friendName;
	[ProtoMember(17)]
	public int friendAdventureId;
	[ProtoMember(18)]
	public int needId;
	
}
