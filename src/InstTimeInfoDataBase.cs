/*
 * Protobuf-net contract whose startTime and endTime are kept as strings.
 */
using ProtoBuf;
[ProtoContract]
public class InstTimeInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int type;
	[ProtoMember(3)]
    public string startTime;
	[ProtoMember(4)]
    public string endTime;
}
