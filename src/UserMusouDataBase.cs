/*
 * Serializable record marking a musou skill by skillId with an isNew int.
 */
using ProtoBuf;

[ProtoContract]
public class UserMusouDataBase : Data
{
	[ProtoMember(1)]
	public int skillId;
	[ProtoMember(2)]
	public int isNew;
}
