/*
 * Serializable friend entry: id, name, lead hero and levels, two timestamps and an isNew marker
 * under tags 1 to 9.
 */
using ProtoBuf;

[ProtoContract]
public class UserFriendDataBase : Data
{
	public static readonly int GM_ID					=	1;
	public static readonly int MAX_NUM					=	200;
	/// <summary>
	/// USE_INTERVAL and FRIENDSHIP_INTERVAL are both 72000. Because they are separate constants,
	/// either can change without the other.
	/// </summary>
	public static readonly int USE_INTERVAL				=	72000;
	public static readonly int FRIENDSHIP_INTERVAL		=	72000;
	public static readonly int FRIENDSHIP_SEND_MAX		=	200;
	/// <summary>
	/// ERR_NOT_FRIEND is -1, negative, so it cannot equal any of the positive constants above.
	/// </summary>
	public static readonly int ERR_NOT_FRIEND			=	-1;
	
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public string name;
	[ProtoMember(3)]
	public int heroId;
	[ProtoMember(4)]
	public int heroLevel;
	[ProtoMember(5)]
	public int godshipLevel;
	[ProtoMember(6)]
	public int useTime;
	[ProtoMember(7)]
	public int friendShipTime;
	[ProtoMember(8)]
	public int vipLevel;
	[ProtoMember(9)]
	public int isNew;
}
