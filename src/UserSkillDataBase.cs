using ProtoBuf;

/// <summary>
/// One owned skill. Like UserEquipDataBase, but a skill's strengthen level is the level of its
/// skillId row, so only the offset bar is stored.
/// </summary>
[ProtoContract]
public class UserSkillDataBase : Data
{
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int skillId;
	[ProtoMember(3)]
	public int heroId;
	[ProtoMember(4)]
	public int strOffset;
}
