/*
 * Defines a protobuf-net contract of single, reconnect and the ints type, page and aroundMe; zeros
 * are left off the wire.
 */
using ProtoBuf;

[ProtoContract()]
public class GetrankSendBase : Data
{

		[ProtoMember(1)]
		public string single = default(string);

		[ProtoMember(2)]
		public int reconnect = default(int);

		[ProtoMember(3)]
		public int type = default(int);

		[ProtoMember(4)]
		public int page = default(int);

		[ProtoMember(5)]
		public int aroundMe = default(int);



}
