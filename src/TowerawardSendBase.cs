/*
 * Request message with only the shared single and reconnect fields, tagged 1 and 2.
 */
using ProtoBuf;

[ProtoContract]
public class TowerawardSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
}
