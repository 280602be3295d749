/*
 * Protobuf message of four fields, identified on the wire by tag number.
 */
using ProtoBuf;

[ProtoContract]
public class BloodendSendBase : Data
{
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int ret;
	[ProtoMember(4)]
	public int forceout;
}
