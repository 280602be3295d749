/*
 * Request sending achieveIds as one string alongside version and single.
 */
using ProtoBuf;

[ProtoContract]
public class ClearachievepopSendBase : Data
{ 
	[ProtoMember(1)]
	public string version;
	[ProtoMember(2)]
	public string single;
	[ProtoMember(3)]
	public string achieveIds;
}
