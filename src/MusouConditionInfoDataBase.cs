/*
 * Protobuf-net contract binding a skillId to conditionType, conditionVar and conditionNum, plus a
 * desc string.
 */
using ProtoBuf;
[ProtoContract]
public class MusouConditionInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int skillId;
	[ProtoMember(3)]
    public string desc;
	[ProtoMember(4)]
    public int conditionType;
	[ProtoMember(5)]
    public int conditionVar;
	[ProtoMember(6)]
    public int conditionNum;
}
