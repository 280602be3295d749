/*
 * Protobuf-net contract pairing a recharge value with an itemType, itemId and itemNum.
 */
using ProtoBuf;
[ProtoContract]
public class ShareInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int recharge;
	[ProtoMember(3)]
    public int itemType;
	[ProtoMember(4)]
    public int itemId;
	[ProtoMember(5)]
    public int itemNum;
}
