/*
 * Request with version, single and a type value, and no reconnect field.
 */
using ProtoBuf;

[ProtoContract]
public class CleannewupdateSendBase : Data
{ 
	[ProtoMember(1)]
	public string version;
	[ProtoMember(2)]
	public string single;
	[ProtoMember(3)]
	public int type;
}
