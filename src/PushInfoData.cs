/// <summary>
/// Adds no members; the tagged fields are declared in PushInfoDataBase.
/// </summary>
public partial class PushInfoData : PushInfoDataBase {

}
