/*
 * Serializable pending friend request, carrying the requester's id, name, hero and levels under
 * tags 1 to 6.
 */
using ProtoBuf;

[ProtoContract]
public class UserFriendRequestDataBase : Data
{
	public static readonly int MAX_NUM						=	50;
	/// <summary>
	/// The MESSAGE_ values 1 to 4 are distinct codes. MESSAGE_MAX_NUM is the code 1, not a count
	/// like MAX_NUM (50).
	/// </summary>
	public static readonly int MESSAGE_MAX_NUM				= 	1;
	public static readonly int MESSAGE_ALREADY_FRIEND		=	2;
	public static readonly int MESSAGE_MAX_REQUEST			=	3;
	public static readonly int MESSAGE_SUCCESS				=	4;
	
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
	public int vipLevel;
}
