
/// <summary>
/// Declares no members beyond those in RandomNameInfoDataBase.
/// </summary>
public partial class RandomNameInfoData : RandomNameInfoDataBase {


}
