/*
 * Protobuf contract for a chest's display name and icon, keyed by a unique id under tags 1 to 3.
 */
using ProtoBuf;

/*
JSON:
QueryChestNameInfoRsp->{"ChestNameInfoData":[{"icon":"zf_b2","id":1,"name":"超级宝箱"},{"icon":"zf_b2","id":2,"name":"十倍奖赏"},{"icon":"zf_b2","id":3,"name":"超级宝箱"},{"icon":"zf_1p_3","id":4,"name":"平民之箱"},{"icon":"zf_2p_3","id":5,"name":"贵族之箱"},{"icon":"zf_3p_3","id":6,"name":"可疑之箱"}]}
*/
[ProtoContract]
public class ChestNameInfoDataBase : Data
{
    /// <summary>
    /// The sample data reuses names and icons across ids, so only id identifies a row.
    /// </summary>
    [ProtoMember(1)]
    /// <summary>
    /// id:唯一id
    /// </summary>
    public int id;

    [ProtoMember(2)]
    /// <summary>
    /// name:宝箱名称
    /// </summary>
    public string name;

    [ProtoMember(3)]
    /// <summary>
    /// icon:宝箱图标
    /// </summary>
    public string icon;
}
