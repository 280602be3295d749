/*
 * Serializable formation record. NUM (3) matches its three hero slots, heroId_1 to heroId_3, which
 * sit alongside one musouSkill.
 */
using ProtoBuf;

[ProtoContract]
public class UserFormationDataBase : Data
{
	public static readonly int NUM = 3;
	
	[ProtoMember(1)]
	public int formationId;
	[ProtoMember(2)]
	public int heroId_1;
	[ProtoMember(3)]
	public int heroId_2;
	[ProtoMember(4)]
	public int heroId_3;
	[ProtoMember(5)]
	public int musouSkill;
}
