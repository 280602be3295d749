/*
 * Serializable item reference as (itemType, itemId, itemNum) under tags 1 to 3, plus the code
 * tables for those fields. itemType takes CATEGORY_ codes. When the category is CATEGORY_USER
 * (100), the id takes the USER_ codes.
 */
using ProtoBuf;

[ProtoContract]
public class UserItemDataBase : Data
{
	/// <summary>
	/// USER_NULL is 0, the default of an unset int, so a record that has never been assigned reads
	/// as this code.
	/// </summary>
	public static readonly int USER_NULL					= 	0;
	public static readonly int CATEGORY_HERO				=	1;
	public static readonly int CATEGORY_EQUIP				=	2;
	public static readonly int CATEGORY_SKILL				=	3;
	public static readonly int CATEGORY_CHEST				=	4;
	public static readonly int CATEGORY_PROP				=	5;
	/// <summary>
	/// PROP_ codes restart at 1, so they overlap both the CATEGORY_ and USER_ values and only make
	/// sense within the prop category.
	/// </summary>
	public static readonly int PROP_TREASURE				=	1;
	public static readonly int PROP_DEVILSTORE				=	2;
	/// <summary>
	/// The category codes 95 to 100 sit far above 1 to 5, leaving 6 to 94 free for further
	/// categories.
	/// </summary>
	public static readonly int CATEGORY_HERO_MAX			=	95;
	public static readonly int CATEGORY_EQUIP_MAX			=	96;
	public static readonly int CATEGORY_SPEEQUIP			=	97;
	public static readonly int CATEGORY_SPESKILL			=	98;
	public static readonly int CATEGORY_SPEHERO				=	99;
	public static readonly int CATEGORY_USER				=	100;
	/// <summary>
	/// USER_ codes 1 to 22 overlap CATEGORY_ codes numerically; for example, USER_GOLD and
	/// CATEGORY_HERO are both 1.
	/// </summary>
	public static readonly int USER_GOLD					=	1;
	public static readonly int USER_CASH					=	2;
	public static readonly int USER_FRIENDSHIP				=	3;
	public static readonly int USER_BADGE					=	4;
	public static readonly int USER_ENERGY					=	5;
	public static readonly int USER_ENERGY_FULL				=	6;
	public static readonly int USER_EXP						=	7;
	public static readonly int USER_IBADGE					=	8;
	public static readonly int USER_CBADGE					=	9;
	public static readonly int USER_SBADGE					=	10;
	public static readonly int USER_GBADGE					=	11;
	public static readonly int USER_GROW					=	12;
	public static readonly int USER_SPIRIT					=	13;
	public static readonly int USER_SPIRIT_PROP_1			=	14;
	public static readonly int USER_SPIRIT_PROP_2			=	15;
	public static readonly int USER_SPIRIT_PROP_3			=	16;
	public static readonly int USER_SPIRIT_PROP_4			=	17;
	public static readonly int USER_SPIRIT_PROP_5			=	18;
	public static readonly int USER_INST_TIME				=	19;
	public static readonly int USER_ARENA_MEDAL				=	20;
	public static readonly int USER_SWEEP_PROP				=	21;
	public static readonly int USER_ASTRAL_SPIRIT			=	22;
	/// <summary>
	/// USER_RMB is 99, leaving 23 to 98 unused after USER_ASTRAL_SPIRIT.
	/// </summary>
	public static readonly int USER_RMB						=	99;
	
	/// <summary>
	/// FIGHT_BUFF is 101, just above CATEGORY_USER (100).
	/// </summary>
	public static readonly int FIGHT_BUFF					=	101;
	
	[ProtoMember(1)]
	public int itemType;
	[ProtoMember(2)]
	public int itemId;
	[ProtoMember(3)]
	public int itemNum;
}
