using ProtoBuf;

/// <summary>
/// One apprentice. The leading fields follow UserMasterDataBase.
/// </summary>
[ProtoContract]
public class UserSlaveDataBase : Data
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
	public int totalRecharge;
	[ProtoMember(7)]
	public int isNew;
}
