/*
 * Protobuf-net contract in which startTime and status are both stored as ints.
 */
using ProtoBuf;
[ProtoContract]
public class ServerDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public string name;
	[ProtoMember(3)]
    public int startTime;
	[ProtoMember(4)]
    public int status;
}
