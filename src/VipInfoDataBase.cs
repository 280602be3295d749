using ProtoBuf;

/// <summary>
/// One VIP tier, keyed by vipLevel: the vipPoint needed and the tier's privileges.
/// </summary>
[ProtoContract]
public class VipInfoDataBase : Data
{
	[ProtoMember(1)]
	public int vipLevel;
	[ProtoMember(2)]
	public int vipPoint;
	[ProtoMember(3)]
	public int addEnergy;
	[ProtoMember(4)]
	public int autoSkill;
	[ProtoMember(5)]
	public int buyEnergyTimes;
	[ProtoMember(6)]
	public int changeTimes;
	[ProtoMember(7)]
	public int goldColor;
	[ProtoMember(8)]
	public int sweepTimes;
	/// <summary>
	/// Seconds of zodiac cooldown the tier may stack.
	/// </summary>
	[ProtoMember(9)]
	public int zodiacCD;
	/// <summary>
	/// Chest of the tier's gift pack.
	/// </summary>
	[ProtoMember(10)]
	public int chestId;
}
