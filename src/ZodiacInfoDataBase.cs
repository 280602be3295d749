using ProtoBuf;

/// <summary>
/// One zodiac level, keyed by id (the level): the astral spirit it costs, the cooldown it starts
/// and the buff it gives.
/// </summary>
[ProtoContract]
public class ZodiacInfoDataBase : Data
{
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int astralspirit;
	[ProtoMember(3)]
	public int cdTime;
	[ProtoMember(4)]
	public int buffId;
}
