using ProtoBuf;

/// <summary>
/// awardRecord holds the treasure log, entries separated by ';'.
/// </summary>
[ProtoContract]
public class UserTreasureDataBase : Data
{
	[ProtoMember(1)]
	public string awardRecord;
}
