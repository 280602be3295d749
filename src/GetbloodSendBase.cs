/*
 * Defines a protobuf-net contract of two strings: version at tag 1, and single at tag 2 rather
 * than tag 1.
 */
using ProtoBuf;

[ProtoContract()]
public class GetbloodSendBase : Data
{

		[ProtoMember(1)]
		public string version = default(string);

		[ProtoMember(2)]
		public string single = default(string);



}
