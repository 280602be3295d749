using ProtoBuf;

/// <summary>
/// Older reply style: only the first four header fields.
/// </summary>
[ProtoContract]
public class TestReturnBase : Data
{
	[ProtoMember(1)]
	public int serverTime;
	[ProtoMember(2)]
	public int ret;
	[ProtoMember(3)]
	public string retmsg;
	[ProtoMember(4)]
	public int newMailNumber;
}
