using ProtoBuf;
/// <summary>
/// Adds no members; the tagged fields are declared in LimitGoodsDataBase.
/// </summary>
public partial class LimitGoodsData : LimitGoodsDataBase {
    	
}
