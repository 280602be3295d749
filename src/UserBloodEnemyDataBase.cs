/*
 * Serializable enemy snapshot whose user info, hero, equip, skill and formation parts are each
 * stored as one string. This class does not parse them. ENEMY_MIN_NUM is a code constant only.
 */
using ProtoBuf;

[ProtoContract]
public class UserBloodEnemyDataBase : Data
{
	public static readonly int ENEMY_MIN_NUM = 50;
	
	[ProtoMember(1)]
	public string userInfo;
	[ProtoMember(2)]
	public string hero;
	[ProtoMember(3)]
	public string equip;
	[ProtoMember(4)]
	public string skill;
	[ProtoMember(5)]
	public string formation;
}
