
/// <summary>
/// Adds no members; all columns come from IdsDataBase.
/// </summary>
public partial class IdsData : IdsDataBase {


}
