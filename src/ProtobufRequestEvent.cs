/// <summary>
/// Carries the raw protobuf bytes of a ProtoBufHttp reply.
/// </summary>
public class ProtobufRequestEvent : BaseEvent
{
	public byte[] bytes;

	public ProtobufRequestEvent(string type, byte[] bytes) : base(type)
	{
		this.bytes = bytes;
	}
}
