/// <summary>
/// JSON:
///{"AnnounData":[{"userId":66,"userName":"","vipLevel":2,"type":9,"speId":102,"itemType":3,"itemId":2114,"itemNum":1,"content":"","createTime":1422436700},{"userId":66,"userName":"","vipLevel":2,"type":1,"speId":2,"itemType":1,"itemId":404,"itemNum":20,"content":"","createTime":1422436911}]}
/// </summary>
public class AnnounData : AnnounDataBase
{
    /// <summary>
    /// Client-side flag with no ProtoMember tag, so protobuf decoding never sets it; it starts
    /// false.
    /// </summary>
    public bool isFlyShowed = false;

    public AnnounData()
    {
    }
}
