using ProtoBuf;

[ProtoContract]
public class BagInfoDataBase : Data
{
    /// <summary>
    /// 最大1000个，10个以内每加一个加10钻
    /// </summary>
    public static readonly int BAG_ADD_NUM = 10;

    /// <summary>
    /// Tags 1 to 3 are the protobuf field numbers.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:id
    /// </summary>
    public int id;

    /// <summary>
    /// GetExpandPrice compares this with the current bag size to pick a tier.
    /// </summary>
    [ProtoMember(2)]
    /// <summary>
    /// num:包裹大小
    /// </summary>
    public int num;

    [ProtoMember(3)]
    /// <summary>
    /// price:cost
    /// </summary>
    public int price;
}
