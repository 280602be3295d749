/*
 * Defines a protobuf-net contract of single, reconnect and an int index at tags 1 to 3; an index
 * of 0 is not written.
 */
using ProtoBuf;

[ProtoContract()]
public class GetdevilawardSendBase : Data
{

		[ProtoMember(1)]
		public string single = default(string);

		[ProtoMember(2)]
		public int reconnect = default(int);

		[ProtoMember(3)]
		public int index = default(int);



}
