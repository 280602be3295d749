using ProtoBuf;
/// <summary>
/// Adds no members; the fields and tags are declared in IdsDataBase.
/// </summary>
public partial class IdsData : IdsDataBase {
}
