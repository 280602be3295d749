/*
 * Request carrying the chosen level as choseLevel, at tag 3.
 */
using ProtoBuf;

[ProtoContract]
public class ChooselevelSendBase : Data
{ 
	[ProtoMember(1)]
	public string single;
	[ProtoMember(2)]
	public int reconnect;
	[ProtoMember(3)]
	public int choseLevel;
}
