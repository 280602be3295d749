using ProtoBuf;

/// <summary>
/// Older message style: version, which is never set, then single.
/// </summary>
[ProtoContract]
public class TestSendBase : Data
{
	[ProtoMember(1)]
	public string version;
	[ProtoMember(2)]
	public string single;
}
