/*
 * Serializable summary of another user, with id, name, vip, godship, ability and zodiac level
 * under tags 1 to 9.
 */
using ProtoBuf;

[ProtoContract]
public class UserEnemyInfoDataBase : Data
{
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string name;
	[ProtoMember(3)]
	public int vip;
	[ProtoMember(4)]
	public int godship;
	[ProtoMember(5)]
	public int ability;
	/// <summary>
	/// heroId, level and strenLevel are strings, while the other fields are ints. This class does
	/// not define their contents.
	/// </summary>
	[ProtoMember(6)]
	public string heroId;
	[ProtoMember(7)]
	public string level;
	[ProtoMember(8)]
	public string strenLevel;
	[ProtoMember(9)]
	public int zodiacLevel;
}
