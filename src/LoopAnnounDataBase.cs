/*
 * Protobuf-net contract whose beginTime, endTime and interval are ints, unlike the string times in
 * InstTimeInfoDataBase.
 */
using ProtoBuf;
[ProtoContract]
public class LoopAnnounDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int beginTime;
	[ProtoMember(3)]
    public int endTime;
	[ProtoMember(4)]
    public int interval;
	[ProtoMember(5)]
    public int announ;
	[ProtoMember(6)]
    public int serverId;
}
