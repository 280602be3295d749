/*
 * Protobuf-net contract with an int type and the strings typeVar and notification.
 */
using ProtoBuf;
[ProtoContract]
public class PushInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int type;
	[ProtoMember(3)]
    public string typeVar;
	[ProtoMember(4)]
    public string notification;
}
