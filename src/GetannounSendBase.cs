/*
 * Defines a two-field protobuf-net contract: string single at tag 1 and int reconnect at tag 2.
 */
using ProtoBuf;

[ProtoContract()]
public class GetannounSendBase : Data
{

		[ProtoMember(1)]
		public string single = default(string);

		[ProtoMember(2)]
		public int reconnect = default(int);



}
