/*
 * Request naming two equipment ids, equipId_1 and equipId_2, at tags 3 and 4.
 */
using ProtoBuf;

[ProtoContract]
public class ComposeequipSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int equipId_1;
	[ProtoMember(4)]
	public int equipId_2;
}
