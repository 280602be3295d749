/*
 * Defines a protobuf-net contract with string single at tag 1 and int reconnect at tag 2.
 */
using ProtoBuf;

[ProtoContract()]
public class GetfbossSendBase : Data
{

		[ProtoMember(1)]
		public string single = default(string);

		[ProtoMember(2)]
		public int reconnect = default(int);



}
