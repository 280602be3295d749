/// <summary>
/// Adds no members; serialized fields are declared in MusouConditionInfoDataBase.
/// </summary>
public partial class MusouConditionInfoData : MusouConditionInfoDataBase
{
}
