/*
 * Serializable handbook entry whose type takes one of the three HANDBOOK_ codes 1 to 3, with a
 * status int.
 */
using ProtoBuf;

[ProtoContract]
public class UserHandBookDataBase : Data
{
	public static readonly int HANDBOOK_HERO_TYPE = 1;
	public static readonly int HANDBOOK_EQUIP_TYPE = 2;
	public static readonly int HANDBOOK_SKILL_TYPE = 3;
	
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int type;
	[ProtoMember(3)]
	public int status;
}
