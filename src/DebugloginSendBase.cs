/*
 * Protobuf-net request carrying name, pwd and serverId along with single and reconnect.
 */
using ProtoBuf;

[ProtoContract]
public class DebugloginSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public string name;
	[ProtoMember(4)]
	public string pwd;
	[ProtoMember(5)]
	public int serverId;
}
