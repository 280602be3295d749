/*
 * Protobuf-net contract giving an itemType, itemId and itemNum for a times value, together with
 * the int fields vipLevel and repeat.
 */
using ProtoBuf;
[ProtoContract]
public class SigninInfoDataBase : Data {
	[ProtoMember(1)]
    public int id;
	[ProtoMember(2)]
    public int times;
	[ProtoMember(3)]
    public int itemType;
	[ProtoMember(4)]
    public int itemId;
	[ProtoMember(5)]
    public int itemNum;
	[ProtoMember(6)]
    public int vipLevel;
	[ProtoMember(7)]
    public int repeat;
}
