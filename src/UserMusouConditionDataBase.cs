/*
 * Serializable condition for one musou skill: condition type, var and required number, with a
 * proNum counter and status under tags 1 to 7.
 */
using ProtoBuf;

[ProtoContract]
public class UserMusouConditionDataBase : Data
{
	[ProtoMember(1)]
	public int id;
	[ProtoMember(2)]
	public int skillId;
	[ProtoMember(3)]
	public int conditionType;
	[ProtoMember(4)]
	public int conditionVar;
	[ProtoMember(5)]
	public int conditionNum;
	[ProtoMember(6)]
	public int proNum;
	[ProtoMember(7)]
	public int status;
}
