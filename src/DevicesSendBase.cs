/*
 * Protobuf-net request sending a device string with single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class DevicesSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public string device;
}
