/*
 * Serializable owned-hero record: heroId, five slots, exp and level, strengthen level and offset,
 * eight pSkill ids, preLevel and extraBuff under tags 1 to 21.
 */
using ProtoBuf;

[ProtoContract]
public class UserHeroDataBase : Data
{
	public static readonly int MAX_STAR = 6;
	/// <summary>
	/// FILTER_HERO and SPECIAL_ACHIEVE_ID are fixed ids held as code constants and are not
	/// serialized.
	/// </summary>
	public static readonly int FILTER_HERO = 215;
	public static readonly int SPECIAL_ACHIEVE_ID = 1844;
	
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int heroId;
	/// <summary>
	/// The five slots take tags 3 to 7, and the eight pSkill ids take tags 12 to 19. Adding a slot
	/// or skill would need a new unused tag, not a shift of the existing ones.
	/// </summary>
	[ProtoMember(3)]
	public int slot_1;
	[ProtoMember(4)]
	public int slot_2;
	[ProtoMember(5)]
	public int slot_3;
	[ProtoMember(6)]
	public int slot_4;
	[ProtoMember(7)]
	public int slot_5;
	[ProtoMember(8)]
	public int exp;
	[ProtoMember(9)]
	public int level;
	[ProtoMember(10)]
	public int strLevel;
	[ProtoMember(11)]
	public int strOffset;
	[ProtoMember(12)]
	public int pSkillId_1;
	[ProtoMember(13)]
	public int pSkillId_2;
	[ProtoMember(14)]
	public int pSkillId_3;
	[ProtoMember(15)]
	public int pSkillId_4;
	[ProtoMember(16)]
	public int pSkillId_5;
	[ProtoMember(17)]
	public int pSkillId_6;
	[ProtoMember(18)]
	public int pSkillId_7;
	[ProtoMember(19)]
	public int pSkillId_8;
	[ProtoMember(20)]
	public int preLevel;
	[ProtoMember(21)]
	public int extraBuff;
}
