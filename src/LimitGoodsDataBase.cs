/*
 * Protobuf-net contract of four int fields tagged 1 to 4.
 */
using ProtoBuf;
[ProtoContract]
public class LimitGoodsDataBase : Data {
	[ProtoMember(1)]
    public int limitType;
	[ProtoMember(2)]
    public int goodsId;
	[ProtoMember(3)]
    public int number;
	[ProtoMember(4)]
    public int lastModify;
}
