/*
 * Request message for protobuf-net; single is tag 2 here, not tag 1.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class GetuserhandbookSendBase : Data
{
	[ProtoMember(1)]
	public string version;
	[ProtoMember(2)]
	public string single;
}
