using Data;

/// <summary>
/// Adds no members; all columns come from IdsDataBase.
/// </summary>
public class IdsData : IdsDataBase {


}
