using Data;

/// <summary>
/// Declares no members beyond those in RandomNameInfoDataBase.
/// </summary>
public class RandomNameInfoData : RandomNameInfoDataBase {


}
