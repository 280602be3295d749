/*
 * Defines a protobuf-net contract that declares no fields of its own.
 */
using ProtoBuf;

[ProtoContract()]
public class GetconstinfoSendBase : Data
{



}
