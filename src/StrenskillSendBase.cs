/*
 * Protobuf-net request naming a skill by skillId (tag 3) and mSkillId (tag 4).
 */
using ProtoBuf;

[ProtoContract]
public class StrenskillSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int skillId;
	[ProtoMember(4)]
	public string mSkillId;
}
