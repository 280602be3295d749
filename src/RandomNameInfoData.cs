/// <summary>
/// Adds no members; all tagged fields come from RandomNameInfoDataBase.
/// </summary>
public partial class RandomNameInfoData : RandomNameInfoDataBase {
}
