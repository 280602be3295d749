/*
 * Defines a protobuf-net contract of single, reconnect and id at tags 1 to 3, the same layout as
 * the bloodaward request.
 */
using ProtoBuf;

[ProtoContract()]
public class GetcontinueawardSendBase : Data
{

		[ProtoMember(1)]
		public string single = default(string);

		[ProtoMember(2)]
		public int reconnect = default(int);

		[ProtoMember(3)]
		public int id = default(int);



}
