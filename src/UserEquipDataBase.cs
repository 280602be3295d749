/*
 * Serializable owned-equipment record linking an equipId to a heroId, with its strengthen level
 * and offset. MAX_STAR (6) is a code constant only.
 */
using ProtoBuf;

[ProtoContract]
public class UserEquipDataBase : Data
{
	public static readonly int MAX_STAR = 6;
	
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int equipId;
	[ProtoMember(3)]
	public int heroId;
	[ProtoMember(4)]
	public int strLevel;
	[ProtoMember(5)]
	public int strOffset;
}
