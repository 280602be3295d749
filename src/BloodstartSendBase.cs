/*
 * Protobuf message: the common single and reconnect fields, then enemyId and heroBuffs.
 */
using ProtoBuf;

[ProtoContract]
public class BloodstartSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int enemyId;
	[ProtoMember(4)]
	public string heroBuffs;
}
