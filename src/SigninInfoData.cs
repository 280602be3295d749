/// <summary>
/// Adds no members; all serialized fields live in SigninInfoDataBase.
/// </summary>
public partial class SigninInfoData : SigninInfoDataBase {
}
