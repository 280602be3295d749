/*
 * Request naming two skill ids, skillId_1 and skillId_2.
 */
using ProtoBuf;

[ProtoContract]
public class ComposeskillSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int skillId_1;
	[ProtoMember(4)]
	public int skillId_2;
}
