using ProtoBuf;

/// <summary>
/// Purchases of the single (goods 1002) and combo (goods 1003) hero recruit; 0 means the first
/// purchase is still to come.
/// </summary>
[ProtoContract]
public class UserRefreshHeroDataBase : Data
{
	[ProtoMember(1)]
	public int single;
	[ProtoMember(2)]
	public int combos;
}
