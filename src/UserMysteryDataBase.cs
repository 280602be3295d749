using ProtoBuf;

/// <summary>
/// The eight mystery-shop slots: goods id and status (1 once bought) per slot.
/// </summary>
[ProtoContract]
public class UserMysteryDataBase : Data
{
	/// <summary>
	/// CostInfo row of a shop refresh.
	/// </summary>
	public static readonly int COST_ID = 47;

	[ProtoMember(1)]
	public int goodsId_1;
	[ProtoMember(2)]
	public int goodsId_2;
	[ProtoMember(3)]
	public int goodsId_3;
	[ProtoMember(4)]
	public int goodsId_4;
	[ProtoMember(5)]
	public int goodsId_5;
	[ProtoMember(6)]
	public int goodsId_6;
	[ProtoMember(7)]
	public int goodsId_7;
	[ProtoMember(8)]
	public int goodsId_8;
	[ProtoMember(9)]
	public int status_1;
	[ProtoMember(10)]
	public int status_2;
	[ProtoMember(11)]
	public int status_3;
	[ProtoMember(12)]
	public int status_4;
	[ProtoMember(13)]
	public int status_5;
	[ProtoMember(14)]
	public int status_6;
	[ProtoMember(15)]
	public int status_7;
	[ProtoMember(16)]
	public int status_8;
}
