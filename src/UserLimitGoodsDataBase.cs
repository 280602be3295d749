/*
 * Serializable purchase counter per goodsId and limitType, with a number and a last modify time
 * under tags 1 to 4.
 */
using ProtoBuf;

[ProtoContract]
public class UserLimitGoodsDataBase : Data
{
	[ProtoMember(1)]
	public int limitType;
	[ProtoMember(2)]
	public int goodsId;
	[ProtoMember(3)]
	public int number;
	[ProtoMember(4)]
	public int lastModify;
}
