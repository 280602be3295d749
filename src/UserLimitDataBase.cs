/*
 * Serializable per-user counter keyed by one of the type codes 1 to 8, with a count, a last modify
 * time, a clearType and a free-form string ext.
 */
using ProtoBuf;

[ProtoContract]
public class UserLimitDataBase : Data
{
	public static readonly int FRIENDSHIP_SEND	=	1;
	public static readonly int FRIENDSHIP_BATTLE_SELF	=	2;
	public static readonly int FRIENDSHIP_BATTLE_FRIEND	=	3;
	public static readonly int ADVENTURE	=	4;
	public static readonly int REFRESHHERO	=	5;
	public static readonly int RECHARGE		=	6;
	public static readonly int CONSUMECASH		=	7;
	public static readonly int CONSUMEENERGY		=	8;
	
	/// <summary>
	/// clearType takes CLEAR_NONE (0) or CLEAR_BYDAY (1). Because 0 is the int default, an unset
	/// record reads as CLEAR_NONE.
	/// </summary>
	public static readonly int CLEAR_NONE		=	0;
	public static readonly int CLEAR_BYDAY		=	1;
	
	[ProtoMember(1)]
	public int type;
	[ProtoMember(2)]
	public int number;
	[ProtoMember(3)]
	public int lastModify;
	[ProtoMember(4)]
	public int clearType;
	[ProtoMember(5)]
	public string ext;
}
