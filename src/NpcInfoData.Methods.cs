
/// <summary>
/// Declares no members; columns come from NpcInfoDataBase.
/// </summary>
public partial class NpcInfoData : NpcInfoDataBase {
}
