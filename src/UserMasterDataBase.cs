/*
 * Serializable master link: user id, name, hero, levels, an inuse flag, the two award strings
 * sendAwards and awards, and totalRecharge under tags 1 to 9.
 */
using ProtoBuf;

[ProtoContract]
public class UserMasterDataBase : Data
{
	[ProtoMember(1)]
	public int userId;
	[ProtoMember(2)]
	public string userName;
	[ProtoMember(3)]
	public int heroId;
	[ProtoMember(4)]
	public int godshipLevel;
	[ProtoMember(5)]
	public int vipLevel;
	[ProtoMember(6)]
	public int inuse;
	[ProtoMember(7)]
	public string sendAwards;
	[ProtoMember(8)]
	public string awards;
	[ProtoMember(9)]
	public int totalRecharge;
}
